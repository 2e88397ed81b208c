using System;

namespace GARDENIA.Comm.Net
{
    // Carries one chunk read from the TCP stream; a chunk may hold part of a frame or several.
    public class TcpClientDatagramReceivedEventArgs<T> : EventArgs
    {
        public TcpClientDatagramReceivedEventArgs(T datagram)
        {
            this.Datagram = datagram;
        }

        public T Datagram { get; private set; }
    }
}
