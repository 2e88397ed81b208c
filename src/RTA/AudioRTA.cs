/*
 * Turns blocks of stereo samples into either a per-channel amplitude spectrum or a left-over-right
 * transfer function, with magnitude in dB and phase in degrees. InputData copies the incoming
 * context and samples under a mutex and then calls ExecuteOnce. Run takes the same mutex, resizes
 * the working buffers, selects a cached FFT helper and dispatches on the mode. Window, averaging,
 * smoothing and offset settings are read from the shared AudioAnalysis.rtaParam on every run.
 * Averagers and smoothers are rebuilt whenever the data length or mode changes. Results stay in
 * the public properties, and OutputHandler is raised once the mutex has been released.
 */
using System;
using System.Threading;
using GARDENIA.RTA.FFTW;
using GARDENIA.RTA.Core;
using GARDENIA.RTA.Utils;

namespace GARDENIA.RTA
{
    public class AudioRTA:  ThreadBase
    {
        #region fields

        /// <summary>
        /// The static constructor runs after this initializer and overwrites it with 20 *
        /// log10(1e-12) = 20 * -12 = -240 dB, so -300 is never observed.
        /// </summary>
        public static readonly float ZeroMagIndB = -300f;
        /// <summary>
        /// One lazily created helper per supported size; switching back to a size already used
        /// reuses its helper instead of building a new one.
        /// </summary>
        private StereoFFTHelper stereoFFT32K = null;
        private StereoFFTHelper stereoFFT16K = null;
        private StereoFFTHelper stereoFFTK8K = null;
        /// <summary>
        /// Points at whichever cached helper matches the current fftSize; it is null until the
        /// first non-FPPO run.
        /// </summary>
        private StereoFFTHelper currStereoFFT = null;

        /// <summary>
        /// Holds fftSize samples per channel; it is reallocated only when the size changes, and
        /// that also flags the FFT plan for reselection.
        /// </summary>
        private StereoBuffer inputSignal = null;

        /// <summary>
        /// Spectrum and transfer keep separate averagers, so switching modes does not mix their
        /// accumulated histories.
        /// </summary>
        private StereoRMSAverager sp_stereoRMSAverager;
        private StereoRMSAverager tf_stereoRMSAverager;

        /// <summary>
        /// Per-bin complex ratio of the left bin over the right bin. Only indices 1 to fftSize/2 -
        /// 1 are written, and a bin whose right side is zero stays Complex.Zero.
        /// </summary>
        private Complex[] divisions;     //左右声道除法
        private double[] tf_mag;
        /// <summary>
        /// Shared by the plain FFT and FPPO transfer paths; a change in data length between the two
        /// paths rebuilds them.
        /// </summary>
        private MagSmoother tf_mag_smoother;
        private AngleSmoother tf_angle_smoother;

        private ComplexAverager tf_complexAverager;
        private ComplexAverager fppo_complexAverager;

        private FPPO fppo;

        /// <summary>
        /// Starts at RectangleWindow, so the first run with any other window sets the plan-update
        /// flag.
        /// </summary>
        private WindowFunction lastWindowFunction = WindowFunction.RectangleWindow;
        /// <summary>
        /// Static, so this one lock guards the plan-update flag for every instance.
        /// </summary>
        private static object paramLock = new object();

        private bool _needToUpdateFftPlan;



        /// <summary>
        /// Held by Run for the whole computation. InputData only tries it with a zero timeout, so
        /// it drops a block instead of waiting. A Mutex must be released on the thread that
        /// acquired it, and both users do so.
        /// </summary>
        private Mutex rtaLock = new Mutex();

        private EventHandler OutputHandler;

        #endregion

        static AudioRTA()
        {
            // log10(1e-12) is -12, so the value becomes -240 dB.
            ZeroMagIndB = (float)(20 * Math.Log10(1e-12));
        }

        #region properties

