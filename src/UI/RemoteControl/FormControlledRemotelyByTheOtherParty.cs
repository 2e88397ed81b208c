/*
 * Shows this machine's identification and verification codes so a remote party can connect, and
 * lets the user allow remote control or end a session, all driven by events from a RemoteClient.
 * The constructor captures the UI thread's synchronization context and fills in placeholders. Load
 * binds the status control, registers an event-bus handler and starts the connection, and closing
 * disconnects from the server and unregisters. Event-bus notifications are posted to the UI
 * thread, where ClientEventBusCallback updates the code boxes and the disconnect button according
 * to the event type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.RemoteControl;
using GARDENIA.Tools;
using System.Threading;

using GARDENIA.Properties;

namespace GARDENIA.UI.RemoteControl
{
    /// <summary>
    /// 远程客户发出连接请求后，需要显示的窗体
    /// </summary>
    public partial class FormControlledRemotelyByTheOtherParty : Form
    {
        /// <summary>
        /// Hides Form.Text rather than overriding it, so only assignments made through this form's
        /// own type also update the custom title bar; code holding a plain Form reference changes
        /// the caption alone.
        /// </summary>
        public String Text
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

        private GARDENIA.RemoteControl.RemoteClient remoteClient;
        /// <summary>
        /// Captured in the constructor, which therefore needs to run on the UI thread; every
        /// event-bus callback is posted through it so controls are touched only from that thread.
        /// </summary>
        private System.Threading.SynchronizationContext syncContext;
        private readonly Localization localization = Config.GetInstance().localization;

        public FormControlledRemotelyByTheOtherParty(GARDENIA.RemoteControl.RemoteClient remoteClient_)
        {
            InitializeComponent();
            title.BindingForm(this);
            InitFont();
            syncContext = SynchronizationContext.Current;

            remoteClient = remoteClient_;
            Reset();
            UpdateDisplayLanguage();
            // The initial checkbox state mirrors the client's current flag; later changes flow the
            // other way through chkAllowToBeControlled_CheckedChanged.
            chkAllowToBeControlled.isChecked = remoteClient.allowToBeControlled;
        }
        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
            title.Font = FontHelper.CreateFont10();

        }
        private void Binding()
        {
            networkConnectionStatus.Binding(remoteClient);
            remoteClient.eventBus.RegisterHandler(ClientEventBusHandler);
        }
        private void Unbind()
        {
            networkConnectionStatus.Unbind();
        }

        private void FormControlledRemotelyByTheOtherParty_Load(object sender, EventArgs e)
        {
            Binding();
            // Announces that a remote-control operation is active before starting the connection;
            // FormClosing sends the matching false.
            remoteClient.eventBus.NotifyObeserver(new RCOperationStatusChangedArgs(true));
            networkConnectionStatus.Connect();
        }

        private void FormControlledRemotelyByTheOtherParty_FormClosing(object sender, FormClosingEventArgs e)
        {
            Unbind();
            // The link is torn down even before the handshake, so no socket or heartbeat is left.
            remoteClient.DisconnectFromServer();
            remoteClient.eventBus.NotifyObeserver(new RCOperationStatusChangedArgs(false));
        }

        private void FormControlledRemotelyByTheOtherParty_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unregistering waits until the form has closed, after the FormClosing steps have
            // already run.
            remoteClient.eventBus.RemoveHandler(ClientEventBusHandler);
        }

        private void ClientEventBusHandler(object sender, EventBusArgs e)
        {
            // Called on whatever thread raises the event; Post queues the work for the captured
            // context instead of running it here.
            syncContext.Post(ClientEventBusCallback, e);
        }
        private void ClientEventBusCallback(object state)
        {
            EventBusArgs arg = state as EventBusArgs;
            if (arg.type == EventType.RCHandshakeCompleted)
            {
                RCHandshakeCompletedArgs args = arg as RCHandshakeCompletedArgs;
                if (args.success)
                {
                    txtLocalIdCode.Text = remoteClient.ClientIdCode;
                    txtLocalVCode.Text = remoteClient.VCode;
                    // After a successful handshake the codes are shown, but the disconnect button
                    // stays off until a remote client actually connects, which arrives as
                    // RCLcConnectToRcToRcResp.
                    chkDisconnect.Enabled = false;
                }
            }
            else if (arg.type == EventType.RCDisconnectFromServer)
            {
                //区分主动断开连接，连接丢失断开
                //这个分支是主动断开连接
                Reset();
            }
            else if (arg.type == EventType.RCDisconnectedFromServer)
            {
                //区分主动断开连接，连接丢失断开
                //这个分支是连接丢失断开
                Reset();
            }
            else if (arg.type == EventType.RCLcConnectToRcToRcResp)
            {
                chkDisconnect.isChecked = true;
                chkDisconnect.Enabled = true;
                LogHelper.WriteInfo("Remote Client Connect To:{0}, IP:{1}", remoteClient.sourceIDCode, remoteClient.sourceIP);
            }
            else if (arg.type == EventType.RCDisconnectFromRc)
            {
                // Restores the label that chkDisconnect_MouseClick replaced with the disconnecting
                // text.
                chkDisconnect.Text = localization["formControlledRemotely.disconnectRemoteControl"];
                chkDisconnect.isChecked = false;
            }
            else if (arg.type == EventType.RCDisconnectedFromRc)
            {
                chkDisconnect.Text = localization["formControlledRemotely.disconnectRemoteControl"];
                chkDisconnect.isChecked = false;
                chkDisconnect.Enabled = false;
                LogHelper.WriteInfo(@"Remote connection was disconnected!");
            }
        }

        private void Reset()
        {
            // The placeholders match the boxes' MaxLength: six dashes for the 6-character
            // identification code and four for the 4-character verification code.
            txtLocalIdCode.Text = "------";
            txtLocalVCode.Text = "----";
            chkDisconnect.isChecked = false;
            chkDisconnect.Enabled = false;
        }
        private void UpdateDisplayLanguage()
        {
            this.Text = localization["formControlledRemotely"];
            lblLocalId.Text = localization["formControlledRemotely.localId"];
            lblLocalVCode.Text = localization["formControlledRemotely.localVerificationCode"];
            chkDisconnect.Text = localization["formControlledRemotely.disconnectRemoteControl"];
            chkAllowToBeControlled.Text = localization["formControlledRemotely.allowToBeControlled"];
        }

        private void chkAllowToBeControlled_CheckedChanged(Object sender, EventArgs e)
        {
            remoteClient.allowToBeControlled = chkAllowToBeControlled.isChecked;
        }

        private void chkDisconnect_MouseClick(object sender, MouseEventArgs e)
        {
            // The button does not auto-check, so its checked state and label are reset later by
            // the RCDisconnectFromRc or RCDisconnectedFromRc events rather than by this click.
            remoteClient.DisconnectFromRemoteClient();
            chkDisconnect.Text = localization["formControlledRemotely.disconnectingRemoteControl"];
            chkDisconnect.Enabled = false;
        }
    } 
}
