/*
 * Collects stereo sample blocks from an input callback and processes them on its own worker
 * thread. Each block either goes to the delay-measurement capture or into a rolling 131072-sample
 * history per channel, from which the latest FFT-sized window is cut for analysis.
 * InputStereoAudioData copies each block under a mutex and calls ExecuteOnce, and Run reads that
 * copy under the same mutex, so a block that arrives while Run holds the lock is dropped. In
 * normal mode Run refreshes rtaContext from the global analysis parameters, builds
 * toBeProcessedData with the right channel shifted by the delay offset, updates the signal levels
 * and raises the audio-buffer event with this instance as sender.
 */
namespace GARDENIA.RTA
{
    using System;
    using System.Threading;
    using GARDENIA.RTA.Core;
    using GARDENIA.RTA.Utils;

    public class AudioBuffer : ThreadBase
    {
        #region fields

        /// <summary>
        /// Capacity of each channel's rolling history in samples. A right-channel window starts
        /// inside the history only when fftSize plus delayOffset is at most this value; a larger
        /// sum has its start index clamped to 0.
        /// </summary>
        public const int BufferLength = 131072;
        public const int AudioChannels = 2;

        /// <summary>
        /// Private copy of the most recent input block, guarded by bufferLock and reallocated only
        /// when the block length changes.
        /// </summary>
        private double[] stereoAudioData;
        /// <summary>
        /// Rolling per-channel history; Run reads its analysis windows from the end of these
        /// arrays.
        /// </summary>
        private StereoBuffer _audioDataBuffer;
        /// <summary>
        /// Analysis window of rtaContext.fftSize samples per channel, reallocated when that size
        /// changes and read by AudioRTA through toBeProcessedData.
        /// </summary>
        private StereoBuffer _toBeProcessedData;
        /// <summary>
        /// Shared by the input path and Run; the input path only tries it without waiting.
        /// </summary>
        private Mutex bufferLock = new Mutex();

        private EventHandler AudioBufferHandler;
        private EventHandler MeasDelayHandler;
        private EventHandler RecvMeasDelayDataProgress;
        private EventHandler UpdateSignalLevelUIHandler;
        #endregion

        private Delay _delay = new Delay();
        public MeasDelayAudioDataBuffer measDelayAudioDataBuffer = new MeasDelayAudioDataBuffer();
        public SteroLevel steroLevel = new SteroLevel();
        public readonly RTAContext rtaContext = new RTAContext();


        #region properties

        private object suspendLock = new object();
        private bool _suspend = false;
        private bool _paused = false;

        /// <summary>
        /// Suspension stops both input and processing: InputStereoAudioData returns before copying,
        /// and Run returns right after refreshing the context.
        /// </summary>
        public bool isSuspend
        {
            get
            {
                lock (suspendLock)
                {
                    return _suspend;
                }
            }
            set
            {
                lock (suspendLock)
                {
                    _suspend = value;
                }
            }
        }

        /// <summary>
        /// Pausing only skips the normal-mode branch of Run, so delay-measurement capture keeps
        /// receiving blocks while paused.
        /// </summary>
        public bool isPaused
        {
            get
            {
                lock (suspendLock)
                {
                    return _paused;
                }
            }
            set
            {
                lock (suspendLock)
                {
                    _paused = value;
                }
            }
        }
        #endregion

        #region ctors

        public AudioBuffer()
        {
            _audioDataBuffer = new StereoBuffer(BufferLength);
        }

        #endregion

        #region register event handlers

        public void RegisterAudioBufferHandler(EventHandler handler)
        {
            AudioBufferHandler += handler;
        }

        public void RemoveAudioBufferHandler(EventHandler handler)
        {
            AudioBufferHandler -= handler;
        }

        public void RegisterMeasDelayHandler(EventHandler handler)
        {
            MeasDelayHandler += handler;
        }

        public void RemoveMeasDelayHandler(EventHandler handler)
        {
            MeasDelayHandler -= handler;
        }

        public void RegisterRecvMeasDelayDataProgressHandler(EventHandler handler)
        {
            RecvMeasDelayDataProgress += handler;
        }

        public void RemoveRecvMeasDelayDataProgressHandler(EventHandler handler)
        {
            RecvMeasDelayDataProgress -= handler;
        }

        public void RegisterUpdateSignalLevelUIHandler(EventHandler handler)
        {
            UpdateSignalLevelUIHandler += handler;
        }

        public void RemoveUpdateSignalLevelUIHandler(EventHandler handler)
        {
            UpdateSignalLevelUIHandler -= handler;
        }

       

        #endregion

        

        public void StartRecvDataToMeasDelay()
        {
            measDelayAudioDataBuffer.StartRecvAudioData();
        }

        /// <summary>
        /// Copies only the offset value and does not keep the caller's Delay object; Run reads the
        /// offset again on each pass.
        /// </summary>
        public void UpdateDelay(Delay delay)
        {
            _delay.delayOffset = delay.delayOffset;
        }

        public Delay delay
        {
            get
            {
                return _delay;
            }
        }

