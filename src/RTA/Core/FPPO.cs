/*
 * Computes a left-to-right transfer function (a dB level ratio and a complex ratio) at fixed
 * frequency points, using five FFT sizes from 32768 down to 128 points. The constructor calls
 * InitFPFR once to build the point list. The lowest points are every 32K bin, and each shorter FFT
 * then takes over a run of 1/24-octave band centres above the previous run. Each Execute call
 * takes one 32768-sample stereo buffer. It runs DoFFT32K and then DoFFT for each smaller size.
 * Each pass writes its own index range of the single FreqResp held in currFPFR, and that same
 * object is returned and overwritten on every call.
 */
using System;
using System.Collections.Generic;
using GARDENIA.RTA.FFTW;

namespace GARDENIA.RTA.Core
{
    public class FPPO
    {
        #region ######## 定点采样在频率点上的离散量对应的索引（定点频响，FixedPointFreqResponse）#######
        /// <summary>
        /// Built once per sample rate by InitFPFR. freqResp.freqs holds every fixed point in
        /// ascending order, and each interval marks the slice of that array that one FFT size
        /// fills.
        /// </summary>
        private class FPFR
        {
            public int sr;              //!< 采样率
            public FreqResp freqResp;   //!< 频响
            /// <summary>
            /// Always starts at 0. Its upper is the number of 32K points, which is also the bin
            /// number of the last one, because point j sits exactly on bin j+1.
            /// </summary>
            public FreqInterval FFT32KInterval = null;   //!< 32K点FFT在有效频率范围上的插值区间，闭区间，下标从0开始编号
            public FreqInterval FFT8KInterval = null;    //!< 8K点FFT在有效频率范围上的插值区间，闭区间，下标从0开始编号
            public FreqInterval FFT2KInterval = null;    //!< 2K点FFT在有效频率范围上的插值区间，闭区间，下标从0开始编号
            public FreqInterval FFT512Interval = null;    //!< 512点FFT在有效频率范围上的插值区间，闭区间，下标从0开始编号
            public FreqInterval FFT128Interval = null;    //!< 128点FFT在有效频率范围上的插值区间，闭区间，下标从0开始编号

            public FPFR(int samplingRate)
            {
                this.sr = samplingRate;
            }
        }
        #endregion

        /// <summary>
        /// Each value equals its FFT length in samples; DoFFT and DoFFT_Test switch on it to pick
        /// their helper, buffers and interval.
        /// </summary>
        private enum FFT_LENGTH
        {
            FFT_32K = 32 * 1024,
            FFT_8K = 8 * 1024,
            FFT_2K = 2048,
            FFT_512 = 512,
            FFT_128 = 128,
        }

        /// <summary>
        /// The 1/24-octave band table shared by all instances; GetFixedPoint reads its centre
        /// frequencies and spacing.
        /// </summary>
        private static readonly OctaveEntity Octave24 = new Octave24();

        /// <summary>
        /// The result of each Execute call: one magnitude and one complex ratio per entry of freqs,
        /// with all arrays the same length.
        /// </summary>
        [Serializable]
        public class FreqResp
        {
            /// <summary>
            /// Set only by the constructor from freqList, so it matches the length of every array
            /// created there.
            /// </summary>
            public int length { get; private set; }

            public float[] freqs;
            public double[] magnitudes;
            public double[] phases;

            [NonSerialized]
            public Complex[] signals;   //!< 频响对应的复信号（C#序列化不能传数组）

            public FreqResp(float[] freqList)
            {
                this.length = freqList.Length;
                freqs = freqList;
                magnitudes = new double[freqList.Length];
                phases = new double[freqList.Length];
                signals = new Complex[freqList.Length];
            }

            /// <summary>
            /// Only minFreq reads this; an out-of-range value makes minFreq return 0 instead of
            /// throwing.
            /// </summary>
            [NonSerialized]
            public int startIndex = 0;

            public float minFreq
            {
                get
                {
                    if (freqs != null && startIndex >= 0 && startIndex < freqs.Length)
                    {
                        return freqs[startIndex];
                    }
                    return 0;
                }
            }
            /// <summary>
            /// Returns the highest fixed point, since InitFPFR fills freqs in ascending order, or 0
            /// when there are none.
            /// </summary>
            public float maxFreq
            {
                get
                {
                    if (freqs != null && freqs.Length > 0)
                    {
                        return freqs[freqs.Length - 1];
                    }
                    return 0;
                }
            }
        }

