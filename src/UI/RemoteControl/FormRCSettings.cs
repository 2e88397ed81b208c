/*
 * Edits the remote control server IP address and port held in RCClient.config. Load copies the
 * config into the two boxes, and each edit shows or hides that box's red error label. Restore to
 * default resets the config and reloads the boxes, and closing stores the boxes and saves the
 * config.
 */
using System;
using System.Net;
using System.Windows.Forms;
using GARDENIA.Misc;

namespace GARDENIA.UI.RemoteControl
{
    public partial class FormRCSettings
    {
        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>

        protected override void Dispose(bool disposing)
        {

            if (disposing 
                && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Methods
        private Title title;
        private gtLabel lblPort;
        private gtLabel lblIPAddress;
        private TextBox txtPort;
        private TextBox txtIPAddress;
        private gtButton btnRestoreToDefault;
        private gtButton btnClose;
        private gtLabel lblIPError;
        private gtLabel lblPortError;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRCSettings));
            this.title = new GARDENIA.UI.Title();
            this.lblPort = new GARDENIA.UI.gtLabel();
            this.lblIPAddress = new GARDENIA.UI.gtLabel();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.btnRestoreToDefault = new GARDENIA.UI.gtButton();
            this.btnClose = new GARDENIA.UI.gtButton();
            this.lblIPError = new GARDENIA.UI.gtLabel();
            this.lblPortError = new GARDENIA.UI.gtLabel();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.title.BackColor = System.Drawing.Color.FromArgb(16, 16, 16);
            this.title.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.title.ForeColor = System.Drawing.Color.White;
            this.title.isAllowDoubleClickMaximize = false;
            this.title.isShowCloseButton = true;
            this.title.isShowSystemBtns = false;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Margin = new System.Windows.Forms.Padding(0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(384, 32);
            this.title.TabIndex = 7;
            // 
            // lblPort
            // 
            this.lblPort.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblPort.Location = new System.Drawing.Point(48, 113);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(83, 23);
            this.lblPort.TabIndex = 10;
            this.lblPort.Text = "端口";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblIPAddress.Location = new System.Drawing.Point(12, 56);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(119, 23);
            this.lblIPAddress.TabIndex = 11;
            this.lblIPAddress.Text = "服务器IP地址";
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.Color.FromArgb(21, 21, 21);
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPort.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtPort.Location = new System.Drawing.Point(137, 113);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(67, 27);
            this.txtPort.TabIndex = 8;
            this.txtPort.Text = "8889";
            this.txtPort.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.BackColor = System.Drawing.Color.FromArgb(21, 21, 21);
            this.txtIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIPAddress.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtIPAddress.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtIPAddress.Location = new System.Drawing.Point(137, 52);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(124, 27);
            this.txtIPAddress.TabIndex = 9;
            this.txtIPAddress.Text = "192.168.8.1";
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // btnRestoreToDefault
            // 
            this.btnRestoreToDefault.BackColor = System.Drawing.Color.Transparent;
            this.btnRestoreToDefault.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.btnRestoreToDefault.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.btnRestoreToDefault.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.btnRestoreToDefault.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            this.btnRestoreToDefault.ForeColor = System.Drawing.Color.White;
            this.btnRestoreToDefault.isStretch = true;
            this.btnRestoreToDefault.Location = new System.Drawing.Point(64, 184);
            this.btnRestoreToDefault.Name = "btnRestoreToDefault";
            this.btnRestoreToDefault.Size = new System.Drawing.Size(118, 30);
            this.btnRestoreToDefault.TabIndex = 12;
            this.btnRestoreToDefault.Text = "恢复默认";
            this.btnRestoreToDefault.userGDIPaint = true;
            this.btnRestoreToDefault.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.btnClose.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.btnClose.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.btnClose.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.isStretch = true;
            this.btnClose.Location = new System.Drawing.Point(202, 184);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(118, 30);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "关闭";
            this.btnClose.userGDIPaint = true;
            this.btnClose.Click += new System.EventHandler(this.btn_Click);
            // 
            // lblIPError
            // 
            this.lblIPError.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
            this.lblIPError.BackColor = System.Drawing.Color.Transparent;
            this.lblIPError.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblIPError.ForeColor = System.Drawing.Color.Red;
            this.lblIPError.Location = new System.Drawing.Point(137, 85);
            this.lblIPError.Name = "lblIPError";
            this.lblIPError.Size = new System.Drawing.Size(203, 23);
            this.lblIPError.TabIndex = 11;
            this.lblIPError.Text = "请输入正确的IP地址！";
            this.lblIPError.Visible = false;
            // 
            // lblPortError
            // 
            this.lblPortError.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
            this.lblPortError.BackColor = System.Drawing.Color.Transparent;
            this.lblPortError.ForeColor = System.Drawing.Color.Red;
            this.lblPortError.Location = new System.Drawing.Point(137, 141);
            this.lblPortError.Name = "lblPortError";
            this.lblPortError.Size = new System.Drawing.Size(203, 23);
            this.lblPortError.TabIndex = 11;
            this.lblPortError.Text = "请输入正确的端口号！";
            this.lblPortError.Visible = false;
            // 
            // FormRCSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.ClientSize = new System.Drawing.Size(384, 256);
            this.Controls.Add(this.btnRestoreToDefault);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblPortError);
            this.Controls.Add(this.lblIPError);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.title);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormRCSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormRCSettings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormRCSettings_FormClosed);
            this.Load += new System.EventHandler(this.FormRCSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Init

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
            title.Font = FontHelper.CreateFont10();
        }

        private void InitUI()
        {
            // Replaces the designer's placeholder text; each assignment raises txt_TextChanged, so
            // the error labels are recomputed for the loaded values.
            txtIPAddress.Text = rcConfig.serverIP;
            txtPort.Text = rcConfig.serverPort.ToString();
        }

        #endregion Init

        #region Event

        private void btn_Click(object sender, EventArgs e)
        {
            // Both buttons share this handler and are told apart by comparing the sender.
            if (sender.Equals(btnClose))
            {
                this.Close();
            }
            else if (sender.Equals(btnRestoreToDefault))
            {
                RestoreToDefault();
            }
        }

        private void FormRCSettings_Load(object sender, EventArgs e)
        {
            InitUI();
        }

        private void RestoreToDefault()
        {
            // Changes the config object at once, not on close; InitUI then shows the defaults.
            rcConfig.RestoreToDefault();
            InitUI();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            if (sender.Equals(txtIPAddress))
            {
                var ipStr = txtIPAddress.Text.Trim();
                IPAddress ipAddr;
                // Only toggles the label and never blocks closing; IPv6 literals also parse and
                // hide it.
                this.lblIPError.Visible = !IPAddress.TryParse(ipStr, out ipAddr);
            }
            else if (sender.Equals(txtPort))
            {
                var portStr = txtPort.Text.Trim();
                ushort port = 0;
                // ushort limits the port to 0 through 65535, so 8889 passes, while 70000 or an
                // empty box shows the label.
                this.lblPortError.Visible = !ushort.TryParse(portStr, out port);
            }
        }

        /// <summary>
        /// Saves each field on its own and only when it parses; an invalid field keeps the previous
        /// config value. Closing is the only place values are written back, and it saves the settings file.
        /// </summary>
        private void FormRCSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            var ipStr = txtIPAddress.Text.Trim();
            IPAddress ipAddr;

            if (IPAddress.TryParse(ipStr, out ipAddr))
            {
                rcConfig.serverIP = ipStr;
            }

            var portStr = txtPort.Text.Trim();
            ushort port = 0;
            if (ushort.TryParse(portStr, out port))
            {
                rcConfig.serverPort = port;
            }
            // Runs even when neither box parsed, saving whatever the config holds.
            Config.GetInstance().SaveToConfigFile();
        }

        #endregion Event

        #region Common

        /// <summary>
        /// Only the constructor calls this, so texts are set once when the form is built.
        /// </summary>
        private void UpdateDisplayLanguage()
        {
            this.Text = localization["formRCSettings"];
            this.lblIPAddress.Text = localization["formRCSettings.serverIPAddress"];
            this.lblPort.Text = localization["formRCSettings.serverPort"];
            this.lblIPError.Text = localization["formRCSettings.enterCorrentIP"];
            this.lblPortError.Text = localization["formRCSettings.enterCorrentPort"];
            this.btnRestoreToDefault.Text = localization["formRCSettings.restoreToDefault"];
            this.btnClose.Text = localization["formRCSettings.close"];
        }

        #endregion Common

        #endregion Methods
    }
}
