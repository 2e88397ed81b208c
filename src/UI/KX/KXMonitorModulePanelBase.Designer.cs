using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.KX
{
    partial class KXMonitorModulePanelBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.eqThumbnail = new GARDENIA.UI.Controls.EQThumbnail();
            this.SuspendLayout();
            // 
            // eqThumbnail
            // 
            this.eqThumbnail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.eqThumbnail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.eqThumbnail.BorderWidth = 1F;
            this.eqThumbnail.DisabledBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.eqThumbnail.DisabledFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.eqThumbnail.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.eqThumbnail.fillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.eqThumbnail.ForeColor = System.Drawing.Color.LightGray;
            this.eqThumbnail.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.eqThumbnail.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(145)))), ((int)(((byte)(234)))));
            this.eqThumbnail.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.eqThumbnail.isShowBackEQLabel = false;
            this.eqThumbnail.Location = new System.Drawing.Point(11, 48);
            this.eqThumbnail.Name = "eqThumbnail";
            this.eqThumbnail.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.eqThumbnail.NormalFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.eqThumbnail.NormalTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.eqThumbnail.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.eqThumbnail.PressedFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(168)))));
            this.eqThumbnail.PressedTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.eqThumbnail.Radius = 12;
            this.eqThumbnail.ShowBorder = false;
            this.eqThumbnail.ShowText = true;
            this.eqThumbnail.Size = new System.Drawing.Size(86, 42);
            this.eqThumbnail.TabIndex = 3;
            this.eqThumbnail.Text = "eqThumbnail1";
            this.eqThumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.eqThumbnail_MouseClick);
            // 
            // KXMonitorModulePanelBase
            // 
            this.BorderColor = System.Drawing.Color.Black;
            this.BorderWidth = 2F;
            this.Controls.Add(this.eqThumbnail);
            this.fillColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Name = "KXMonitorModulePanelBase";
            this.Size = new System.Drawing.Size(108, 612);
            this.ResumeLayout(false);

        }

        #endregion

        protected GARDENIA.UI.Controls.EQThumbnail eqThumbnail;
    }
}
