namespace GARDENIA.Effectors
{
    // A model's threshold scale: device index i is (thresholdBase + i) dBu, up to thresholdMax.
    public class Threshold
    {
        public readonly short thresholdBase;
        public readonly short thresholdMax;

        public Threshold(short thresholdBase_, short thresholdMax_)
        {
            thresholdBase = thresholdBase_;
            thresholdMax = thresholdMax_;
        }
    }
}
