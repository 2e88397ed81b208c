using System;
using System.Diagnostics;

namespace GARDENIA.UI
{
    // Holds the highest value for holdTimeInMs, then lets it fall with a constant acceleration
    // (units per second squared) toward lowerLimit. Both updates return whether currValue changed.
    public class PeakValueHolder
    {
        private readonly int lowerLimit;
        private readonly int upperLimit;
        private readonly int holdTimeInMs;
        private readonly int fallAcceleration;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private long peakTimeInMs;
        private int peakValue;

        public int currValue { get; private set; }

        public PeakValueHolder(int lowerLimit, int upperLimit, int holdTimeInMs, int fallAcceleration)
        {
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.holdTimeInMs = holdTimeInMs;
            this.fallAcceleration = fallAcceleration;
            currValue = lowerLimit;
            peakValue = lowerLimit;
        }

        public bool UpdateCurrValue(double value)
        {
            int v = (int)Math.Round(Math.Max(lowerLimit, Math.Min(upperLimit, value)));
            // A lower value is reached by the free fall.
            if (v < currValue)
            {
                return false;
            }
            peakValue = v;
            peakTimeInMs = clock.ElapsedMilliseconds;
            bool changed = v != currValue;
            currValue = v;
            return changed;
        }

        public bool FreeFall()
        {
            double t = (clock.ElapsedMilliseconds - peakTimeInMs - holdTimeInMs) / 1000.0;
            if (t <= 0 || currValue <= lowerLimit)
            {
                return false;
            }
            int v = Math.Max(lowerLimit, (int)Math.Floor(peakValue - fallAcceleration * t * t / 2));
            bool changed = v != currValue;
            currValue = v;
            return changed;
        }
    }
}
