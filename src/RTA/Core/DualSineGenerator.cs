/*
 * Produces 16-bit mono PCM holding the sum of two sine tones at a fixed sample rate, each tone
 * with its own frequency and dB level. A sample counter shared by both tones keeps advancing
 * across calls, so successive buffers continue without a phase jump, and setting either frequency
 * restarts it at zero. Levels above 0 dB are cut to 0 dB before conversion, so each tone's
 * amplitude is at most 1.0, and their sum is clipped to the short range.
 */
using System;

// 正弦信号
namespace GARDENIA.RTA.Core
{
    public class DualSineGenerator : SignalGenerator
    {
        /// <summary>
        /// Sample position used as the time axis for both tones; it wraps at the common repeat
        /// length computed in GetMonoSignal.
        /// </summary>
        ulong index = 0;

        public short sine1LevelIndB
        {
            set
            {
                if (value > 0)
                {
                    value = 0;
                }

                sine1LinearRatio = SignalGenerator.dB2Linear(value);
            }
        }

        public short sine2LevelIndB
        {
            set
            {
                if (value > 0)
                {
                    value = 0;
                }

                sine2LinearRatio = SignalGenerator.dB2Linear(value);
            }
        }

        public int sine1freq
        {
            set
            {
                _sine1freq = value;
                index = 0;
            }
        }

        public int sine2freq
        {
            set
            {
                _sine2freq = value;
                index = 0;
            }
        }

        readonly int sr = 48000;
        double sine1LinearRatio = 1.0;
        double sine2LinearRatio = 1.0;
        private int _sine1freq = 1000;
        private int _sine2freq = 1000;

        /// <summary>
        /// The 48000 initializer on sr is always replaced here by sr_, and levels above 0 dB are
        /// cut to 0 dB just as in the setters.
        /// </summary>
        public DualSineGenerator(int sr_, short level1, int freq1, short level2, int freq2)
        {
            sr = sr_;

            sine1LinearRatio = SignalGenerator.dB2Linear((level1 < 0) ? level1 : (short)0);
            _sine1freq = freq1;

            sine2LinearRatio = SignalGenerator.dB2Linear((level2 < 0) ? level2 : (short)0);
            _sine2freq = freq2;
        }

        public override OutputSignalType type
        {
            get { return OutputSignalType.DualSine; }
        }

        public override short[] GetMonoSignal(int length)
        {
            short[] mono = new short[length];

            // r is lcm(f1, f2, sr) / gcd(f1, f2, sr), a common multiple of both tones' periods in
            // samples; for 1000 Hz, 1000 Hz and 48000 Hz it is 48000 / 1000 = 48, so wrapping
            // index at r keeps the waveform continuous.
            ulong r = SignalGenerator.mcm(SignalGenerator.mcm((ulong)_sine1freq, (ulong)_sine2freq), (ulong)sr) 
                / SignalGenerator.gcd(SignalGenerator.gcd((ulong)_sine1freq, (ulong)_sine2freq), (ulong)sr);

            for (int i = 0; i < length; ++i)
            {
                double v = sine1LinearRatio * Math.Sin(2.0 * Math.PI * _sine1freq * index / sr)
                    + sine2LinearRatio * Math.Sin(2.0 * Math.PI * _sine2freq * index / sr);
                // Two tones at -6 dB each can reach about 0.501 + 0.501 = 1.002, i.e. 32833, which
                // the clamp below cuts to 32767.
                v *= 32768;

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
