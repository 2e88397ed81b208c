using System;
using System.Linq;

namespace GARDENIA.Core
{
    /// <summary>
    /// The device's index tables and their labels. Frequencies lie on a 1/36-octave grid around
    /// 1 kHz (rounded to 3 significant digits, as the band frequencies in the modules are).
    /// </summary>
    public static class DataUtils
    {
        public const short maxEQFreqIndex = 360;
        public const short maxGainIndex = 180;
        public const short maxQIndex = 100;
        public const short maxSIndex = 40;
        public const short maxFilterFreqIndex = 360;
        public const short maxFilterQIndex = 40;
        public const double minEQGain = -24;
        public const double maxEQGain = 12;
        private const double gainStep = 0.2;
        private const string Off = "Off";

        /// <summary>
        /// Index 204 is 1 kHz: 19.7 Hz (index 0) to 20.2 kHz (index 360).
        /// </summary>
        public static readonly double[] eqFreqList = CreateFreqList(maxEQFreqIndex, 204);

        /// <summary>
        /// 0.2 dB steps, index 120 is 0 dB.
        /// </summary>
        public static readonly double[] eqGainList = CreateGainList();

        /// <summary>
        /// Peaking Q, 1/12-octave steps: index 16 is 1.0, 0.40 to 128.
        /// </summary>
        public static readonly double[] eqQList = CreateQList(maxQIndex, Math.Pow(2, -16 / 12.0), 12);

        /// <summary>
        /// Shelf Q, 1/20-octave steps: index 10 (EQ.defSIndex) is 0.707, 0.5 to 2.0.
        /// </summary>
        public static readonly double[] eqSList = CreateQList(maxSIndex, 0.5, 20);

        /// <summary>
        /// The same grid as eqFreqList. Index 0 (high-pass) and maxFilterFreqIndex (low-pass) mean
        /// Off. A filter's converter stores its "display index" = filter index - its lower limit.
        /// </summary>
        public static readonly double[] filterFreqList = CreateFreqList(maxFilterFreqIndex, 204);

        public static readonly double maxFilterFreq = filterFreqList[maxFilterFreqIndex];

        /// <summary>
        /// Crossover Q (User and Biquad types); index 10 (the default) is 0.707, 0.5 to 2.0.
        /// </summary>
        public static readonly double[] filterQList = CreateQList(maxFilterQIndex, 0.5, 20);

        /// <summary>
        /// Compressor attack in ms, indices 0-989 (the panels' maximum): 0.1 to 8.0 in 0.1 steps,
        /// then 9 to 918 in 1 ms steps.
        /// </summary>
        public static readonly double[] compressorAttackList =
            Enumerable.Range(0, 990).Select(i => i < 80 ? (i + 1) / 10.0 : i - 71.0).ToArray();

        /// <summary>
        /// Compressor release as a multiple of the attack time, indices 0-30: 2 to 32.
        /// </summary>
        public static readonly int[] compressorReleaseList = Enumerable.Range(2, 31).ToArray();

        /// <summary>
        /// Compressor ratio, indices 0-40: 1.0 to 4.0 in 0.1 steps, then coarser steps to 100.
        /// </summary>
        public static readonly double[] compressorRatioList =
            Enumerable.Range(10, 31).Select(i => i / 10.0).Concat(new double[] { 5, 6, 8, 10, 12, 16, 20, 32, 64, 100 }).ToArray();

        private static double[] CreateFreqList(short maxIndex, int index1kHz)
        {
            double[] list = new double[maxIndex + 1];
            for (int i = 0; i < list.Length; i++)
            {
                double f = 1000 * Math.Pow(2, (i - index1kHz) / 36.0);
                int decimals = 2 - (int)Math.Floor(Math.Log10(f));
                list[i] = decimals >= 0 ? Math.Round(f, decimals, MidpointRounding.AwayFromZero)
                    : Math.Round(f / Math.Pow(10, -decimals), MidpointRounding.AwayFromZero) * Math.Pow(10, -decimals);
            }
            return list;
        }

        private static double[] CreateGainList()
        {
            double[] list = new double[maxGainIndex + 1];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = Math.Round(minEQGain + i * gainStep, 1);
            }
            return list;
        }

        private static double[] CreateQList(short maxIndex, double q0, int stepsPerOctave)
        {
            double[] list = new double[maxIndex + 1];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = q0 * Math.Pow(2, (double)i / stepsPerOctave);
            }
            return list;
        }

        #region Index conversion
        public static short Freq2EQIndex(double freq)
        {
            return FindNearestIndexFromOrderedList(freq, eqFreqList);
        }

        public static short Freq2FilterIndex(double freq)
        {
            return FindNearestIndexFromOrderedList(freq, filterFreqList);
        }

        public static short FilterQ2FilterIndex(double q)
        {
            return FindNearestIndexFromOrderedList(q, filterQList);
        }

        /// <summary>
        /// Index of the last entry not above value (0 when value is below the list).
        /// </summary>
        public static short FindIndexFromOrderedList(double value, double[] list)
        {
            int i = Array.BinarySearch(list, value);
            if (i < 0)
            {
                i = ~i - 1;
            }
            return (short)Math.Max(i, 0);
        }

        public static short FindNearestIndexFromOrderedList(double value, double[] list)
        {
            int i = Array.BinarySearch(list, value);
            if (i >= 0)
            {
                return (short)i;
            }
            i = ~i;
            if (i == 0)
            {
                return 0;
            }
            if (i == list.Length)
            {
                return (short)(list.Length - 1);
            }
            return (short)(value - list[i - 1] <= list[i] - value ? i - 1 : i);
        }

        public static short FindNearestIndexFromOrderedList(double value, int[] list)
        {
            return FindNearestIndexFromOrderedList(value, Array.ConvertAll(list, v => (double)v));
        }
        #endregion

        #region Labels
        /// <summary>
        /// "80.3Hz", "1.1kHz": the forms the frequency parsers accept.
        /// </summary>
        public static string Freq2String(double freq)
        {
            if (freq >= 1000)
            {
                return (freq / 1000).ToString("0.##") + "kHz";
            }
            return freq.ToString("0.#") + "Hz";
        }

        public static string Gain2String(double gain)
        {
            return gain.ToString("0.#") + "dB";
        }

        public static string Q2String(double q)
        {
            return q.ToString(q < 10 ? "0.00" : "0.0");
        }

        public static string EQFreq2String(int index)
        {
            return Freq2String(eqFreqList[index]);
        }

        public static string EQGain2String(int index)
        {
            return eqGainList[index].ToString("0.0") + "dB";
        }

        public static string FilterIndex2String(int index)
        {
            if (index == 0 || index == maxFilterFreqIndex)
            {
                return Off;
            }
            return Freq2String(filterFreqList[index]);
        }

        public static string FilterQIndex2String(int index)
        {
            return Q2String(filterQList[index]);
        }
        #endregion
    }
}