        /// <summary>
        /// An index range into FreqResp.freqs. In InitFPFR the 8K and 2K ranges end at the first
        /// index of the next range, while the 512 and 128 ranges end at their own last index.
        /// </summary>
        public class FreqInterval
        {
            public int lower;
            public int upper;
            public FreqInterval(int low, int up)
            {
                lower = low;
                upper = up;
            }
        }

        /// <summary>
        /// The five FFT lengths; sr divided by one of these is that FFT's bin width, e.g. 48000 /
        /// 2048 = 23.4375 Hz.
        /// </summary>
        private const int FftSize128 = 128;
        private const int FftSize512 = 512;
        private const int FftSize2k = 2048;
        private const int FftSize8k = 8192;
        private const int FftSize32K = 32768;
        /// <summary>
        /// The length of stereoFFT, one helper per FFT size.
        /// </summary>
        private const int FFT_COUNT = 5;
        /// <summary>
        /// The absolute tolerance FloatIsEqual uses when deciding whether a frequency lies on an
        /// FFT bin.
        /// </summary>
        private const float EPSILON = 0.000001f;

        /// <summary>
        /// Ordered from longest to shortest FFT; the stereoFFT32k..stereoFFT128 properties depend
        /// on this index order.
        /// </summary>
        private StereoFFTHelper[] stereoFFT = null;

        /// <summary>
        /// Replaced by the constructor with 48000 or 96000; every bin width in GetFixedPoint, DoFFT
        /// and DoFFT_Test is derived from it.
        /// </summary>
        private int sr = 48000;
        private FPFR currFPFR = null;       //!<  当前采样率对应的定点频响

        private RTASampleRate sf;
        public RTASampleRate sampleRate { get { return sf; } }

        private WindowFunction _winFunction;

        /// <summary>
        /// The setter pushes the window to all five helpers, so it can only run after stereoFFT has
        /// been allocated.
        /// </summary>
        public WindowFunction winFunction
        {
            get { return _winFunction; }
            set
            {
                _winFunction = value;
                foreach (var fft in stereoFFT)
                {
                    fft.winFunction = value;
                }
            }
        }

        /// <summary>
        /// The only helper exposed publicly; it holds the 32K spectrum left by the latest DoFFT32K
        /// call.
        /// </summary>
        public StereoFFTHelper stereoFFT32k
        {
            get { return stereoFFT[0]; }
        }
        private StereoFFTHelper stereoFFT8k
        {
            get { return stereoFFT[1]; }
        }
        private StereoFFTHelper stereoFFT2k
        {
            get { return stereoFFT[2]; }
        }
        private StereoFFTHelper stereoFFT512
        {
            get { return stereoFFT[3]; }
        }
        private StereoFFTHelper stereoFFT128
        {
            get { return stereoFFT[4]; }
        }

        /// <summary>
        /// Only sr48k and sr96k are accepted. The fixed points depend on sr, so they are computed
        /// here once and never rebuilt.
        /// </summary>
        public FPPO(RTASampleRate samplingFreq, WindowFunction window)
        {
            sf = samplingFreq;
            switch (samplingFreq)
            {
                case RTASampleRate.sr48k:
                    sr = 48000;
                    break;
                case RTASampleRate.sr96k:
                    sr = 96000;
                    break;
                default: throw new Exception("Sampleing Rate Error");
            }

            // Must run before any Execute, since every DoFFT pass reads its index range from
            // currFPFR.
            this.currFPFR = this.InitFPFR(sr);      //!< 初始化频响

            stereoFFT = new StereoFFTHelper[FFT_COUNT];
            stereoFFT[0] = new StereoFFTHelper(FftSize32K); // 32768
            stereoFFT[1] = new StereoFFTHelper(FftSize8k); // 8192
            stereoFFT[2] = new StereoFFTHelper(FftSize2k); // 2048
            stereoFFT[3] = new StereoFFTHelper(FftSize512); // 512
            stereoFFT[4] = new StereoFFTHelper(FftSize128); // 128

            // Assigned through the property rather than the field so that every helper created
            // above gets the window.
            this.winFunction = window;

            // Full-length magnitude buffers that persist across calls; the passes fill only the
            // low bins of each.
            amp32K = new StereoBuffer(FftSize32K);
            amp8K = new StereoBuffer(FftSize8k);
            amp2K = new StereoBuffer(FftSize2k);
            amp512 = new StereoBuffer(FftSize512);
            amp128 = new StereoBuffer(FftSize128);
        }


