using System;
using System.Net;
using System.Net.Sockets;

namespace GARDENIA.Comm.Net
{
    // IPv4 UDP endpoint that receives continuously and sends from the same bound socket, so
    // replies come back to the port it sends from.
    public class UDPClient
    {
        private UdpClient udp;

        public event EventHandler<UdpClientDatagramReceivedEventArgs<byte[]>> DatagramReceived;

        public int bindPort { get; private set; }

        // Port 0 lets the system choose; bindPort then holds the port actually bound.
        public void Init(int localPort)
        {
            Close();
            UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Any, localPort));
            udp = u;
            bindPort = ((IPEndPoint)u.Client.LocalEndPoint).Port;
            BeginReceive(u);
        }

        private void BeginReceive(UdpClient u)
        {
            try
            {
                u.BeginReceive(ar => OnReceive(u, ar), null);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void OnReceive(UdpClient u, IAsyncResult ar)
        {
            IPEndPoint remote = null;
            byte[] data = null;
            try
            {
                data = u.EndReceive(ar, ref remote);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                // e.g. an ICMP port-unreachable from an earlier send; keep listening
            }

            if (data != null)
            {
                DatagramReceived?.Invoke(this, new UdpClientDatagramReceivedEventArgs<byte[]>(remote, data));
            }
            if (udp == u)
            {
                BeginReceive(u);
            }
        }

        public void SyncSendData(IPEndPoint remoteEndPoint, byte[] data)
        {
            udp.Send(data, data.Length, remoteEndPoint);
        }

        public void Close()
        {
            UdpClient u = udp;
            udp = null;
            if (u != null)
            {
                u.Close();
            }
        }
    }
}
