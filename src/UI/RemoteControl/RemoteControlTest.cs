/*
 * A test window that runs two remote-control clients side by side: a LocalClient in the left
 * group, which connects out to another client, and a RemoteClient in the right group, which can be
 * controlled. Each client has its own EventBus. Button clicks call into a client, and the client
 * reports results as events on its bus. The form hands each event to the UI thread through the
 * SynchronizationContext captured in the constructor, then dispatches it by EventType. The
 * Connected/Disconnected handler pairs set each side's button and text state; connect clicks
 * disable their button until the matching reply event turns it back on.
 */
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Tools;
using GARDENIA.RemoteControl;
using System.Threading;
using System;
using GARDENIA.RemoteControl.Utility;

namespace GARDENIA.UI.RemoteControl
{
    public partial class RemoteControlTest : Form
    {
        #region 成员变量
        /// <summary>
        /// Shown in the three identification-code boxes while there is no code; six dashes fill the
        /// MaxLength of 6 those boxes use, and InitializeComponent also reads this constant.
        /// </summary>
        private const string unknownIdCode = "------";
        /// <summary>
        /// Shown in the native verification-code box while there is no code; four dashes match that
        /// box's MaxLength of 4.
        /// </summary>
        private const string unknownVCode = "----";

        /// <summary>
        /// Giving each client its own bus lets each registered handler know which client an event
        /// came from without checking the sender.
        /// </summary>
        private EventBus localEventBus = new EventBus();
        private EventBus remoteEventBus = new EventBus();

        LocalClient localClient;
        RemoteClient remoteClient;
        /// <summary>
        /// Used by both bus handlers to Post callbacks, so every control update below runs on the
        /// thread that built the form.
        /// </summary>
        private SynchronizationContext syncContext;
        #endregion

        #region 构造&析构
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControlTest"/> class.
        /// </summary>
        public RemoteControlTest()
        {
            InitializeComponent();
            // Read after InitializeComponent has created controls on this thread, so it is this
            // thread's context; the clients are created after it, so later events can be posted
            // here.
            syncContext = SynchronizationContext.Current;
            localClient = new LocalClient(localEventBus, null);
            remoteClient = new RemoteClient(remoteEventBus, null);

            // The form handler is registered on each client's bus, and each callback below reads
            // one client's properties.
            localClient.eventBus.RegisterHandler(this.LocalClientEventBusHandler);
            remoteClient.eventBus.RegisterHandler(this.RemoteClientEventBusHandler);

            //初始化UI
            LocalDisconnectedHandler();
            // Both disconnected handlers run once, so every button and code box starts in the
            // not-connected state before the form is shown.
            RemoteDisconnectedHandler();
        }
        #endregion

        #region 成员函数
        /// <summary>
        /// 本地客户端回调
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GARDENIA.Core.EventBusArgs"/> instance containing the event data.</param>
        private void LocalClientEventBusHandler(object sender, EventBusArgs e)
        {
            // Post is asynchronous, so the bus handler returns at once and the dispatch runs later
            // on the UI thread.
            syncContext.Post(new SendOrPostCallback(this.LocalClientEventBusCallback), e);
        }

        /// <summary>
        /// 远程客户端回调
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GARDENIA.Core.EventBusArgs"/> instance containing the event data.</param>
        private void RemoteClientEventBusHandler(object sender, EventBusArgs e)
        {
            syncContext.Post(new SendOrPostCallback(this.RemoteClientEventBusCallback), e);
        }

