/*
 * Holds the highest level seen, clamped to max, as a peak marker. After more than 1000 ms without
 * a new peak, each CheckPeakFall call lowers it toward min in growing steps.
 */
using System;

namespace GARDENIA.Core {
    public class LevelPeak {
        public const int peak_holdon_time = 1000;
        private const float fallStep = 0.5f;

        public readonly float min;
        public readonly float max;
        public float _peak;
        public float peak { get { return _peak; } }
        public DateTime peakTime = DateTime.Now;
        private int fallCount;

        public LevelPeak(float min_, float max_) {
            min = min_;
            max = max_;
            _peak = min;
        }

        public bool Update(float level) {
            if (level > max) { level = max; }
            // A level equal to the current peak also counts as a new peak, so it resets the fall
            // and restarts the hold time.
            if (_peak <= level) {
                _peak = level;
                fallCount = 0;
                peakTime = DateTime.Now;
                return true;
            }
            return false;
        }

        public bool CheckPeakFall() {
            if (_peak > min) {
                if ((DateTime.Now - peakTime).TotalMilliseconds > peak_holdon_time) {
                    // The post-increment makes the first step 0, then 0.5, then 1.0 and so on.
                    // peakTime is not advanced here, so every later call falls further until the
                    // peak is clamped at min.
                    _peak -= (fallCount++) * fallStep;
                    if (_peak < min) { _peak = min; }
                    return true;
                }
            }
            return false;
        }

        public void Reset() {
            _peak = min;
            fallCount = 0;
        }
    }
}
