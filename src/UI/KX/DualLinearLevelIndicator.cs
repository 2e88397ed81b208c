/*
 * Pairs two LinearLevelIndicator instances with two level meters and reports the screen area that
 * needs repainting. Each call passes the first meter to indicator 0 and the second to indicator 1.
 * When an indicator returns true, that meter's ClientRectangle is added to the result; if neither
 * returns true, the result is Rectangle.Empty.
 */
using System.Linq;
using System.Drawing;
using GARDENIA.Core;
using GARDENIA.UI.Controls;

namespace GARDENIA.UI.KX
{
    public class DualLinearLevelIndicator
    {
       public LinearLevelIndicator[] levelIndicators = new LinearLevelIndicator[]
        {
             new LinearLevelIndicator(), new LinearLevelIndicator()
        };

        public Rectangle UpdateStatus(DUILevelMeter levelMeter1, double level1, DUILevelMeter levelMeter2, double level2)
        {
            Rectangle rect = Rectangle.Empty;
            if (levelIndicators[0].UpdateStatus(levelMeter1, level1))
            {
                rect = levelMeter1.ClientRectangle;
            }
            if (levelIndicators[1].UpdateStatus(levelMeter2, level2))
            {
                // A union with Rectangle.Empty would stretch the result to the origin, so the
                // first rectangle reported is used as it is.
                if (rect.IsEmpty)
                {
                    rect = levelMeter2.ClientRectangle;
                }
                else
                {
                    rect = Rectangle.Union(rect, levelMeter2.ClientRectangle);
                }
            }
            return rect;
        }

        public Rectangle DoLevelFreeFall(DUILevelMeter levelMeter1, DUILevelMeter levelMeter2)
        {
            Rectangle rect = Rectangle.Empty;
            if (levelIndicators[0].DoLevelFreeFall(levelMeter1))
            {
                rect = levelMeter1.ClientRectangle;
            }
            if (levelIndicators[1].DoLevelFreeFall(levelMeter2))
            {
                if (rect.IsEmpty)
                {
                    rect = levelMeter2.ClientRectangle;
                }
                else
                {
                    rect = Rectangle.Union(rect, levelMeter2.ClientRectangle);
                }
            }
            return rect;
        }

        /// <summary>
        /// Resets both indicators; no meter is passed in or changed.
        /// </summary>
        public void Clear()
        {
            levelIndicators[0].Clear();
            levelIndicators[1].Clear();
        }
    }
}
