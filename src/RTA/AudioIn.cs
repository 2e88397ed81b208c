/*
 * Captures stereo PCM audio from a DirectSound capture device and hands each half-buffer to
 * registered handlers as doubles scaled to [-1, 1). StartCapture opens the device, derives the
 * wave format, creates a capture buffer holding a fifth of a second, and arms two notification
 * positions at the end of each half. Both positions signal the inherited run_event_, and each Run
 * call reads whichever half was just filled, alternating between the two. StopCapture halts the
 * buffer and resets the read position and the event so a later StartCapture begins again at offset
 * zero.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectSound;
using GARDENIA.RTA.Core;

namespace GARDENIA.RTA
{
    public class AudioIn : GARDENIA.RTA.Utils.ThreadBase
    {
        private Microsoft.DirectX.DirectSound.Capture capture;
        private WaveFormat waveFormat;
        private CaptureBuffer buffer;
        private Notify notify;

        /// <summary>
        /// Size in bytes of the whole looping capture buffer; each read, the memory stream capacity
        /// and both notification offsets are derived from half of it.
        /// </summary>
        private int captureBufferSize;
        /// <summary>
        /// Byte offset of the half that CaptureData reads next: always either 0 or
        /// captureBufferSize / 2.
        /// </summary>
        private int nextCaptureOffset;
        private System.IO.MemoryStream memStream;

        CaptureState captureState;

        #region 事件回调
        /// <summary>
        /// True when the next read is the first half; CaptureData flips it after each read to keep
        /// the two halves in turn.
        /// </summary>
        bool readFirstBufferPart = true;
        /// <summary>
        /// Handlers receive the converted double[] as the sender argument, not in the EventArgs, so
        /// they must cast sender to read the samples.
        /// </summary>
        EventHandler AudioDataCapturedHandler;
        #endregion

        /// <summary>
        /// Maps the active format to the converter's enum; CreateWaveFormat only allows 16 or 24
        /// bits, so every value other than 16 means 24.
        /// </summary>
        private BitsPerSample bitsPerSample
        {
            get { return this.waveFormat.BitsPerSample == 16 ? BitsPerSample.BitsPerSample_16Bit : BitsPerSample.BitsPerSample_24Bit; }
        }
        #region ///////////////////////////////////////////////////////////////////////////////////////// <Device>
        /// <summary>
        /// An earlier Capture is disposed before a new one is opened, so a restart on a different
        /// device does not keep the old one open.
        /// </summary>
        private void InitDevcie(AudioDevice device)
        {
            if (this.capture != null && !this.capture.Disposed)
            {
                this.capture.Dispose();
            }
            this.capture = new Capture(device.Clsid);
        }
        #endregion
        private void InitWaveFormat(CaptureFormat captureFormat)
        {
            this.waveFormat = this.CreateWaveFormat(captureFormat);
        }

        /// <summary>
        /// Does nothing unless stopped. The order matters: the buffer needs the device and the
        /// format, and the notifications need the buffer and its size; Start(true) makes the buffer
        /// loop, wrapping back to offset 0.
        /// </summary>
        public void StartCapture(AudioDevice device, CaptureFormat captureFormat)
        {
            if (this.captureState != CaptureState.Stopped)
                return;

            InitDevcie(device);
            this.InitWaveFormat(captureFormat);
            this.CreateCaptureBuffer();
            this.InitNotifications();
            this.buffer.Start(true);
            this.captureState = CaptureState.Capturing;
       
        }
    
        public void StopCapture()
        {
            if (this.captureState == CaptureState.Stopped)
                return;

            // Set before stopping the buffer so that ProcessData stops delivering data from any
            // read still in progress.
            this.captureState = CaptureState.Stopped;

            try
            {
                if (buffer != null && !buffer.Disposed)
                {
                    buffer.Stop();
                }
                nextCaptureOffset = 0;
                readFirstBufferPart = true;
                // Clears any pending half-buffer signal so that a stale notification does not
                // trigger a read after the next start.
                run_event_.Reset();
            }
            catch { }
        }

        #region///////////////////////////////////////////////////////////////////////////////////////// <Buffer>

        private WaveFormat CreateWaveFormat(CaptureFormat fmt)
        {
            short bpsTemp = fmt.bitsPerSample;
            // Any depth other than 24, such as 8 or 32, falls back to 16 bits.
            if (bpsTemp != 24) bpsTemp = 16;

            WaveFormat wf = new WaveFormat();
            wf.FormatTag = WaveFormatTag.Pcm;
            wf.SamplesPerSecond = fmt.sampleRate;
            wf.BitsPerSample = bpsTemp;
            wf.Channels = 2;
            // Example: 2 channels at 24 bits give BlockAlign 2 * 3 = 6 bytes per frame; at 48000
            // Hz AverageBytesPerSecond is 288000.
            wf.BlockAlign = (short)(wf.Channels * (wf.BitsPerSample / 8));
            wf.AverageBytesPerSecond = wf.BlockAlign * wf.SamplesPerSecond;
            return wf;
        }

        private void CreateCaptureBuffer()
        {
            if (null != this.buffer)
            {
                if (!this.buffer.Disposed)
                {
                    this.buffer.Dispose();
                }

                this.buffer = null;
            }

            // One fifth of a second: with 288000 bytes per second the buffer is 57600 bytes, so
            // each half holds 28800 bytes, 4800 stereo frames or 100 ms.
            this.captureBufferSize = this.waveFormat.AverageBytesPerSecond / 5;

            CaptureBufferDescription desc = new CaptureBufferDescription();
            desc.BufferBytes = captureBufferSize;
            desc.Format = this.waveFormat;

            this.buffer = new CaptureBuffer(desc, this.capture);
            this.nextCaptureOffset = 0;
            this.readFirstBufferPart = true;
            // Initial capacity matches one half-buffer, the amount CaptureData reads each time.
            this.memStream = new System.IO.MemoryStream(this.captureBufferSize / 2);
        }

        #endregion ///////////////////////////////////////////////////////////////////////////////////////// </Buffer>

        #region///////////////////////////////////////////////////////////////////////////////////////////// <Notify>

        private void InitNotifications()
        {
            if (null != this.notify)
            {
                if (!this.notify.Disposed)
                {
                    this.notify.Dispose();
                }

                this.notify = null;
            }

            this.notify = new Notify(this.buffer);

            BufferPositionNotify bpn1 = new BufferPositionNotify();
            // The last byte of each half: for a 57600-byte buffer the positions are 28799 and
            // 57599, each reached just as that half is full.
            bpn1.Offset = this.captureBufferSize / 2 - 1;
            // Both positions signal the same event, so the event alone does not say which half is
            // ready; readFirstBufferPart keeps track of that.
            bpn1.EventNotifyHandle = run_event_.SafeWaitHandle.DangerousGetHandle();

            BufferPositionNotify bpn2 = new BufferPositionNotify();
            bpn2.Offset = this.captureBufferSize - 1;
            bpn2.EventNotifyHandle = run_event_.SafeWaitHandle.DangerousGetHandle();

            this.notify.SetNotificationPositions(new BufferPositionNotify[] { bpn1, bpn2 });
        }
        #endregion ///////////////////////////////////////////////////////////////////////////////////////// </Notify>

        #region///////////////////////////////////////////////////////////////////////////////////////////// <Events and Callback>
        protected override void Run()
        {
            this.CaptureData();
        }

        /// <summary>
        /// Rewinds the stream, copies one half-buffer into it, then moves to the other half.
        /// Exceptions are logged and dropped, so one failed read does not end the capture thread.
        /// </summary>
        void CaptureData()
        {
            try
            {
                this.memStream.Seek(0, System.IO.SeekOrigin.Begin);
                this.buffer.Read(this.nextCaptureOffset, this.memStream, this.captureBufferSize / 2, LockFlag.None);
                this.readFirstBufferPart = !this.readFirstBufferPart;
                // Trace: starting at true and 0, the first call reads offset 0 and flips to false,
                // offset half; the second reads from half and flips back to true, offset 0.
                this.nextCaptureOffset = this.readFirstBufferPart ? 0 : this.captureBufferSize / 2;

                if (this.memStream.Length > 0)
                {
                    this.ProcessData(this.memStream.ToArray());
                }
            }
            catch (Exception exp)
            {
                GARDENIA.Tools.LogHelper.WriteDebug("AudioIn.CaptureData().... Exception: ", exp);
            }
        }

        void ProcessData(byte[] data)
        {
            if(this.captureState == CaptureState.Capturing && this.AudioDataCapturedHandler != null)
            {
                // The bytes are interleaved stereo frames, so the doubles alternate left and right
                // samples.
                double[] ds = GARDENIA.RTA.Utils.FixedPointHelper.FixedPoint2Double(data, this.bitsPerSample);
                this.AudioDataCapturedHandler(ds, EventArgs.Empty);
            }
        }

        public void RegisterAudioDataHandler(EventHandler handler)
        {
            this.AudioDataCapturedHandler += handler;
        }

        public void RemoveAudioDataHandler(EventHandler handler)
        {
            this.AudioDataCapturedHandler -= handler;
        }
        #endregion

        #region///////////////////////////////////////////////////////////////////////////////////////////// <static member function>
        /// <summary>
        /// Builds a new list from the current DirectSound capture devices on every access.
        /// </summary>
        public static IEnumerable<AudioDevice> Devices
        {
            get
            {
                List<AudioDevice> tmpDevices = new List<AudioDevice>();
                foreach (DeviceInformation di in new CaptureDevicesCollection())
                {
                    AudioDevice deviceItem = new AudioDevice(di.Description, di.DriverGuid);
                    tmpDevices.Add(deviceItem);
                }
                return tmpDevices;
            }
        }
        #endregion

    }
}
