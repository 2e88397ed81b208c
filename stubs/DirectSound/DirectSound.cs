// Stand-in for Microsoft.DirectX.DirectSound (Managed DirectX): the capture and playback surface
// that src/RTA calls, with one capture and one playback device. A clock thread (SoundClock.cs)
// moves the rings at the sample rate and signals the notification events; capture takes its
// input from the source that the GARDENIA_SOUND_INPUT setting names (see SoundSource.cs).
using System;
using System.Collections;
using System.IO;

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag
    {
        Pcm = 1,
    }

    public enum LockFlag
    {
        None = 0,
    }

    public enum CooperativeLevel
    {
        Priority = 2,
    }

    public enum BufferPlayFlags
    {
        Looping = 1,
    }

    [Flags]
    public enum BufferDescriptionFlags
    {
        PrimaryBuffer = 0x2,
        ControlVolume = 0x80,
        ControlPositionNotify = 0x100,
        StickyFocus = 0x4000,
        GlobalFocus = 0x8000,
        GetCurrentPosition2 = 0x10000,
    }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag;
        public int SamplesPerSecond;
        public short BitsPerSample;
        public short Channels;
        public short BlockAlign;
        public int AverageBytesPerSecond;
    }

    public struct BufferPositionNotify
    {
        public int Offset;
        public IntPtr EventNotifyHandle;
    }

    public class DeviceInformation
    {
        public string Description { get; private set; }
        public Guid DriverGuid { get; private set; }

        internal DeviceInformation(string description, Guid guid)
        {
            Description = description;
            DriverGuid = guid;
        }
    }

    public class CaptureDevicesCollection : IEnumerable
    {
        internal static readonly DeviceInformation Device = new DeviceInformation("Stand-in capture device", new Guid("6a1b2c3d-0000-4000-8000-00000000ca01"));

        // False lists no capture device, as on a machine without one.
        public static bool Present = true;

        public IEnumerator GetEnumerator()
        {
            return (Present ? new[] { Device } : new DeviceInformation[0]).GetEnumerator();
        }
    }

    public class DevicesCollection : IEnumerable
    {
        internal static readonly DeviceInformation Device = new DeviceInformation("Stand-in playback device", new Guid("6a1b2c3d-0000-4000-8000-00000000b001"));

        public IEnumerator GetEnumerator()
        {
            return new[] { Device }.GetEnumerator();
        }
    }

    public class Capture : IDisposable
    {
        public Capture(Guid driverGuid)
        {
            if (driverGuid != CaptureDevicesCollection.Device.DriverGuid)
            {
                throw new ArgumentException("No such capture device: " + driverGuid);
            }
        }

        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    public class Device : IDisposable
    {
        public Device(Guid driverGuid)
        {
            if (driverGuid != DevicesCollection.Device.DriverGuid)
            {
                throw new ArgumentException("No such playback device: " + driverGuid);
            }
        }

        /// <summary>
        /// The stand-in shares the device with everyone, so the window and level change nothing.
        /// </summary>
        public void SetCooperativeLevel(IntPtr owner, CooperativeLevel level)
        {
        }

        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes;
        public WaveFormat Format;
    }

    public class BufferDescription
    {
        public int BufferBytes;
        public BufferDescriptionFlags Flags;
        public WaveFormat Format;
    }

    public class BufferCaps
    {
        public int BufferBytes;
    }

    public class BufferStatus
    {
        public bool BufferLost;
    }

    /// <summary>
    /// The capture ring: the clock writes frames from the input source into it.
    /// </summary>
    public class CaptureBuffer : IDisposable
    {
        internal readonly Ring ring;

        public CaptureBuffer(CaptureBufferDescription desc, Capture capture)
        {
            ring = new Ring(desc.BufferBytes, desc.Format, false);
        }

        public void Start(bool looping)
        {
            ring.source = SoundSource.Create(ring.format);
            ring.Start(looping);
        }

        public void Stop()
        {
            ring.Stop();
        }

        /// <summary>
        /// Copies bytes from the ring, starting at offset and wrapping at its end, into stream.
        /// </summary>
        public void Read(int offset, Stream stream, int bytes, LockFlag flag)
        {
            byte[] copy = new byte[bytes];
            lock (ring)
            {
                for (int i = 0; i < bytes; i++)
                {
                    copy[i] = ring.data[(offset + i) % ring.data.Length];
                }
            }
            stream.Write(copy, 0, bytes);
        }

        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Stop();
            Disposed = true;
        }
    }

    /// <summary>
    /// A play buffer. A primary buffer holds no data; a secondary buffer is a ring the clock plays
    /// from, feeding what it plays to loopback capture.
    /// </summary>
    public class Buffer : IDisposable
    {
        internal readonly Ring ring;

        public Buffer(BufferDescription desc, Device device)
        {
            if ((desc.Flags & BufferDescriptionFlags.PrimaryBuffer) == 0)
            {
                ring = new Ring(desc.BufferBytes, desc.Format, true);
            }
        }

        public void Play(int priority, BufferPlayFlags flags)
        {
            if (ring != null)
            {
                ring.Start(flags == BufferPlayFlags.Looping);
            }
        }

        public void Stop()
        {
            if (ring != null)
            {
                ring.Stop();
            }
        }

        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Stop();
            Disposed = true;
        }
    }

    public class SecondaryBuffer : Buffer
    {
        public SecondaryBuffer(BufferDescription desc, Device device) : base(desc, device)
        {
        }

        public BufferCaps Caps
        {
            get { return new BufferCaps { BufferBytes = ring.data.Length }; }
        }

        /// <summary>
        /// The stand-in never loses its memory.
        /// </summary>
        public BufferStatus Status
        {
            get { return new BufferStatus(); }
        }

        public void Restore()
        {
        }

        /// <summary>
        /// Copies the bytes of data into the ring at offset, wrapping at its end.
        /// </summary>
        public void Write(int offset, Array data, LockFlag flag)
        {
            byte[] bytes = new byte[System.Buffer.ByteLength(data)];
            System.Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            lock (ring)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    ring.data[(offset + i) % ring.data.Length] = bytes[i];
                }
            }
        }
    }

    public class Notify : IDisposable
    {
        private readonly Ring ring;

        public Notify(CaptureBuffer buffer)
        {
            ring = buffer.ring;
        }

        public Notify(SecondaryBuffer buffer)
        {
            ring = buffer.ring;
        }

        public void SetNotificationPositions(BufferPositionNotify[] positions)
        {
            ring.SetNotifications(positions);
        }

        public bool Disposed { get; private set; }

        public void Dispose()
        {
            ring.SetNotifications(new BufferPositionNotify[0]);
            Disposed = true;
        }
    }
}
