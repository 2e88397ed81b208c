/*
 * Level meter with a fixed range of 0 to 12 that fills downward and always shows its peak marker.
 */
using System.Drawing.Drawing2D;
using GARDENIA.Core;

namespace GARDENIA.UI.KX
{
    public class DUILevelMeter0_12dB : UI.Controls.DUILevelMeter 
    {
        public DUILevelMeter0_12dB()
            :base(0, 12, UI.Controls.DUILevelMeter.Direction.DownwardPositive) 
        {
            this.isShowPeak = true;
        }
    }
}
