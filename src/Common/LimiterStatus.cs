/*
 * Stores a limiter reading as a level in decibels, capped at 0, and a ratio clamped to the 0 to 1
 * range. Setting linearValue converts a 24-bit fixed-point magnitude into that dB level.
 */
using System;
using GARDENIA.Core.DSP;

namespace GARDENIA.Common
{
    [Serializable]
    public class LimiterStatus
    {
        public const float minRatio = 0f;
        public const float maxRatio = 1f;
        public const float minLevel = -256f;
        public const float maxLevel = 0f;
        private const int FixedPoint24Max = 8388608;

        private float _level;
        private float _ratio;

        public float level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value <= 0 ? value : 0;
            }
        }

        public float linearValue
        {
            set
            {
                float input = Math.Abs(value);
                if (input > 0)
                { 
                    // Divides by 2^23 and takes 20·log10; for example 838861 gives about -20 dB
                    // and 8388608 gives 0 dB.
                    level = 20f * (float)Math.Log10(input / FixedPoint24Max);
                }
                else
                {
                    // Zero has no logarithm, so it maps to the -256 dB floor.
                    level = minLevel;
                }
            }
        }

        public float ratio
        {
            get
            {
                return _ratio;
            }
            set
            {
                _ratio = Core.Utils.ConstrainValue(value, minRatio, maxRatio);
            }
        }
    }
}
