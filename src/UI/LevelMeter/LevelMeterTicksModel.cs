/*
 * Tick settings whose scale is an ascending list of labelled values.
 */
namespace GARDENIA.UI.LevelMeter
{
    public class LevelMeterTicksModel : LevelMeterTicksModelBase
    {
        public int[] tickList { get; set; }
    }
}
