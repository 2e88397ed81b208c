/*
 * Lists a system module's device modes in a combo box and lets the user rename and save the
 * selected mode, recall it, or request data encryption. It also keeps its buttons in step with the
 * controller's connection state. Binding supplies the controller, the module and the main event
 * bus, and must run before InitUI or any button action, since they read system and mainEventBus.
 * Save, call and encrypt requests leave as notifications on the main event bus. Controller events
 * are posted through the synchronization context captured at construction before they touch any
 * control. InitUI rebuilds the list from system.deviceModeList and deviceModeCallIndex, and runs
 * again on connect and on ModeNameUpdated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Comm;
using GARDENIA.Misc;
using GARDENIA.Common;
using System.Security.Permissions;

namespace GARDENIA.UI
{
    public partial class DeviceModePanel : gtUserControl
    {
        private MController mController;
        private SystemModuleBase system=null;
        private EventBus mainEventBus;
        private EventBus controllerEvent;

        private Misc.Localization localization = Misc.Config.GetInstance().localization;
        /// <summary>
        /// Captured in the constructor so controller events can be marshalled back to the thread
        /// that created the control.
        /// </summary>
        System.Threading.SynchronizationContext syncContext = null;
        private delegate void DelVoidCallback();

        /// <summary>
        /// Casts the combo selection to short; it is -1 while nothing is selected, which
        /// comboBox_SelectedIndexChanged checks before indexing the list.
        /// </summary>
        private short deviceModeIndex
        {
            get
            {
                return (short)this.cmbDeviceMode.SelectedIndex;
            }
        }

        public DeviceModePanel()
        {
            InitializeComponent();
            InitFont();
            syncContext = System.Threading.SynchronizationContext.Current;
            // Attached here so selection changes fill the name box, but the handler returns early
            // until Binding has set system.
            RegisterCommboxSelectedIndexChanged();
        }

        private void InitFont()
        {
            this.Font=FontHelper.CreateFont10();
            this.lblDeviceMode.Font = FontHelper.CreateFont10();
            this.lblCurrDeviceMode.Font = FontHelper.CreateFont10();
            this.lblDeviceName.Font = FontHelper.CreateFont10();
            this.btnCallMode.Font = FontHelper.CreateFont10();
            this.btnSaveMode.Font = FontHelper.CreateFont10();
        }

        public void Binding(MController mController_, SystemModuleBase system_,EventBus eventBus_)
        {
            this.mController = mController_;
            this.system = system_;
            // Old handlers are removed before the new buses are stored, so rebinding never leaves
            // the panel subscribed twice or still listening to a previous controller.
            RemoveEventBus();
            mainEventBus = eventBus_;
            // The controller bus is read from mController_, so Binding needs a non-null
            // controller.
            controllerEvent = this.mController.controllerEvent;
            RegisterEventBus();
            InitUI();
        }

        public void UpdateUIFromData()
        {
            InitUI();
        }

        private void InitUI()
        {
            // The selection handler is detached during the rebuild, so Clear and the SelectedIndex
            // assignment don't rewrite txtModeName midway; the name is set explicitly afterwards.
            RemoveCommboxSelectedIndexChanged();
            this.cmbDeviceMode.Items.Clear();
            for (int i = 0; i < system.deviceModeCount; i++)
            {
                string modeName = system.deviceModeList[i].Trim();
                // Labels are 1-based: entry 0 named "A" shows as "1 - A".
                string modeLable = (i + 1).ToString()
                    + " - " + modeName;

                this.cmbDeviceMode.Items.Add(modeLable);
            }
            // The call index must lie inside the rebuilt list, otherwise setting SelectedIndex
            // throws ArgumentOutOfRangeException.
            this.cmbDeviceMode.SelectedIndex = system.deviceModeCallIndex.v;
            RegisterCommboxSelectedIndexChanged();
            txtModeName.Text = system.deviceModeList[system.deviceModeCallIndex.v].Trim();

            // The current-mode label is also 1-based; a call index of 2 shows the localized prefix
            // followed by "3".
            lblCurrDeviceMode.Text = localization["panelSystem.deviceModeMgt.currDeviceMode"] + (system.deviceModeCallIndex.v + 1).ToString();
            lblCurrDeviceMode.UpdateDisplay();

            btnLock.Visible = system.isSupportDataEncryption;
        }

        /// <summary>
        /// Subscribed on the main bus; only ModeNameUpdated is acted on and every other event type
        /// is ignored.
        /// </summary>
        public void EventBusHandler(object sender, EventBusArgs e)
        {
            EventType eventType = e.type;
            switch (eventType)
            {
                case EventType.ModeNameUpdated:
                    {
                        InitUI();
                    };
                    break;
            }
        }

        private void RegisterCommboxSelectedIndexChanged()
        {
            this.cmbDeviceMode.SelectedIndexChanged += comboBox_SelectedIndexChanged;
        }

        private void RemoveCommboxSelectedIndexChanged()
        {
            this.cmbDeviceMode.SelectedIndexChanged -= comboBox_SelectedIndexChanged;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.system == null)
            {
                return;
            }

            // The range check covers the -1 of an empty selection as well as an index past the
            // module's mode count.
            if (this.deviceModeIndex >= 0 && this.deviceModeIndex < this.system.deviceModeCount)
            {
                this.txtModeName.Text = this.system.deviceModeList[this.deviceModeIndex].Trim();
            }
        }

        /// <summary>
        /// Unsubscribes from both buses so they stop calling into this panel; the owner should call
        /// it before discarding the panel.
        /// </summary>
        public void Close()
        {
            RemoveEventBus();
        }

        private void RegisterEventBus()
        {
            if (this.mainEventBus != null)
            {
                this.mainEventBus.RegisterHandler(EventBusHandler);
            }
            if (this.controllerEvent != null)
            {
                this.controllerEvent.RegisterHandler(CommStateChanged);
            }
        }

        private void RemoveEventBus()
        {
            if (this.mainEventBus != null)
            {
                this.mainEventBus.RemoveHandler(EventBusHandler);
            }
            if (this.controllerEvent != null)
            {
                this.controllerEvent.RemoveHandler(CommStateChanged);
            }
        }

        private void CallMode()
        {
            if (system == null)
            {
                return;
            }

            // The prompt shows the 1-based number (selection 0 reads as mode 1), while
            // CallDeviceModeArgs carries the 0-based index.
            short modeIndex = (short)this.cmbDeviceMode.SelectedIndex;
            string modeName = system.deviceModeList[modeIndex];
            DialogResult result = gtMessageBox.ShowMessage(this.FindForm(), string.Format(localization["panelSystem.deviceModeMgt.askForCallModeData"],modeIndex + 1, modeName.Trim()), "GARDENIA", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (DialogResult.OK != result)
            {
                return;
            };

            mainEventBus.NotifyObeserver(new CallDeviceModeArgs((short)this.cmbDeviceMode.SelectedIndex));
            return;
        }

        private void SaveMode()
        {
            if (system == null)
            {
                return;
            }

            // While the module locks user operation, saving stops at an error box and no request
            // is sent.
            if (system.isLockUserOperation)
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["panelSystem.deviceModeMgt.cannotSave"], "GARDENIA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The name is used as typed, without trimming; it is already limited to ASCII by
            // txtModeName_TextChanged and to 20 characters by the text box.
            string modeName = this.txtModeName.Text;
            DialogResult result = gtMessageBox.ShowMessage(this.FindForm(), string.Format(localization["panelSystem.deviceModeMgt.askForSaveModeData"], deviceModeIndex + 1, modeName), "GARDENIA", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (DialogResult.OK != result)
            {
                return;
            }

            int modeIndex = this.cmbDeviceMode.SelectedIndex;
            // The combo label and name box are updated locally before persisting, so the list
            // shows the new name without a full rebuild.
            this.cmbDeviceMode.Items[modeIndex] = (modeIndex + 1) + " - " + modeName;
            this.txtModeName.Text = modeName;
            system.SaveDeviceMode((short)modeIndex, modeName);
            // Unsubscribing for the duration of the broadcast keeps this panel's EventBusHandler
            // off the list while ModeNameUpdated is sent, so it does not rerun InitUI for the
            // change it just made; other subscribers still receive it.
            RemoveEventBus();
            mainEventBus.NotifyObeserver(new ModeNameUpdatedArgs());
            RegisterEventBus();
        }

        /// <summary>
        /// Both buttons share this handler. The work is queued with BeginInvoke, so the click
        /// handler returns before the modal confirmation box opens.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            if (sender.Equals(this.btnCallMode))
            {
                DelVoidCallback callback = new DelVoidCallback(CallMode);
                this.BeginInvoke(callback);
            }
            else if (sender.Equals(this.btnSaveMode))
            {
                DelVoidCallback callback = new DelVoidCallback(SaveMode);
                this.BeginInvoke(callback);
            }
        }

        #region event handler

        //接收到Controller的数据接收通讯信号，调用委托对界面进行刷新
        private void CommStateChanged(object sender, EventBusArgs e)
        {
            CommEventHandler(e);
        }

        private void CommEventHandler(EventBusArgs e)
        {
            // Post is asynchronous: ProcessCommEvent runs later on the captured context's thread
            // and reads the controller's state as it is at that moment.
            syncContext.Post(new System.Threading.SendOrPostCallback(ProcessCommEvent), e);
        }

        private void ProcessCommEvent(object state)
        {
            EventBusArgs e = state as EventBusArgs;
            switch (e.type)
            {
                case EventType.CommStateChanged:
                    {
                        // Both buttons are usable in every state except Connecting. StartSaveMode
                        // disables them until SaveModeCompleted or a disconnect.
                        this.btnCallMode.Enabled = mController.commState != CommState.Connecting;
                        this.btnSaveMode.Enabled = mController.commState != CommState.Connecting;

                        // On connect the list is rebuilt from the module and the lock icon
                        // refreshed; in any other state the lock button is hidden.
                        if (this.mController.commState == CommState.Connected)
                        {
                            InitUI();
                            InitLockButton();
                        }
                        else
                        {
                            this.btnLock.Visible = false;
                        }

                        if (this.mController.commState == CommState.Disconnected)
                        {
                            CommIdleHandler();
                        }
                    };
                    break;
                case EventType.StartSaveMode:
                    {
                        StartSaveModeHandler();
                    };
                    break;
                case EventType.SaveModeCompleted:
                    {
                        SaveModeCompleteHandler();
                    };
                    break;
            }
        }
        /// <summary>
        /// Once data is private the button is disabled and shows the locked images; nothing in this
        /// panel reverses that, and btnLock_Click does nothing while dataIsPrivate is set.
        /// </summary>
        private void InitLockButton()
        {
            if (!system.isSupportDataEncryption)
            {
                return;
            }

            btnLock.Enabled = !system.dataIsPrivate;
            if (system.dataIsPrivate)
            {
                btnLock.backNormal = Properties.Resources.mode_locked_normal;
                btnLock.backDisabled = Properties.Resources.mode_locked_disabled;
            }
            else
            {
                btnLock.backNormal = Properties.Resources.mode_unlock_normal;
                btnLock.backDisabled = Properties.Resources.mode_unlock_disabled;
            }

            btnLock.UpdateDisplay();
        }

        private void StartSaveModeHandler()
        {
            btnCallMode.Enabled = false;
            btnSaveMode.Enabled = false;
        }

        private void SaveModeCompleteHandler()
        {
            CommIdleHandler();
        }

        private void CommIdleHandler()
        {
            this.btnCallMode.Enabled = true;
            this.btnSaveMode.Enabled = true;
        }
        #endregion


        #region 实现热键和按钮事件的冲突

        /// <summary>
        /// Returning false while the name box has focus skips the base handling, so dialog keys
        /// such as Enter reach txtModeName_KeyDown instead of being consumed as dialog navigation.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (this.txtModeName.Focused)
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region 过滤输入的中文和特殊字符

        /// <summary>
        /// Keeps only characters below 0x7F, so "A中b" becomes "Ab". The handler is detached while
        /// the filtered text is written back, so that assignment does not re-enter it.
        /// </summary>
        private void txtModeName_TextChanged(object sender, EventArgs e)
        {
            string strName = txtModeName.Text;
            string strNameCheck = string.Empty;      
            for (int i = 0; i < strName.Length; i++)
            {
                int intAscii = strName[i];

                if (intAscii < 0x7F)
                {
                    strNameCheck = strNameCheck + strName[i];
                }
            }
            this.txtModeName.TextChanged -= new EventHandler(txtModeName_TextChanged);

            this.txtModeName.Text = strNameCheck;

            this.txtModeName.TextChanged += new EventHandler(txtModeName_TextChanged);
        }
        #endregion

        /// <summary>
        /// On OK the button is disabled at once so a second request cannot be sent; its locked icon
        /// appears only when InitLockButton runs on the next connect.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            if (!system.dataIsPrivate)
            {
                string Title = localization["panelSystem.deviceModeMgt.encrpyCurrModeData"];
                string tipString = localization["panelSystem.deviceModeMgt.askForEncrpyData"];
                DialogResult ret = gtMessageBox.ShowMessage(this.FindForm(), tipString, Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (DialogResult.OK == ret)
                {
                    btnLock.Enabled = false;
                    mainEventBus.NotifyObeserver(new EncryptModeDataArgs());
                }
            }
        }

        /// <summary>
        /// Enter saves directly and synchronously, unlike the button path; SuppressKeyPress keeps
        /// the key from reaching the text box itself.
        /// </summary>
        private void txtModeName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                this.SaveMode();
            }
        }
        #region 语言切换

        /// <summary>
        /// Reads deviceModeCallIndex, so it needs Binding to have run first; Invalidate repaints
        /// the control so the new title and texts are drawn.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            this.title = localization["panelSystem.deviceModeMgt"];
            this.lblDeviceMode.Text = localization["panelSystem.deviceModeMgt.deviceMode"];

            this.lblCurrDeviceMode.Text = localization["panelSystem.deviceModeMgt.currDeviceMode"] + (system.deviceModeCallIndex.v + 1).ToString();
            this.lblDeviceName.Text = localization["panelSystem.deviceModeMgt.modeName"];
            this.btnSaveMode.Text = localization["panelSystem.deviceModeMgt.saveMode"];
            this.btnCallMode.Text = localization["panelSystem.deviceModeMgt.callMode"];

            this.Invalidate();
        }
        #endregion
    }
}