        # region ******* 定点频响 ********
        // 计算该采样率下的定点频率点
        private FPFR InitFPFR(int sr)
        {
            // Builds the point list in five stages from the longest FFT to the shortest. Each
            // stage passes the last frequency it produced as start_freq to the next, so the runs
            // never overlap and stay ascending.
            FPFR fpfr = new FPFR(sr);

            // 指标为20~20KHz的69个分频点
            int low = 0;
            int up = 0;            
            float g_start_freq = 0;
            List<float> freqs = new List<float>();
            List<float> fft_32k_freqs = null;            
            
            // The 32K stage ignores start_freq and always returns linear bins starting at bin 1.
            fft_32k_freqs = GetFixedPoint(sr, FftSize32K, g_start_freq);
            low = freqs.Count;
            freqs.AddRange(fft_32k_freqs);
            up = freqs.Count;
            fpfr.FFT32KInterval = new FreqInterval(low, up);
            // Assumes the 32K stage returned at least one point; an empty list would make this
            // index -1 and throw.
            g_start_freq = fft_32k_freqs[fft_32k_freqs.Count - 1];
            
            List<float> fft_8k_freqs = GetFixedPoint(sr, FftSize8k, g_start_freq);
            low = freqs.Count;
            freqs.AddRange(fft_8k_freqs);
            up = freqs.Count;
            // up is the count after adding, which is one past this run and equal to the 2K run's
            // lower index.
            fpfr.FFT8KInterval = new FreqInterval(low, up);
            g_start_freq = fft_8k_freqs[fft_8k_freqs.Count - 1];

            List<float> fft_2k_freqs = GetFixedPoint(sr, FftSize2k, g_start_freq);
            low = freqs.Count;
            up = low + fft_2k_freqs.Count;
            freqs.AddRange(fft_2k_freqs);
            fpfr.FFT2KInterval = new FreqInterval(low, up);
            g_start_freq = fft_2k_freqs[fft_2k_freqs.Count - 1];

            // 二倍于分辨率的分频点才可以使用，数值是可以调节的
            List<float> fft_512_freqs = GetFixedPoint(sr, FftSize512, g_start_freq);
            // The 512 and 128 stages may yield nothing. Their interval then stays null, and DoFFT
            // skips that size.
            if (fft_512_freqs.Count > 0)
            {
                low = freqs.Count;
                freqs.AddRange(fft_512_freqs);
                up = freqs.Count - 1;
                fpfr.FFT512Interval = new FreqInterval(low, up);
                g_start_freq = fft_512_freqs[fft_512_freqs.Count - 1];
            }
            else
            {
                // With no 512 points, 2K becomes the last run, so its upper is turned into the
                // inclusive last index.
                fpfr.FFT2KInterval.upper = freqs.Count - 1;
            }
            
            List<float> fft_128_freqs = GetFixedPoint(sr, FftSize128, g_start_freq);
            if (fft_128_freqs.Count > 0)
            {
                low = freqs.Count;
                freqs.AddRange(fft_128_freqs);
                up = freqs.Count - 1;
                fpfr.FFT128Interval = new FreqInterval(low, up);
                g_start_freq = fft_128_freqs[fft_128_freqs.Count - 1];
            }
            else
            {
                // With no 128 points, the 512 run becomes the last one, and its upper is likewise
                // set to the last index.
                fpfr.FFT512Interval.upper = freqs.Count - 1;
            }

            // Sizes magnitudes, phases and signals to match the full point list.
            fpfr.freqResp = new FreqResp(freqs.ToArray());

            return fpfr;
        }
        
        // 调试
        private static void PrintFreqResp(FPFR fpfr)
        {
            // Visits the intervals from the lowest frequencies to the highest; the 128 interval is
            // null-checked because InitFPFR leaves it unset when no band qualifies.
            PrintFreqRespInterval(fpfr.freqResp, fpfr.FFT32KInterval);
            PrintFreqRespInterval(fpfr.freqResp, fpfr.FFT8KInterval);
            PrintFreqRespInterval(fpfr.freqResp, fpfr.FFT2KInterval);
            PrintFreqRespInterval(fpfr.freqResp, fpfr.FFT512Interval);
            if (fpfr.FFT128Interval != null)
            {
                PrintFreqRespInterval(fpfr.freqResp, fpfr.FFT128Interval);
            }
        }

