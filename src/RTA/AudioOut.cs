/*
 * Streams 16-bit stereo PCM to a chosen DirectSound output device through a looping secondary
 * buffer split into two equal halves. StartPlay builds the device, the wave format, a
 * BufferedWaveProvider, the buffers and two position notifications that signal run_event_,
 * inherited from ThreadBase. Run, the ThreadBase override, switches to the other half and calls
 * Feed. Feed pulls bytes from registered GetNextSamples handlers when the provider runs low, then
 * writes one half's worth into the buffer. StopPlayback halts both buffers and resets the half
 * index, and Devices lists the available outputs as AudioDevice values.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Microsoft.Win32;
using Microsoft.DirectX.DirectSound;
using System.Management;
using GARDENIA.RTA.Core;
using GARDENIA.RTA.Utils;

#endregion

namespace GARDENIA.RTA
{
    /// <summary>
    /// Pairs a display name with the driver GUID that InitDevice passes to the DirectSound Device
    /// constructor; ToString returns the name so device lists show it.
    /// </summary>
    public class AudioDevice
  {
    public string Name { get; private set; }
    public Guid Clsid { get; private set; }

    public AudioDevice(string name, Guid clsid)
    {
      Name = name;
      Clsid = clsid;
    }

    public override string ToString()
    {
      return Name;
    }
  }

    public class AudioOut : ThreadBase
    {
        object lockObject = new object();
        #region Disposable support

        /// <summary>
        /// Halts the buffers before calling Stop from ThreadBase, then suppresses finalization so
        /// the finalizer does not run this teardown a second time.
        /// </summary>
        public void Dispose()
        {
            StopPlayback();
            Stop();
            GC.SuppressFinalize(this);
        }

        ~AudioOut()
        {
            Dispose();
        }


        #endregion

        #region Fields

        private Device device;

        /// <summary>
        /// Length in milliseconds of each half of the secondary buffer; at 44100 Hz MsToBytes turns
        /// 100 into 17600 bytes, so the whole buffer is 35200 bytes.
        /// </summary>
        private int desiredLatency = 100;

        private PlaybackState _playbackState;
        public PlaybackState PlaybackState
        {
            get
            {
                return _playbackState;
            }
        }

        private WaveFormat waveFormat;
        private Notify notify;
        private Microsoft.DirectX.DirectSound.Buffer primaryBuffer;
        private SecondaryBuffer secondaryBuffer;

        /// <summary>
        /// Read back from the buffer caps after creation, so it covers both halves as the driver
        /// allocated them.
        /// </summary>
        private int samplesTotalSize;

        public int SamplesTotalSize
        {
            get
            {
                return samplesTotalSize;
            }
        }

        /// <summary>
        /// Bytes in one half; nextSamplesWriteIndex is the offset Feed writes to, samples is the
        /// one-half scratch array, and indexHandle is 0 or 1 for the half being filled.
        /// </summary>
        private int samplesFrameSize;
        private int nextSamplesWriteIndex;
        private byte[] samples;
        private int indexHandle;
        private BufferedWaveProvider waveStream;

        #endregion

        #region Initialize

        /// <summary>
        /// Disposes any earlier device so that a restart after StopPlayback does not keep the old
        /// one open.
        /// </summary>
        private void InitDevice(AudioDevice output_device)
        {
            if (device != null && !device.Disposed)
            {
                device.Dispose();
            }

            device = new Device(output_device.Clsid);
            // This class has no window of its own, and user32's GetDesktopWindow is absent under
            // Mono, so no window is passed.
            device.SetCooperativeLevel(IntPtr.Zero, CooperativeLevel.Priority);
        }

        private void InitWaveFormatAndStream(int sampleRate)
        {
            waveFormat = CreateWaveFormat(sampleRate);

            // The provider holds two seconds of audio, for example 352800 bytes at 44100 Hz.
            waveStream = new GARDENIA.RTA.Core.BufferedWaveProvider(waveFormat.AverageBytesPerSecond * 2);
        }

        public delegate byte[] GetNextSamplesCallback(int bytesNeeded);

        private GetNextSamplesCallback GetNextSamples;

        public void RegisterGetNextSamplesHandler(GetNextSamplesCallback handler)
        {
            // Handlers are combined into one multicast delegate; when several are registered,
            // invoking it returns only the last handler's array.
            GetNextSamples += handler;
        }

        public void RemoveGetNextSamplesHandler(GetNextSamplesCallback handler)
        {
            GetNextSamples -= handler;
        }

        #endregion        

        #region Controls methods

        public AudioOut()
        {
        }

        /// <summary>
        /// Ignored unless stopped. The order matters: CreatePlayBuffer needs waveFormat for
        /// MsToBytes, InitNotifications needs the secondary buffer, and Feed at offset 0 fills the
        /// first half before looping playback starts.
        /// </summary>
        public void StartPlay(AudioDevice device, int sr)
        {
            if (_playbackState != PlaybackState.Stopped)
            {
                return;
            }

            indexHandle = 0;
            nextSamplesWriteIndex = 0;

            InitDevice(device);
            InitWaveFormatAndStream(sr);
            CreatePlayBuffer();
            InitNotifications();
            Feed(samplesFrameSize);
            secondaryBuffer.Play(0, BufferPlayFlags.Looping);

            _playbackState = PlaybackState.Playing;
        }


        private void CreatePlayBuffer()
        {
            if (null != primaryBuffer && !primaryBuffer.Disposed)
            {
                primaryBuffer.Dispose();
                primaryBuffer = null;
            }

            if (null != secondaryBuffer && !secondaryBuffer.Disposed)
            {
                secondaryBuffer.Dispose();
                secondaryBuffer = null;
            }

            BufferDescription primaryBufferDescription = new BufferDescription();
            // DirectSound requires a primary buffer description to give zero bytes and no format.
            primaryBufferDescription.BufferBytes = 0;
            primaryBufferDescription.Flags = BufferDescriptionFlags.PrimaryBuffer;
            primaryBuffer = new Microsoft.DirectX.DirectSound.Buffer(primaryBufferDescription, device);
            primaryBuffer.Play(0, BufferPlayFlags.Looping);

            samplesFrameSize = MsToBytes(desiredLatency);
            BufferDescription bufferDescription = new BufferDescription();
            // Two halves, so one can play while Run refills the other.
            bufferDescription.BufferBytes = samplesFrameSize * 2;
            bufferDescription.Flags = BufferDescriptionFlags.GlobalFocus |
                                      BufferDescriptionFlags.GetCurrentPosition2 |
                                      BufferDescriptionFlags.ControlPositionNotify |
                                      BufferDescriptionFlags.StickyFocus |
                                      BufferDescriptionFlags.ControlVolume;
            bufferDescription.Format = waveFormat;
            secondaryBuffer = new SecondaryBuffer(bufferDescription, device);
        }

        private bool InitNotifications()
        {
            if (null != notify && !notify.Disposed)
            {
                notify.Dispose();
                notify = null;
            }

            notify = new Notify(secondaryBuffer);
            nextSamplesWriteIndex = 0;
            samplesTotalSize = secondaryBuffer.Caps.BufferBytes;
            samples = new byte[samplesFrameSize];

            // One notification at the start of each half, both signalling the same event. When the
            // cursor reaches offset 0, half 1 is free, and when it reaches samplesFrameSize, half
            // 0 is.
            BufferPositionNotify[] bufferPositionNotify = new BufferPositionNotify[2];
            bufferPositionNotify[0].Offset = 0;
            bufferPositionNotify[0].EventNotifyHandle = run_event_.SafeWaitHandle.DangerousGetHandle();
            bufferPositionNotify[1].Offset = samplesFrameSize;
            bufferPositionNotify[1].EventNotifyHandle = run_event_.SafeWaitHandle.DangerousGetHandle();
            notify.SetNotificationPositions(bufferPositionNotify);
            return true;
        }



        public void StopPlayback()
        {
            if (_playbackState == PlaybackState.Stopped)
            {
                return;
            }

            _playbackState = PlaybackState.Stopped;

            // Exceptions from stopping the buffers are swallowed; the state is already Stopped, so
            // a later StartPlay rebuilds everything.
            try
            {
                if (primaryBuffer != null && !primaryBuffer.Disposed)
                {
                    primaryBuffer.Stop();
                }

                if (secondaryBuffer != null && !secondaryBuffer.Disposed)
                {
                    secondaryBuffer.Stop();
                }
            }
            catch
            {
            }

            indexHandle = 0;
            nextSamplesWriteIndex = 0;
        }

        protected override void Run()
        {
            // Alternates halves. With indexHandle 0 after the prefill, the first signal writes at
            // samplesFrameSize, and the next one writes back at 0.
            indexHandle = (indexHandle == 0) ? 1 : 0;
            nextSamplesWriteIndex = indexHandle * samplesFrameSize;
            Feed(samplesFrameSize);
        }


        #endregion

        #region Core methods

        private int MsToBytes(int ms)
        {
            // Integer division happens first: 176400 / 1000 gives 176, so 100 ms becomes 17600
            // bytes, which is then trimmed down to a multiple of BlockAlign (4 here).
            int retValue = ms * (waveFormat.AverageBytesPerSecond / 1000);
            retValue -= retValue % waveFormat.BlockAlign;

            return retValue;
        }

        /// <summary>
        /// Returns the number of bytes taken from the provider, or 0 when there is no stream or
        /// nothing was read.
        /// </summary>
        private int Feed(int bytesToCopy)
        {
            if (waveStream == null)
            {
                return 0;
            }

            int samplesRead = bytesToCopy;

            // A lost buffer has to be restored before Write can succeed.
            if (secondaryBuffer.Status.BufferLost)
            {
                secondaryBuffer.Restore();
            }

            // While paused the half is filled with zeros, so the loop keeps running and plays
            // silence.
            if (_playbackState == PlaybackState.Paused)
            {
                Array.Clear(samples, 0, samples.Length);
            }
            else
            {
                // Handlers are asked for more data only when fewer than bytesToCopy bytes are
                // buffered, which keeps the provider from growing past one request ahead.
                if (GetNextSamples != null &&
                    waveStream.BufferedBytes < bytesToCopy
                    )
                {

                    byte[] fill_samples = GetNextSamples(bytesToCopy);

                    if (fill_samples != null)
                    {
                        waveStream.AddSamples(fill_samples, 0, fill_samples.Length);
                    }
                }

                samplesRead = waveStream.Read(samples, 0, bytesToCopy);

                // When the provider is empty, the whole half is cleared and written so the old
                // audio does not loop again.
                if (samplesRead == 0)
                {
                    Array.Clear(samples, 0, samples.Length);
                    secondaryBuffer.Write(nextSamplesWriteIndex, samples, LockFlag.None);
                    return 0;
                }
            }

            secondaryBuffer.Write(nextSamplesWriteIndex, samples, LockFlag.None);

            return samplesRead;
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Two channels of 2 bytes make BlockAlign 4, so 44100 Hz gives 176400 bytes per second.
        /// </summary>
        private WaveFormat CreateWaveFormat(int sampleRate)
        {
            WaveFormat waveFormat = new WaveFormat();
            waveFormat.FormatTag = WaveFormatTag.Pcm;
            waveFormat.SamplesPerSecond = sampleRate;
            waveFormat.BitsPerSample = 16;
            waveFormat.Channels = 2;
            waveFormat.BlockAlign = (short)(waveFormat.Channels * (waveFormat.BitsPerSample / 8));
            waveFormat.AverageBytesPerSecond = waveFormat.BlockAlign * waveFormat.SamplesPerSecond;

            return waveFormat;
        }        

        /// <summary>
        /// Builds a new list on every read, with one entry per DirectSound device that pairs its
        /// Description with its DriverGuid.
        /// </summary>
        public static IEnumerable<AudioDevice> Devices
    {
      get
      {
        // create a list that contains all of the DirectSound output devices
        List<AudioDevice> devices = new List<AudioDevice>();

        foreach (var device in new Microsoft.DirectX.DirectSound.DevicesCollection())
        {
          var d = (device as DeviceInformation);
          AudioDevice dd = new AudioDevice(d.Description, d.DriverGuid);
          devices.Add(dd);
        }

        return devices;
      }
    }

    #endregion
    }
}
