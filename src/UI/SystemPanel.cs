/*
 * Runs a settings page that binds one SystemModuleBase to several sub-panels: volume,
 * keyboard-lock and system passwords, automatic keyboard lock, user role, infrared remote, device
 * mode, data backup and device info. BindingSystemModel must be called before UpdateUIFromData,
 * the radio and password handlers or the super-password check, because all of them read the stored
 * module. Binding passes the module, mController and _eventBus to the child panels, and InitUI
 * then copies the module's flags into the radio pairs. Radio and password changes write straight
 * back into the module, and role changes are published on the event bus. Selecting Admin is
 * unlocked by typing the stored system password, and hiding the page wipes every password input.
 */
namespace GARDENIA.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    using GARDENIA.Common;
    using GARDENIA.Core;
    using GARDENIA.UI.Controls;

    public class SystemPanel : PanelBase
    {
        /// <summary>
        /// Same RGB as buttonOK's background in InitializeComponent; the constructor also applies
        /// it to the device-mode combo's drop-down button.
        /// </summary>
        public static readonly Color themeColor = Color.FromArgb(179, 5, 107);

        /// <summary>
        /// Null until BindingSystemModel runs; every handler below dereferences it without a check.
        /// </summary>
        SystemModuleBase system;

        IContainer components;

        VolMgtPanel volMgtPanel;

        /// <summary>
        /// PasswordChanged tells the two password panels apart only by comparing the sender's
        /// reference, so both must be wired with that callback.
        /// </summary>
        ChangePasswordPanel changePasswordPanelKeyboardLock;

        ChangePasswordPanel changePasswordPanelSystem;

        gtPanel panelDeviceInfo;

        TextBox txtDeviceID;

        gtPanel panelInfraredRemoteControlMgt;

        gtPanel panelKeyLock;

        gtRadioButtonWithText rdoEnableKeyLock;

        gtRadioButtonWithText rdoDisableKeyLock;

        gtPanel panelSystemUser;

        gtRadioButtonWithText rdoNormalAdmin;

        gtLabel lblSystemPassowrd;

        /// <summary>
        /// Masked and limited to 6 characters by the designer; VerifySystemPassword compares its
        /// text with system.systemPassword.
        /// </summary>
        TextBox txtSysPassowrd;

        gtRadioButtonWithText rdoNormalUser;

        gtRadioButtonWithText rdoDisableRemoteControl;

        gtRadioButtonWithText rdoEnableRemoteControl;

        Button buttonOK;

        DeviceModePanel panelDeviceMode;

        DataBackupMgtPanel panelDataBackupMgt;

        gtLabel lblDeviceID;

        MLabel lblPrototype;
        MLabel lblDeviceFirmwareBuildNumber;
        MLabel lblFirmwareBuildNumber;
        MLabel lblDeviceFirmwareVersion;
        MLabel lblFirmwareVersion;
        MLabel lblDevicePrototype;
        /// <summary>
        /// Holds the prototype, firmware version and build number rows; InitUI shows it only when
        /// mController reports firmware-version support.
        /// </summary>
        gtPanel panelFirmware;

        /// <summary>
        /// 超级密码：键盘锁密码面板中输入当前“月日”，且系统密码面板中输入当前“时分秒”时匹配
        /// </summary>
        public bool suPasswordIsMatch
        {
            get
            {
                // DateTime.Now is read once, so both checks see the same instant even if a second
                // ticks between them. HH is the 24-hour clock, so 9:05:03 in the morning must be
                // typed as 090503, and 9:05:03 in the evening as 210503.
                var now = DateTime.Now;
                return changePasswordPanelKeyboardLock.suPassword == now.ToString("MMdd") &&
                  changePasswordPanelSystem.suPassword == now.ToString("HHmmss");
            }
        }

        /// <summary>
        /// Clears the super-password input in both password panels; their stored passwords are not
        /// touched.
        /// </summary>
        public void ClearSuPassword()
        {
            this.changePasswordPanelKeyboardLock.ClearSuPassword();
            this.changePasswordPanelSystem.ClearSuPassword();
        }

        public SystemPanel()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it assigns fonts to controls that
            // InitializeComponent creates.
            this.InitFont();
            VisibleChanged += SystemPanel_VisibleChanged;
            // panelDeviceMode exists only after InitializeComponent, so this line has to stay
            // after that call.
            this.panelDeviceMode.cmbDeviceMode.DropDownBtnColor = themeColor;
        }

        /// <summary>
        /// Replaces the designer-set fonts of the key-lock, system-user, password, remote-control
        /// and device-info controls with FontHelper.CreateFont10.
        /// </summary>
        void InitFont()
        {
            this.panelKeyLock.Font = FontHelper.CreateFont10();
            this.rdoEnableKeyLock.Font = FontHelper.CreateFont10();
            this.rdoDisableKeyLock.Font = FontHelper.CreateFont10();
            this.panelSystemUser.Font = FontHelper.CreateFont10();
            this.lblSystemPassowrd.Font = FontHelper.CreateFont10();
            this.buttonOK.Font = FontHelper.CreateFont10();
            this.rdoNormalUser.Font = FontHelper.CreateFont10();
            this.rdoNormalAdmin.Font = FontHelper.CreateFont10();
            this.changePasswordPanelKeyboardLock.Font = FontHelper.CreateFont10();
            this.changePasswordPanelSystem.Font = FontHelper.CreateFont10();
            this.panelInfraredRemoteControlMgt.Font = FontHelper.CreateFont10();
            this.rdoEnableRemoteControl.Font = FontHelper.CreateFont10();
            this.rdoDisableRemoteControl.Font = FontHelper.CreateFont10();
            this.panelDeviceInfo.Font = FontHelper.CreateFont10();
            this.lblDeviceID.Font = FontHelper.CreateFont10();
            this.lblPrototype.Font = FontHelper.CreateFont10();
            this.lblDevicePrototype.Font = FontHelper.CreateFont10();
            this.lblFirmwareVersion.Font = FontHelper.CreateFont10();
            this.lblDeviceFirmwareVersion.Font = FontHelper.CreateFont10();
            this.lblFirmwareBuildNumber.Font = FontHelper.CreateFont10();
            this.lblDeviceFirmwareBuildNumber.Font = FontHelper.CreateFont10();
        }

        void SystemPanel_VisibleChanged(object sender, EventArgs e)
        {
            // When the page hides, the device-mode panel is reloaded from its data, and all typed
            // passwords are wiped so none of them is still there on the next visit.
            if (!Visible) // 页面隐藏时
            {
                this.panelDeviceMode.UpdateUIFromData();
                // 清理密码
                changePasswordPanelKeyboardLock.ResetPanel();
                changePasswordPanelSystem.ResetPanel();
                this.txtSysPassowrd.Clear();
            }
        }

        /// <summary>
        /// Forwards Close only to the device-mode and data-backup panels; the other children get no
        /// close call here.
        /// </summary>
        public override void Close()
        {
            panelDeviceMode.Close();
            panelDataBackupMgt.Close();
        }

        public void BindingSystemModel(SystemModuleBase system_)
        {
            // Stored first because every call after it, and InitUI, uses this field.
            this.system = system_;
            volMgtPanel.BindingSystemModule(system, _eventBus);
            // Each password panel gets the current stored value and the shared PasswordChanged
            // callback that writes edits back into the module.
            changePasswordPanelKeyboardLock.Init(system.keyboardLockPassword, PasswordChanged);
            changePasswordPanelSystem.Init(system.systemPassword, PasswordChanged);
            panelDeviceMode.Binding(mController, system, _eventBus);
            panelDataBackupMgt.Binding(mController, _eventBus);
            // Runs last so the radio pairs reflect the module after all children are bound.
            InitUI();
        }

        /// <summary>
        /// Refreshes every child from the bound module, then re-runs InitUI.
        /// </summary>
        public override void UpdateUIFromData()
        {
            volMgtPanel.UpdateUIFromData();
            changePasswordPanelKeyboardLock.UpdateUIFromData(system.keyboardLockPassword);
            changePasswordPanelSystem.UpdateUIFromData(system.systemPassword);
            panelDeviceMode.UpdateUIFromData();
            panelDataBackupMgt.UpdateUIFromData();
            InitUI();
        }

        /// <summary>
        /// Marks exactly one radio in each pair through isCheckInit. A Normal user gets a disabled
        /// Admin radio, and any other role gets it enabled.
        /// </summary>
        void InitUI()
        {
            if (system.isLockKeyboard.value) rdoEnableKeyLock.isCheckInit = true;
            else rdoDisableKeyLock.isCheckInit = true;

            if (system.currUser == User.Normal)
            {
                rdoNormalUser.isCheckInit = true;
                rdoNormalAdmin.Enabled = false;
            }
            else
            {
                rdoNormalAdmin.isCheckInit = true;
                rdoNormalAdmin.Enabled = true;
            }

            if (system.isEnableRemote.value) rdoEnableRemoteControl.isCheckInit = true;
            else rdoDisableRemoteControl.isCheckInit = true;

            this.txtDeviceID.Text = system.deviceIdCode;
            // The firmware rows are filled only when supported, so unsupported devices keep the
            // designer placeholder text behind a hidden panel.
            this.panelFirmware.Visible = mController.isSupportLoadDeviceFirmwareVersion;
            if (mController.isSupportLoadDeviceFirmwareVersion)
            {
                this.lblDevicePrototype.UpdateText(system.devicePrototypeModel, true);
                this.lblDeviceFirmwareVersion.UpdateText(system.firmwareVersion, true);
                this.lblDeviceFirmwareBuildNumber.UpdateText(system.firmwareBuildNumber, true);
            }
            this.panelDeviceInfo.Invalidate();
        }

        void PasswordChanged(object sender, EventBusArgs e)
        {
            // Other event types are ignored; e is assumed to be PasswordUpdatedArgs whenever the
            // type is PasswordUpdated.
            if (e.type == EventType.PasswordUpdated)
            {
                string passowrd = (e as PasswordUpdatedArgs).passowrd;
                if (sender.Equals(changePasswordPanelKeyboardLock))
                {
                    // The new value is saved to the module and then pushed back into the same
                    // panel, so the panel shows what the module now holds.
                    system.keyboardLockPassword = passowrd;
                    changePasswordPanelKeyboardLock.UpdateUIFromData(system.keyboardLockPassword);
                }
                else if (sender.Equals(changePasswordPanelSystem))
                {
                    system.systemPassword = passowrd;
                    changePasswordPanelSystem.UpdateUIFromData(system.systemPassword);
                }
            }
        }

        void rdo_CheckedChanged(object sender, EventArgs e)
        {
            gtRadioButtonWithText rdo = sender as gtRadioButtonWithText;
            // In a pair, only the radio that became checked acts; its partner being unchecked does
            // not cause a second write.
            if (!rdo.isChecked) return; // 勾选的状态表示实际改变
            #region 键盘锁
            if (sender.Equals(rdoEnableKeyLock)) system.isLockKeyboard.value = true;
            else if (sender.Equals(rdoDisableKeyLock)) system.isLockKeyboard.value = false;
            #endregion
            #region 系统用户
            else if (sender.Equals(rdoNormalUser))
            {
                // Choosing Normal user sets the role, locks the Admin radio again and tells bus
                // subscribers that the role changed.
                system.currUser = User.Normal;
                this.rdoNormalAdmin.Enabled = false;
                _eventBus.NotifyObeserver(new SystemUserChangedArgs());
            }
            else if (sender.Equals(rdoNormalAdmin))
            {
                system.currUser = User.Admin;
                // The Admin radio is locked again after Admin is chosen as well, so each later
                // switch to Admin needs the system password to be entered again.
                this.rdoNormalAdmin.Enabled = false;
                _eventBus.NotifyObeserver(new SystemUserChangedArgs());
            }
            #endregion
            #region 红外遥控
            else if (sender.Equals(rdoEnableRemoteControl)) system.isEnableRemote.value = true;
            else if (sender.Equals(rdoDisableRemoteControl)) system.isEnableRemote.value = false;
            #endregion
        }

        void button_Click(object sender, EventArgs e)
        {
            // Only buttonOK is routed here; any other sender does nothing.
            if (sender.Equals(buttonOK)) VerifySystemPassword();
        }

        void txtSysPassowrd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // SuppressKeyPress keeps the Return key from reaching the text box after it has
            // triggered verification.
            e.SuppressKeyPress = true;
            VerifySystemPassword();
        }

        void VerifySystemPassword()
        {
            // Exact, case-sensitive string match. On a match the Admin radio is enabled and the
            // input cleared; on a mismatch nothing changes and the typed text stays.
            if (txtSysPassowrd.Text == system.systemPassword)
            {
                this.rdoNormalAdmin.Enabled = true;
                txtSysPassowrd.Clear();
            }
        }

        /// <summary>
        /// Returning false while the password box has focus skips the base dialog-key handling for
        /// every key, not only Backspace.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // 控制输入系统密码时，禁用Backspace
            if (this.txtSysPassowrd.Focused) return false;
            else return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Sets each section's title and labels from localization keys, then invalidates the titled
        /// panels so the next paint uses the new text.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            // 音量
            volMgtPanel.UpdateDisplayLanguage();
            // 自动锁键盘
            panelKeyLock.title = localization["panelSystem.autoLockKeyboard"];
            // The enabled and disabled keys are shared with the infrared remote-control radio
            // pair.
            rdoEnableKeyLock.Text = localization["panelSystem.enabled"];
            rdoDisableKeyLock.Text = localization["panelSystem.disabled"];
            panelKeyLock.Invalidate();
            // 系统用户
            panelSystemUser.title = localization["panelSystem.systemUser"];//系统用户设置
            lblSystemPassowrd.Text = localization["panelSystem.systemPassword"];//系统权限密码
            buttonOK.Text = localization["panelSystem.ok"];//确定
            rdoNormalUser.Text = localization["panelSystem.normalUser"];//普通用户
            rdoNormalAdmin.Text = localization["panelSystem.admin"];//管理员
            panelSystemUser.Invalidate();
            // 修改键盘锁密码
            changePasswordPanelKeyboardLock.title = localization["panelSystem.passowrd.changeKeyboardLockPassowrd"];
            changePasswordPanelKeyboardLock.changePasswordTips = localization["panelSystem.passowrd.askForChangeKeyboardPassword"];
            // Title and tips are assigned before the child's own UpdateDisplayLanguage, so the
            // child works with the new values.
            changePasswordPanelKeyboardLock.UpdateDisplayLanguage();
            // 修改系统密码
            changePasswordPanelSystem.title = localization["panelSystem.passowrd.changeSystemUserPassowrd"];
            changePasswordPanelSystem.changePasswordTips = localization["panelSystem.passowrd.askForChangeSystemPassword"];
            changePasswordPanelSystem.UpdateDisplayLanguage();
            // 数据备份
            panelDataBackupMgt.UpdateDisplayLanguage();
            // 设备模式
            panelDeviceMode.UpdateDisplayLanguage();
            // 红外遥控管理
            panelInfraredRemoteControlMgt.title = localization["panelSystem.infraredRemoteControl"];
            rdoEnableRemoteControl.Text = localization["panelSystem.enabled"];
            rdoDisableRemoteControl.Text = localization["panelSystem.disabled"];
            panelInfraredRemoteControlMgt.Invalidate();
            // 设备信息
            panelDeviceInfo.title = localization["panelSystem.deviceInfo"];
            lblDeviceID.Text = localization["panelSystem.deviceID"];
            lblPrototype.Text = localization["panelSystem.devicePrototype"];
            lblFirmwareVersion.Text = localization["panelSystem.deviceFirmwareVersion"];
            lblFirmwareBuildNumber.Text = localization["panelSystem.deviceFirmwareBuildNumber"];
            this.panelFirmware.Invalidate();
            panelDeviceInfo.Invalidate();

            // Repaints the page itself after all child panels have been updated.
            this.Invalidate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the base class always
            // runs last.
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
        void InitializeComponent()
        {
            this.panelDataBackupMgt = new GARDENIA.UI.DataBackupMgtPanel();
            this.panelDeviceMode = new GARDENIA.UI.DeviceModePanel();
            this.panelSystemUser = new GARDENIA.UI.gtPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.rdoNormalAdmin = new GARDENIA.UI.gtRadioButtonWithText();
            this.lblSystemPassowrd = new GARDENIA.UI.gtLabel();
            this.txtSysPassowrd = new System.Windows.Forms.TextBox();
            this.rdoNormalUser = new GARDENIA.UI.gtRadioButtonWithText();
            this.panelKeyLock = new GARDENIA.UI.gtPanel();
            this.rdoDisableKeyLock = new GARDENIA.UI.gtRadioButtonWithText();
            this.rdoEnableKeyLock = new GARDENIA.UI.gtRadioButtonWithText();
            this.panelInfraredRemoteControlMgt = new GARDENIA.UI.gtPanel();
            this.rdoDisableRemoteControl = new GARDENIA.UI.gtRadioButtonWithText();
            this.rdoEnableRemoteControl = new GARDENIA.UI.gtRadioButtonWithText();
            this.panelDeviceInfo = new GARDENIA.UI.gtPanel();
            this.panelFirmware = new GARDENIA.UI.gtPanel();
            this.lblPrototype = new GARDENIA.UI.Controls.MLabel();
            this.lblDeviceFirmwareBuildNumber = new GARDENIA.UI.Controls.MLabel();
            this.lblDevicePrototype = new GARDENIA.UI.Controls.MLabel();
            this.lblFirmwareBuildNumber = new GARDENIA.UI.Controls.MLabel();
            this.lblFirmwareVersion = new GARDENIA.UI.Controls.MLabel();
            this.lblDeviceFirmwareVersion = new GARDENIA.UI.Controls.MLabel();
            this.lblDeviceID = new GARDENIA.UI.gtLabel();
            this.txtDeviceID = new System.Windows.Forms.TextBox();
            this.changePasswordPanelSystem = new GARDENIA.UI.ChangePasswordPanel();
            this.changePasswordPanelKeyboardLock = new GARDENIA.UI.ChangePasswordPanel();
            this.volMgtPanel = new GARDENIA.UI.VolMgtPanel();
            this.panelSystemUser.SuspendLayout();
            this.panelKeyLock.SuspendLayout();
            this.panelInfraredRemoteControlMgt.SuspendLayout();
            this.panelDeviceInfo.SuspendLayout();
            this.panelFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDataBackupMgt
            // 
            this.panelDataBackupMgt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.panelDataBackupMgt.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDataBackupMgt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelDataBackupMgt.ForeColor = System.Drawing.Color.LightGray;
            this.panelDataBackupMgt.Location = new System.Drawing.Point(540, 15);
            this.panelDataBackupMgt.Margin = new System.Windows.Forms.Padding(0);
            this.panelDataBackupMgt.Name = "panelDataBackupMgt";
            this.panelDataBackupMgt.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDataBackupMgt.Radius = 18;
            this.panelDataBackupMgt.RectColor = System.Drawing.Color.Gray;
            this.panelDataBackupMgt.Size = new System.Drawing.Size(724, 308);
            this.panelDataBackupMgt.TabIndex = 5;
            this.panelDataBackupMgt.title = "数据备份管理";
            this.panelDataBackupMgt.titleHeight = 16;
            // 
            // panelDeviceMode
            // 
            this.panelDeviceMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.panelDeviceMode.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDeviceMode.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelDeviceMode.ForeColor = System.Drawing.Color.LightGray;
            this.panelDeviceMode.Location = new System.Drawing.Point(540, 334);
            this.panelDeviceMode.Margin = new System.Windows.Forms.Padding(0);
            this.panelDeviceMode.Name = "panelDeviceMode";
            this.panelDeviceMode.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDeviceMode.Radius = 18;
            this.panelDeviceMode.RectColor = System.Drawing.Color.Gray;
            this.panelDeviceMode.Size = new System.Drawing.Size(476, 299);
            this.panelDeviceMode.TabIndex = 4;
            this.panelDeviceMode.title = "设备模式管理";
            this.panelDeviceMode.titleHeight = 16;
            // 
            // panelSystemUser
            // 
            this.panelSystemUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.panelSystemUser.Controls.Add(this.buttonOK);
            this.panelSystemUser.Controls.Add(this.rdoNormalAdmin);
            this.panelSystemUser.Controls.Add(this.lblSystemPassowrd);
            this.panelSystemUser.Controls.Add(this.txtSysPassowrd);
            this.panelSystemUser.Controls.Add(this.rdoNormalUser);
            this.panelSystemUser.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelSystemUser.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelSystemUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelSystemUser.Location = new System.Drawing.Point(14, 485);
            this.panelSystemUser.Margin = new System.Windows.Forms.Padding(0);
            this.panelSystemUser.Name = "panelSystemUser";
            this.panelSystemUser.Padding = new System.Windows.Forms.Padding(0, 10, 2, 0);
            this.panelSystemUser.Radius = 18;
            this.panelSystemUser.RectColor = System.Drawing.Color.Black;
            this.panelSystemUser.ShowRect = true;
            this.panelSystemUser.Size = new System.Drawing.Size(254, 148);
            this.panelSystemUser.TabIndex = 3;
            this.panelSystemUser.title = "系统用户设置";
            this.panelSystemUser.titleHeight = 20;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(5)))), ((int)(((byte)(107)))));
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(24)))), ((int)(((byte)(118)))));
            this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(5)))), ((int)(((byte)(121)))));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(179, 46);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(46, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.button_Click);
            // 
            // rdoNormalAdmin
            // 
            this.rdoNormalAdmin.backChecked = global::GARDENIA.Properties.Resources.rdo_checked;
            this.rdoNormalAdmin.BackColor = System.Drawing.Color.Transparent;
            this.rdoNormalAdmin.backDisabled = global::GARDENIA.Properties.Resources.rdo_disabled;
            this.rdoNormalAdmin.backHover = global::GARDENIA.Properties.Resources.rdo_hover;
            this.rdoNormalAdmin.backNormal = global::GARDENIA.Properties.Resources.rdo_normal;
            this.rdoNormalAdmin.isAutoCheck = true;
            this.rdoNormalAdmin.isChecked = false;
            this.rdoNormalAdmin.isCheckInit = false;
            this.rdoNormalAdmin.isShowCheckedBackWhenDsiabled = true;
            this.rdoNormalAdmin.isStretch = false;
            this.rdoNormalAdmin.Location = new System.Drawing.Point(143, 94);
            this.rdoNormalAdmin.Name = "rdoNormalAdmin";
            this.rdoNormalAdmin.Size = new System.Drawing.Size(82, 30);
            this.rdoNormalAdmin.TabIndex = 0;
            this.rdoNormalAdmin.Text = "管理员";
            this.rdoNormalAdmin.userGDIPaint = true;
            this.rdoNormalAdmin.CheckedChanged += new System.EventHandler<System.EventArgs>(this.rdo_CheckedChanged);
            // 
            // lblSystemPassowrd
            // 
            this.lblSystemPassowrd.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblSystemPassowrd.BackColor = System.Drawing.Color.Transparent;
            this.lblSystemPassowrd.Location = new System.Drawing.Point(2, 47);
            this.lblSystemPassowrd.Name = "lblSystemPassowrd";
            this.lblSystemPassowrd.Size = new System.Drawing.Size(98, 23);
            this.lblSystemPassowrd.TabIndex = 4;
            this.lblSystemPassowrd.Text = " 系统权限密码";
            // 
            // txtSysPassowrd
            // 
            this.txtSysPassowrd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(21)))), ((int)(((byte)(21)))));
            this.txtSysPassowrd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSysPassowrd.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSysPassowrd.ForeColor = System.Drawing.Color.White;
            this.txtSysPassowrd.Location = new System.Drawing.Point(105, 44);
            this.txtSysPassowrd.MaxLength = 6;
            this.txtSysPassowrd.Name = "txtSysPassowrd";
            this.txtSysPassowrd.PasswordChar = '●';
            this.txtSysPassowrd.Size = new System.Drawing.Size(67, 27);
            this.txtSysPassowrd.TabIndex = 3;
            this.txtSysPassowrd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSysPassowrd_KeyDown);
            // 
            // rdoNormalUser
            // 
            this.rdoNormalUser.backChecked = global::GARDENIA.Properties.Resources.rdo_checked;
            this.rdoNormalUser.BackColor = System.Drawing.Color.Transparent;
            this.rdoNormalUser.backDisabled = global::GARDENIA.Properties.Resources.rdo_disabled;
            this.rdoNormalUser.backHover = global::GARDENIA.Properties.Resources.rdo_hover;
            this.rdoNormalUser.backNormal = global::GARDENIA.Properties.Resources.rdo_normal;
            this.rdoNormalUser.isAutoCheck = true;
            this.rdoNormalUser.isChecked = false;
            this.rdoNormalUser.isCheckInit = false;
            this.rdoNormalUser.isShowCheckedBackWhenDsiabled = true;
            this.rdoNormalUser.isStretch = false;
            this.rdoNormalUser.Location = new System.Drawing.Point(33, 94);
            this.rdoNormalUser.Name = "rdoNormalUser";
            this.rdoNormalUser.Size = new System.Drawing.Size(87, 30);
            this.rdoNormalUser.TabIndex = 0;
            this.rdoNormalUser.Text = "普通用户";
            this.rdoNormalUser.userGDIPaint = true;
            this.rdoNormalUser.CheckedChanged += new System.EventHandler<System.EventArgs>(this.rdo_CheckedChanged);
            // 
            // panelKeyLock
            // 
            this.panelKeyLock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.panelKeyLock.Controls.Add(this.rdoDisableKeyLock);
            this.panelKeyLock.Controls.Add(this.rdoEnableKeyLock);
            this.panelKeyLock.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelKeyLock.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelKeyLock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelKeyLock.Location = new System.Drawing.Point(14, 323);
            this.panelKeyLock.Margin = new System.Windows.Forms.Padding(0);
            this.panelKeyLock.Name = "panelKeyLock";
            this.panelKeyLock.Padding = new System.Windows.Forms.Padding(0, 10, 2, 0);
            this.panelKeyLock.Radius = 18;
            this.panelKeyLock.RectColor = System.Drawing.Color.Black;
            this.panelKeyLock.ShowRect = true;
            this.panelKeyLock.Size = new System.Drawing.Size(254, 148);
            this.panelKeyLock.TabIndex = 3;
            this.panelKeyLock.title = "自动锁键盘";
            this.panelKeyLock.titleHeight = 20;
            // 
            // rdoDisableKeyLock
            // 
            this.rdoDisableKeyLock.backChecked = global::GARDENIA.Properties.Resources.rdo_checked;
            this.rdoDisableKeyLock.BackColor = System.Drawing.Color.Transparent;
            this.rdoDisableKeyLock.backDisabled = global::GARDENIA.Properties.Resources.rdo_disabled;
            this.rdoDisableKeyLock.backHover = global::GARDENIA.Properties.Resources.rdo_hover;
            this.rdoDisableKeyLock.backNormal = global::GARDENIA.Properties.Resources.rdo_normal;
            this.rdoDisableKeyLock.isAutoCheck = true;
            this.rdoDisableKeyLock.isChecked = false;
            this.rdoDisableKeyLock.isCheckInit = false;
            this.rdoDisableKeyLock.isShowCheckedBackWhenDsiabled = true;
            this.rdoDisableKeyLock.isStretch = false;
            this.rdoDisableKeyLock.Location = new System.Drawing.Point(143, 86);
            this.rdoDisableKeyLock.Name = "rdoDisableKeyLock";
            this.rdoDisableKeyLock.Size = new System.Drawing.Size(80, 30);
            this.rdoDisableKeyLock.TabIndex = 0;
            this.rdoDisableKeyLock.Text = "禁用";
            this.rdoDisableKeyLock.userGDIPaint = true;
            this.rdoDisableKeyLock.CheckedChanged += new System.EventHandler<System.EventArgs>(this.rdo_CheckedChanged);
            // 
            // rdoEnableKeyLock
            // 
            this.rdoEnableKeyLock.backChecked = global::GARDENIA.Properties.Resources.rdo_checked;
            this.rdoEnableKeyLock.BackColor = System.Drawing.Color.Transparent;
            this.rdoEnableKeyLock.backDisabled = global::GARDENIA.Properties.Resources.rdo_disabled;
            this.rdoEnableKeyLock.backHover = global::GARDENIA.Properties.Resources.rdo_hover;
            this.rdoEnableKeyLock.backNormal = global::GARDENIA.Properties.Resources.rdo_normal;
            this.rdoEnableKeyLock.isAutoCheck = true;
            this.rdoEnableKeyLock.isChecked = false;
            this.rdoEnableKeyLock.isCheckInit = false;
            this.rdoEnableKeyLock.isShowCheckedBackWhenDsiabled = true;
            this.rdoEnableKeyLock.isStretch = false;
            this.rdoEnableKeyLock.Location = new System.Drawing.Point(33, 86);
            this.rdoEnableKeyLock.Name = "rdoEnableKeyLock";
            this.rdoEnableKeyLock.Size = new System.Drawing.Size(80, 30);
            this.rdoEnableKeyLock.TabIndex = 0;
            this.rdoEnableKeyLock.Text = "开启";
            this.rdoEnableKeyLock.userGDIPaint = true;
            this.rdoEnableKeyLock.CheckedChanged += new System.EventHandler<System.EventArgs>(this.rdo_CheckedChanged);
            // 
            // panelInfraredRemoteControlMgt
            // 
            this.panelInfraredRemoteControlMgt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.panelInfraredRemoteControlMgt.Controls.Add(this.rdoDisableRemoteControl);
            this.panelInfraredRemoteControlMgt.Controls.Add(this.rdoEnableRemoteControl);
            this.panelInfraredRemoteControlMgt.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelInfraredRemoteControlMgt.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelInfraredRemoteControlMgt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelInfraredRemoteControlMgt.Location = new System.Drawing.Point(1031, 334);
            this.panelInfraredRemoteControlMgt.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfraredRemoteControlMgt.Name = "panelInfraredRemoteControlMgt";
            this.panelInfraredRemoteControlMgt.Padding = new System.Windows.Forms.Padding(0, 10, 2, 0);
            this.panelInfraredRemoteControlMgt.Radius = 18;
            this.panelInfraredRemoteControlMgt.RectColor = System.Drawing.Color.Black;
            this.panelInfraredRemoteControlMgt.ShowRect = true;
            this.panelInfraredRemoteControlMgt.Size = new System.Drawing.Size(233, 89);
            this.panelInfraredRemoteControlMgt.TabIndex = 2;
            this.panelInfraredRemoteControlMgt.title = "红外遥控管理";
            this.panelInfraredRemoteControlMgt.titleHeight = 20;
            // 
            // rdoDisableRemoteControl
            // 
            this.rdoDisableRemoteControl.backChecked = global::GARDENIA.Properties.Resources.rdo_checked;
            this.rdoDisableRemoteControl.BackColor = System.Drawing.Color.Transparent;
            this.rdoDisableRemoteControl.backDisabled = global::GARDENIA.Properties.Resources.rdo_disabled;
            this.rdoDisableRemoteControl.backHover = global::GARDENIA.Properties.Resources.rdo_hover;
            this.rdoDisableRemoteControl.backNormal = global::GARDENIA.Properties.Resources.rdo_normal;
            this.rdoDisableRemoteControl.isAutoCheck = true;
            this.rdoDisableRemoteControl.isChecked = false;
            this.rdoDisableRemoteControl.isCheckInit = false;
            this.rdoDisableRemoteControl.isShowCheckedBackWhenDsiabled = true;
            this.rdoDisableRemoteControl.isStretch = false;
            this.rdoDisableRemoteControl.Location = new System.Drawing.Point(137, 42);
            this.rdoDisableRemoteControl.Name = "rdoDisableRemoteControl";
            this.rdoDisableRemoteControl.Size = new System.Drawing.Size(80, 30);
            this.rdoDisableRemoteControl.TabIndex = 0;
            this.rdoDisableRemoteControl.Text = "禁用";
            this.rdoDisableRemoteControl.userGDIPaint = true;
            this.rdoDisableRemoteControl.CheckedChanged += new System.EventHandler<System.EventArgs>(this.rdo_CheckedChanged);
            // 
            // rdoEnableRemoteControl
            // 
            this.rdoEnableRemoteControl.backChecked = global::GARDENIA.Properties.Resources.rdo_checked;
            this.rdoEnableRemoteControl.BackColor = System.Drawing.Color.Transparent;
            this.rdoEnableRemoteControl.backDisabled = global::GARDENIA.Properties.Resources.rdo_disabled;
            this.rdoEnableRemoteControl.backHover = global::GARDENIA.Properties.Resources.rdo_hover;
            this.rdoEnableRemoteControl.backNormal = global::GARDENIA.Properties.Resources.rdo_normal;
            this.rdoEnableRemoteControl.isAutoCheck = true;
            this.rdoEnableRemoteControl.isChecked = false;
            this.rdoEnableRemoteControl.isCheckInit = false;
            this.rdoEnableRemoteControl.isShowCheckedBackWhenDsiabled = true;
            this.rdoEnableRemoteControl.isStretch = false;
            this.rdoEnableRemoteControl.Location = new System.Drawing.Point(27, 42);
            this.rdoEnableRemoteControl.Name = "rdoEnableRemoteControl";
            this.rdoEnableRemoteControl.Size = new System.Drawing.Size(80, 30);
            this.rdoEnableRemoteControl.TabIndex = 0;
            this.rdoEnableRemoteControl.Text = "开启";
            this.rdoEnableRemoteControl.userGDIPaint = true;
            this.rdoEnableRemoteControl.CheckedChanged += new System.EventHandler<System.EventArgs>(this.rdo_CheckedChanged);
            // 
            // panelDeviceInfo
            // 
            this.panelDeviceInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.panelDeviceInfo.Controls.Add(this.panelFirmware);
            this.panelDeviceInfo.Controls.Add(this.lblDeviceID);
            this.panelDeviceInfo.Controls.Add(this.txtDeviceID);
            this.panelDeviceInfo.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDeviceInfo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelDeviceInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelDeviceInfo.Location = new System.Drawing.Point(1031, 437);
            this.panelDeviceInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panelDeviceInfo.Name = "panelDeviceInfo";
            this.panelDeviceInfo.Padding = new System.Windows.Forms.Padding(0, 10, 2, 0);
            this.panelDeviceInfo.Radius = 18;
            this.panelDeviceInfo.RectColor = System.Drawing.Color.Black;
            this.panelDeviceInfo.ShowRect = true;
            this.panelDeviceInfo.Size = new System.Drawing.Size(233, 196);
            this.panelDeviceInfo.TabIndex = 2;
            this.panelDeviceInfo.title = "设备信息";
            this.panelDeviceInfo.titleHeight = 20;
            // 
            // panelFirmware
            // 
            this.panelFirmware.Controls.Add(this.lblPrototype);
            this.panelFirmware.Controls.Add(this.lblDeviceFirmwareBuildNumber);
            this.panelFirmware.Controls.Add(this.lblDevicePrototype);
            this.panelFirmware.Controls.Add(this.lblFirmwareBuildNumber);
            this.panelFirmware.Controls.Add(this.lblFirmwareVersion);
            this.panelFirmware.Controls.Add(this.lblDeviceFirmwareVersion);
            this.panelFirmware.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelFirmware.ForeColor = System.Drawing.Color.LightGray;
            this.panelFirmware.Location = new System.Drawing.Point(8, 70);
            this.panelFirmware.Name = "panelFirmware";
            this.panelFirmware.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelFirmware.Radius = 0;
            this.panelFirmware.RectColor = System.Drawing.Color.Black;
            this.panelFirmware.ShowRect = false;
            this.panelFirmware.Size = new System.Drawing.Size(217, 102);
            this.panelFirmware.TabIndex = 15;
            this.panelFirmware.title = null;
            this.panelFirmware.titleHeight = 20;
            // 
            // lblPrototype
            // 
            this.lblPrototype.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPrototype.BackColor = System.Drawing.Color.Transparent;
            this.lblPrototype.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(100)))), ((int)(((byte)(189)))));
            this.lblPrototype.BorderWidth = 1F;
            this.lblPrototype.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblPrototype.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPrototype.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblPrototype.Location = new System.Drawing.Point(8, 8);
            this.lblPrototype.Name = "lblPrototype";
            this.lblPrototype.Radius = 16;
            this.lblPrototype.ShowBackground = false;
            this.lblPrototype.ShowBorder = false;
            this.lblPrototype.Size = new System.Drawing.Size(80, 23);
            this.lblPrototype.TabIndex = 9;
            this.lblPrototype.Text = "原型：";
            // 
            // lblDeviceFirmwareBuildNumber
            // 
            this.lblDeviceFirmwareBuildNumber.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeviceFirmwareBuildNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceFirmwareBuildNumber.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(100)))), ((int)(((byte)(189)))));
            this.lblDeviceFirmwareBuildNumber.BorderWidth = 1F;
            this.lblDeviceFirmwareBuildNumber.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblDeviceFirmwareBuildNumber.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDeviceFirmwareBuildNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDeviceFirmwareBuildNumber.Location = new System.Drawing.Point(88, 70);
            this.lblDeviceFirmwareBuildNumber.Name = "lblDeviceFirmwareBuildNumber";
            this.lblDeviceFirmwareBuildNumber.Radius = 16;
            this.lblDeviceFirmwareBuildNumber.ShowBackground = false;
            this.lblDeviceFirmwareBuildNumber.ShowBorder = false;
            this.lblDeviceFirmwareBuildNumber.Size = new System.Drawing.Size(106, 23);
            this.lblDeviceFirmwareBuildNumber.TabIndex = 14;
            this.lblDeviceFirmwareBuildNumber.Text = "......";
            // 
            // lblDevicePrototype
            // 
            this.lblDevicePrototype.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDevicePrototype.BackColor = System.Drawing.Color.Transparent;
            this.lblDevicePrototype.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(100)))), ((int)(((byte)(189)))));
            this.lblDevicePrototype.BorderWidth = 1F;
            this.lblDevicePrototype.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblDevicePrototype.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDevicePrototype.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDevicePrototype.Location = new System.Drawing.Point(88, 8);
            this.lblDevicePrototype.Name = "lblDevicePrototype";
            this.lblDevicePrototype.Radius = 16;
            this.lblDevicePrototype.ShowBackground = false;
            this.lblDevicePrototype.ShowBorder = false;
            this.lblDevicePrototype.Size = new System.Drawing.Size(106, 23);
            this.lblDevicePrototype.TabIndex = 10;
            this.lblDevicePrototype.Text = "......";
            // 
            // lblFirmwareBuildNumber
            // 
            this.lblFirmwareBuildNumber.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFirmwareBuildNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwareBuildNumber.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(100)))), ((int)(((byte)(189)))));
            this.lblFirmwareBuildNumber.BorderWidth = 1F;
            this.lblFirmwareBuildNumber.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblFirmwareBuildNumber.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFirmwareBuildNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFirmwareBuildNumber.Location = new System.Drawing.Point(8, 70);
            this.lblFirmwareBuildNumber.Name = "lblFirmwareBuildNumber";
            this.lblFirmwareBuildNumber.Radius = 16;
            this.lblFirmwareBuildNumber.ShowBackground = false;
            this.lblFirmwareBuildNumber.ShowBorder = false;
            this.lblFirmwareBuildNumber.Size = new System.Drawing.Size(80, 23);
            this.lblFirmwareBuildNumber.TabIndex = 13;
            this.lblFirmwareBuildNumber.Text = "构建号：";
            // 
            // lblFirmwareVersion
            // 
            this.lblFirmwareVersion.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFirmwareVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwareVersion.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(100)))), ((int)(((byte)(189)))));
            this.lblFirmwareVersion.BorderWidth = 1F;
            this.lblFirmwareVersion.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblFirmwareVersion.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFirmwareVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFirmwareVersion.Location = new System.Drawing.Point(8, 39);
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.lblFirmwareVersion.Radius = 16;
            this.lblFirmwareVersion.ShowBackground = false;
            this.lblFirmwareVersion.ShowBorder = false;
            this.lblFirmwareVersion.Size = new System.Drawing.Size(80, 23);
            this.lblFirmwareVersion.TabIndex = 11;
            this.lblFirmwareVersion.Text = "固件版本：";
            // 
            // lblDeviceFirmwareVersion
            // 
            this.lblDeviceFirmwareVersion.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeviceFirmwareVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceFirmwareVersion.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(100)))), ((int)(((byte)(189)))));
            this.lblDeviceFirmwareVersion.BorderWidth = 1F;
            this.lblDeviceFirmwareVersion.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblDeviceFirmwareVersion.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDeviceFirmwareVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDeviceFirmwareVersion.Location = new System.Drawing.Point(88, 39);
            this.lblDeviceFirmwareVersion.Name = "lblDeviceFirmwareVersion";
            this.lblDeviceFirmwareVersion.Radius = 16;
            this.lblDeviceFirmwareVersion.ShowBackground = false;
            this.lblDeviceFirmwareVersion.ShowBorder = false;
            this.lblDeviceFirmwareVersion.Size = new System.Drawing.Size(106, 23);
            this.lblDeviceFirmwareVersion.TabIndex = 12;
            this.lblDeviceFirmwareVersion.Text = "......";
            // 
            // lblDeviceID
            // 
            this.lblDeviceID.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblDeviceID.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceID.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDeviceID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDeviceID.Location = new System.Drawing.Point(16, 38);
            this.lblDeviceID.Name = "lblDeviceID";
            this.lblDeviceID.Size = new System.Drawing.Size(80, 24);
            this.lblDeviceID.TabIndex = 8;
            this.lblDeviceID.Text = "设备 ID：";
            // 
            // txtDeviceID
            // 
            this.txtDeviceID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(21)))), ((int)(((byte)(21)))));
            this.txtDeviceID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDeviceID.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDeviceID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDeviceID.Location = new System.Drawing.Point(96, 36);
            this.txtDeviceID.Name = "txtDeviceID";
            this.txtDeviceID.ReadOnly = true;
            this.txtDeviceID.Size = new System.Drawing.Size(106, 27);
            this.txtDeviceID.TabIndex = 3;
            // 
            // changePasswordPanelSystem
            // 
            this.changePasswordPanelSystem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.changePasswordPanelSystem.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.changePasswordPanelSystem.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.changePasswordPanelSystem.ForeColor = System.Drawing.Color.LightGray;
            this.changePasswordPanelSystem.Location = new System.Drawing.Point(282, 485);
            this.changePasswordPanelSystem.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.changePasswordPanelSystem.Name = "changePasswordPanelSystem";
            this.changePasswordPanelSystem.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.changePasswordPanelSystem.Radius = 18;
            this.changePasswordPanelSystem.RectColor = System.Drawing.Color.Gray;
            this.changePasswordPanelSystem.Size = new System.Drawing.Size(244, 148);
            this.changePasswordPanelSystem.TabIndex = 1;
            this.changePasswordPanelSystem.title = "修改系统密码";
            this.changePasswordPanelSystem.titleHeight = 20;
            // 
            // changePasswordPanelKeyboardLock
            // 
            this.changePasswordPanelKeyboardLock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.changePasswordPanelKeyboardLock.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.changePasswordPanelKeyboardLock.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.changePasswordPanelKeyboardLock.ForeColor = System.Drawing.Color.LightGray;
            this.changePasswordPanelKeyboardLock.Location = new System.Drawing.Point(282, 323);
            this.changePasswordPanelKeyboardLock.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.changePasswordPanelKeyboardLock.Name = "changePasswordPanelKeyboardLock";
            this.changePasswordPanelKeyboardLock.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.changePasswordPanelKeyboardLock.Radius = 18;
            this.changePasswordPanelKeyboardLock.RectColor = System.Drawing.Color.Gray;
            this.changePasswordPanelKeyboardLock.Size = new System.Drawing.Size(244, 148);
            this.changePasswordPanelKeyboardLock.TabIndex = 1;
            this.changePasswordPanelKeyboardLock.title = "修改键盘锁密码";
            this.changePasswordPanelKeyboardLock.titleHeight = 20;
            // 
            // volMgtPanel
            // 
            this.volMgtPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(37)))));
            this.volMgtPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.volMgtPanel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.volMgtPanel.ForeColor = System.Drawing.Color.LightGray;
            this.volMgtPanel.Location = new System.Drawing.Point(14, 15);
            this.volMgtPanel.Margin = new System.Windows.Forms.Padding(0);
            this.volMgtPanel.Name = "volMgtPanel";
            this.volMgtPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.volMgtPanel.Radius = 18;
            this.volMgtPanel.RectColor = System.Drawing.Color.Gray;
            this.volMgtPanel.Size = new System.Drawing.Size(512, 294);
            this.volMgtPanel.TabIndex = 0;
            this.volMgtPanel.title = "音量控制";
            this.volMgtPanel.titleHeight = 16;
            // 
            // SystemPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelDataBackupMgt);
            this.Controls.Add(this.panelDeviceMode);
            this.Controls.Add(this.panelSystemUser);
            this.Controls.Add(this.panelKeyLock);
            this.Controls.Add(this.panelInfraredRemoteControlMgt);
            this.Controls.Add(this.panelDeviceInfo);
            this.Controls.Add(this.changePasswordPanelSystem);
            this.Controls.Add(this.changePasswordPanelKeyboardLock);
            this.Controls.Add(this.volMgtPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "SystemPanel";
            this.Size = new System.Drawing.Size(1276, 640);
            this.panelSystemUser.ResumeLayout(false);
            this.panelSystemUser.PerformLayout();
            this.panelKeyLock.ResumeLayout(false);
            this.panelInfraredRemoteControlMgt.ResumeLayout(false);
            this.panelDeviceInfo.ResumeLayout(false);
            this.panelDeviceInfo.PerformLayout();
            this.panelFirmware.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