        protected override void Run()
        {
            // The context is refreshed before the suspend check, so it follows the global
            // parameters even while suspended.
            rtaContext.Update(AudioAnalysis.rtaParam.rtaMode, 
                AudioAnalysis.rtaParam.sr,
                AudioAnalysis.rtaParam.rtaFftSize);
            if (isSuspend)
            {
                return;
            }
            bufferLock.WaitOne();

            // Samples per channel in a two-channel block; for example, a 2048-value block gives
            // 1024.
            int sampleLength = stereoAudioData.Length / AudioChannels;
            var leftCh = Utility.ExtractMonoFromStereo(stereoAudioData, AudioChannel.LeftCh);
            var rightCh = Utility.ExtractMonoFromStereo(stereoAudioData, AudioChannel.RightCh);

            // The lock covers only the copy-out, so a new block can be accepted while the
            // extracted channels are processed.
            bufferLock.ReleaseMutex();

            // While capture is active, blocks go only to the delay-measurement buffer and the
            // rolling history is not updated.
            if (measDelayAudioDataBuffer.isRecvData)
            {
                bool success = measDelayAudioDataBuffer.RecvData(leftCh, rightCh, sampleLength);
                // The progress event fires for every captured block, with the capture buffer as
                // sender; MeasDelayHandler fires only when RecvData returns true.
                if (RecvMeasDelayDataProgress != null)
                {
                    RecvMeasDelayDataProgress(measDelayAudioDataBuffer, EventArgs.Empty);
                }
                if (success)
                {
                    if (MeasDelayHandler != null)
                    {
                        MeasDelayHandler(this, EventArgs.Empty);
                    }
                }
            }
            else
            {//正常模式，用于RTA实时与其它算法
                // When paused, the history, the analysis window and the levels are left unchanged.
                if (isPaused)
                {
                    return;
                }
                // Both channels are cut to BufferLength before being written to the end of the
                // history.
                leftCh = Utility.CutData(leftCh, BufferLength);
                rightCh = Utility.CutData(rightCh, BufferLength);
                Utility.CopyData2ArrayEnd(leftCh, _audioDataBuffer.left);
                Utility.CopyData2ArrayEnd(rightCh, _audioDataBuffer.right);

                int toBeProcessedFftSize = rtaContext.fftSize;
                // Reallocation happens only on first use or when the FFT size changes, so AudioRTA
                // usually sees the same buffer object refilled.
                if (_toBeProcessedData == null || _toBeProcessedData.length != toBeProcessedFftSize)
                {
                    _toBeProcessedData = new StereoBuffer(toBeProcessedFftSize);
                }

                //这里要把左右声道不同的delay参数，先分离，以免影响到其他模块
                //左声道不考虑delay
                Buffer.BlockCopy(_audioDataBuffer.left, (BufferLength - toBeProcessedFftSize) * sizeof(double),
                                 _toBeProcessedData.left, 0, toBeProcessedFftSize * sizeof(double));

                //右声道只考虑正delay
                int startIdx = BufferLength - toBeProcessedFftSize - _delay.delayOffset;
                // Worked example: with BufferLength 131072, fftSize 16384 and delayOffset 100, the
                // left start is 114688 and the right start is 114588, so the right window is 100
                // samples older; with delayOffset 120000 the start would be -5312 and is clamped
                // to 0.
                if (startIdx < 0)
                {
                    startIdx = 0;
                }
                // Buffer.BlockCopy takes offsets and counts in bytes, hence the sizeof(double)
                // factors.
                Buffer.BlockCopy(_audioDataBuffer.right, startIdx * sizeof(double),
                                 _toBeProcessedData.right, 0, toBeProcessedFftSize * sizeof(double));

                // Levels are computed from the whole newly arrived block, not from the FFT window.
                CalcdBFS(leftCh, rightCh);

                // AudioRTA.AudioDataHandler casts the sender to AudioBuffer to read rtaContext and
                // toBeProcessedData, so the sender must be this instance.
                if (AudioBufferHandler != null)
                {
                    AudioBufferHandler(this, EventArgs.Empty);
                }
            }
        }

        public void InputStereoAudioData(double[] stereoData)
        {
            if (isSuspend)
            {
                return;
            }
            // WaitOne(0) returns immediately; if Run holds the mutex, the block is dropped with
            // only a console message, and the calling thread never waits.
            if (bufferLock.WaitOne(0))
            {
                if (stereoAudioData == null || stereoAudioData.Length != stereoData.Length)
                {
                    stereoAudioData = new double[stereoData.Length];
                }
                Array.Copy(stereoData, stereoAudioData, stereoData.Length);
                bufferLock.ReleaseMutex();
                // Called only after the mutex is released, so Run is not held up by this thread's
                // lock.
                this.ExecuteOnce();
            }
            else
            {
                Console.WriteLine("AudioBuffer.InputStereoAudioData() acquire mutex failed!");
            }
        }

        /// <summary>
        /// steroLevel is also the sender of the UI event, so listeners read the levels from it.
        /// </summary>
        private void CalcdBFS(double[] left, double[] right)
        {
            steroLevel.UpdateLevel(left, right);
            if (UpdateSignalLevelUIHandler != null)
            {
                UpdateSignalLevelUIHandler(steroLevel, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stops any delay-measurement capture, clears the levels and lifts both suspend and pause;
        /// the history and the analysis window keep their contents.
        /// </summary>
        public void Reset()
        {
            measDelayAudioDataBuffer.StopRecvAudioData();
            steroLevel.Reset();
            isSuspend = false;
            isPaused = false;
        }

        public void AppendTestData(float[] floatData)
        {
        }

        #region handlers

        /// <summary>
        /// Null until the first normal-mode pass of Run.
        /// </summary>
        public StereoBuffer toBeProcessedData
        {
            get
            {
                return _toBeProcessedData;
            }
        }

        /// <summary>
        /// Expects the sender to be the double[] sample block itself rather than an event source.
        /// </summary>
        public void RecvAudioDataHandler(object sender, EventArgs e)
        {
            double[] data = sender as double[];
            InputStereoAudioData(data);
        }

        #endregion
    }
}