        // 调试
        private static void PrintFreqRespInterval(FreqResp freq_resp, FreqInterval freq_interval)
        {
        }

        // 确定每个FFT点数对应的定点频率点，返回的是频率点数组序列，start_freq是开始频率点
        private List<float> GetFixedPoint(int sr, int fft_size, float start_freq)
        {
            // The bin width, e.g. 48000 / 8192 = 5.859375 Hz, which gives a threshold of 23.4375
            // Hz below.
            float step = (float)sr / fft_size; // FFT分辨率
            float threshold = step * 4;          // 大于给定FFT点数阈值
            List<float> freqs = new List<float>();

            // FFT分辨率小于5hz时，将FFT阈值设置为2倍分辨率
            if (fft_size == FftSize32K)
            {
                // For 32K the threshold is two bins, 2 × 1.46484375 = 2.9296875 Hz at 48 kHz.
                threshold = step * 2;
                for (int i = 0; i < Octave24.bands.Length - 1; i++)
                {
                    OctaveBand e = Octave24.bands[i];
                    OctaveBand n = Octave24.bands[i + 1];
                    // The first band whose gap to the next band exceeds two bins ends the linear
                    // region. start_freq is never consulted here.
                    if (n.middle - e.middle > threshold)
                    {
                        // Gives every bin up to that band's centre. For example, a centre of 100
                        // Hz at 48 kHz gives (int)(100 / 1.46484375) = 68, so the points are 68
                        // bins from 1.4648 Hz to 99.61 Hz.
                        int num = (int)(e.middle / step);
                        for (int x = 1; x <= num; x++)
                        {
                            freqs.Add(x * step);
                        }
                        return freqs;
                    }
                }
                return freqs;
            }
            else
            {
                // 开始遍历中心频率，寻找与给定分辨率最为匹配的频率序列
                for (int i = 0; i < Octave24.bands.Length - 1; i++)
                {
                    OctaveBand e_prev = Octave24.bands[i];
                    OctaveBand e_post = Octave24.bands[i + 1];
                    // Only bands strictly above the previous stage's last point are considered, so
                    // no frequency is assigned twice.
                    if (e_prev.middle > start_freq)
                    {
                        // The run stops at the first band above start_freq whose gap to the next
                        // band exceeds four bins of this FFT. If that is the very first band, the
                        // list comes back empty.
                        if (e_post.middle - e_prev.middle > threshold)
                        {
                            return freqs;
                        }
                        else
                        {
                            freqs.Add(e_prev.middle);
                        }
                    }
                }
                // The loop never tests the last band as e_prev, so it is added here whenever the
                // run reached the end of the table.
                OctaveBand r = Octave24.bands[Octave24.bandCount - 1];
                if (r.middle > start_freq)
                {
                    freqs.Add(r.middle);
                }
            }
            return freqs;
        }
    	# endregion


        // 测试不同FFT点数下的频响是否遍历了所有的定点频率
        public FreqResp Execute_Test(StereoBuffer stereo)
        {
            // Same flow as Execute, but without averagers for the smaller sizes. DoFFT32K still
            // calls averager32K, which only UpdateAverager creates, so Execute must have run at
            // least once before this.
            if (stereo.length != FftSize32K)
            {
                return null;
            }

            double[] left = stereo.left;
            double[] right = stereo.right;

            // 计算32K点FFT在承包频率范围上的频响
            this.DoFFT32K(left, right);

            // 计算8K点FFT在承包频率范围上的频响
            this.DoFFT_Test(left, right, FFT_LENGTH.FFT_8K);

            // 计算2K点FFT在承包频率范围上的频响
            this.DoFFT_Test(left, right, FFT_LENGTH.FFT_2K);

            // 计算512点FFT在承包频率范围上的频响
            this.DoFFT_Test(left, right, FFT_LENGTH.FFT_512);

            // 计算128点FFT在承包频率范围上的频响
            this.DoFFT_Test(left, right, FFT_LENGTH.FFT_128);

            // The shared FreqResp object, overwritten in place by every call.
            return currFPFR.freqResp;
        }

