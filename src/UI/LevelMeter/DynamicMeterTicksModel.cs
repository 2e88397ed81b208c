/*
 * Tick settings for a scale counted from zero in fixed steps.
 */
namespace GARDENIA.UI.LevelMeter
{
    public class DynamicMeterTicksModel : LevelMeterTicksModelBase
    {
        public int maxLevel { get; set; }
        public int tickCount { get; set; }
        public int largeTickStep { get; set; }
    }
}
