/*
 * Converts readings with DSPHelper.LinearToDecibels, feeds them to PeakValueHolder instances and
 * copies the held values onto a DUILevelMeter. DynamicValueIndicator drives one holder into
 * currLevel, while LinearLevelIndicator drives a pair into currLevel and peakLevel. Callers pass
 * each new reading to UpdateStatus and call the free-fall method between readings, and both
 * methods return the holders' pending flags.
 */
using GARDENIA.Common;

namespace GARDENIA.UI.KX
{
    using GARDENIA.UI.Controls;
    using GARDENIA.UI.LevelMeter;
    using GARDENIA.Core.DSP;

    public class DynamicValueIndicator
    {
        PeakValueHolder valueHolder = KXMonitor.CreateDynamicValueHolder();

        public DynamicValueIndicator()
        {
        }

        public void Clear()
        {
        }

        public bool UpdateStatus(DUILevelMeter valueMeter, double comp)
        {
            // The converted value is negated, then rounded to one decimal with midpoints away from
            // zero, so 2.35 becomes 2.4 and -2.35 becomes -2.4.
            double v = -DSPHelper.LinearToDecibels(comp);
            v = System.Math.Round(v, 1, System.MidpointRounding.AwayFromZero);
            bool pending = valueHolder.UpdateCurrValue(v);
            valueMeter.currLevel = valueHolder.currValue;
            return pending;
        }

        public bool DoValueFreeFall(DUILevelMeter valueMeter)
        {
            bool pending = valueHolder.FreeFall();
            valueMeter.currLevel = valueHolder.currValue;

            return pending;
        }
    }

    public class LinearLevelIndicator
    {
        PeakValueHolder[] levelHolders = KXMonitor.CreateLevelHolderPair();

        public LinearLevelIndicator()
        {
        }

        public void Clear()
        {

        }

        public bool UpdateStatus(DUILevelMeter levelMeter, double level)
        {
            double v = DSPHelper.LinearToDecibels(level);

            // Adding 0.1 before rounding moves the result up one step, so -6.04 becomes -5.94,
            // which rounds to -5.9.
            v = System.Math.Round(v + .1, 1, System.MidpointRounding.AwayFromZero);

            bool pendingA = levelHolders[0].UpdateCurrValue(v);
            bool pendingB = levelHolders[1].UpdateCurrValue(v);

            levelMeter.currLevel = levelHolders[0].currValue;
            levelMeter.peakLevel = levelHolders[1].currValue;

            return pendingA || pendingB;
        }

        public bool DoLevelFreeFall(DUILevelMeter levelMeter)
        {
            bool pendingA = levelHolders[0].FreeFall();
            bool pendingB = levelHolders[1].FreeFall();

            levelMeter.currLevel = levelHolders[0].currValue;

            // After both holders fall, the peak holder is raised to the current value if it has
            // dropped below it, so peakLevel never shows less than currLevel.
            if (levelHolders[1].currValue < levelHolders[0].currValue)
            {
                pendingB = levelHolders[1].UpdateCurrValue(levelHolders[0].currValue);
            }

            levelMeter.peakLevel = levelHolders[1].currValue;

            return pendingA || pendingB;
        }
    }
}
