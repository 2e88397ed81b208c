using System;
using GARDENIA.Core;
using GARDENIA.Misc;

namespace GARDENIA.Effectors
{
    // Channel delay labels and parsers in samples at the given rate, shown in ms or, by
    // Config.channelDelayUnit, in metres of sound travel.
    public class ChannelDelayParamLabelProvider
    {
        private const string UnitMilliseconds = "ms";
        private const string UnitMeter = "m";
        private static readonly Config config = Config.GetInstance();

        private readonly double delayStep;
        public readonly short maxDelayIndex;

        public ChannelDelayParamLabelProvider(double sampleRate, double maxDelayInms)
        {
            delayStep = 1000.0 / sampleRate;
            maxDelayIndex = (short)Math.Round(maxDelayInms / delayStep, MidpointRounding.AwayFromZero);
        }

        public string GetDelayLabel(short index)
        {
            if (config.channelDelayUnit == ChannelDelayUnit.InMeter)
            {
                return string.Format("{0:0.00} {1}", index * delayStep * config.speedOfSound_In_m, UnitMeter);
            }
            return string.Format("{0:0.00} {1}", index * delayStep, UnitMilliseconds);
        }

        // Returns -1 when the text is not a number; the index is clamped to 0..maxDelayIndex.
        public short CalcDelayIndexFromText(string text)
        {
            bool inMeter = config.channelDelayUnit == ChannelDelayUnit.InMeter;
            double d;
            if (!double.TryParse(Utils.RemoveStringSuffix(text, inMeter ? UnitMeter : UnitMilliseconds), out d))
            {
                return -1;
            }
            double ms = inMeter ? d / config.speedOfSound_In_m : d;
            return (short)Utils.ConstrainValue(Math.Round(ms / delayStep, MidpointRounding.AwayFromZero), 0, maxDelayIndex);
        }
    }
}
