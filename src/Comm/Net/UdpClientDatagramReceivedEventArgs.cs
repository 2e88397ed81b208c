/*
 * Carries one received datagram and the endpoint that sent it, both set in the constructor;
 * UDPDevice checks that endpoint to filter out other senders.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace GARDENIA.Comm.Net
{
    public class UdpClientDatagramReceivedEventArgs<T> : EventArgs
    {
        public UdpClientDatagramReceivedEventArgs(IPEndPoint remoteEndPoint, T datagram)
        {
            this.remoteEndPoint = remoteEndPoint;
            this.Datagram = datagram;
        }

        public IPEndPoint remoteEndPoint { get; private set; }
        public T Datagram { get; private set; }
    }
}
