/*
 * Keeps one framed TCP session with a remote-control server and turns its traffic into EventBus
 * notifications. ConnectToServer builds a fresh TCPClient and hooks its events. Once the socket
 * connects, a handshake request is sent and a heartbeat timer starts, and a successful handshake
 * response sets Connected and records the client id and address given by the server. Received
 * bytes pile up in recvBuffer until whole frames decode; handshake, heartbeat and disconnect
 * replies are handled here, and every other message goes to the subclass's RCMessageHandler.
 * Decoding or handler exceptions, a server drop, a handshake not done by the first tick, or a
 * missed heartbeat all end in the same teardown, which also clears rcConnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using GARDENIA.Comm.Net;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;
using GARDENIA.RemoteControl.Message;
using GARDENIA.RemoteControl.Protocol;
using GARDENIA.RemoteControl.Utility;
using GARDENIA.Tools;

namespace GARDENIA.RemoteControl
{
    public abstract class RCClient
    {
        public delegate EventBusArgs DeserializeToEventBusArgsCallback(byte[] buffer);

        protected const uint ProtocolVersion = 1;

        /// <summary>
        /// Computed once per process and sent in every handshake request, from any client instance.
        /// </summary>
        protected static readonly uint signatureCode = SignatureCodeHelper.GetCode();

        /// <summary>
        /// Static, so every client shares one config; the heartbeat interval is read once in the
        /// constructor, while serverIP and serverPort are read again on each ConnectToServer.
        /// </summary>
        public static RCConfig config = new RCConfig();

        protected TCPClient tcpClient = null;

        public readonly EventBus eventBus = new EventBus();

        private System.Timers.Timer heartbeatTimer;

        /// <summary>
        /// Holds bytes not yet consumed as whole frames, since TCP may split a frame across chunks
        /// or pack several frames into one.
        /// </summary>
        private List<Byte> recvBuffer = new List<byte>();

        /// <summary>
        /// Heartbeat requests sent since the last heartbeat response; a response resets it to zero,
        /// and so does starting or stopping the timer.
        /// </summary>
        private uint heartbeatCount = 0;

        /// <summary>
        /// With a threshold of 1, a single tick without a reply is enough: the next tick finds the
        /// count at 1 and treats the link as lost.
        /// </summary>
        private const int offLineCountThreshold = 1;

        private Dictionary<string, Action<Byte[]>> MessageHandlerMap;
        public  uint clientId { get; private set; }

        private readonly HandshakeRequest.Types.ClientType clientType;

        protected readonly MEffectorSeralizer effectorSeralizer;

        protected string clientTag = string.Empty;

        private readonly Localization localization = Config.GetInstance().localization;

        private string _ipAddress = string.Empty;

        public string ipAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }

        /// <summary>
        /// Set true only by a successful handshake response, not merely by an open socket;
        /// CloseClient sets it back to false.
        /// </summary>
        public bool Connected { get; private set; }

        public bool _rcConnected = false;

        public bool rcConnected
        {
            get
            {
                return _rcConnected;
            }
            protected set
            {
                // Notifying only on a real change means that several teardown paths assigning
                // false raise a single RCConnectionStatusChangedArgs.
                if (_rcConnected != value)
                {
                    _rcConnected = value;
                    eventBus.NotifyObeserver(new RCConnectionStatusChangedArgs(_rcConnected));
                }
            }
        }
        protected abstract void RCMessageHandler(CommMessage message);

        public string ClientIdCode
        {
            get
            { 
                return ClientIdCode2String(clientId);
            }
        }

        /// <summary>
        /// Six dashes match the six-digit width produced by ClientIdCode2String.
        /// </summary>
        public const string unknownIdCode = "------";

        public const string unknownVCode = "----";

        public RCClient(HandshakeRequest.Types.ClientType clientType_, MEffectorSeralizer effectorSeralizer_)
        {
            clientType = clientType_;
            effectorSeralizer = effectorSeralizer_;
            heartbeatTimer = new System.Timers.Timer();
            // Timer.Interval is in milliseconds, so a heartbeatInterval of 5 gives a tick every
            // 5000 ms.
            heartbeatTimer.Interval = 1000 * config.heartbeatInterval;
            heartbeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(heartbeatTimer_Elapsed);
            MessageHandlerMap = new Dictionary<string, Action<byte[]>>()
            {
           		  {"handshake.response"       , HandshakeResponseHandler               },
           		  {"heartbeat.response"       , HeartbeatResponseHandler               },
           		  {"LcDisconnectFromRc.response"       , LcDisconnectFromRcResponseHandler               },
            };
        }

        /// <summary>
        /// Handled as the end of the remote-control session only; the server connection stays open.
        /// </summary>
        private void LcDisconnectFromRcResponseHandler(Byte[] buffer)
        {
            DisconnectedFromRcHandler(localization["remoteControl.remoteClientDisconnect"]);
        }

        private void DisconnectedFromRcHandler(string message)
        {
            // Ignored when the socket is gone or no session is active, so a late reply after
            // teardown raises no second event.
            if (!tcpCliented || !rcConnected)
            {
                return;
            }
            rcConnected = false;
            eventBus.NotifyObeserver(new RCDisconnectedFromRcArgs(message));
        }

        /// <summary>
        /// Clears rcConnected as soon as the request is sent, without waiting for a reply, and
        /// leaves the server connection open.
        /// </summary>
        public void DisconnectFromRemoteClient()
        {
            if (!tcpCliented || !rcConnected)
            {
                return;
            }
            CommMessage message = new CommMessage("LcDisconnectFromRc.request", null);
            Byte[] msgBuffer = FrameEncoder.Encode(message);
            tcpClient.Send(msgBuffer);
            rcConnected = false;
            eventBus.NotifyObeserver(new RCDisconnectFromRcArgs());
        }

        public void ConnectToServer()
        {
            // Closing any previous client and stopping the heartbeat first means a repeat call
            // replaces the connection instead of adding a second one.
            DisconnectFromServerHandler();
            tcpClient = new TCPClient(true, 0);
            RegisterTcpClientHandler();
            // IPAddress.Parse throws FormatException on a malformed serverIP, after the new client
            // and its handlers already exist.
            IPAddress ipa = IPAddress.Parse(RCClient.config.serverIP);
            // Clearing before connecting keeps partial frames from an earlier session out of the
            // new stream.
            recvBuffer.Clear();
            tcpClient.Connect(ipa, RCClient.config.serverPort);
            eventBus.NotifyObeserver(new RCConnectToServerArgs());
        }

        /// <summary>
        /// For example, tag "A" with format "x {0}" and argument 3 gives "A : x 3".
        /// </summary>
        protected string ToClientMessage(string format, params object[] arg)
        {
            return clientTag + " : " + string.Format(format, arg);
        }

        public void QueryServerStatus()
        {
            if (tcpCliented)
            {
                CommMessage message = new CommMessage("queryServerStatus.request", null);
                Byte[] msgBuffer = FrameEncoder.Encode(message);
                tcpClient.Send(msgBuffer);
            }
        }

        /// <summary>
        /// Shared teardown that raises no events; each caller adds the event that fits its cause.
        /// </summary>
        private void DisconnectFromServerHandler()
        {
            CloseClient();
            ClearHeartbeatTime();
        }

        public void DisconnectFromServer()
        {
            LogHelper.WriteInfo(ToClientMessage("Disconnect From Server."));
            DisconnectFromServerHandler();
            eventBus.NotifyObeserver(new RCDisconnectFromServerArgs());
            DisconnectFromServerCallback();
        }

        private void DisconnectedFromServerHandler(string message)
        {
            LogHelper.WriteInfo(ToClientMessage(message));
            DisconnectFromServerHandler();
            // rcConnected is read here, before DisconnectedFromServerCallback clears it, so the
            // event reports whether a remote-control session was live when the link dropped.
            eventBus.NotifyObeserver(new RCDisconnectedFromServerArgs(rcConnected, message));
            DisconnectedFromServerCallback(message);
        }

        protected void CommExceptionHandler(string message)
        {
            DisconnectedFromServerHandler(message);
        }

        private void DisconnectFromServerCallback()
        {
            if (rcConnected)
            {
                rcConnected = false;
                eventBus.NotifyObeserver(new RCDisconnectFromRcArgs());
            }
        }

        private void DisconnectedFromServerCallback(string message)
        {
            if (rcConnected)
            {
                rcConnected = false;
                eventBus.NotifyObeserver(new RCDisconnectedFromRcArgs(message));
            }
        }

        #region Communication handling

        #region Connection management

        /// <summary>
        /// Handlers are removed before Dispose so the disposed client can no longer call back, and
        /// the field is nulled so tcpCliented reports false afterwards.
        /// </summary>
        private void CloseClient()
        {
            if (tcpClient != null)
            {
                if (tcpClient.Connected)
                    tcpClient.Close();
                RemoveTcpClientHandler();
                tcpClient.Dispose();
                tcpClient = null;
                Connected = false;
            }
        }

        private void StartHeartbeat()
        {
            lock (heartbeatTimer)
            {
                heartbeatTimer.Start();
                heartbeatCount = 0;
            }
        }

        private void ClearHeartbeatTime()
        {
            lock (heartbeatTimer)
            {
                heartbeatTimer.Stop();
                heartbeatCount = 0;
            }
        }

        /// <summary>
        /// RemoveTcpClientHandler must mirror this list; unsubscribing with a new delegate works
        /// because delegates to the same method on the same instance compare equal.
        /// </summary>
        private void RegisterTcpClientHandler()
        {
            tcpClient.ServerConnected +=
                new System.EventHandler(tcpClient_ServerConnected);
            tcpClient.ConnectionRefused +=
                new System.EventHandler(tcpClient_ConnectionRefused);
            tcpClient.DatagramReceived +=
                new EventHandler<TcpClientDatagramReceivedEventArgs<byte[]>>(tcpClient_DatagramReceived);
            tcpClient.ServerDisconnected +=
                new EventHandler(tcpClient_ServerDisconnected);
        }

        private void RemoveTcpClientHandler()
        {
            tcpClient.ServerConnected -=
                new System.EventHandler(tcpClient_ServerConnected);
            tcpClient.ConnectionRefused -=
                new System.EventHandler(tcpClient_ConnectionRefused);
            tcpClient.DatagramReceived -=
                new EventHandler<TcpClientDatagramReceivedEventArgs<byte[]>>(tcpClient_DatagramReceived);
            tcpClient.ServerDisconnected -=
                new EventHandler(tcpClient_ServerDisconnected);
        }

        #endregion

        #region Events handling for TCP communication

        /// <summary>
        /// The first timer tick comes one interval after this; if no successful handshake response
        /// has set Connected by then, that tick treats it as a handshake timeout.
        /// </summary>
        private void tcpClient_ServerConnected(object sender, EventArgs e)
        {
            if (tcpClient.Connected)
            {
                eventBus.NotifyObeserver(new RCMessageArgs(clientTag + ":连接服务器成功"));
                SendHandshakeRequest();
                StartHeartbeat();
            }
            else
            {
                eventBus.NotifyObeserver(new RCHandshakeCompletedArgs(false, "连接服务器被拒绝!"));
            }
        }

        private void tcpClient_ConnectionRefused(object sender, EventArgs e)
        {
            eventBus.NotifyObeserver(new RCHandshakeCompletedArgs(false, clientTag + ":连接服务器被拒绝"));
        }

        private void tcpClient_DatagramReceived(object sender, TcpClientDatagramReceivedEventArgs<byte[]> e)
        {
            // Appending before parsing lets a frame split across chunks decode once its tail
            // arrives.
            recvBuffer.AddRange(e.Datagram);
            ServerDataHandler();
        }

        private void tcpClient_ServerDisconnected(object sender, EventArgs e)
        {
            CommExceptionHandler("服务端断开连接");
        }

        #endregion

        #endregion

        #region Protocol handling

        /// <summary>
        /// Decodes as many whole frames as the buffer holds, in arrival order; a null from
        /// FrameDecoder.Decode means the rest is an incomplete frame, left for the next chunk.
        /// </summary>
        private void ServerDataHandler()
        {
            try
            {
                while (true)
                {
                    byte[] buffer = recvBuffer.ToArray();
                    CommMessage msg = FrameDecoder.Decode(buffer);
                    if (msg != null)
                    {
                        int fl = FrameDecoder.GetFrameLength(msg);

                        // Removes exactly the decoded frame's bytes; with 30 bytes buffered and a
                        // 12-byte frame, 18 remain for the next pass.
                        recvBuffer.RemoveRange(0, fl);

                        MessageHandler(msg);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A decoding error, or an exception escaping RCMessageHandler, ends the whole
                // connection rather than just the one message.
                CommExceptionHandler(ex.Message);
            }
        }

        private void MessageHandler(CommMessage message)
        {
            // Exceptions from the built-in handlers are caught here and likewise end the
            // connection.
            if (MessageHandlerMap.ContainsKey(message.name))
            {
                try
                {
                    MessageHandlerMap[message.name](message.data);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("RCClient.MessageHandler.... Exception: ", ex.Message);
                    CommExceptionHandler("RCClient.MessageHandler.... Exception: " + ex.Message);
                }
            }
            else
            {
                // Not wrapped in a try; an exception from the subclass reaches the catch in
                // ServerDataHandler.
                RCMessageHandler(message);
            }
        }

        #region Protocol handlers

        private void HandshakeResponseHandler(byte[] buffer)
        {
            HandshakeResponse resp = HandshakeResponse.ParseFrom(buffer);
            // Needs the success status plus both ClientId and IpAddress; on failure Connected
            // stays false, so the next heartbeat tick disconnects with a handshake timeout.
            if (resp.Status == HandshakeResponse.Types.StatusCode.Successful &&
                resp.HasClientId && resp.HasIpAddress)
            {
                Connected = true;
                clientId = resp.ClientId;
                this.ipAddress = resp.IpAddress;
                eventBus.NotifyObeserver(new RCHandshakeCompletedArgs(true, "连接服务器握手成功!"));
            }
            else
            {
                Console.WriteLine("握手失败:{0}", resp.ToString());
                eventBus.NotifyObeserver(new RCHandshakeCompletedArgs(false, "连接服务器握手失败!"));
            }
        }

        private void HeartbeatResponseHandler(byte[] buffer)
        {
            // One response clears the count, however many requests are outstanding.
            heartbeatCount = 0;
        }

        #endregion

        /// <summary>
        /// Senders check this so that nothing is written after CloseClient has nulled the client or
        /// while its socket is down.
        /// </summary>
        protected bool tcpCliented
        {
            get
            {
                return (tcpClient != null && tcpClient.Connected);
            }
        }

        private void SendHandshakeRequest()
        {
            if (tcpCliented)
            {
                HandshakeRequest.Builder build = new HandshakeRequest.Builder()
            .SetVersion(ProtocolVersion)
            .SetClientType(clientType)
            .SetSignatureCode(signatureCode);

                CommMessage message = new CommMessage("handshake.request", build.Build().ToByteArray());
                Byte[] msgBuffer = FrameEncoder.Encode(message);
                tcpClient.Send(msgBuffer);
            }
        }

        #region Heartbeat handling

        /// <summary>
        /// Each tick takes one of three paths: the handshake is not done, the heartbeat is overdue,
        /// or the next heartbeat is sent.
        /// </summary>
        public void heartbeatTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!Connected)
            {
                CommExceptionHandler(clientTag + "Handshake communication timeout!");
            }
            else if (CheckClientHeartbeatTimeout())
            {
                LogHelper.WriteInfo(ToClientMessage("Heartbeat detection timeout!"));
                CommExceptionHandler(localization["remoteControl.connectionIsInterrupted"]);
            }
            else
            {
                // Counted before sending: a reply that comes back before the count would be undone.
                heartbeatCount++;
                SendHeartbeatMessage();
            }
        }

        /// <summary>
        /// Skipped silently when the socket is down; the count was still raised, so the next tick
        /// counts this heartbeat as missed.
        /// </summary>
        private void SendHeartbeatMessage()
        {
            if (tcpCliented)
            {
                CommMessage message = new CommMessage("heartbeat.request", null);
                Byte[] msgBuffer = FrameEncoder.Encode(message);
                tcpClient.Send(msgBuffer);
            }
        }

        /// <summary>
        /// Tick 1 raises the count from 0 to 1 and sends; if a response resets it before tick 2,
        /// tick 2 sends again, and otherwise tick 2 sees 1 &gt;= 1 and reports the connection lost.
        /// </summary>
        private bool CheckClientHeartbeatTimeout()
        {        
            return heartbeatCount >= offLineCountThreshold;
        }

        #endregion

        /// <summary>
        /// "D6" pads to six digits, so 42 becomes "000042"; ids above 999999 print in full with
        /// more digits.
        /// </summary>
        public string ClientIdCode2String(UInt32 code)
        {
            return code.ToString("D6");
        }


        #endregion
    }
}