        /// <summary>
        /// Each averager is recreated only when it is missing or its mode differs, so the same
        /// instances are reused across calls while the mode stays the same.
        /// </summary>
        private void UpdateAverager(Averager.AverageMode averageMode)
        {
            if (averager32K == null || averager32K.averageMode != averageMode)
            {
                // Sized to half the FFT length, one slot per bin up to Nyquist.
                averager32K = new StereoRMSAverager(FftSize32K / 2, averageMode);
            }
            if (averager8K == null || averager8K.averageMode != averageMode)
            {
                averager8K = new StereoRMSAverager(FftSize8k / 2, averageMode);
            }
            if (averager2K == null || averager2K.averageMode != averageMode)
            {
                averager2K = new StereoRMSAverager(FftSize2k / 2, averageMode);
            }
            if (averager512 == null || averager512.averageMode != averageMode)
            {
                averager512 = new StereoRMSAverager(FftSize512 / 2, averageMode);
            }
            if (averager128 == null || averager128.averageMode != averageMode)
            {
                averager128 = new StereoRMSAverager(FftSize128 / 2, averageMode);
            }
        }

        /// <summary>
        /// Returns null unless the buffer holds exactly 32768 samples per channel. Otherwise it
        /// fills every fixed point and returns currFPFR.freqResp.
        /// </summary>
        public FreqResp Execute(StereoBuffer stereo, Averager.AverageMode averageMode)
        {
            if (stereo.length != FftSize32K)
            {
                return null;
            }

            double[] left = stereo.left;
            double[] right = stereo.right;

            // Must precede the FFT passes, each of which calls its averager.
            this.UpdateAverager(averageMode);

            // 计算32K点FFT在承包频率范围上的频响
            this.DoFFT32K(left, right);

            // 计算8K点FFT在承包频率范围上的频响
            this.DoFFT(left, right, FFT_LENGTH.FFT_8K);

            // 计算2K点FFT在承包频率范围上的频响
            this.DoFFT(left, right, FFT_LENGTH.FFT_2K);

            // 计算512点FFT在承包频率范围上的频响
            this.DoFFT(left, right, FFT_LENGTH.FFT_512);

            // 计算128点FFT在承包频率范围上的频响
            this.DoFFT(left, right, FFT_LENGTH.FFT_128);

            // The passes run in this order because the 8K and 2K ranges each end on the first
            // index of the next range, which the following pass then rewrites.
            return currFPFR.freqResp;
        }

        /// <summary>
        /// Per-size magnitude buffers that are handed to the averagers. They persist between calls,
        /// so bins a pass does not write keep their earlier contents.
        /// </summary>
        private StereoBuffer amp32K;
        private StereoBuffer amp8K;
        private StereoBuffer amp2K;
        private StereoBuffer amp512;
        private StereoBuffer amp128;

        /// <summary>
        /// Created lazily by UpdateAverager; they stay null until Execute has been called.
        /// </summary>
        private StereoRMSAverager averager32K;
        private StereoRMSAverager averager8K;
        private StereoRMSAverager averager2K;
        private StereoRMSAverager averager512;
        private StereoRMSAverager averager128;

