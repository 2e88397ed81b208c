using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using GARDENIA.Comm.Net;
using GARDENIA.Tools;
using GARDENIA.Core;

namespace GARDENIA.Comm.CommDevices
{
    class TCPDevice : CommDevice
    {
        public const string DEF_REMOTE_IPADDRESS = "0.0.0.0";
        public const int DEF_REMOTE_PORT = 0;

        private const int TCP_SEND_TIME_OUT = 500;   //tcp发送指令的时间限制，单位：毫秒
        private const int TCP_CONNECT_TIME_OUT = 1000; //tcp连接的时间限制，单位：毫秒

        /// <summary>
        /// One client serves every Open/Close cycle. It is created once in Init, and its receive
        /// handler stays subscribed for the device's lifetime.
        /// </summary>
        TCPClient tcpClient;
        IPAddress remoteIpAddress;
        int remotePort;

        public override string connectionInfo
        {
            // Shows the endpoint currently stored, which can differ from the live connection if
            // UpdateRemoteEP ran after Open, because updating the endpoint never reconnects.
            get { return string.Format("TCP {0}:{1}", remoteIpAddress.ToString(), remotePort); }
        }


        public TCPDevice(CommProtocolDetector detector_, List<byte> recvBuffer_) : base(detector_, recvBuffer_)
        {
            // Runs before any other member is used, so tcpClient is never null after construction.
            Init();
        }

        /// <summary>
        /// 初始化类的成员变量
        /// </summary>
        private void Init()
        {
            // The 500 ms send limit goes to the client here; the 1000 ms connect limit is applied
            // separately by the wait in AsynConnect.
            tcpClient = new TCPClient(true, TCP_SEND_TIME_OUT);
            tcpClient.DatagramReceived += tcpClient_DatagramReceived;

            // Placeholder endpoint until UpdateRemoteEP supplies a real one.
            remoteIpAddress = IPAddress.Parse(DEF_REMOTE_IPADDRESS);
            remotePort = DEF_REMOTE_PORT;
        }

        /// <summary>
        /// tcp接收到网络数据，将数据添加到设备通信协议接收缓冲区中。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcpClient_DatagramReceived(object sender, TcpClientDatagramReceivedEventArgs<byte[]> e)
        {
            var recvData = e.Datagram;
            
            // Null or empty datagrams are ignored, so nothing is appended or logged for them.
            if (recvData != null && recvData.Length > 0)
            {
                LogHelper.WriteDebug("TCPDevice.Recv()... Receive Data (Length: {0})", recvData.Length);
                // The shared receive buffer is owned by the base class, so data is appended
                // through it and not written to the list directly.
                AppendRecvData(recvData);
                LogHelper.WriteDebug("TCPDevice.Recv(). Data Received OK : {0}", Utils.ByteArrayToHexStr(recvData," "));
            }
        }

        /// <summary>
        /// 设置远程通信主机地址。
        /// </summary>
        /// <param name="ip">通信地址</param>
        /// <param name="port">通信端口</param>
        public void UpdateRemoteEP(string ip, int port)
        {
            IPAddress ipTmp;
            // An unparsable ip keeps the previous address, but the port is still replaced. For
            // example, UpdateRemoteEP("bad", 502) leaves the old address and sets the port to 502.
            if (IPAddress.TryParse(ip, out ipTmp))
                remoteIpAddress = ipTmp;
            remotePort = port;
        }


        /// <summary>
        /// 异步调用进行连接，增加连接时间限制。
        /// </summary>
        /// <returns>成功connected, 返回true; 失败返回false</returns>
        private bool AsynConnect()
        {
            if (tcpClient == null)
                return false;

            // Logs the endpoint actually used, which helps when the address was left unchanged by
            // a failed parse.
            LogHelper.WriteInfo("TCPDevice.AsynConnect()...ip:{0}, port:{1}", remoteIpAddress.ToString(), remotePort);
            // 异步调用Connect
            IAsyncResult result = tcpClient.Connect(remoteIpAddress, remotePort);
            // 等待连接完成，但不超过TCP_CONNECT_TIME_OUT
            result.AsyncWaitHandle.WaitOne(TCP_CONNECT_TIME_OUT, false);
            // 检测是否连接完成
            if (!result.IsCompleted || !tcpClient.Connected)
            {
                // On timeout or refusal the attempt is closed, so it cannot complete later.
                tcpClient.Close();
                return false;
            }
            // for avoid the first connect failure bug
            Thread.Sleep(50);
            return true;
        }
        #region 通过基类方法实现抽象方法

        /// <summary>
        /// 开始连接TCP设备。
        /// </summary>
        /// <returns>连接成功返回true，否则false。</returns>
        public override bool Open()
        {
            // Any live connection is closed first, so each Open makes a fresh attempt to the
            // endpoint stored now.
            if (tcpClient.Connected)
                tcpClient.Close();
            try
            {
                LogHelper.WriteDebug("TCPDevice.Open()...");
                // Exceptions thrown while starting the connect are caught below and turned into
                // false, so Open never throws.
                return AsynConnect();
            }
            catch (Exception err)
            {
                LogHelper.WriteDebug("TCPDevice.Open()... Exception: ", err);
                return false;
            }
        }

        /// <summary>
        /// 关闭远程EP。
        /// </summary>
        public override void Close()
        {
            LogHelper.WriteDebug("TCPDevice.Close()...");
            tcpClient.Close();
            LogHelper.WriteDebug("TCPDevice.Close(). OK");
        }

        /// <summary>
        /// 将数据发送到远程主机。
        /// </summary>
        /// <param name="data">发送的数据</param>
        protected override void Send(byte[] data)
        {
            // Sending while disconnected returns at once without logging, so the data is silently
            // discarded.
            if (!tcpClient.Connected)
                return;
            try
            {
                LogHelper.WriteDebug("TCPDevice.Send()... Send Data : {0}", Utils.ByteArrayToHexStr(data, " "));
                // Any exception from the write is logged in the catch below and not passed to the
                // caller.
                tcpClient.Send(data);
                LogHelper.WriteDebug("TCPDevice.Send(). Send Data (Length: {0}) OK.", data.Length);
            }
            catch (Exception err)
            {
                LogHelper.WriteDebug("TCPDevice.Send().... Exception: ", err);
            }
        }
        #endregion
    }
}