        private bool isFPPO
        {
            get
            {
                // FPPO is used only together with Transfer mode; a Spectrum-mode context with the
                // FPPO size still goes through the plain FFT path.
                return rtaContext.rtaMode == RTAMode.Transfer && rtaContext.rtaFftSize == FFTSize.FPPO;
            }
        }

        /// <summary>
        /// Readonly reference, updated in place by CopyFrom in InputData; fftSize, mode and sample
        /// rate are all read from it.
        /// </summary>
        public readonly RTAContext rtaContext = new RTAContext();

        public StereoBuffer stereoAmp
        {
            get;
            private set;
        }

        public FrequencyResponse freqResp
        {
            get;
            private set;
        }

        public FPPO.FreqResp fppoFreqResp
        {
            get;
            private set;
        }

        /// <summary>
        /// Sweep input always uses a rectangle window, whatever window is configured.
        /// </summary>
        private WindowFunction windowFunction
        {
            get
            {
                if (AudioAnalysis.rtaParam.inputSignal == InputSignal.Sweep)
                {
                    return GARDENIA.RTA.Core.WindowFunction.RectangleWindow;
                }
                return AudioAnalysis.rtaParam.rtaWindow;
            }
        }

        public Averager.AverageMode spAverageMode
        {
            get
            {
                return AudioAnalysis.rtaParam.spAverageMode;
            }
        }

        public Averager.AverageMode tfAverageMode
        {
            get
            {
                return AudioAnalysis.rtaParam.tfAverageMode;
            }
        }

        public GARDENIA.RTA.Core.Smoother.SmoothPoint tfSmoothMode
        {
            get
            {
                return AudioAnalysis.rtaParam.tfSmooth;
            }
        }

        /// <summary>
        /// The setter writes the shared parameter, and the new offset applies from the next
        /// transfer result onward.
        /// </summary>
        public float magOffset
        {
            get
            {
                return AudioAnalysis.rtaParam.tfMagOffset;
            }
            set
            {
                AudioAnalysis.rtaParam.tfMagOffset = value;
            }
        }

        /// <summary>
        /// Set while InputData holds the mutex and read by Run, so access goes through paramLock.
        /// </summary>
        private bool needToUpdateFftPlan
        {
            get
            {
                lock (paramLock)
                {
                    return _needToUpdateFftPlan;
                }
            }
            set
            {
                lock (paramLock)
                {
                    _needToUpdateFftPlan = value;
                }
            }
        }
        #endregion

        #region register handler
        public void RegisterOutputHandler(EventHandler handler)
        {
            OutputHandler += handler;
        }

        public void RemoveOutputHandler(EventHandler handler)
        {
            OutputHandler -= handler;
        }
        #endregion

        /// <summary>
        /// Called from InputData before the copy and again from UpdateParams. A size change
        /// replaces the buffer and forces UpdateFFTPlan to reselect a helper.
        /// </summary>
        private void InitInputSignal()
        {
            int fftSize = rtaContext.fftSize;
            if (inputSignal == null || inputSignal.length != fftSize)
            {
                inputSignal = new StereoBuffer(fftSize);
                needToUpdateFftPlan = true;
            }
        }

        /// <summary>
        /// Each Init method reallocates only on a length mismatch, so a steady size allocates
        /// nothing per run. The buffers are fftSize long although only the lower half of the bins
        /// is used.
        /// </summary>
        private void InitStereoAmp()
        {
            int fftSize = rtaContext.fftSize;
            if (stereoAmp == null || stereoAmp.length != fftSize)
            {
                stereoAmp = new StereoBuffer(fftSize);
            }
        }

        private void InitFreqResp()
        {
            int fftSize = rtaContext.fftSize;
            if (freqResp == null || freqResp.length != fftSize)
            {
                freqResp = new FrequencyResponse(fftSize);
            }
        }

        private void InitDivisions()
        {
            int fftSize = rtaContext.fftSize;
            if (divisions == null || divisions.Length != fftSize)
            {
                divisions = new Complex[fftSize];
            }
        }

        private void  InitTfMag()
        {
            int fftSize = rtaContext.fftSize;
            if (tf_mag == null || tf_mag.Length != fftSize)
            {
                tf_mag = new double[fftSize];
            }
        }