        // 计算32K点FFT在承包频率范围上的频响
        private void DoFFT32K(double[] left, double[] right)
        {
            // One 32K FFT over the whole buffer, starting at sample 0.
            stereoFFT32k.DoFFT(left, right, 0);
            // A fresh buffer each call, so bin 0 and the bins above the interval stay zero when
            // copied below.
            StereoBuffer amp = new StereoBuffer(FftSize32K);

            // Bin 0 (DC) is skipped; bins 1..upper map one-to-one onto the 32K fixed points.
            for (int k = 1; k <= currFPFR.FFT32KInterval.upper; k++)
            {
                amp.left[k] = stereoFFT32k.stereoResult.left[k].Magnitude ;
                amp.right[k] = stereoFFT32k.stereoResult.right[k].Magnitude ;
            }

            // Copies bins 0..upper into the persistent buffer that the averager receives; later
            // reads come from amp32K.
            Array.Copy(amp.left, amp32K.left, currFPFR.FFT32KInterval.upper + 1);
            Array.Copy(amp.right, amp32K.right, currFPFR.FFT32KInterval.upper + 1);
            averager32K.Excete(amp32K.left, amp32K.right);
            // Because lower is 0, len is the number of 32K points, and bin i is written to point
            // i-1.
            int len = currFPFR.FFT32KInterval.upper - currFPFR.FFT32KInterval.lower;
            for (int i = 1; i <= len; i++)
            {
                int j = i - 1;

                if (amp32K.left[i] > 0 && amp32K.right[i] > 0)
                {
                    // The level ratio in dB, taken from amp32K after the averaging call. For
                    // example, L = 2 and R = 1 give 20·log10(2) ≈ 6.02 dB.
                    currFPFR.freqResp.magnitudes[j] = 20 * Math.Log10((amp32K.left[i] / amp32K.right[i]));
                }
                else
                {
                    currFPFR.freqResp.magnitudes[j] = 0;
                }


                // The complex ratio uses the raw spectrum of this single FFT, not the averaged
                // magnitudes.
                if (amp.left[i] > 0 && amp.right[i] > 0)
                {
                    currFPFR.freqResp.signals[j] = stereoFFT32k.stereoResult.left[i] / stereoFFT32k.stereoResult.right[i];
                }
                else
                {
                    currFPFR.freqResp.signals[j] = Complex.Zero;
                }
            }

            return;
        }

