/*
 * Keeps one TCP connection at a time and reports its life through events raised on the socket's
 * callback threads. Connect closes any earlier socket and starts an asynchronous connect. On
 * success it starts a receive loop: each completed read raises DatagramReceived with a copy of the
 * bytes, then starts the next read into the same buffer. The socket field is the shared state:
 * Detach clears it under the lock only while it still holds the socket in hand. Callbacks for a
 * socket that was replaced or closed therefore raise no ConnectionRefused or ServerDisconnected.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GARDENIA.Comm.Net
{
    // Asynchronous TCP client. Each Connect opens a fresh socket; every chunk read is raised as
    // DatagramReceived, and a link lost from the far end raises ServerDisconnected.
    public class TCPClient : IDisposable
    {
        private const int ReceiveBufferSize = 8192;

        private readonly bool noDelay;
        private readonly int sendTimeout;
        private readonly object sync = new object();
        private Socket socket;

        public event EventHandler ServerConnected;
        public event EventHandler ConnectionRefused;
        public event EventHandler ServerDisconnected;
        public event EventHandler<TcpClientDatagramReceivedEventArgs<byte[]>> DatagramReceived;

        public TCPClient(bool noDelay, int sendTimeoutMs)
        {
            this.noDelay = noDelay;
            this.sendTimeout = sendTimeoutMs;
        }

        public bool Connected
        {
            get
            {
                Socket s = socket;
                return s != null && s.Connected;
            }
        }

        // The returned result completes once the attempt has succeeded or failed, so Connected is
        // settled when its wait handle is signalled.
        public IAsyncResult Connect(IPAddress address, int port)
        {
            // Closing first moves the field off the old socket, so that socket's pending callbacks
            // raise no events.
            Close();
            Socket s = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            s.NoDelay = noDelay;
            s.SendTimeout = sendTimeout;
            lock (sync)
            {
                socket = s;
            }

            // The task serves as the returned IAsyncResult; OnConnect completes it with true or
            // false and never faults it.
            var done = new TaskCompletionSource<bool>();
            s.BeginConnect(address, port, ar => OnConnect(s, ar, done), null);
            return done.Task;
        }

        private void OnConnect(Socket s, IAsyncResult ar, TaskCompletionSource<bool> done)
        {
            try
            {
                s.EndConnect(ar);
            }
            catch (ObjectDisposedException)
            {
                done.TrySetResult(false); // closed by Close() before the attempt finished
                return;
            }
            catch (SocketException)
            {
                // Only a refused socket that is still current raises ConnectionRefused; the task
                // is completed with false either way.
                bool ours = Detach(s);
                done.TrySetResult(false);
                if (ours)
                {
                    ConnectionRefused?.Invoke(this, EventArgs.Empty);
                }
                return;
            }

            // Reading is started before the task completes and before ServerConnected is raised.
            BeginReceive(s, new byte[ReceiveBufferSize]);
            done.TrySetResult(true);
            ServerConnected?.Invoke(this, EventArgs.Empty);
        }

        private void BeginReceive(Socket s, byte[] buffer)
        {
            try
            {
                s.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, ar => OnReceive(s, buffer, ar), null);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
                OnLinkLost(s);
            }
        }

        private void OnReceive(Socket s, byte[] buffer, IAsyncResult ar)
        {
            int count;
            try
            {
                // A count of 0 means the far end closed; a SocketException is handled the same way
                // by setting the count to 0.
                count = s.EndReceive(ar);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                count = 0;
            }

            if (count <= 0)
            {
                OnLinkLost(s);
                return;
            }

            byte[] chunk = new byte[count];
            Buffer.BlockCopy(buffer, 0, chunk, 0, count);
            // The chunk holds at most 8192 bytes with no frame boundaries, and is a copy because
            // the buffer is reused by the next read.
            DatagramReceived?.Invoke(this, new TcpClientDatagramReceivedEventArgs<byte[]>(chunk));
            BeginReceive(s, buffer);
        }

        // A socket already replaced or closed by this client raises nothing.
        private void OnLinkLost(Socket s)
        {
            if (Detach(s))
            {
                ServerDisconnected?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true only for the one caller that removes the socket from the field, so each
        /// socket raises at most one refusal or disconnect event.
        /// </summary>
        private bool Detach(Socket s)
        {
            lock (sync)
            {
                if (socket != s)
                {
                    return false;
                }
                socket = null;
            }
            s.Close();
            return true;
        }

        public void Send(byte[] data)
        {
            Socket s = socket;
            if (s == null)
            {
                throw new SocketException((int)SocketError.NotConnected);
            }
            // Synchronous; it is bounded by the send timeout, in milliseconds, given to the
            // constructor.
            s.Send(data);
        }

        public void Close()
        {
            Socket s;
            lock (sync)
            {
                s = socket;
                socket = null;
            }
            if (s != null)
            {
                // Once closed, this socket no longer matches the field, so its pending callbacks
                // raise no events.
                s.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