        private void UpdateParams()
        {
            InitInputSignal();
            InitStereoAmp();
            InitFreqResp();
            InitDivisions();
            InitTfMag();
        }

        /// <summary>
        /// The window check comes first, so a window change alone forces an update. The method
        /// returns early only when nothing changed and a helper already exists. On the FPPO path
        /// the flag stays set and currStereoFFT is left as it was, so the next plain run reselects.
        /// For example, fftSize 16384 builds stereoFFT16K once and reuses it afterwards. Any size
        /// other than 8192, 16384 or 32768 throws.
        /// </summary>
        private void UpdateFFTPlan()
        {
            if (lastWindowFunction != windowFunction)
            {
                lastWindowFunction = windowFunction;
                needToUpdateFftPlan = true;
            }
            if (!needToUpdateFftPlan && currStereoFFT != null)
            {
                return;
            }
            if (!isFPPO)
            {
                switch (rtaContext.fftSize)
                {
                    case 8192:
                        {
                            if (stereoFFTK8K == null)
                            {
                                stereoFFTK8K = new StereoFFTHelper(rtaContext.fftSize);
                            }
                            currStereoFFT = stereoFFTK8K;
                            break;
                        }
                    case 16384:
                        {
                            if (stereoFFT16K == null)
                            {
                                stereoFFT16K = new StereoFFTHelper(rtaContext.fftSize);
                            }
                            currStereoFFT = stereoFFT16K;
                            break;
                        }
                    case 32768:
                        {
                            if (stereoFFT32K == null)
                            {
                                stereoFFT32K = new StereoFFTHelper(rtaContext.fftSize);
                            }
                            currStereoFFT = stereoFFT32K;
                            break;
                        }

                    default:
                        throw new Exception("FFT Size Exception!");
                }
                if (currStereoFFT.winFunction != windowFunction)
                {
                    currStereoFFT.winFunction = windowFunction;
                }
                needToUpdateFftPlan = false;
            }
        }