        /// <summary>
        /// 本地客户端回调分发
        /// </summary>
        /// <param name="state">The <see cref="GARDENIA.Core.EventBusArgs"/> instance containing the event data.</param>
        private void LocalClientEventBusCallback(object state)
        {
            // Each branch tests e.type and then casts to the args class that matches that type,
            // reading message or success from it.
            EventBusArgs e = state as EventBusArgs;
            if (e.type == EventType.RCMessage)
            {
                RCMessageArgs args = e as RCMessageArgs;
                LogHelper.WriteInfo(args.message);
            }
            else if (e.type == EventType.RCHandshakeCompleted)
            {
                //握手后返回
                RCHandshakeCompletedArgs args = e as RCHandshakeCompletedArgs;

                // Turned back on whatever the outcome, because btnConnectDevice_Click disabled it
                // when the connect started.
                this.btnLocalConnectToServer.Enabled = true;
                if (args.success)
                {
                    //握手成功
                    LocalConnectedHandler();
                }
                else
                {
                    //握手失败
                    LocalDisconnectedHandler();
                    LogHelper.WriteInfo(args.message);
                }
            }
            else if (e.type == EventType.RCDisconnectFromServer)
            {
                //从服务器断开连接
                LocalDisconnectedHandler();
            }
            else if (e.type == EventType.RCDisconnectedFromServer)
            {
                //被服务器断开连接
                RCDisconnectedFromServerArgs args = e as RCDisconnectedFromServerArgs;

                LocalDisconnectedHandler();
                if (!string.IsNullOrEmpty(args.message))
                {
                    LogHelper.WriteInfo(args.message);
                }
            }
            else if (e.type == EventType.RCLcConnectToRcToLcResp)
            {
                //连接至远程客户端返回
                RCLcConnectToRcToLcRespArgs args = e as RCLcConnectToRcToLcRespArgs;

                // The connect click disabled this button. On success the same button becomes the
                // disconnect button, because btnRemoteControl_Click checks rcConnected first.
                this.btnConnectRemoteClient.Enabled = true;
                if (args.success)
                {
                    LogHelper.WriteInfo("Connect to Remote Clinet:{0}, IP:{1}", localClient.targetIDCode, localClient.targetIP);
                    this.btnConnectRemoteClient.Text = "断开远程控制连接";
                    this.buttonSwapData.Enabled = true;
                }
                else
                {
                    MessageBox.Show(string.Format("Connect to Remote Clinet {0} Failed:{1}", localClient.targetIDCode, args.message));
                    this.btnConnectRemoteClient.Text = "远程控制";
                    this.buttonSwapData.Enabled = false;
                }
            }
            else if (e.type == EventType.RCDisconnectFromRc)
            {
                //从远程客户端断开连接
                this.btnConnectRemoteClient.Text = "远程控制";
                // This branch handles a disconnect this side asked for. It restores the button
                // that btnRemoteControl_Click disabled with the disconnecting text.
                this.btnConnectRemoteClient.Enabled = true;
                this.buttonSwapData.Enabled = false;
            }
            else if (e.type == EventType.RCDisconnectedFromRc)
            {
                //被远程客户端断开连接
                RCDisconnectedFromRcArgs args = e as RCDisconnectedFromRcArgs;
                LogHelper.WriteInfo("Disconnect from the device:{0}", args.message);

                this.btnConnectRemoteClient.Enabled = true;
                this.btnConnectRemoteClient.Text = "远程控制";
                this.buttonSwapData.Enabled = false;
            }
        }

