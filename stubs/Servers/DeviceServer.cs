// Stands in for the DSP audio device (FX/K19, KX, VX and MX families) that src/Comm reaches through
// TCPDevice: a TCP server on 127.0.0.1 speaking the device frames
// FC | FA | len (LE16, total - 4) | cmd (A0 read, A7 write) | module | addr | payload | checksum,
// checksum = ((byte0 + sum of bytes 4..n-2) & 0xFF) ^ byte1. No DSP: system registers, module blocks
// (16-bit words, word index = parameter address) and saved mode slots are plain memory. Writes are
// stored and answered FE BB; reads are served from memory with the module byte echoed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GARDENIA;
using GARDENIA.Effectors;

namespace StandInServers
{
    public class DeviceServer
    {
        public const int DefaultPort = 8889;
        private const byte ReadCmd = 0xA0;
        private const byte WriteCmd = 0xA7;
        private const int ConnectionAddr = 0x30, ModeNameAddr = 0x00, ModeSaveAddr = 0x01, ModeCallAddr = 0x02;
        private const int ModuleWriteAddr = 0x0F, ModuleReadAddr = 0x10, StatusAddr = 0x29, RandKeyAddr = 0x4E;
        private const int ModelAddr = 0x50, CustomInfoAddr = 0x75, ModeNameLength = 20;

        // Words per module block, by module index (0 = no such module), as the family's protocol
        // parsers require them (src/Comm/*Comm/*CommProtocol.cs, the *ModuleDataLength constants).
        private static readonly Dictionary<MEffectorFamily, int[]> blockSizes = new Dictionary<MEffectorFamily, int[]>
        {
            { MEffectorFamily.FX, new[] { 0, 157, 13 } },
            { MEffectorFamily.KX, new[] { 79, 87, 0, 41, 15, 80, 80, 80, 80 } },
            { MEffectorFamily.VX, new[] { 89, 83, 5, 41, 15, 70, 57, 57, 60 } },
            { MEffectorFamily.MX, new[] { 96, 81, 37, 37, 41, 14, 116, 66, 66, 116 } },
        };

        public readonly DeviceModel model;
        public readonly MEffectorFamily family;
        public readonly ushort modelId;
        public int Port { get; private set; }
        public Action<string> Log;

        private readonly object sync = new object();
        private readonly Dictionary<int, short[]> modules = new Dictionary<int, short[]>();
        private readonly Dictionary<int, byte[]> system = new Dictionary<int, byte[]>();
        private readonly Dictionary<int, byte[]> indexed = new Dictionary<int, byte[]>(); // (addr << 16) | index
        private readonly Dictionary<int, Dictionary<int, short[]>> modeSlots = new Dictionary<int, Dictionary<int, short[]>>();
        private readonly List<byte[]> frames = new List<byte[]>();
        private readonly List<Socket> clients = new List<Socket>();
        private TcpListener listener;
        private byte key;

        public DeviceServer(DeviceModel model, int port = DefaultPort)
        {
            string name = Enum.GetNames(typeof(ProductsConfig.DeviceCommIdentity))
                .FirstOrDefault(n => n == "Model_" + model || n.EndsWith("_" + model));
            if (name == null)
            {
                throw new ArgumentException("No device communication identity for model " + model);
            }
            this.model = model;
            modelId = (ushort)(uint)Enum.Parse(typeof(ProductsConfig.DeviceCommIdentity), name);
            family = ProductsConfig.EffectorModelToFamily(model);
            Port = port;

            int[] sizes = blockSizes[family];
            for (int i = 0; i < sizes.Length; i++)
            {
                if (sizes[i] > 0) modules[i] = new short[sizes[i]];
            }
            // Factory values: passwords "000000" and "0000" (each digit sent as digit - '0'), full
            // max volumes, modest start volumes, Normal user, keyboard unlocked; the prototype (an OEM
            // model's base model), firmware 1.2.6 (major, minor, 16-bit patch) and build 2310.
            system[0x04] = new byte[6];
            system[0x05] = new byte[4];
            system[0x40] = new byte[] { 0x01, 0x00, 0x00, 0x00 };
            system[0x70] = System.Text.Encoding.ASCII.GetBytes(model.ToString().Split('_')[0].PadRight(16, '\0'));
            system[0x71] = BitConverter.GetBytes(0x01020006u);
            system[0x72] = BitConverter.GetBytes(2310u);
            system[StatusAddr] = new byte[family == MEffectorFamily.VX ? 32 : 88];
            foreach (var v in new[] { new[] { 0x06, 40 }, new[] { 0x07, 82 }, new[] { 0x08, 40 }, new[] { 0x09, 82 }, new[] { 0x0A, 35 },
                new[] { 0x0B, 70 }, new[] { 0x20, 40 }, new[] { 0x21, 40 }, new[] { 0x22, 35 } })
            {
                SetSystemValue(v[0], (short)v[1]);
            }
        }

