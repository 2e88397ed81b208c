/*
 * Layout values shared by both tick models, used to size and place tick lines.
 */
namespace GARDENIA.UI.LevelMeter
{
    public class LevelMeterTicksModelBase
    {
        public LevelMeterTickStyle tickStyle { get; set; }

        public int width { set; get; }

        public int tickSpacing { set; get; }

        public int firstTickOffset { set; get; }

        public int smallTickWidth { get; set; }

        public int largeTickWidth { get; set; }
    }
}
