#region using

using GARDENIA.Properties;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GARDENIA.UI
{
    public partial class EQResetAndByPassPanel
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

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEQReset = new gtButton();
            this.chkEQPass = new gtCheckBox();
            this.SuspendLayout();

            // 
            // btnEQReset
            // 
            this.btnEQReset.BackColor = System.Drawing.Color.Transparent;
            this.btnEQReset.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.btnEQReset.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.btnEQReset.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.btnEQReset.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            this.btnEQReset.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEQReset.ForeColor = System.Drawing.Color.LightGray;
            this.btnEQReset.isStretch = true;
            this.btnEQReset.Location = new System.Drawing.Point(4, 1);
            this.btnEQReset.Margin = new System.Windows.Forms.Padding(0);
            this.btnEQReset.Name = "btnEQReset";
            this.btnEQReset.Size = new System.Drawing.Size(80, 30);
            this.btnEQReset.TabIndex = 0;
            this.btnEQReset.Text = "EQ重置";
            this.btnEQReset.userGDIPaint = true;
            // 
            // chkEQPass
            // 
            this.chkEQPass.BackColor = System.Drawing.Color.Transparent;
            this.chkEQPass.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.chkEQPass.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.chkEQPass.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.chkEQPass.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            this.chkEQPass.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkEQPass.ForeColor = System.Drawing.Color.LightGray;
            this.chkEQPass.isAutoCheck = true;
            this.chkEQPass.isChecked = false;
            this.chkEQPass.isShowCheckedBackWhenDsiabled = false;
            this.chkEQPass.isStretch = true;
            this.chkEQPass.Location = new System.Drawing.Point(84, 1);
            this.chkEQPass.Margin = new System.Windows.Forms.Padding(0);
            this.chkEQPass.Name = "chkEQPass";
            this.chkEQPass.Size = new System.Drawing.Size(80, 30);
            this.chkEQPass.TabIndex = 1;
            this.chkEQPass.Text = "EQ Bypass";
            this.chkEQPass.userGDIPaint = true;
            // 
            // EQResetAndByPassPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chkEQPass);
            this.Controls.Add(this.btnEQReset);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "EQResetAndByPassPanel";
            this.Size = new System.Drawing.Size(168, 32);
            this.ResumeLayout(false);
        }

        #region Controls

        /// <summary>
        /// btnEQReset
        /// </summary>
        private gtButton btnEQReset;

        /// <summary>
        /// chkEQPass
        /// </summary>
        private gtCheckBox chkEQPass;
        #endregion


    }
}
