/*
 * Describes a vertical column of equally spaced LED lights and computes each light's rectangle and
 * the column's total height.
 */
using System.Drawing;

namespace GARDENIA.UI.LevelMeter
{
    public class LevelMeterLEDLightImageModel
    {
        public int lightWidth { get; set; }
        public int lightHeight { get; set; }
        public int lightCount { get; set; }
        public int lightSpacing { get; set; }
        public int firstLightYOffset { get; set; }

        public int lightHeightCapacity { get { return lightHeight + lightSpacing; } }

        public int totalHeight { get { return firstLightYOffset + (lightHeight + lightSpacing) * lightCount; } }

        public Size lightSize { get { return new Size(lightWidth, lightHeight); } }

        public Rectangle GetRect(int index)
        {
            // Lights step down by lightHeight + lightSpacing. With 7 and 1, index 3 starts at y
            // 24, and 48 lights total 384 pixels.
            return new Rectangle(0, firstLightYOffset + index * (lightHeight + lightSpacing), lightWidth, lightHeight);
        }
    }
}
