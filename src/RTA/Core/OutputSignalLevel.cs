/*
 * Keeps an output level in dB clamped to -96..0 and maps it both to a zero-based index (level +
 * 96) and to "<value> dB" labels.
 */
using System;
using GARDENIA.Core;

namespace GARDENIA.RTA.Core
{
    public class OutputSignalLevel
    {
        public const short OutputLevelLowerLimit = -96;
        public const short DefOutputLevel = -36;
        public const short MaxOutputLevel = 96;

        private const string LevelUnit = "dB";

        private short _level = DefOutputLevel;
        public short level 
		{
            get { return _level; }
            // Values above 0 dB become 0, and values below -96 become -96.
            set { _level = Math.Min(Math.Max(value, OutputLevelLowerLimit), (short)0); }
        }

        public short levelIndex 
		{
            // The default of -36 dB gives index 60; valid indices run from 0 to 96.
            get { return (short)(_level - OutputLevelLowerLimit); }
            set { level = (short)(value + OutputLevelLowerLimit); }
        }

        public static string GetLabel(short index)
        {
            return String.Format("{0} {1}", (index + OutputLevelLowerLimit), LevelUnit);
        }

        /// <summary>
        /// Parses text such as "-36 dB" once the unit suffix is removed, clamps it like level and
        /// returns its index (60 here); "10 dB" gives 96. Text that fails Int16 parsing returns -1,
        /// outside the valid index range.
        /// </summary>
        public static short CalcLevelIndex(string text)
        {
            string valueString = GARDENIA.Core.Utils.RemoveStringSuffix(text, LevelUnit);

            short value;

            if (Int16.TryParse(valueString, out value))
            {
                short v = Math.Min(Math.Max(value, OutputLevelLowerLimit), (short)0);

                return (short)(v - OutputLevelLowerLimit);
            }
            else
            {
                return -1;
            }
        }
    }
}
