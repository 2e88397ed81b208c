/*
 * Produces a single sine tone as 16-bit mono samples at a fixed sample rate, with a level capped
 * at 0 dB. The sample counter persists across calls so consecutive buffers join without a phase
 * jump, and setting the frequency restarts it at zero.
 */
using System;

// 正弦信号
namespace GARDENIA.RTA.Core
{
    public class SineGenerator : SignalGenerator
    {
        uint index = 0;

        public short levelIndB
        {
            set
            {
                if (value > 0)
                {
                    value = 0;
                }

                linearRatio = SignalGenerator.dB2Linear(value);
            }
        }

        public int freq
        {
            set
            {
                _freq = value;
                index = 0;
            }
        }

        readonly int sr = 48000;
        double linearRatio = 1.0;
        private int _freq = 1000;

        /// <summary>
        /// The 48000 initializer on sr is always replaced here by sr_; a positive level is treated
        /// as 0 dB.
        /// </summary>
        public SineGenerator(int sr_, short level, int freq_)
        {
            sr = sr_;

            linearRatio = SignalGenerator.dB2Linear((level < 0) ? level : (short)0);

            _freq = freq_;
        }

        public override OutputSignalType type
        {
            get { return OutputSignalType.Sine; }
        }

        public override short[] GetMonoSignal(int length)
        {
            short[] mono = new short[length];

            // r = lcm(f, sr) / gcd(f, sr), a whole number of tone periods. 1000 Hz at 48000 Hz
            // gives 48, one period; 441 Hz gives 2352000, which is 147 periods of 16000 samples.
            ulong r = SignalGenerator.mcm((ulong)_freq, (ulong)sr) / SignalGenerator.gcd((ulong)_freq, (ulong)sr);

            for (int i = 0; i < length; ++i)
            {
                // At 0 dB the peak reaches 32768, one above the short maximum, which the clamp
                // below cuts to 32767.
                double v = 32768 * linearRatio * Math.Sin(2.0 * Math.PI * _freq * index / sr);

                if (v > 32767)
                {
                    v = 32767;
                }
                else if (v < -32768)
                {
                    v = -32768;
                }

                mono[i] = (short)Math.Round(v, 0, MidpointRounding.AwayFromZero);

                index++;
                if (index >= r)
                {
                    index = 0;
                }
            }

            return mono;
        }
    }
}
