/*
 * Level meter spanning 48 steps up to maxLevel (so -48 to 0 by default), filling upward with its
 * peak marker shown.
 */
using System.Drawing.Drawing2D;
using GARDENIA.Core;

namespace GARDENIA.UI.KX
{
    public class DUIMaxLevelMeter : GARDENIA.UI.Controls.DUILevelMeter
    {
        public DUIMaxLevelMeter(int maxLevel = 0)
            : base(maxLevel-48, maxLevel, UI.Controls.DUILevelMeter.Direction.UpwardPositive)
        {
            this.isShowPeak = true;
        }
    }
}