        // 计算4种FFT在承包频率范围上的频响
        private void DoFFT(double[] left, double[] right, FFT_LENGTH fft_length)
        {
            // start and end start out as 8K values; the switch overwrites them for the chosen
            // size.
            int fft_size = 0; // FFT点数
            int start = currFPFR.FFT8KInterval.lower; // 频点开始
            int end = currFPFR.FFT8KInterval.upper;   // 频点结束
            StereoFFTHelper stereoFFT = null;
            StereoBuffer amp = null;
            StereoRMSAverager averager = null;
            switch (fft_length)
            {
                case FFT_LENGTH.FFT_8K:
                    fft_size = FftSize8k;
                    start = currFPFR.FFT8KInterval.lower;
                    end = currFPFR.FFT8KInterval.upper;
                    stereoFFT = this.stereoFFT8k;
                    amp = amp8K;
                    averager = averager8K;
                    break;
                case FFT_LENGTH.FFT_2K:
                    fft_size = FftSize2k;
                    start = currFPFR.FFT2KInterval.lower;
                    end = currFPFR.FFT2KInterval.upper;
                    stereoFFT = this.stereoFFT2k;
                    amp = amp2K;
                    averager = averager2K;
                    break;
                case FFT_LENGTH.FFT_512:
                    fft_size = FftSize512;
                    if (currFPFR.FFT512Interval != null)
                    {
                        start = currFPFR.FFT512Interval.lower;
                        end = currFPFR.FFT512Interval.upper;
                        stereoFFT = this.stereoFFT512;
                        amp = amp512;
                        averager = averager512;
                    }
                    else
                    {
                        // No 512 points exist at this sample rate, so there is nothing to fill.
                        return;
                    }
                    break;
                case FFT_LENGTH.FFT_128:
                    fft_size = FftSize128;
                    if (currFPFR.FFT128Interval != null)
                    {
                        start = currFPFR.FFT128Interval.lower;
                        end = currFPFR.FFT128Interval.upper;
                        stereoFFT = this.stereoFFT128;
                        amp = amp128;
                        averager = averager128;
                    }
                    else
                    {
                        return;
                    }
                    break;
                default: return;
            }

            // The bin width for this size, e.g. 48000 / 2048 = 23.4375 Hz.
            float step = (float)sr / fft_size;
            // Number of blocks of this size that fit in the 32K buffer, e.g. 32768/2048 = 16. In
            // this method only one FFT is taken, so the complex ratio is not scaled by ts.
            int ts = FftSize32K / fft_size;
            // The flooring and ceiling here make the bin span cover every point's two neighbouring
            // bins. For example, points from 100 Hz to 400 Hz at 23.4375 Hz give bins 4 to 18.
            int start_fft_idx = (int)Math.Floor(currFPFR.freqResp.freqs[start] / step);
            int end_fft_idx = (int)Math.Ceiling(currFPFR.freqResp.freqs[end] / step);

            // Local arrays indexed from start_fft_idx; slot 0 is that bin.
            Complex[] signal = new Complex[end_fft_idx - start_fft_idx + 1];
            double[] magn = new double[end_fft_idx - start_fft_idx + 1];

			// Only the first fft_size samples of the buffer are transformed.
			stereoFFT.DoFFT(left, right, 0);

            // 计算其它FFT
            for (int i = 1; i < fft_size / 2; i++)
            {
                // Fills bins 1..fft_size/2-1; bin 0 and the upper half of amp are not written
                // here.
                amp.left[i] = stereoFFT.stereoResult.left[i].Magnitude;
                amp.right[i] = stereoFFT.stereoResult.right[i].Magnitude;
            }

            // The dB values below are read from amp after this call.
            averager.Excete(amp.left, amp.right);
            for (int i = start_fft_idx; i <= end_fft_idx; i++)
            {
                if (amp.left[i] > 0 && amp.right[i] > 0)
                {
                    magn[i - start_fft_idx] = 20 * Math.Log10((amp.left[i] / amp.right[i]));
                }
                else
                {
                    magn[i - start_fft_idx] = 0;
                }

                // Bins where the right channel is zero keep the default complex value.
                if (stereoFFT.stereoResult.right[i].Magnitude != 0)
                {
                    Complex s = stereoFFT.stereoResult.left[i] / stereoFFT.stereoResult.right[i];
                    signal[i - start_fft_idx] = s;
                }
            }


            Complex y = new Complex();
            double mag = 0;
            for (int i = start; i <= end; i++)
            {
                // The fixed points assigned to this size are mapped onto the bin-indexed arrays by
                // linear interpolation.
                float fq = currFPFR.freqResp.freqs[i];
                // Truncation gives the bin at or below fq. For example, 100 / 23.4375 = 4.27 gives
                // bin 4 at 93.75 Hz.
                int idx = (int)(fq / step);
                float t = fq - idx * step; // 求余
                float t_last_freq = idx * step;

                // A remainder within EPSILON of 0 or of a full step means fq lies on a bin, and
                // that bin is used directly.
                bool is_last_freq = FloatIsEqual(t, 0);
                bool is_max_freq = FloatIsEqual(t, step);

                if (is_last_freq)
                {

                    y = signal[idx - start_fft_idx];
                    mag = magn[idx - start_fft_idx];
                }
                else if (is_max_freq)
                {
                    y = signal[idx - start_fft_idx + 1];
                    mag = magn[idx - start_fft_idx + 1];
                }
                else
                {
                    Complex y0 = signal[idx - start_fft_idx];
                    Complex y1 = signal[idx - start_fft_idx + 1];
                    // The fraction is (100 − 93.75) / 23.4375 ≈ 0.267 for the example, so the
                    // value is bin 4 plus 26.7% of the difference to bin 5.
                    y.Real = ((fq - t_last_freq) / step) * (y1.Real - y0.Real) + y0.Real;
                    y.Imaginary = ((fq - t_last_freq) / step) * (y1.Imaginary - y0.Imaginary) + y0.Imaginary;

                    double m = magn[idx - start_fft_idx];
                    double m1 = magn[idx - start_fft_idx + 1];
                    mag = ((fq - t_last_freq) / step) * (m1 - m) + m;
                }
                // Results are written at index i of the shared point list, within this size's
                // interval.
                currFPFR.freqResp.signals[i] = y;
                currFPFR.freqResp.magnitudes[i] = mag;
            }
        }