        /// <summary>
        /// 远程客户端回调分发
        /// </summary>
        /// <param name="state">The <see cref="GARDENIA.Core.EventBusArgs"/> instance containing the event data.</param>
        private void RemoteClientEventBusCallback(object state)
        {
            EventBusArgs e = state as EventBusArgs;
            if (e.type == EventType.RCMessage)
            {
                RCMessageArgs args = e as RCMessageArgs;
                LogHelper.WriteInfo(args.message);
            }
            else if (e.type == EventType.RCHandshakeCompleted)
            {
                //握手后返回
                RCHandshakeCompletedArgs args = e as RCHandshakeCompletedArgs;

                this.btnRemoteConnectToServer.Enabled = true;
                if (args.success)
                {
                    //握手成功
                    RemoteConnectedHandler();
                }
                else
                {
                    //握手失败
                    RemoteDisconnectedHandler();
                    LogHelper.WriteInfo(args.message);
                }
            }
            else if (e.type == EventType.RCDisconnectFromServer)
            {
                //从服务器断开连接
                RemoteDisconnectedHandler();
            }
            else if (e.type == EventType.RCDisconnectedFromServer)
            {
                //被服务器断开连接
                RCDisconnectedFromServerArgs args = e as RCDisconnectedFromServerArgs;

                RemoteDisconnectedHandler();
                if (!string.IsNullOrEmpty(args.message))
                {
                    LogHelper.WriteInfo(args.message);
                }
            }
            else if (e.type == EventType.RCLcConnectToRcToRcResp)
            {
                //远程客户端连接回复
                this.btnDisconnectRC.Enabled = true;
                // The controlled side has accepted a controller; btnDisconnectRC is turned on only
                // here and lets this side drop the controller.
                LogHelper.WriteInfo("Remote Client Connect to:{0}, IP:{1}", remoteClient.sourceIDCode, remoteClient.sourceIP);
            }
            else if (e.type == EventType.RCDisconnectedFromRc)
            {
                //被远程客户端断开连接
                RCDisconnectedFromRcArgs args = e as RCDisconnectedFromRcArgs;
                LogHelper.WriteInfo("Disconnect from the device:{0}", args.message);

                // Also cleared by btnDisconnectRC_Click and RemoteDisconnectedHandler, so the
                // button is off whenever no controller is attached.
                this.btnDisconnectRC.Enabled = false;
            }
        }

        /// <summary>
        /// 远程客户端断开连接事件
        /// </summary>
        private void RemoteDisconnectedHandler()
        {
            this.btnRemoteConnectToServer.Text = "连接到服务器";
            this.txtNativeIdCode.Text = unknownIdCode;
            this.txtNativeVC.Text = unknownVCode;
            // Setting Checked to true raises CheckedChanged only if the box was unchecked. In that
            // case chkAllowed_CheckedChanged writes true to allowToBeControlled, so a reconnect
            // starts out allowing control.
            this.chkAllowed.Checked = true;
            this.chkAllowed.Enabled = false;
            this.btnUpdateVCode.Enabled = false;
            this.btnDisconnectRC.Enabled = false;
        }

        /// <summary>
        /// 远程客户端连接事件
        /// </summary>
        private void RemoteConnectedHandler()
        {
            this.btnRemoteConnectToServer.Text = "断开连接";
            // Codes are read from the client only after a successful handshake; until then the
            // boxes show the dash placeholders.
            this.txtNativeIdCode.Text = remoteClient.ClientIdCode;
            this.txtNativeVC.Text = remoteClient.VCode;
            this.chkAllowed.Enabled = true;
            this.btnUpdateVCode.Enabled = true;
        }

        /// <summary>
        /// 本地客户端断开连接事件
        /// </summary>
        private void LocalDisconnectedHandler()
        {
            this.btnLocalConnectToServer.Text = "连接到服务器";
            // Without a server connection, connecting to another client or querying the server is
            // not offered.
            this.btnConnectRemoteClient.Enabled = false;
            this.txtLocalIdCode.Text = unknownIdCode;
            this.buttonQueryServer.Enabled = false;
        }

        /// <summary>
        /// 本地客户端连接事件
        /// </summary>
        private void LocalConnectedHandler()
        {
            this.btnLocalConnectToServer.Text = "断开连接";
            this.btnConnectRemoteClient.Enabled = true;
            this.txtLocalIdCode.Text = localClient.ClientIdCode;
            this.buttonQueryServer.Enabled = true;
        }

