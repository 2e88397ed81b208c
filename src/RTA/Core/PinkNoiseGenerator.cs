/*
 * Generates a block of pink-like noise once per instance, then serves it in a loop as 16-bit mono
 * PCM scaled by a dB level. GenPinkNoise filters white noise through three leaky accumulators plus
 * a direct term. Its filter state is static, so a later instance continues from where the previous
 * generation stopped. Each GetMonoSignal call resumes at the stored read position and wraps to the
 * start of the block.
 */
using System;

namespace GARDENIA.RTA.Core
{
    public class PinkNoiseGenerator : SignalGenerator
    {
        /// <summary>
        /// 524288 samples, the length of the loop that GetMonoSignal repeats.
        /// </summary>
        public const int PinkSignalLength = 512 * 1024;

        /// <summary>
        /// Shared by every instance and never reset, so filter state carries over between generated
        /// blocks.
        /// </summary>
        static float b0 = 0.0f;
        static float b1 = 0.0f;
        static float b2 = 0.0f;
        static float runningsum = 0.0f;

        private float[] pinkNoise;
        private int index = 0;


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

        double linearRatio = 1.0;

        public PinkNoiseGenerator(short level)
        {
            linearRatio = SignalGenerator.dB2Linear((level < 0) ? level : (short)0);
            pinkNoise = GenPinkNoise(PinkSignalLength);
        }

        public override OutputSignalType type
        {
            get { return OutputSignalType.PinkNoise; }
        }

        public override short[] GetMonoSignal(int length)
        {
            CircularBuffer<float> outBuffer = new CircularBuffer<float>(length);

            int rd = length;

            while (rd > 0)
            {
                // Copies in pieces that end at the block's end. With index 524000 and length 1000,
                // the first piece is 288 samples, index wraps to 0, and the second piece is 712.
                int len = Math.Min(rd, pinkNoise.Length - index);
                outBuffer.Write(pinkNoise, index, len);

                index += len;

                if (index >= pinkNoise.Length)
                {
                    index = 0;
                }

                rd -= len;
            }

            // convert to short
            float[] before = new float[length];
            outBuffer.Read(before, 0, before.Length);

            short[] after = new short[length];

            for (int i = 0; i < after.Length; ++i)
            {
                // Samples lie within ±0.999999 and linearRatio is at most 1, so at 0 dB the
                // product stays just under 32768 and the clamp below catches only the top end.
                double v = ((double)before[i]) * linearRatio * 32768;

                if (v > 32767)
                {
                    v = 32767;
                }
                else if (v < -32768)
                {
                    v = -32768;
                }

                after[i] = (short)Math.Round(v, 0, MidpointRounding.AwayFromZero);
            }

            return after;
        }

        private static float[] GenPinkNoise(int size)
        {
            Random random = new Random();
            float[] pinkNoise = new float[size];
            

            for (int i = 0; i < size; i++)
            {
                b0 = 0.99765f * b0 + ((float)random.NextDouble() * 2.0f - 1.0f) * 0.0990460f;
                b1 = 0.96300f * b1 + ((float)random.NextDouble() * 2.0f - 1.0f) * 0.2965164f;
                b2 = 0.57000f * b2 + ((float)random.NextDouble() * 2.0f - 1.0f) * 1.0526913f;
                runningsum = b0 + b1 + b2 + ((float)random.NextDouble() * 2.0f - 1.0f) * 0.1848f;
                runningsum *= 0.5f;

                // Scaled by 0.3 and then clamped to just under ±1, so the 16-bit conversion at
                // levels up to 0 dB stays within full scale.
                float temp = runningsum * 0.3f;

                if (temp >= 0.999999)
                {
                    temp = 0.999999f;
                }
                else if (temp < -0.999999)
                {
                    temp = -0.999999f;
                }

                pinkNoise[i] = temp;
            }

            return pinkNoise;
        }
    }
}