        /// <summary>
        /// Unlike DoFFT, this averages over every consecutive block of the 32K buffer instead of
        /// using one FFT and an averager.
        /// </summary>
        private void DoFFT_Test(double[] left, double[] right, FFT_LENGTH fft_length)
        {
            int fft_size = 0; // FFT点数
            int start = currFPFR.FFT8KInterval.lower; // 频点开始
            int end = currFPFR.FFT8KInterval.upper;   // 频点结束
            StereoFFTHelper stereoFFT = null;
            switch (fft_length)
            {
                case FFT_LENGTH.FFT_8K:
                    fft_size = FftSize8k;
                    start = currFPFR.FFT8KInterval.lower;
                    end = currFPFR.FFT8KInterval.upper;
                    stereoFFT = this.stereoFFT8k;
                    break;
                case FFT_LENGTH.FFT_2K:
                    fft_size = FftSize2k;
                    start = currFPFR.FFT2KInterval.lower;
                    end = currFPFR.FFT2KInterval.upper;
                    stereoFFT = this.stereoFFT2k;
                    break;
                case FFT_LENGTH.FFT_512:
                    fft_size = FftSize512;
                    if (currFPFR.FFT512Interval != null)
                    {
                        start = currFPFR.FFT512Interval.lower;
                        end = currFPFR.FFT512Interval.upper;
                        stereoFFT = this.stereoFFT512;
                    }
                    else
                    {
                        return;
                    }
                    break;
                case FFT_LENGTH.FFT_128:
                    fft_size = FftSize128;
                    if (currFPFR.FFT128Interval != null)
                    {
                        start = currFPFR.FFT128Interval.lower;
                        end = currFPFR.FFT128Interval.upper;
                        stereoFFT = this.stereoFFT128;
                    }
                    else
                    {
                        return;
                    }
                    break;
                default: return;
            }

            // ts is the block count: 32768 / 2048 = 16 blocks for 2K, at offsets 0, 2048, … 30720.
            float step = (float)sr / fft_size;
            int ts = FftSize32K / fft_size;
            // This uses the same bin span rule as DoFFT.
            int start_fft_idx = (int)Math.Floor(currFPFR.freqResp.freqs[start] / step);
            int end_fft_idx = (int)Math.Ceiling(currFPFR.freqResp.freqs[end] / step);

            Complex[] signal = new Complex[end_fft_idx - start_fft_idx + 1];
            double[] magn = new double[end_fft_idx - start_fft_idx + 1];

            // 计算其它FFT
            for (int i = 0; i < ts; i++)
            {
                // Each block is transformed separately, so all 32768 samples contribute.
                stereoFFT.DoFFT(left, right, i * fft_size);

                for (int j = start_fft_idx; j <= end_fft_idx; j++)
                {
                    // A block with a zero right bin adds nothing, yet the sum is still divided by
                    // the full ts.
                    if (stereoFFT.stereoResult.right[j].Magnitude != 0)
                    {
                        Complex s = stereoFFT.stereoResult.left[j] / stereoFFT.stereoResult.right[j];
                        // Summing s / ts over the blocks gives the arithmetic mean of the
                        // per-block complex ratios.
                        signal[j - start_fft_idx] += s / ts;

                        // The dB value comes from the magnitude of the complex ratio, then is
                        // averaged in the dB domain.
                        double m = 20 * Math.Log10(s.Magnitude);
                        magn[j - start_fft_idx] += m / (double)ts;
                    }
                }
            }


            Complex y = new Complex();
            double mag = 0;
            for (int i = start; i <= end; i++)
            {
                // This interpolation is the same as in DoFFT and fills the same slice of the
                // shared arrays.
                float fq = currFPFR.freqResp.freqs[i];
                int idx = (int)(fq / step);
                float t = fq - idx * step; // 求余
                float t_last_freq = idx * step;

                bool is_last_freq = FloatIsEqual(t, 0);
                bool is_max_freq = FloatIsEqual(t, step);

                if (is_last_freq)
                {

                    y = signal[idx - start_fft_idx];
                    mag = magn[idx - start_fft_idx];
                }
                else if (is_max_freq)
                {
                    y = signal[idx - start_fft_idx + 1];
                    mag = magn[idx - start_fft_idx + 1];
                }
                else
                {
                    Complex y0 = signal[idx - start_fft_idx];
                    Complex y1 = signal[idx - start_fft_idx + 1];
                    y.Real = ((fq - t_last_freq) / step) * (y1.Real - y0.Real) + y0.Real;
                    y.Imaginary = ((fq - t_last_freq) / step) * (y1.Imaginary - y0.Imaginary) + y0.Imaginary;

                    double m = magn[idx - start_fft_idx];
                    double m1 = magn[idx - start_fft_idx + 1];
                    mag = ((fq - t_last_freq) / step) * (m1 - m) + m;
                }
                currFPFR.freqResp.signals[i] = y;
                currFPFR.freqResp.magnitudes[i] = mag;
            }
        }

        /// <summary>
        /// An absolute tolerance of 1e-6. For example, a remainder of 0.0000005 counts as 0, while
        /// 0.00001 does not.
        /// </summary>
        public static bool FloatIsEqual(float v1, float v2)
        {
            float ff = Math.Abs(v1 - v2);
            return ff <= EPSILON;
        }
    }
}
