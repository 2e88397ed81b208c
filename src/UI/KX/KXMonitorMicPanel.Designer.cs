using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.KX
{
    partial class KXMonitorMicPanel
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
            this.SuspendLayout();
            // 
            // eqThumbnail
            // 
            this.eqThumbnail.Location = new System.Drawing.Point(21, 48);
            // 
            // KXMonitorMicPanel
            // 
            this.Name = "KXMonitorMicPanel";
            this.Size = new System.Drawing.Size(128, 636);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
