/*
 * A WinForms user control that shows the remote-control client's connection state with a status
 * light, a localized status line, a reconnect link and a settings button. Binding registers a
 * handler on the client's event bus. The handler posts each event to the SynchronizationContext
 * captured in the constructor, so the callback updates the controls on the UI thread. The callback
 * turns each known event type into a ConnectionStatus, a light state and the reconnect link's
 * visibility. The status text is rebuilt from localization whenever the status changes or
 * UpdateDisplayLanguage is called.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using GARDENIA.Core;
using GARDENIA.RemoteControl;
using GARDENIA.Misc;

namespace GARDENIA.UI.RemoteControl
{
    public class NetworkConnectionStatus : UserControl
    {
        /// <summary>
        /// Read once when the type is initialized and shared by every instance, so the strings come
        /// from whatever this object holds when they are looked up.
        /// </summary>
        private static readonly Localization localization = Config.GetInstance().localization;

        enum ConnectionStatus
        {
            // 未连接到服务器
            NotConnected,
            // 正在连接到服务器
            Connecting,
            // 已成功连接到服务器
            SuccessfullyConnected,
            // 无法连接到服务器
            FailedToConnect,
            // 与服务器断开连接
            Disconnect,
            // 与服务器的连接已中断
            ConnectionIsInterrupted
        }

        /// <summary>
        /// Starts as NotConnected, the enum's zero value, so the constructor's
        /// UpdateDisplayLanguage shows the not-connected text instead of the designer's
        /// placeholder.
        /// </summary>
        private ConnectionStatus status;
        private RCClient client;
        /// <summary>
        /// The control must be created on the UI thread so that this holds that thread's context;
        /// ClientEventBusHandler posts to it without a null check.
        /// </summary>
        private System.Threading.SynchronizationContext syncContext;

        private System.ComponentModel.IContainer components;
        private StatusLight statusLight;
        private gtLabel lblStatus;
        private LinkLabel linkLabelReconnect;
        private gtButton btnSettings;

        public NetworkConnectionStatus()
        {
            InitializeComponent();
            //установка и захват контекста syncContext из текущего потока
            syncContext = SynchronizationContext.Current;

            InitFont();
            Init();

            UpdateDisplayLanguage();
        }

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
        }

        private void Init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            // Needed for the transparent BackColor below, because WinForms rejects
            // Color.Transparent on a control without this style.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, false);//是否双击
            this.BackColor = Color.Transparent;
        }
        // регистр обработчика на события сервера 
        public void Binding(GARDENIA.RemoteControl.RCClient client_)
        {
            this.client = client_;
            // Unbind detaches only from the client stored here, so call Unbind before binding
            // another client.
            this.client.eventBus.RegisterHandler(ClientEventBusHandler);
        }
        //Удаление обработчика с события сервера
        public void Unbind()
        {
            if (this.client != null)
            {
                this.client.eventBus.RemoveHandler(ClientEventBusHandler);
            }
        }

        private void ClientEventBusHandler(object sender, GARDENIA.Core.EventBusArgs e)
        {
            // Post is asynchronous: the handler returns at once, and the callback later runs where
            // the controls may be touched.
            syncContext.Post(ClientEventBusCallback, e);
        }

        private void ClientEventBusCallback(object state)
        {
            EventBusArgs evt = state as EventBusArgs;

            // Event types not tested below leave the display unchanged.
            if (evt.type == GARDENIA.Core.EventType.RCConnectToServer)
            {
                this.UpdateStatus(ConnectionStatus.Connecting);

                // Hidden while a connection attempt is in progress, and shown again when it fails
                // or the connection ends.
                linkLabelReconnect.Visible = false;
                this.statusLight.status = StatusLight.Status.Connecting;
            }
            else if (evt.type == GARDENIA.Core.EventType.RCHandshakeCompleted)
            {
                // A handshake-completed event is expected to carry RCHandshakeCompletedArgs, which
                // hold the success flag.
                RCHandshakeCompletedArgs args = evt as RCHandshakeCompletedArgs;
                if (args.success)
                {
                    this.UpdateStatus(ConnectionStatus.SuccessfullyConnected);
                    this.statusLight.status = StatusLight.Status.Connected;
                }
                else
                {
                    this.UpdateStatus(ConnectionStatus.FailedToConnect);

                    linkLabelReconnect.Visible = true;
                    this.statusLight.status = StatusLight.Status.Unconnected;
                }
            }
            else if (evt.type == GARDENIA.Core.EventType.RCDisconnectFromServer)
            {
                this.UpdateStatus(ConnectionStatus.Disconnect);

                this.linkLabelReconnect.Visible = true;
                this.statusLight.status = StatusLight.Status.Unconnected;
            }
            else if (evt.type == GARDENIA.Core.EventType.RCDisconnectedFromServer)
            {
                this.UpdateStatus(ConnectionStatus.ConnectionIsInterrupted);

                this.linkLabelReconnect.Visible = true;
                this.statusLight.status = StatusLight.Status.Unconnected;
            }
        }

        private void linkLabelReconnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Connect();
        }
        // подключение к серверу 
        public void Connect()
        {
            // Does nothing if no client has been bound yet.
            if (this.client != null)
            {
                this.client.ConnectToServer();
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            FormRCSettings settingsForm = new FormRCSettings();
            // Modal: the call blocks until the settings dialog closes.
            settingsForm.ShowDialog();
        }

        // получить текст по состоянию подключения 
        private static string GetStatusLabel(ConnectionStatus status)
        {
            // Built again on each call so it uses the current localization and the current
            // RCClient.config.ServerInfo. For example, for FailedToConnect the localized template
            // is passed to string.Format with ServerInfo as argument {0}.
            var map = new System.Collections.Generic.Dictionary<NetworkConnectionStatus.ConnectionStatus, string>()
            {
                { ConnectionStatus.NotConnected, localization["panelNetworkConnectionStatus.notConnectedToTheServer"] },
                { ConnectionStatus.Connecting, localization["panelNetworkConnectionStatus.connectingToTheServer"] },
                { ConnectionStatus.SuccessfullyConnected, localization["panelNetworkConnectionStatus.successfullyConnectedToTheServer"] },
                { ConnectionStatus.FailedToConnect, string.Format(localization["panelNetworkConnectionStatus.failedToConnectToTheServer"], RCClient.config.ServerInfo) },
                { ConnectionStatus.Disconnect, localization["panelNetworkConnectionStatus.disconnectFromTheServer"] },
                { ConnectionStatus.ConnectionIsInterrupted, localization["panelNetworkConnectionStatus.connectionToTheServerIsInterrupted"] }
            };

            // Every declared status is in the map, so the empty string is returned only for values
            // outside the enum.
            if (map.ContainsKey(status))
            {
                return map[status];
            }

            return string.Empty;
        }

        // Обновление главного стстуса
        private void UpdateStatus(ConnectionStatus connectionStatus)
        {
            this.status = connectionStatus;

            UpdateStatusLabel();
        }
        // Обновление статус-текста
        private void UpdateStatusLabel()
        {
            // The label shows the text for the stored status, so UpdateStatus must set the status
            // before calling this.
            this.lblStatus.Text = GetStatusLabel(this.status);
            this.lblStatus.UpdateDisplay();
        }

        public void UpdateDisplayLanguage()
        {
            this.UpdateStatusLabel();
            // Replaces the designer's fixed link text with the localized text.
            this.linkLabelReconnect.Text = localization["panelNetworkConnectionStatus.reconnectToTheServer"];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 320×64 control: the light at the top left, the status text beside it, the
        /// reconnect link under the text, and the settings button anchored at the top right.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkLabelReconnect = new LinkLabel();
            this.btnSettings = new gtButton();
            this.lblStatus = new gtLabel();
            this.statusLight = new StatusLight();
            this.SuspendLayout();
            // 
            // linkLabelReconnect
            // 
            this.linkLabelReconnect.ActiveLinkColor = Color.FromArgb(2, 136, 209);
            this.linkLabelReconnect.AutoSize = true;
            this.linkLabelReconnect.DisabledLinkColor = Color.Black;
            this.linkLabelReconnect.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkLabelReconnect.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelReconnect.LinkColor = Color.FromArgb(3, 169, 244);
            this.linkLabelReconnect.Location = new Point(45, 43);
            this.linkLabelReconnect.Name = "linkLabelReconnect";
            this.linkLabelReconnect.Size = new Size(72, 15);
            this.linkLabelReconnect.TabIndex = 10;
            this.linkLabelReconnect.TabStop = true;
            this.linkLabelReconnect.Text = "重连服务器";
            this.linkLabelReconnect.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelReconnect_LinkClicked);
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSettings.BackColor = Color.Transparent;
            this.btnSettings.backDisabled = GARDENIA.Properties.Resources.rc_setting_normal;
            this.btnSettings.backHover = GARDENIA.Properties.Resources.rc_setting_normal;
            this.btnSettings.backNormal = GARDENIA.Properties.Resources.rc_setting_normal;
            this.btnSettings.backPressed = GARDENIA.Properties.Resources.rc_setting_normal;
            this.btnSettings.ForeColor = Color.White;
            this.btnSettings.isStretch = false;
            this.btnSettings.Location = new Point(293, 27);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new Size(24, 24);
            this.btnSettings.TabIndex = 11;
            this.btnSettings.userGDIPaint = false;
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.alignment = gtLabel.AlignMent.Left;
            this.lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblStatus.BackColor = Color.Transparent;
            this.lblStatus.ForeColor = Color.FromArgb(168, 168, 168);
            this.lblStatus.Location = new Point(46, 17);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(244, 23);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "未连接到服务器!";
            // 
            // statusLight
            // 
            this.statusLight.BackColor = Color.Transparent;
            this.statusLight.ForeColor = Color.FromArgb(153, 153, 153);
            this.statusLight.Location = new Point(16, 16);
            this.statusLight.Name = "statusLight";
            this.statusLight.Size = new Size(24, 24);
            this.statusLight.status = StatusLight.Status.Unconnected;
            this.statusLight.TabIndex = 0;
            this.statusLight.Text = "statusLight1";
            // 
            // NetworkConnectionStatus
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.linkLabelReconnect);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.statusLight);
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "NetworkConnectionStatus";
            this.Size = new Size(320, 64);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
