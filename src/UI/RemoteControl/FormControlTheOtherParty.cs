/*
 * Lets the user enter a remote client's ID code and verification code, then connect to it or
 * disconnect from it through a shared LocalClient. Load subscribes to the client's event bus and
 * starts the server connection display. Bus events are posted through the SynchronizationContext
 * captured at construction, so ClientEventBusCallback touches controls on the thread that created
 * the form. That callback moves the single connect button between its four states. The button is
 * disabled while a request is pending and re-enabled only by a later bus event, and closing drops
 * the server connection.
 */
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.RemoteControl.Utility;
using GARDENIA.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GARDENIA.UI.RemoteControl
{
    public partial class FormControlTheOtherParty : Form
    {
        #region Fields

        /// <summary>
        /// Names the label the connect button shows: Connect and Disconnect are idle states
        /// offering that action, while Connecting and Disconnecting cover the wait after a click.
        /// </summary>
        private enum ConnectionStatus
        {
            Connect,
            Connecting,
            Disconnect,
            Disconnecting
        }

        private readonly Localization localization = Config.GetInstance().localization;

        /// <summary>
        /// Only UpdateStatus writes this, and it refreshes the button label each time, so the field
        /// and the label stay in step.
        /// </summary>
        private ConnectionStatus status;
        private GARDENIA.RemoteControl.LocalClient localClient;
        private SynchronizationContext syncContext;

        #endregion Fields

        #region Constructors

        public FormControlTheOtherParty(GARDENIA.RemoteControl.LocalClient localClient_)
        {
            InitializeComponent();
            title.BindingForm(this);
            InitFont();

            // Captured after InitializeComponent, whose control creation installs the Windows
            // Forms synchronization context on this thread.
            syncContext = SynchronizationContext.Current;
            localClient = localClient_;

            // Starts unchecked and disabled; only a successful handshake event enables the button.
            Reset();
        }

      
        #endregion Constructors

        #region Properties

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
            title.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Hides Form.Text so the custom title bar always shows the same caption, but only when set
        /// through a reference typed as this form.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;

                title.Text = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The client bus handler registered here in Load stays registered through FormClosing and
        /// is removed only in FormClosed.
        /// </summary>
        private void Binding()
        {
            networkConnectionStatus.Binding(localClient);
            localClient.eventBus.RegisterHandler(ClientEventBusHandler);
        }

        private void Unbind()
        {
            networkConnectionStatus.Unbind();
        }

        private void FormControlTheOtherParty_Load(object sender, EventArgs e)
        {
            Binding();
            UpdateDisplayLanguage();

            // Tells other bus listeners that a remote control operation is open; FormClosing sends
            // the matching false.
            localClient.eventBus.NotifyObeserver(new RCOperationStatusChangedArgs(true));
            localization.langEventBus.RegisterHandler(LangEventBusHandler);
            networkConnectionStatus.Connect();
        }

        private void FormControlTheOtherParty_FormClosing(object sender, FormClosingEventArgs e)
        {
            Unbind();

            // The server connection is dropped whenever this form closes, also before the handshake.
            localClient.DisconnectFromServer();

            localClient.eventBus.NotifyObeserver(new RCOperationStatusChangedArgs(false));
        }

        private void FormControlTheOtherParty_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removed after FormClosing has already disconnected, so disconnect events raised in
            // between are still posted to the callback.
            localClient.eventBus.RemoveHandler(ClientEventBusHandler);
            localization.langEventBus.RemoveHandler(LangEventBusHandler);
        }

        private void LangEventBusHandler(object sender, EventBusArgs e)
        {
            UpdateDisplayLanguage();
        }

        private void ClientEventBusHandler(object sender, EventBusArgs e)
        {
            // Post returns without waiting, so the raising thread is not held up by control
            // updates or message boxes in the callback.
            syncContext.Post(ClientEventBusCallback, e);
        }

        private void ClientEventBusCallback(object state)
        {
            EventBusArgs args = state as EventBusArgs;

            // A failed handshake changes nothing, leaving the button as Reset left it, disabled.
            if (args.type == EventType.RCHandshakeCompleted)
            {
                var rval = args as RCHandshakeCompletedArgs;

                if (rval.success)
                {
                    chkRCConnect.isChecked = false;
                    chkRCConnect.Enabled = true;
                }
            }
            else if (args.type == EventType.RCDisconnectFromServer || args.type == EventType.RCDisconnectedFromServer)
            {
                // Losing the server returns to the constructor state: connect label, unchecked,
                // and disabled until the next handshake.
                Reset();
            }
            else if (args.type == EventType.RCLcConnectToRcToLcResp)
            {
                var rval = args as RCLcConnectToRcToLcRespArgs;

                // The check mark mirrors the response, checked while a remote session is open;
                // isAutoCheck is false in the designer, so only code sets it.
                this.chkRCConnect.isChecked = rval.success;
                this.chkRCConnect.Enabled = true;

                if (rval.success)
                {
                    LogHelper.WriteInfo("Connect To Remote Client:{0}, IP:{1}",
                        this.localClient.targetIDCode, this.localClient.targetIP);

                    UpdateStatus(ConnectionStatus.Disconnect);
                }
                else
                {
                    UpdateStatus(ConnectionStatus.Connect);
                    gtMessageBox.ShowMessage(this, string.Format(localization["formControlTheOtherParty.failedToConnectToRemoteClient"], this.localClient.targetIDCode, rval.message),
                        localization["formControlTheOtherParty.remoteControl"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (args.type == EventType.RCDisconnectFromRc)
            {
                // Both disconnect events return the button to connect, unchecked and enabled; only
                // DisconnectedFromRc also logs, raises the form and shows its message.
                UpdateStatus(ConnectionStatus.Connect);
                this.chkRCConnect.isChecked = false;
                this.chkRCConnect.Enabled = true;
            }
            else if (args.type == EventType.RCDisconnectedFromRc)
            {
                var rval = args as RCDisconnectedFromRcArgs;
                LogHelper.WriteInfo("Disconnect from the device:{0}", rval.message);

                this.chkRCConnect.isChecked = false;
                this.chkRCConnect.Enabled = true;

                UpdateStatus(ConnectionStatus.Connect);
                // Brings the form to the front so the following message box is not left behind
                // other windows.
                Activate();
                gtMessageBox.ShowMessage(this, rval.message,
                    localization["formControlTheOtherParty.remoteControl"], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Reset()
        {
            UpdateStatus(ConnectionStatus.Connect);
            chkRCConnect.isChecked = false;
            chkRCConnect.Enabled = false;
        }

        private void btnRemoteControl_Click(object sender, EventArgs e)
        {
            // Clicks before the server connection is up do nothing and show no message.
            if (!localClient.Connected)
            {
                return;
            }

            if (!localClient.rcConnected)
            {
                uint remoteIDCode;
                // Checks run in order (ID code, verification code, then own ID), and the first
                // failure shows its message and stops. Empty or non-numeric text fails TryParse
                // before CheckCode is reached.
                if (!uint.TryParse(txtRemoteIdCode.Text, out remoteIDCode) ||
                    !SignatureCodeHelper.CheckCode(remoteIDCode))
                {
                    gtMessageBox.ShowMessage(this, localization["formControlTheOtherParty.idCodeError"],
                        localization["formControlTheOtherParty.remoteControl"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                uint remoteVCode;
                if (!uint.TryParse(txtRemoteVCode.Text, out remoteVCode) ||
                    !VerificationCodeHelper.CheckCode(remoteVCode))
                {
                    gtMessageBox.ShowMessage(this, localization["formControlTheOtherParty.verificationCodeError"],
                        localization["formControlTheOtherParty.remoteControl"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (remoteIDCode == localClient.clientId)
                {
                    gtMessageBox.ShowMessage(this, localization["formControlTheOtherParty.enterNonLocalIdCode"],
                        localization["formControlTheOtherParty.remoteControl"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The response callback is posted, so it runs after this handler returns;
                // disabling the button after the call therefore cannot overwrite the re-enable.
                this.localClient.ConnectToRemoteClient(remoteIDCode, remoteVCode);

                chkRCConnect.Enabled = false;
                UpdateStatus(ConnectionStatus.Connecting);
            }
            else
            {
                this.localClient.DisconnectFromRemoteClient();
                UpdateStatus(ConnectionStatus.Disconnecting);
                chkRCConnect.Enabled = false;
            }
        }

        private string GetStatusLabel(ConnectionStatus status)
        {
            // Rebuilt on each call so the labels follow the current language; the Disconnecting
            // text has RCClient.config.ServerInfo formatted in. All four enum values are keys, so
            // the empty string comes back only for a value outside the enum.
            var map = new Dictionary<ConnectionStatus, string>()
            {
                { ConnectionStatus.Connect, localization["formControlTheOtherParty.remoteControlConnect"] },
                { ConnectionStatus.Connecting, localization["formControlTheOtherParty.remoteControlConnecting"] },
                { ConnectionStatus.Disconnect, localization["formControlTheOtherParty.disconnectRemoteControl"] },
                { ConnectionStatus.Disconnecting, string.Format(localization["formControlTheOtherParty.disconnectingRemoteControl"], GARDENIA.RemoteControl.RCClient.config.ServerInfo) },
            };

            if (map.ContainsKey(status))
            {
                return map[status];
            }

            return string.Empty;
        }

        private void UpdateStatus(ConnectionStatus connectionStatus)
        {
            this.status = connectionStatus;
            UpdateBtnStatus();
        }

        /// <summary>
        /// Reads the status field, so a language change redraws the current state's label.
        /// </summary>
        private void UpdateBtnStatus()
        {
            chkRCConnect.Text = GetStatusLabel(status);
            chkRCConnect.UpdateDisplay();
        }

        private void UpdateDisplayLanguage()
        {
            Text = localization["formControlTheOtherParty"];
            lblRemoteId.Text = localization["formControlTheOtherParty.remoteId"];
            lblRemoteVCode.Text = localization["formControlTheOtherParty.remoteVerificationCode"];

            UpdateBtnStatus();
        }

        #endregion Methods
    }
}
