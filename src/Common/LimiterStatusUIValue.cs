/*
 * Turns LimiterStatus readings into meter values for display, measured relative to the limiter's
 * threshold. Each Update call computes the current level in the -36 to 4 range, a peak-hold marker
 * that decays after a hold period, and a compression amount from 0 to 10. The properties return
 * the results of the latest call.
 */
using System;
using GARDENIA.Core;
using GARDENIA.Core.DSP;

namespace GARDENIA.Common
{
    public class LimiterStatusUIValue
    {
        public const short refLevel = 51;
        public const short maxLevel = 4;
        public const short minLevel = -36;
        public const short minCompressed = 0;
        public const short maxCompressed = 10;
        private const int peakHoldTime = 200;
        public readonly Limiter limiter;

        private short _compressed;
        private float _level = minLevel;
        private float _levelPeakHold = minLevel;
        private float _peakLevel = minLevel;
        private DateTime _peakTime = DateTime.Now;

        public LimiterStatusUIValue(Limiter limiter_)
        {
            limiter = limiter_;
            levelPeakHold = minLevel;
        }

        public void Update(LimiterStatus limiterStatus)
        {
            // Shifts the dB level so the threshold sits at the reference 51, rounding half away
            // from zero; for example level -60 with threshold -5 gives -60 + 51 + 5 = -4.
            float level = (short)Math.Round(limiterStatus.level + refLevel - limiter.threshold.v, 0, MidpointRounding.AwayFromZero);
            _level = Utils.ConstrainValue(level, minLevel, maxLevel);

            if ((_level >= _levelPeakHold))
            {
                _levelPeakHold = _level;
                _peakLevel = _level;
                _peakTime = DateTime.Now;

                levelPeakHold = (short)Math.Round(_levelPeakHold, 0, MidpointRounding.AwayFromZero);
            }
            else if (_levelPeakHold > minLevel)
            {
                TimeSpan timeSpan = DateTime.Now - _peakTime;
                if (timeSpan.TotalMilliseconds >= peakHoldTime)
                {
                    // After the 200 ms hold, the peak falls by 25·t² dB, with t in seconds past
                    // the hold, and never drops below the current level; for example 400 ms after
                    // the peak it has fallen 25 × 0.2² = 1 dB.
                    float t = (float)(timeSpan.TotalMilliseconds - peakHoldTime) / 1000;
                    float h = 25 * t * t;
                    float peakLevel = _peakLevel - h;
                    if (peakLevel < level)
                    {
                        peakLevel = level;
                    }
                    _levelPeakHold = Utils.ConstrainValue(peakLevel, minLevel, maxLevel);

                    levelPeakHold = (short)Math.Round(_levelPeakHold, 0, MidpointRounding.AwayFromZero);
                }
            }

            // Convert Ratio to dB
            if (limiterStatus.ratio > 0)
            {
                // The negated dB value is rounded and clamped to 0 to 10; a ratio of 0 or less has
                // no dB value and shows the maximum of 10.
                double decibels = DSPHelper.LinearToDecibels(limiterStatus.ratio);
                short compressed = (short)Math.Round(-decibels, 0, MidpointRounding.AwayFromZero);
                _compressed = Utils.ConstrainValue(compressed, minCompressed, maxCompressed);
            }
            else
            {
                _compressed = maxCompressed;
            }
        }

        public float levelValue
        {
            get { return _level; }
        }

        public short levelPeakHold { get; private set; }

        public short compressed
        {
            get { return _compressed; }
        }
    }
}
