// Stand-in for the timing of a DirectSound device (part of the Microsoft.DirectX.DirectSound
// stand-in): one clock thread moves every running ring by one frame per sample period and sets
// the notification events as the cursor passes their offsets. Capture sets an event once the frame
// holding its offset is written; playback sets it as that frame begins to play.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Microsoft.DirectX.DirectSound
{
    internal class Ring
    {
        internal readonly byte[] data;
        internal readonly WaveFormat format;
        internal readonly bool playback;
        internal SoundSource source;
        internal bool running;
        internal long frames;
        private BufferPositionNotify[] notifies = new BufferPositionNotify[0];
        private EventWaitHandle[] events = new EventWaitHandle[0];
        private int position;
        private bool looping;

        internal Ring(int bytes, WaveFormat waveFormat, bool isPlayback)
        {
            data = new byte[bytes];
            format = waveFormat;
            playback = isPlayback;
        }

        /// <summary>
        /// The handles are the raw handles of the caller's events; each is wrapped without taking
        /// ownership, so Set reaches the caller's event.
        /// </summary>
        internal void SetNotifications(BufferPositionNotify[] positions)
        {
            EventWaitHandle[] handles = new EventWaitHandle[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                handles[i] = new EventWaitHandle(false, EventResetMode.AutoReset);
                SafeWaitHandle own = handles[i].SafeWaitHandle;
                handles[i].SafeWaitHandle = new SafeWaitHandle(positions[i].EventNotifyHandle, false);
                own.Dispose();
            }
            lock (this)
            {
                notifies = (BufferPositionNotify[])positions.Clone();
                events = handles;
            }
        }

        internal void Start(bool loop)
        {
            lock (this)
            {
                looping = loop;
            }
            SoundClock.Add(this);
        }

        internal void Stop()
        {
            SoundClock.Remove(this);
        }

        /// <summary>
        /// Moves the cursor by one frame; called by the clock with this ring locked.
        /// </summary>
        internal void Step()
        {
            int end = position + format.BlockAlign;
            int bytes = format.BitsPerSample / 8;
            if (playback)
            {
                Signal(position, end);
                double left = Sample(position, bytes);
                Loopback.Write(left, format.Channels > 1 ? Sample(position + bytes, bytes) : left);
            }
            else
            {
                double left, right;
                source.Next(out left, out right);
                PutSample(position, bytes, left);
                if (format.Channels > 1)
                {
                    PutSample(position + bytes, bytes, right);
                }
                Signal(position, end);
            }
            position = end % data.Length;
            if (position == 0 && !looping)
            {
                SoundClock.Remove(this);
            }
        }

        private void Signal(int start, int end)
        {
            for (int i = 0; i < notifies.Length; i++)
            {
                if (notifies[i].Offset >= start && notifies[i].Offset < end)
                {
                    events[i].Set();
                }
            }
        }

        private double Sample(int at, int bytes)
        {
            int v = 0;
            for (int b = 0; b < bytes; b++)
            {
                v |= data[at + b] << (8 * b);
            }
            return (v << (32 - 8 * bytes)) / 2147483648.0;
        }

        private void PutSample(int at, int bytes, double x)
        {
            double scale = 1L << (8 * bytes - 1);
            long v = (long)Math.Max(-scale, Math.Min(scale - 1, Math.Round(x * scale)));
            for (int b = 0; b < bytes; b++)
            {
                data[at + b] = (byte)(v >> (8 * b));
            }
        }
    }

    internal static class SoundClock
    {
        private static readonly List<Ring> rings = new List<Ring>();
        private static readonly Stopwatch watch = Stopwatch.StartNew();
        private static Thread thread;

        /// <summary>
        /// Frames since the clock began, at the ring's rate. All rings count from the same origin,
        /// so rings of one rate move by the same number of frames in each tick.
        /// </summary>
        private static long Now(Ring ring)
        {
            return (long)(watch.Elapsed.TotalSeconds * ring.format.SamplesPerSecond);
        }

        internal static void Add(Ring ring)
        {
            lock (rings)
            {
                if (ring.running)
                {
                    return;
                }
                ring.running = true;
                ring.frames = Now(ring);
                // Playback moves first in a tick, so loopback capture finds the frames just played.
                if (ring.playback)
                {
                    rings.Insert(0, ring);
                }
                else
                {
                    rings.Add(ring);
                }
                if (thread == null)
                {
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "SoundClock";
                    thread.Start();
                }
            }
        }

        internal static void Remove(Ring ring)
        {
            lock (rings)
            {
                ring.running = false;
                rings.Remove(ring);
            }
        }

        private static void Run()
        {
            while (true)
            {
                Thread.Sleep(5);
                Ring[] current;
                lock (rings)
                {
                    current = rings.ToArray();
                }
                foreach (Ring ring in current)
                {
                    long target = Now(ring);
                    lock (ring)
                    {
                        while (ring.running && ring.frames < target)
                        {
                            ring.Step();
                            ring.frames++;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Frames played, waiting for loopback capture. At most MaxFrames are kept; older ones are
    /// dropped, and capture gets silence when none wait.
    /// </summary>
    internal static class Loopback
    {
        private const int MaxFrames = 8192;
        private static readonly Queue<double> queue = new Queue<double>();

        internal static void Write(double left, double right)
        {
            lock (queue)
            {
                if (queue.Count >= 2 * MaxFrames)
                {
                    queue.Dequeue();
                    queue.Dequeue();
                }
                queue.Enqueue(left);
                queue.Enqueue(right);
            }
        }

        internal static void Read(out double left, out double right)
        {
            lock (queue)
            {
                left = queue.Count >= 2 ? queue.Dequeue() : 0;
                right = queue.Count >= 1 ? queue.Dequeue() : 0;
            }
        }
    }
}
