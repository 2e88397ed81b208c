// Stands in for the remote-control relay server that LocalClient and RemoteClient (src/RemoteControl)
// dial out to: a TCP server on 127.0.0.1 speaking their frames
// LEN(2) | NAMELEN(2) | NAME | DATA | CHECKSUM(1), lengths big-endian, checksum = byte sum of NAMELEN..DATA.
// It hands out 6-digit client ids, answers heartbeats, forwards and pairs connect requests, relays
// remoteControl frames between paired clients and tells the other side when a pair ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GARDENIA.RemoteControl.Message;

namespace StandInServers
{
    public static class RelayServer
    {
        public const int DefaultPort = 7677;

        // Blocks until the process ends.
        public static void Run(int port)
        {
            Instance relay = new Instance(port);
            relay.Log = Console.WriteLine;
            relay.Start();
            Console.WriteLine("relay: listening on 127.0.0.1:{0}", relay.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public sealed class Instance : IDisposable
        {
            private readonly object sync = new object();
            private readonly Dictionary<uint, Peer> peers = new Dictionary<uint, Peer>();
            // Ids handed out by signature code and client type, so a client that reconnects keeps its id.
            private readonly Dictionary<string, uint> issued = new Dictionary<string, uint>();
            private readonly List<Peer> all = new List<Peer>();
            private readonly Random random = new Random();
            private TcpListener listener;
            private Thread acceptThread;
            private volatile bool running;

            // Port 0 picks a free port; Port tells which after Start.
            public Instance(int port = DefaultPort)
            {
                Port = port;
            }

            public int Port { get; private set; }

            // A client that sends nothing (not even a heartbeat, every 5 s) for this long is dropped; 0 never.
            public int IdleTimeoutMs { get; set; } = 15000;

            public Action<string> Log { get; set; }

            public int ClientCount
            {
                get { lock (sync) return all.Count; }
            }

            public void Start()
            {
                listener = new TcpListener(IPAddress.Loopback, Port);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                running = true;
                acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "relay accept" };
                acceptThread.Start();
            }

            // Closes the listener and every client socket, so connected clients see the link drop.
            public void Stop()
            {
                if (!running)
                    return;
                running = false;
                listener.Stop();
                Peer[] open;
                lock (sync)
                {
                    open = all.ToArray();
                    all.Clear();
                    peers.Clear();
                }
                foreach (Peer p in open)
                    p.Tcp.Close();
                acceptThread.Join(2000);
            }

            public void Dispose()
            {
                Stop();
            }

            private void Write(string format, params object[] args)
            {
                Log?.Invoke("relay: " + string.Format(format, args));
            }

            private void AcceptLoop()
            {
                while (running)
                {
                    Peer peer;
                    try
                    {
                        peer = new Peer(listener.AcceptTcpClient());
                    }
                    catch (SocketException) when (running)
                    {
                        continue; // the caller gave up before we took the connection
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    lock (sync)
                    {
                        if (running)
                            all.Add(peer);
                    }
                    if (!running)
                        peer.Tcp.Close();
                    new Thread(() => Serve(peer)) { IsBackground = true, Name = "relay client" }.Start();
                }
            }

            private void Serve(Peer peer)
            {
                try
                {
                    peer.Tcp.NoDelay = true;
                    peer.Tcp.ReceiveTimeout = IdleTimeoutMs;
                    while (running)
                    {
                        byte[] frame = ReadFrame(peer.Stream);
                        if (frame == null)
                            break;
                        Handle(peer, frame);
                    }
                }
                catch (Exception ex)
                {
                    if (running)
                        Write("{0} dropped: {1}", peer, ex.Message);
                }
                Drop(peer);
            }

            // Returns the whole frame (length field included), or null at a clean end of stream.
            // A length or checksum that does not hold throws, which drops the link.
            private static byte[] ReadFrame(Stream stream)
            {
                byte[] head = new byte[2];
                if (!ReadAll(stream, head, 0, 2, true))
                    return null;
                int len = (head[0] << 8) | head[1];
                if (len < 4)
                    throw new InvalidDataException("bad frame length " + len);
                byte[] frame = new byte[2 + len];
                frame[0] = head[0];
                frame[1] = head[1];
                ReadAll(stream, frame, 2, len, false);
                int nameLen = (frame[2] << 8) | frame[3];
                if (nameLen == 0 || nameLen + 3 > len)
                    throw new InvalidDataException("bad name length " + nameLen);
                if (Checksum(frame, 2, len - 1) != frame[frame.Length - 1])
                    throw new InvalidDataException("bad checksum");
                return frame;
            }

            private static bool ReadAll(Stream stream, byte[] buffer, int offset, int count, bool endOk)
            {
                for (int done = 0; done < count;)
                {
                    int n = stream.Read(buffer, offset + done, count - done);
                    if (n <= 0)
                    {
                        if (endOk && done == 0)
                            return false;
                        throw new EndOfStreamException("link closed inside a frame");
                    }
                    done += n;
                }
                return true;
            }

            private static byte Checksum(byte[] buffer, int offset, int count)
            {
                byte sum = 0;
                for (int i = offset; i < offset + count; i++)
                    sum += buffer[i];
                return sum;
            }

            public static byte[] Encode(string name, byte[] data)
            {
                byte[] nameBytes = Encoding.UTF8.GetBytes(name);
                int dataLen = data == null ? 0 : data.Length;
                int len = 2 + nameBytes.Length + dataLen + 1;
                byte[] frame = new byte[2 + len];
                frame[0] = (byte)(len >> 8);
                frame[1] = (byte)len;
                frame[2] = (byte)(nameBytes.Length >> 8);
                frame[3] = (byte)nameBytes.Length;
                nameBytes.CopyTo(frame, 4);
                if (dataLen > 0)
                    data.CopyTo(frame, 4 + nameBytes.Length);
                frame[frame.Length - 1] = Checksum(frame, 2, len - 1);
                return frame;
            }

            public static void Decode(byte[] frame, out string name, out byte[] data)
            {
                int nameLen = (frame[2] << 8) | frame[3];
                name = Encoding.UTF8.GetString(frame, 4, nameLen);
                data = new byte[frame.Length - 5 - nameLen];
                Array.Copy(frame, 4 + nameLen, data, 0, data.Length);
            }

            private void Handle(Peer peer, byte[] frame)
            {
                string name;
                byte[] data;
                Decode(frame, out name, out data);
                if (peer.Id == 0 && name != "handshake.request" && name != "heartbeat.request")
                {
                    Write("{0}: {1} before the handshake, ignored", peer, name);
                    return;
                }
                switch (name)
                {
                    case "handshake.request":
                        Handshake(peer, data);
                        break;
                    case "heartbeat.request":
                        peer.Send(Encode("heartbeat.response", null));
                        break;
                    case "LcConnectToRc.request":
                        ConnectRequest(peer, data);
                        break;
                    case "LcConnectToRcToLc.response":
                        ConnectResponse(peer, frame, data);
                        break;
                    case "remoteControl.request":
                    case "remoteControl.response":
                        Peer partner;
                        lock (sync)
                            partner = peer.Partner;
                        if (partner != null)
                            partner.Send(frame);
                        break;
                    case "LcDisconnectFromRc.request":
                        Unpair(peer);
                        break;
                    case "queryServerStatus.request":
                        break; // no client reads an answer to it
                    default:
                        Write("{0}: unknown frame {1}, ignored", peer, name);
                        break;
                }
            }

            private void Handshake(Peer peer, byte[] data)
            {
                HandshakeRequest request = HandshakeRequest.ParseFrom(data);
                lock (sync)
                {
                    if (peer.Id == 0)
                    {
                        string key = request.SignatureCode + "/" + request.ClientType;
                        uint id;
                        if (!issued.TryGetValue(key, out id) || peers.ContainsKey(id))
                        {
                            do
                                id = (uint)random.Next(100000, 1000000);
                            while (peers.ContainsKey(id));
                            issued[key] = id;
                        }
                        peer.Id = id;
                        peer.IsRemote = request.ClientType == HandshakeRequest.Types.ClientType.RemoteClient;
                        peers[id] = peer;
                    }
                }
                Write("{0} handshake (version {1})", peer, request.Version);
                HandshakeResponse response = new HandshakeResponse.Builder().SetStatus(HandshakeResponse.Types.StatusCode.Successful)
                    .SetClientId(peer.Id).SetIpAddress(peer.Ip).Build();
                peer.Send(Encode("handshake.response", response.ToByteArray()));
            }

            // The target RemoteClient checks allow, busy and the code itself; the relay only knows
            // whether it is online.
            private void ConnectRequest(Peer peer, byte[] data)
            {
                LcConnectToRcRequest request = LcConnectToRcRequest.ParseFrom(data);
                Peer target;
                lock (sync)
                {
                    if (peers.TryGetValue(request.TargetClientId, out target) && target.IsRemote)
                        target.Pending.Add(peer.Id);
                    else
                        target = null;
                }
                Write("{0} asks to control {1:D6}: {2}", peer, request.TargetClientId, target == null ? "not online" : "forwarded");
                if (target == null)
                {
                    LcConnectToRcToLcResponse response = new LcConnectToRcToLcResponse.Builder()
                        .SetStatus(LcConnectToRcToLcResponse.Types.StatusCode.TargetNotOnline).SetSourceClientId(peer.Id).Build();
                    peer.Send(Encode("LcConnectToRcToLc.response", response.ToByteArray()));
                    return;
                }
                LcConnectToRcRequest forward = new LcConnectToRcRequest.Builder().SetSourceClientId(peer.Id)
                    .SetTargetClientId(target.Id).SetVerificationCode(request.VerificationCode).Build();
                target.Send(Encode("LcConnectToRc.request", forward.ToByteArray()));
            }

            // The RemoteClient's answer goes back to the LocalClient that asked; on Accept the two
            // are paired and the RemoteClient learns who controls it.
            private void ConnectResponse(Peer peer, byte[] frame, byte[] data)
            {
                LcConnectToRcToLcResponse response = LcConnectToRcToLcResponse.ParseFrom(data);
                Peer source;
                bool accept = response.Status == LcConnectToRcToLcResponse.Types.StatusCode.Accept;
                bool busy = false;
                lock (sync)
                {
                    if (!peer.Pending.Remove(response.SourceClientId) || !peers.TryGetValue(response.SourceClientId, out source))
                        return;
                    if (accept && (peer.Partner != null || source.Partner != null))
                        busy = true;
                    else if (accept)
                    {
                        peer.Partner = source;
                        source.Partner = peer;
                    }
                }
                Write("{0} answers {1}: {2}{3}", peer, source, response.Status, busy ? " but is paired already" : "");
                if (busy)
                {
                    response = new LcConnectToRcToLcResponse.Builder().SetStatus(LcConnectToRcToLcResponse.Types.StatusCode.RemoteClientBusy)
                        .SetSourceClientId(source.Id).SetTargetIp(peer.Ip).Build();
                    frame = Encode("LcConnectToRcToLc.response", response.ToByteArray());
                }
                else if (accept)
                {
                    LcConnectToRcToRcResponse toRc = new LcConnectToRcToRcResponse.Builder().SetSourceClientId(source.Id).SetSourceIp(source.Ip).Build();
                    peer.Send(Encode("LcConnectToRcToRc.response", toRc.ToByteArray()));
                }
                source.Send(frame);
            }

            private void Unpair(Peer peer)
            {
                Peer partner;
                lock (sync)
                {
                    partner = peer.Partner;
                    if (partner == null)
                        return;
                    peer.Partner = null;
                    partner.Partner = null;
                }
                Write("{0} and {1} unpaired", peer, partner);
                partner.Send(Encode("LcDisconnectFromRc.response", null));
            }

            private void Drop(Peer peer)
            {
                lock (sync)
                {
                    all.Remove(peer);
                    Peer known;
                    if (peer.Id != 0 && peers.TryGetValue(peer.Id, out known) && known == peer)
                        peers.Remove(peer.Id);
                    foreach (Peer p in all)
                        p.Pending.Remove(peer.Id);
                }
                // A stopping relay tells no one of the pair: every link is going down anyway.
                if (running)
                    Unpair(peer);
                peer.Tcp.Close();
                Write("{0} disconnected", peer);
            }

            private sealed class Peer
            {
                public readonly TcpClient Tcp;
                public readonly NetworkStream Stream;
                public readonly string Ip;
                public readonly HashSet<uint> Pending = new HashSet<uint>(); // LocalClients waiting for this RemoteClient's answer
                public uint Id;
                public bool IsRemote;
                public Peer Partner;

                public Peer(TcpClient tcp)
                {
                    Tcp = tcp;
                    Stream = tcp.GetStream();
                    Ip = ((IPEndPoint)tcp.Client.RemoteEndPoint).Address.ToString();
                }

                // A failed write closes the socket; the reading thread then drops the client.
                public void Send(byte[] frame)
                {
                    try
                    {
                        lock (Stream)
                            Stream.Write(frame, 0, frame.Length);
                    }
                    catch (Exception)
                    {
                        Tcp.Close();
                    }
                }

                public override string ToString()
                {
                    return (Id == 0 ? "client" : IsRemote ? "RemoteClient " + Id.ToString("D6") : "LocalClient " + Id.ToString("D6")) + " (" + Ip + ")";
                }
            }
        }
    }
}