        private void btnConnectDevice_Click(object sender, EventArgs e)
        {
            // Both server-connect buttons share this handler, and sender picks the client.
            // Connected makes each button a toggle. The connect path disables the button until
            // RCHandshakeCompleted turns it back on. The disconnect path leaves it enabled and
            // relies on the RCDisconnectFromServer event to reset the UI.
            if (sender.Equals(this.btnLocalConnectToServer))
            {
                //连接本地客户端至服务器
                if (localClient.Connected)
                {
                    localClient.DisconnectFromServer();
                }
                else
                {
                    localClient.ConnectToServer();
                    this.btnLocalConnectToServer.Text = "正在连接...";
                    this.btnLocalConnectToServer.Enabled = false;
                }
            }
            else if (sender.Equals(this.btnRemoteConnectToServer))
            {
                //连接远程客户端至服务器
                if (remoteClient.Connected)
                {
                    remoteClient.DisconnectFromServer();
                }
                else
                {
                    remoteClient.ConnectToServer();
                    this.btnRemoteConnectToServer.Text = "正在连接...";
                    this.btnRemoteConnectToServer.Enabled = false;
                }
            }
        }

        private void chkAllowed_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when RemoteDisconnectedHandler re-checks the box, so the client flag
            // follows the checkbox.
            remoteClient.allowToBeControlled = this.chkAllowed.Checked;
        }

        private void btnUpdateVCode_Click(object sender, EventArgs e)
        {
            this.remoteClient.UpdateVerificationCode();
            // The box is refreshed straight from VCode after the call, not from a bus event.
            this.txtNativeVC.Text = remoteClient.VCode;
        }

        private void btnDisconnectRC_Click(object sender, EventArgs e)
        {
            //远程客户端断开连接
            remoteClient.DisconnectFromRemoteClient();
            // Stays disabled until another RCLcConnectToRcToRcResp event arrives.
            this.btnDisconnectRC.Enabled = false;
        }

        private void btnRemoteControl_Click(object sender, EventArgs e)
        {
            // The button toggles. While connected to another client, a click starts a disconnect
            // and shows the disconnecting text until RCDisconnectFromRc or RCDisconnectedFromRc
            // restores it.
            if (localClient.rcConnected)
            {
                localClient.DisconnectFromRemoteClient();
                this.btnConnectRemoteClient.Text = "正在断开连接...";
                this.btnConnectRemoteClient.Enabled = false;
                return;
            }

            // The checks short-circuit in order: both fields must parse as uint before either
            // helper sees a value. For example, an empty box or "12a" fails TryParse and shows the
            // input-error box without calling CheckCode.
            uint identificationCode = 0, verificationCode = 0;
            if (!uint.TryParse(this.txtIdCode.Text, out identificationCode) ||
                !uint.TryParse(this.txtVC.Text, out verificationCode) ||
                !SignatureCodeHelper.CheckCode(identificationCode) ||
                !VerificationCodeHelper.CheckCode(verificationCode))
            {
                MessageBox.Show("输入有误！");
                return;
            }

            // Input is checked before the server connection, so bad input is reported even while
            // offline.
            if (!localClient.Connected)
            {
                MessageBox.Show("无法连接到服务器！");
                return;
            }

            // Rejects this client's own id, which is compared as the parsed number rather than as
            // text.
            if (identificationCode == localClient.clientId)
            {
                MessageBox.Show("请输入非本机识别码!");
                return;
            }

            //本地客户端连接至远程客户端
            localClient.ConnectToRemoteClient(identificationCode, verificationCode);
            // Disabled with connecting text until the RCLcConnectToRcToLcResp event sets the final
            // text and state.
            this.btnConnectRemoteClient.Enabled = false;
            this.btnConnectRemoteClient.Text = "正在连接中...";
        }

        private void buttonQueryServer_Click(object sender, EventArgs e)
        {
            // The button is enabled only between LocalConnectedHandler and
            // LocalDisconnectedHandler, so this runs only after a successful handshake.
            localClient.QueryServerStatus();
        }

        private void buttonSwapData_Click(object sender, EventArgs e)
        {
            // Enabled only from a successful RCLcConnectToRcToLcResp until the next disconnect
            // from the remote client.
            localClient.SwapDataWithRemoteClient();
        }
        #endregion
    }
}
