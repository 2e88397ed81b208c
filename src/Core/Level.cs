/*
 * Pairs one mix level parameter with its phase switch, and converts level indices to and from
 * percent and dB text.
 */
using System;

namespace GARDENIA.Core
{
    // A mix level (0..maxLevel) and its phase switch; phase 1 (true) is positive, as in OutputChannel.
    public class Level
    {
        public const string Percent = "%";
        public const string Decibel = "dB";
        // Output levels are linear gains in percent, so index 100 is 0 dB and 500 about +14 dB.
        public const double OutputLevelUnity = 100;

        public readonly ShortParam level;
        public readonly BoolParam phase;
        public readonly short maxLevel;

        public Level(byte moduleIndex, byte levelAddr, byte phaseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler, short max)
        {
            maxLevel = max;
            level = new ShortParam(moduleIndex, levelAddr, max, dataChangedHandler);
            phase = new BoolParam(moduleIndex, phaseAddr, dataChangedHandler);
            // Calling Reset here gives every new Level its start values: level 0, phase 1.
            Reset();
        }

        public void CopyFrom(Level other)
        {
            // Takes the other's current values as this one's initial values.
            level.initV = other.level.v;
            phase.initV = other.phase.v;
        }

        public void Reset()
        {
            level.initV = 0;
            phase.initV = 1;
        }

        public static string GetLevelLabel(short index)
        {
            return string.Format("{0} {1}", index, Percent);
        }

        public static string GetOutputLevelIndBLabel(short index)
        {
            if (index <= 0)
            {
                return "-∞ " + Decibel;
            }
            // Gain is relative to index 100: 50 gives -6.0 dB, 200 gives 6.0 dB and 500 gives 14.0
            // dB. An index of 0 or below has no finite dB value and prints as -∞.
            return string.Format("{0:0.0} {1}", 20 * Math.Log10(index / OutputLevelUnity), Decibel);
        }

        public static string GetOutputLevelInPercentageLabel(short index)
        {
            return string.Format("{0} {1}", index, Percent);
        }

        // Both parsers return -1 when the text is not a number.
        public short CalcOutputLevelIndBIndexFromText(string text)
        {
            double db;
            if (!double.TryParse(Utils.RemoveStringSuffix(text, Decibel), out db))
            {
                return -1;
            }
            // This inverts the dB label: 6 dB gives 100 * 10^0.3 ≈ 199.5, rounded to 200. The
            // result is clamped to 0..maxLevel, so very low dB values give 0.
            return (short)Utils.ConstrainValue(Math.Round(OutputLevelUnity * Math.Pow(10, db / 20)), 0, maxLevel);
        }

        public short CalcOutputLevelInPercentageIndexFromText(string text)
        {
            short t;
            if (!short.TryParse(Utils.RemoveStringSuffix(text, Percent), out t))
            {
                return -1;
            }
            return Utils.ConstrainMax(t, maxLevel);
        }
    }
}
