/*
 * Tracks a peak level, clamped to max, that holds for 1024 ms after its last rise. After that,
 * each CheckPeakFall call lowers it toward min in growing steps. UpdateLimit changes the range at
 * runtime and drops the peak to the new min.
 */
using System;

namespace GARDENIA.Core {
    public class PeakHolder
    {
        public const int peak_holdon_time = 1024;
        private const float fallAccelerated = 0.4f;


        public float min;
        public float max;
        public float _peak;
        public float peak { get { return _peak; } }
        public DateTime peakTime = DateTime.Now;
        private int fallCount;

        public PeakHolder(float min_, float max_)
        {
            min = min_;
            max = max_;
            _peak = min;
            peakTime = DateTime.Now;
            fallCount = 0;
        }

        /// <summary>
        /// Also restarts the hold time and the fall count, so any peak reached under the old range
        /// is discarded.
        /// </summary>
        public void UpdateLimit(float min_, float max_)
        {
            min = min_;
            max = max_;
            _peak = min;
            peakTime = DateTime.Now;
            fallCount = 0;
        }

        public bool UpdatePeak(float level)
        {
            if (level > max) { level = max; }
            if (_peak <= level)
            {
                _peak = level;
                fallCount = 0;
                peakTime = DateTime.Now;
                return true;
            }
            return false;
        }

        public bool CheckPeakFall()
        {
            if (_peak > min)
            {
                if ((DateTime.Now - peakTime).TotalMilliseconds > peak_holdon_time)
                {
                    // The pre-increment gives steps of 0.5×0.4=0.2, 1.5×0.4=0.6 and 2.5×0.4=1.0,
                    // so the total drop after n calls is 0.2·n². After three calls the peak is 1.8
                    // lower, clamped at min.
                    _peak -= (++fallCount - 0.5f) * fallAccelerated;
                    if (_peak < min) { _peak = min; }
                    return true;
                }
            }
            return false;
        }
    }
}