        #region Memory for tests
        public short[] GetModule(int module)
        {
            lock (sync) return modules.TryGetValue(module, out var b) ? (short[])b.Clone() : null;
        }

        public short GetModuleValue(int module, int addr)
        {
            lock (sync) return modules[module][addr];
        }

        public void SetModuleValue(int module, int addr, short value)
        {
            lock (sync) Store(module, addr, value);
        }

        public byte[] GetSystem(int addr)
        {
            lock (sync) return system.TryGetValue(addr, out var b) ? (byte[])b.Clone() : new byte[2];
        }

        public short GetSystemValue(int addr)
        {
            byte[] b = GetSystem(addr);
            return (short)(b[0] | b[1] << 8);
        }

        public void SetSystem(int addr, params byte[] payload)
        {
            lock (sync) system[addr] = (byte[])payload.Clone();
        }

        public void SetSystemValue(int addr, short value)
        {
            SetSystem(addr, (byte)value, (byte)(value >> 8));
        }

        // The status block (addr 0x29): 22 uint32 meters on FX/KX/MX, 4 x (level, ratio) floats on VX.
        public void SetStatusWord(int slot, byte[] fourBytes)
        {
            lock (sync) Array.Copy(fourBytes, 0, system[StatusAddr], slot * 4, 4);
        }

        public string GetModeName(int index)
        {
            byte[] b;
            lock (sync) b = Indexed(ModeNameAddr, index);
            return new string(b.Select(c => (char)(c + 32)).ToArray()).Trim();
        }

        public int ClientCount
        {
            get { lock (clients) return clients.Count; }
        }

        // Every frame received so far, decrypted, oldest first.
        public byte[][] ReceivedFrames()
        {
            lock (frames) return frames.ToArray();
        }
        #endregion

