/*
 * Connects a protocol device to a remote peer over UDP. Incoming datagrams are kept only when they
 * come from the configured remote address and port, and are then appended to the receive buffer
 * shared with the base class. Outgoing data is sent synchronously to the stored remote endpoint.
 * The remote endpoint exists only after UpdateRemoteEP has run, so a caller should set it before
 * sending; Open prepares the client and Close releases it.
 */
using System;
using System.Collections.Generic;
using GARDENIA.Tools;
using GARDENIA.Comm.Net;
using System.Net;
using System.Net.Sockets;
using GARDENIA.Core;

namespace GARDENIA.Comm.CommDevices
{
    class UDPDevice : CommDevice
    {
        public const string DEF_REMOTE_IPADDRESS = "0.0.0.0";
        public const int DEF_REMOTE_PORT = 0;

        private UDPClient udpClient;
        private IPAddress remoteIpAddress;
        private int remotePort;
        /// <summary>
        /// Assigned only in UpdateRemoteEP and passed as the destination of every send.
        /// </summary>
        private IPEndPoint remoteEndPoint;

        public override string connectionInfo
        {
            get
            {
                return string.Format("UDP {0}:{1}", remoteIpAddress.ToString(), remotePort);
            }
        }

        public UDPDevice(CommProtocolDetector detector_, List<byte> recvBuffer_) : base(detector_, recvBuffer_)
        {
            Init();
        }

        private void Init()
        {
            udpClient = new UDPClient();
            udpClient.DatagramReceived += new EventHandler<UdpClientDatagramReceivedEventArgs<byte[]>>(udpClient_DatagramReceived);

            this.remoteIpAddress = IPAddress.Parse(DEF_REMOTE_IPADDRESS);
            this.remotePort = DEF_REMOTE_PORT;
        }

        private void udpClient_DatagramReceived(object sender, UdpClientDatagramReceivedEventArgs<byte[]> e)
        {
            // Drops datagrams whose source address or port differs from the configured peer, so
            // packets from other hosts never reach the receive buffer.
            if (!e.remoteEndPoint.Address.Equals(this.remoteIpAddress) || e.remoteEndPoint.Port != this.remotePort)
                return;

            byte[] buffer = e.Datagram;
            // Skips null and empty datagrams so that AppendRecvData only gets real data.
            if (buffer != null && buffer.Length > 0)
            {
                LogHelper.WriteDebug("UDPDevice.Recv()... Receive Data (Length: {0})", buffer.Length);

                AppendRecvData(buffer);

                LogHelper.WriteDebug("UDPDevice.Recv(). Data Received OK : {0}", Utils.ByteArrayToHexStr(buffer, " "));
            }
        }

        public void UpdateRemoteEP(string ip, int port)
        {
            IPAddress addr;
            // When the string does not parse, the previous address is kept, but the port is still
            // replaced and the endpoint is rebuilt from both.
            if (IPAddress.TryParse(ip, out addr))
            {
                this.remoteIpAddress = addr;
            }
            this.remotePort = port;
            remoteEndPoint = new IPEndPoint(this.remoteIpAddress, this.remotePort);
        }

        private void InitClient()
        {
            LogHelper.WriteInfo("UDPDevice.InitClient()...port:{0}", 0);
            // Passes port 0 to the client; the port that was actually bound is read back from
            // bindPort and logged.
            udpClient.Init(0);
            LogHelper.WriteInfo("UDPDevice.InitClient()...Bind port:{0}", udpClient.bindPort);
        }

        public override bool Open()
        {
            try
            {
                LogHelper.WriteDebug("UDPDevice.Open()...");

                InitClient();

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteDebug("UDPDevice.Open()... Exception: ", ex);

                return false;
            }
        }

        public override void Close()
        {
            if (udpClient != null)
            {
                LogHelper.WriteDebug("UDPDevice.Close()...");

                udpClient.Close();

                LogHelper.WriteDebug("UDPDevice.Close(). OK");

                // After this, Send skips the actual send because the client is null.
                udpClient = null;
            }
        }

        protected override void Send(byte[] data)
        {
            try
            {
                LogHelper.WriteDebug("UDPDevice.Send()... Send Data : {0}", Utils.ByteArrayToHexStr(data, " "));

                if (udpClient != null)
                {
                    udpClient.SyncSendData(remoteEndPoint, data);
                   
                }

                LogHelper.WriteDebug("UDPDevice.Send(). Send Data (Length: {0}) OK.", data.Length);

            }
            catch (Exception ex)
            {
                LogHelper.WriteDebug("UDPDevice.Send().... Exception: ", ex);
            }
        }
    }
}