        /// <summary>
        /// Raising OutputHandler after the finally lets InputData on other threads accept the next
        /// block while subscribers read the results.
        /// </summary>
        protected override void Run()
        {
            rtaLock.WaitOne();
            try
            {
                UpdateParams();
                UpdateFFTPlan();
                if (rtaContext.rtaMode == RTAMode.Spectrum)
                {
                    currStereoFFT.DoFFT(inputSignal);
                    CalcSignalAmp();
                    CalcSignalAmpAverage();
                }
                else if (rtaContext.rtaMode == RTAMode.Transfer)
                {
                    if (rtaContext.rtaFftSize != FFTSize.FPPO)
                    {
                        currStereoFFT.DoFFT(inputSignal);
                        CalcFreqResp();
                        ProcessFreqRespResult();
                    }
                    else
                    {
                        // FPPO is rebuilt only when the sample rate or the effective window
                        // differs from those it was built with.
                        if (fppo == null || fppo.sampleRate != rtaContext.rtaSampleRate || fppo.winFunction != windowFunction)
                        {
                            fppo = new FPPO(rtaContext.rtaSampleRate, windowFunction);
                        }
                        fppoFreqResp = fppo.Execute(inputSignal, tfAverageMode);
                        ProcessFPPOTransferResult();
                    }
                }
            }
            finally
            {
                rtaLock.ReleaseMutex();
            }

            if (OutputHandler != null)
            {
                OutputHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Single-sided amplitude scaling of magnitude * 2 / N. For example, a bin magnitude of
        /// 4096 with N = 8192 gives 4096 * 2 / 8192 = 1.0. Only bins 0 to N/2 - 1 are written.
        /// </summary>
        private void CalcSignalAmp()
        {
            for (int i = 0; i < rtaContext.fftSize / 2; i++)
            {
                stereoAmp.left[i] = currStereoFFT.stereoResult.left[i].Magnitude * 2 / (double)rtaContext.fftSize;
                stereoAmp.right[i] = currStereoFFT.stereoResult.right[i].Magnitude * 2 / (double)rtaContext.fftSize;
            }
        }

        private void CalcSignalAmpAverage()
        {
            int data_length = rtaContext.fftSize / 2;
            // Rebuilding on a length or mode change discards the averaging history accumulated so
            // far.
            if (sp_stereoRMSAverager == null || sp_stereoRMSAverager.length != data_length ||
                sp_stereoRMSAverager.averageMode != spAverageMode )
            {
                sp_stereoRMSAverager = new StereoRMSAverager(data_length, spAverageMode);
            }
            //signal amp averager
             sp_stereoRMSAverager.Excete(stereoAmp.left, stereoAmp.right);
        }

       /// <summary>
       /// stereoAmp here holds the raw, unscaled magnitudes from CalcFreqResp; any common scale
       /// would cancel in the left/right ratio. Both averagers run before the loop, so dB and phase
       /// are computed from what they leave in stereoAmp and divisions.
       /// </summary>
       private void  ProcessFreqRespResult()
       {
           int data_length = rtaContext.fftSize / 2;
           //freq resp averager
           if (tf_stereoRMSAverager == null || 
               tf_stereoRMSAverager.length != data_length ||
               tf_stereoRMSAverager.averageMode != tfAverageMode)
           {
               tf_stereoRMSAverager = new StereoRMSAverager(data_length, tfAverageMode);
           }
           tf_stereoRMSAverager.Excete(stereoAmp.left, stereoAmp.right);

           //phase complex averager
           if (tf_complexAverager == null ||
               tf_complexAverager._length != data_length ||
               tf_complexAverager.mode != tfAverageMode)
           {
               tf_complexAverager = ComplexAverager.CreateComplexAverager(data_length, tfAverageMode);
           }
           tf_complexAverager.Execute(divisions);

           float magOffsetlocal = magOffset;

           //计算FreqResp
           for (int i = 1; i < data_length; i++)
           {
               // For example, left 2 and right 1 give 20 * log10(2) ≈ 6.02 dB plus the offset. A
               // zero in either channel yields only the offset, which avoids log of zero or
               // division by zero. Bin 0 is never written.
               if (stereoAmp.left[i] > 0 && stereoAmp.right[i] > 0)
               {
                   freqResp.amp[i] = 20 * Math.Log10(stereoAmp.left[i] / stereoAmp.right[i])
                       + magOffsetlocal;
               }
               else
               {
                   freqResp.amp[i] = magOffsetlocal;
               }

               if (divisions[i].Magnitude > 0)
               {
                   // Complex.Phase is in radians within [-π, π], so this gives degrees within
                   // [-180, 180].
                   freqResp.phase[i] = divisions[i].Phase * 180 / Math.PI;
               }
               else
               {
                   freqResp.phase[i] = 0.0;
               }
           }
           if (tf_mag_smoother == null ||
               tf_mag_smoother.length != data_length ||
               tf_mag_smoother.smoothPoint != tfSmoothMode)
           {
               tf_mag_smoother = MagSmoother.CreateMagSmoother(data_length, tfSmoothMode);
           }
           // Magnitude smoothing runs before phase smoothing; both use the same smoothing mode and
           // the same data length.
           tf_mag_smoother.Execute(freqResp.amp);

           if (tf_angle_smoother == null ||
               tf_angle_smoother.length != data_length ||
               tf_angle_smoother.smoothPoint != tfSmoothMode)
           {
               tf_angle_smoother = AngleSmoother.CreateAngleSmoother(data_length, tfSmoothMode);
           }
           tf_angle_smoother.Execute(freqResp.phase);
       }

       private void ProcessFPPOTransferResult()//FPPO Core Alg:Complex magAverager
       {
           // A null result from FPPO leaves the previous fppoFreqResp values as they were and
           // skips averaging and smoothing.
           if (fppoFreqResp == null)
           {
               return;
           }
           int data_length = fppoFreqResp.length;
           if (fppo_complexAverager == null ||
               fppo_complexAverager._length != data_length ||
               fppo_complexAverager.mode != tfAverageMode)
           {
               fppo_complexAverager = ComplexAverager.CreateComplexAverager(data_length, tfAverageMode);
           }

           fppo_complexAverager.Execute(fppoFreqResp.signals);

           float magOffsetlocal = magOffset;
           //计算FreqResp
           for (int i = 1; i < data_length; i++)
           {
               // The offset is added in place to the FPPO magnitudes, and phases are recomputed
               // from the averaged complex signals. Bin 0 is skipped, as on the plain path.
               fppoFreqResp.magnitudes[i] += magOffsetlocal;
               fppoFreqResp.phases[i] = fppoFreqResp.signals[i].Phase * 180 / Math.PI;
           }
           if (tf_mag_smoother == null ||
               tf_mag_smoother.length != data_length ||
               tf_mag_smoother.smoothPoint != tfSmoothMode)
           {
               tf_mag_smoother = MagSmoother.CreateMagSmoother(data_length, tfSmoothMode);
           }
         
           tf_mag_smoother.Execute(fppoFreqResp.magnitudes);

           if (tf_angle_smoother == null ||
              tf_angle_smoother.length != data_length ||
              tf_angle_smoother.smoothPoint != tfSmoothMode)
           {
               tf_angle_smoother = AngleSmoother.CreateAngleSmoother(data_length, tfSmoothMode);
           }
           tf_angle_smoother.Execute(fppoFreqResp.phases);
       }

        private void  AddMagOffset(Double[] mags,int length,float offset)
       {
           // The loop stops at whichever is smaller, the array length or the given length, so an
           // oversized length cannot index past the array.
           for (int i = 0; i < mags.Length && i < length; i++)
           {
               mags[i] +=  offset;
           }
       }

        /// <summary>
        /// This overwrites stereoAmp with raw magnitudes, so in Transfer mode stereoAmp no longer
        /// holds the scaled spectrum that CalcSignalAmp produces.
        /// </summary>
        private void CalcFreqResp()
        {
            for (int i = 1; i < rtaContext.fftSize / 2; i++)
            {
                stereoAmp.left[i] = currStereoFFT.stereoResult.left[i].Magnitude;
                stereoAmp.right[i] = currStereoFFT.stereoResult.right[i].Magnitude;

                // A zero right bin stores Complex.Zero, which ProcessFreqRespResult later reports
                // as phase 0.
                if (currStereoFFT.stereoResult.right[i].Magnitude == 0)
                {
                    divisions[i] = Complex.Zero;
                }
                else
                {
                    //计算左右两个声道的幅值(使用Mag 而不是dB)和复数
                    divisions[i] = currStereoFFT.stereoResult.left[i] / currStereoFFT.stereoResult.right[i];
                }
            }
        }

        public void InputData(RTAContext context,StereoBuffer stereoBuffer)
        {
            // Non-blocking: when Run holds the mutex, this block is dropped rather than queued.
            if (rtaLock.WaitOne(0))
            {
                rtaContext.CopyFrom(context);
                // The context is copied first so InitInputSignal sizes the buffer to the new
                // fftSize before the samples are copied into it.
                InitInputSignal();
                inputSignal.CopyFrom(stereoBuffer);
                // The mutex is released before ExecuteOnce so that Run can take it.
                rtaLock.ReleaseMutex();
                ExecuteOnce();
            }
        }

        public void AudioDataHandler(object sender, EventArgs e)
        {
            // Ignores events whose sender is not an AudioBuffer or whose pending data is null.
            AudioBuffer audioBuffer = sender as AudioBuffer;
            if (audioBuffer != null && audioBuffer.toBeProcessedData != null)
            {
                InputData(audioBuffer.rtaContext,audioBuffer.toBeProcessedData);
            }
        }

        private double Mag2dB(double mag)
        {
            // For example, a magnitude of 10 gives 20 dB; Math.Log10(0) returns negative infinity.
            return 20 * Math.Log10(mag);
        }
    }
}