        #region Server
        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "device-accept" }.Start(listener);
            Write("device {0} ({1}, id 0x{2:X2}) listening on 127.0.0.1:{3}", model, family, modelId, Port);
        }

        // Closes the listener and every client socket, so a connected program sees the link drop.
        public void Stop()
        {
            listener?.Stop();
            lock (clients)
            {
                foreach (Socket s in clients) s.Close();
                clients.Clear();
            }
        }

        private void AcceptLoop(object state)
        {
            TcpListener l = (TcpListener)state;
            try
            {
                while (true)
                {
                    Socket s = l.AcceptSocket();
                    s.NoDelay = true;
                    lock (clients) clients.Add(s);
                    new Thread(Serve) { IsBackground = true, Name = "device-client" }.Start(s);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(object state)
        {
            Socket s = (Socket)state;
            Write("client {0} connected", s.RemoteEndPoint);
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[8192];
            try
            {
                int n;
                while ((n = s.Receive(chunk)) > 0)
                {
                    buffer.AddRange(chunk.Take(n));
                    byte[] frame;
                    while ((frame = NextFrame(buffer)) != null)
                    {
                        byte[] reply = Handle(frame);
                        if (reply != null) s.Send(reply);
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            lock (clients) clients.Remove(s);
            s.Close();
            Write("client disconnected");
        }

        private static byte[] NextFrame(List<byte> buffer)
        {
            while (buffer.Count >= 4)
            {
                int total = (buffer[2] | buffer[3] << 8) + 4;
                if (buffer[0] != 0xFC || total < 8 || total > 0x4000)
                {
                    buffer.RemoveAt(0); // resynchronise on the next header
                    continue;
                }
                if (buffer.Count < total) return null;
                byte[] frame = buffer.Take(total).ToArray();
                buffer.RemoveRange(0, total);
                return frame;
            }
            return null;
        }
        #endregion

        #region Frames
        private static byte CheckSum(byte[] f)
        {
            int sum = f[0];
            for (int i = 4; i <= f.Length - 2; i++) sum += f[i];
            return (byte)((sum & 0xFF) ^ f[1]);
        }

        private static void Xor(byte[] f, byte k)
        {
            for (int i = 7; i < f.Length - 1; i++) f[i] ^= k;
        }

        private byte[] Handle(byte[] raw)
        {
            lock (sync)
            {
                // After a random-key write the payload (bytes 7..n-2) is XORed with key1 ^ key2; the
                // handshake always comes in plain, so a frame whose plain checksum holds is taken as is.
                byte[] f = (byte[])raw.Clone();
                Xor(f, key);
                if (f[f.Length - 1] != CheckSum(f))
                {
                    f = raw;
                    if (f[f.Length - 1] != CheckSum(f))
                    {
                        Write("bad checksum: {0}", Hex(raw));
                        return null;
                    }
                }
                lock (frames)
                {
                    if (frames.Count >= 10000) frames.RemoveAt(0);
                    frames.Add(f);
                }
                byte[] payload = f.Skip(7).Take(f.Length - 8).ToArray();
                int module = f[5], addr = f[6];
                if (f[4] == ReadCmd) return Reply(f[1], module, addr, payload);
                if (f[4] != WriteCmd) return null;
                return HandleWrite(f.Length, module, addr, payload) ? new byte[] { 0xFE, 0xBB } : null;
            }
        }

        // Music module parameters share module 0 with the system module (KX, VX) or with the system
        // writes the program builds for module 0 (MX); addr 2 is taken as call mode.
        private bool IsMusicWrite(int length, int module, int addr)
        {
            return length == 10 && module == 0 && family != MEffectorFamily.FX
                && (addr < 2 || addr == (family == MEffectorFamily.MX ? 3 : 4));
        }

        // Music keeps a sing and a disco EQ group (after its two HPFs on KX/VX, 10 pad words apart on
        // VX): EQ and EQ-pass writes go to the group the work select (word 1, 0 = sing) picks.
        private int MusicEQStart()
        {
            int start = family == MEffectorFamily.MX ? 2 : 4;
            return modules[0][1] == 0 ? start : start + (family == MEffectorFamily.KX ? 37 : 47);
        }

        private bool HandleWrite(int length, int module, int addr, byte[] p)
        {
            short first = p.Length >= 2 ? (short)(p[0] | p[1] << 8) : (short)0;
            bool isDeqModule = family == MEffectorFamily.MX && (module == 2 || module == 3);
            bool isSystem = module == 0 || (family == MEffectorFamily.MX && module == 10);
            if (isSystem && addr == ConnectionAddr)
            {
                if (p[0] == 0x11) key = 0; // handshake: a new session starts unencrypted
                Write("connection flag 0x{0:X2}", p[0]);
                return p[0] != 0xAA; // the offline notice gets no answer
            }
            if (isSystem && addr == ModuleWriteAddr)
            {
                for (int i = 0; 2 * i + 3 < p.Length; i++) Store(first, i, Word(p, i + 1));
                return true;
            }
            if (length == 20)
            {
                // EQ band: index, type, freq, gain, q, s; a DEQ band holds isPass first and 12 words.
                int start = isDeqModule ? 1 + 12 * first + 1 : (module == 0 && family != MEffectorFamily.FX ? MusicEQStart() : addr) + 2 + 5 * first;
                for (int k = 1; k < 6; k++) Store(module, start + k - 1, Word(p, k));
                return true;
            }
            if (length == 12 && isDeqModule)
            {
                Store(module, 12 * p[0] + addr, Word(p, 1)); // word 1 + 12 * band + (addr - 1)
                return true;
            }
            if (IsMusicWrite(length, module, addr) && addr > 1)
            {
                Store(module, MusicEQStart() + 1, first); // the EQ pass of the selected group
                return true;
            }
            if (!isSystem || IsMusicWrite(length, module, addr))
            {
                Store(module, addr, first);
                return true;
            }
            switch (addr)
            {
                case ModeSaveAddr:
                    system[ModeSaveAddr] = p.Take(2).ToArray();
                    indexed[(ModeNameAddr << 16) | first] = p.Skip(2).Concat(new byte[ModeNameLength]).Take(ModeNameLength).ToArray();
                    modeSlots[first] = modules.ToDictionary(m => m.Key, m => (short[])m.Value.Clone());
                    Write("mode {0} saved", first);
                    break;
                case ModeCallAddr:
                    system[ModeCallAddr] = p.Take(2).ToArray();
                    if (modeSlots.TryGetValue(first, out var slot))
                    {
                        foreach (var m in slot) modules[m.Key] = (short[])m.Value.Clone();
                    }
                    Write("mode {0} called", first);
                    break;
                case CustomInfoAddr:
                    indexed[(addr << 16) | first] = p.Skip(2).ToArray();
                    break;
                case RandKeyAddr:
                    system[addr] = p;
                    key = (byte)(p[0] ^ p[1]); // applies from the next frame on
                    break;
                default:
                    system[addr] = p;
                    break;
            }
            return true;
        }

        private byte[] Reply(byte identity, int module, int addr, byte[] p)
        {
            short index = p.Length >= 2 ? (short)(p[0] | p[1] << 8) : (short)0;
            byte[] data;
            int b5 = module, b6 = addr;
            if (addr == ModuleReadAddr)
            {
                // A module block comes back with the module index in bytes 5-6, the words from byte 7.
                b5 = index & 0xFF;
                b6 = index >> 8;
                data = modules.TryGetValue(index, out var block) ? block.SelectMany(w => new[] { (byte)w, (byte)(w >> 8) }).ToArray() : new byte[0];
            }
            else if (addr == ModeNameAddr || addr == CustomInfoAddr)
            {
                data = Indexed(addr, index);
            }
            else if (addr == ModelAddr)
            {
                data = new[] { (byte)modelId, (byte)(modelId >> 8) };
            }
            else
            {
                data = system.TryGetValue(addr, out var v) ? v : new byte[2];
            }
            byte[] f = new byte[8 + data.Length];
            f[0] = 0xFC;
            f[1] = identity;
            f[2] = (byte)(f.Length - 4);
            f[3] = (byte)((f.Length - 4) >> 8);
            f[4] = ReadCmd;
            f[5] = (byte)b5;
            f[6] = (byte)b6;
            Array.Copy(data, 0, f, 7, data.Length);
            f[f.Length - 1] = CheckSum(f);
            Xor(f, key);
            return f;
        }

        private byte[] Indexed(int addr, int index)
        {
            return indexed.TryGetValue((addr << 16) | index, out var b) ? (byte[])b.Clone() : new byte[ModeNameLength];
        }

        private static short Word(byte[] p, int i)
        {
            return (short)(p[2 * i] | p[2 * i + 1] << 8);
        }

        // A block keeps its family's size: a write past its end, or to a module the family lacks, is not stored.
        private void Store(int module, int addr, short value)
        {
            if (modules.TryGetValue(module, out var block) && addr < block.Length)
            {
                block[addr] = value;
            }
        }
        #endregion

        private static string Hex(byte[] b)
        {
            return BitConverter.ToString(b).Replace('-', ' ');
        }

        private void Write(string format, params object[] args)
        {
            Log?.Invoke("device: " + string.Format(format, args));
        }
    }
}
