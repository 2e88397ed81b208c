/*
 * Base for the output-signal generators: subclasses produce 16-bit mono samples, and
 * GetStereoSignal turns them into interleaved two-channel bytes. Also provides the dB-to-linear
 * conversion and the integer gcd and lcm helpers that the sine generators use to size their
 * phase-wrap period.
 */
using System;

namespace GARDENIA.RTA.Core
{
    public abstract class SignalGenerator
    {
        protected const int MAX_16BITS = 32768;

        public abstract OutputSignalType type { get; }

        public abstract short[] GetMonoSignal(int length);

        /// <summary>
        /// length is in bytes, and each frame is 2 channels × 2 bytes. So 4096 bytes give 1024 mono
        /// samples, and 4098 also gives 1024, with the leftover bytes dropped.
        /// </summary>
        public virtual byte[] GetStereoSignal(int length)
        {
            int realLength = length / 2 / 2;

            short[] mono = GetMonoSignal(realLength);

            short[] dual = new short[realLength * 2];

            int i;
            for (i = 0; i < realLength; ++i)
            {
                // The same sample goes to both channels, left then right.
                dual[(2 * i)] = mono[i];
                dual[(2 * i) + 1] = mono[i];
            }

            byte[] outData = new byte[dual.Length * 2];
            Buffer.BlockCopy(dual, 0, outData, 0, outData.Length);

            return outData;
        }

        #region Utils

        public static double dB2Linear(short level_in_dB)
        {
            // 10^(dB/20): 0 dB gives 1.0, -6 dB about 0.501, -20 dB 0.1.
            return Math.Pow(10, level_in_dB / 20.0);
        }

        public static int gcd(int v1, int v2)
        {
            int MaxSize = v1 > v2 ? v1 : v2;
            int MinSize = v1 < v2 ? v1 : v2;

            // Euclid's algorithm; gcd(1000, 48000) = 1000, and if either argument is 0 the other
            // is returned.
            while (MinSize != 0)
            {
                int iTemp = MaxSize % MinSize;
                MaxSize = MinSize;
                MinSize = iTemp;
            }

            return MaxSize;
        }

        public static int mcm(int v1, int v2)
        {
            // Least common multiple as v1 * v2 / gcd; mcm(1000, 48000) = 48000.
            return v1 * v2 / gcd(v1, v2);
        }

        public static ulong gcd(ulong v1, ulong v2)
        {
            ulong MaxSize = v1 > v2 ? v1 : v2;
            ulong MinSize = v1 < v2 ? v1 : v2;

            while (MinSize != 0)
            {
                ulong iTemp = MaxSize % MinSize;
                MaxSize = MinSize;
                MinSize = iTemp;
            }

            return MaxSize;
        }

        public static ulong mcm(ulong v1, ulong v2)
        {
            return v1 * v2 / gcd(v1, v2);
        }

        #endregion
    }
}
