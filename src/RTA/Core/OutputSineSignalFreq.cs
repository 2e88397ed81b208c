/*
 * Handles a sine frequency the same way: clamped to 20..20000 Hz, indexed as freq - 20 and
 * labelled "<value> Hz".
 */
using System;
using GARDENIA.Core;

namespace GARDENIA.RTA.Core
{
    public class OutputSineSignalFreq
    {
        public const short FreqLowerLimit = 20;
        public const short FreqUpperLimit = 20000;
        public const short DefFreq = 1000;
        /// <summary>
        /// 19980, the largest valid index.
        /// </summary>
        public const short MaxSineFreq = OutputSineSignalFreq.FreqUpperLimit - OutputSineSignalFreq.FreqLowerLimit;

        private const string FreqUnit = "Hz";

        private short _freq = DefFreq;
        public short freq 
		{
            get { return _freq; }
            set { _freq = Math.Min(Math.Max(value, FreqLowerLimit), FreqUpperLimit); }
        }

        public short freqIndex 
		{
            get { return (short)(_freq - FreqLowerLimit); }
            // Index 980 maps to 1000 Hz; out-of-range indices are clamped through freq.
            set { freq = (short)(value + FreqLowerLimit); }
        }

        public static string GetLabel(short index)
        {
            // Does not clamp index, so it can label values outside the range.
            return String.Format("{0} {1}", (index + FreqLowerLimit), FreqUnit);
        }

        /// <summary>
        /// "25000 Hz" clamps to 20000 and returns 19980; text that does not parse as Int16,
        /// including numbers above 32767, returns -1.
        /// </summary>
        public static short CalcFreqIndex(string text)
        {
            string valueString = GARDENIA.Core.Utils.RemoveStringSuffix(text, FreqUnit);

            short value;

            if (Int16.TryParse(valueString, out value))
            {
                short v = Math.Min(Math.Max(value, FreqLowerLimit), FreqUpperLimit);

                return (short)(v - FreqLowerLimit);
            }
            else
            {
                return -1;
            }
        }
    }
}
