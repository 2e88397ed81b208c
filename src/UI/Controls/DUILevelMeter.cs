/*
 * Draws an LED-style level meter by painting a background strip and then copying, from a lit
 * foreground strip, only the slice that matches the current level and peak. The constructor fixes
 * the level range and the fill direction, and callers set currLevel, peakLevel and isOn.
 * ledLightImageModel provides the pixel geometry (first light's Y offset, per-light pitch, light
 * count and light size) that turns a level into image rows. Without that model nothing is drawn,
 * and the foreground is drawn only while the meter is on.
 */
using System.Drawing ;
using GARDENIA.Core;

namespace GARDENIA.UI.Controls
{
    public class DUILevelMeter : DUIControlBase
    {
        /// <summary>
        /// UpwardPositive fills from the bottom of the image towards the top; DownwardPositive
        /// fills from the top down.
        /// </summary>
        public enum Direction
        {
            UpwardPositive,
            DownwardPositive
        }

        private bool _isOn =false;

        public Image levelBackground { get; set; }
        public Image levelForeground { get; set; }
        public GARDENIA.UI.LevelMeter.LevelMeterLEDLightImageModel ledLightImageModel { get; set; }

        public int currLevel { get; set; }
        public int peakLevel { get; set; }

        public bool isShowPeak { get; set; }
        /// <summary>
        /// Switching off resets both levels to minLevel, so the next switch on starts empty;
        /// switching on, or assigning the same value, leaves the levels as they are.
        /// </summary>
        public bool isOn { get { return _isOn ; } set { if(_isOn != value) { _isOn =value; if(_isOn==false) {currLevel=minLevel; peakLevel=minLevel;}  }  } }

        readonly private int maxLevel;
        readonly private int minLevel;
        readonly private Direction direction; 

        public DUILevelMeter(int minValue, int maxValue, Direction direction)
        {
            minLevel = minValue;
            maxLevel = maxValue;
            this.direction = direction;

            currLevel = minLevel;
            peakLevel = minLevel;
        }

        public override void OnPaint(System.Drawing.Graphics g)
        {
            // Returning before TranslateTransform means this path has no transform to undo.
            if (ledLightImageModel == null)
            {
                return;
            }

            // All drawing below uses meter-local coordinates; the ResetTransform at the end clears
            // the whole transform, not only this offset.
            g.TranslateTransform(Location.X, (float)Location.Y);
            Point backPoint=new Point(0,ledLightImageModel.firstLightYOffset ) ;

            if (levelBackground != null)
            {
                Rectangle destBack = new Rectangle(backPoint , levelBackground.Size);
                Rectangle srcBack = new Rectangle(Point.Empty, levelBackground.Size);

                g.DrawImage(levelBackground, destBack, srcBack, GraphicsUnit.Pixel);
            }

            if (levelForeground != null &&  isOn)
            {
                if (direction == Direction.UpwardPositive)
                {
                    // level counts unlit lights from the top. Example: with range -48..0 and
                    // currLevel -10, level is 10, so the foreground is copied from row 10 *
                    // lightHeightCapacity + firstLightYOffset down to the bottom of the image; a
                    // level at or beyond lightCount draws no fill.
                    int level = maxLevel - Utils.ConstrainValue(currLevel, minLevel, maxLevel);
                    if (level < ledLightImageModel.lightCount)
                    {
                        int foreImgYOffset = level * ledLightImageModel.lightHeightCapacity + backPoint.Y;

                        Point forePoint = new Point(backPoint.X, foreImgYOffset );
                        Rectangle destRect = new Rectangle(forePoint, new Size(levelForeground.Width, levelForeground.Height - foreImgYOffset));
                        Rectangle srcRect = new Rectangle(new Point(0, foreImgYOffset), destRect.Size);

                        g.DrawImage(levelForeground, destRect, srcRect, GraphicsUnit.Pixel);
                    }

                    // The peak marker is one light-sized slice of the foreground at the peak's
                    // row, shown only when the peak is above both the current level and the bottom
                    // of the range.
                    if (isShowPeak && peakLevel >currLevel && peakLevel>minLevel)
                    {
                        int peak= maxLevel- Utils.ConstrainValue(peakLevel, minLevel, maxLevel);
                        if (peak < ledLightImageModel.lightCount)
                        {
                            int y = peak * ledLightImageModel.lightHeightCapacity + backPoint.Y;

                            Point p = new Point(backPoint.X,  y );
                            Rectangle destPeakRect = new Rectangle(p, ledLightImageModel.lightSize);
                            Rectangle srcPeakRect = new Rectangle(new Point(0, y), ledLightImageModel.lightSize);

                            g.DrawImage(levelForeground, destPeakRect, srcPeakRect, GraphicsUnit.Pixel);
                        }
                    }
                }
                else if (direction == Direction.DownwardPositive)
                {
                    // Here level counts lit lights from the top; at minLevel it is 0 and no fill
                    // is drawn.
                    int level = Utils.ConstrainValue(currLevel, minLevel, maxLevel) - minLevel;
                    if (level > 0)
                    {
                        int imgHeight = level * ledLightImageModel.lightHeightCapacity + backPoint.Y ;

                        Rectangle destRect = new Rectangle(backPoint , new Size(levelForeground.Width, imgHeight));
                        Rectangle srcRect = new Rectangle(new Point(0,0), destRect.Size);
                        g.DrawImage(levelForeground, destRect, srcRect, GraphicsUnit.Pixel);
                    }

                    if (isShowPeak && peakLevel > currLevel && peakLevel > minLevel)
                    {
                        // The peak light index is zero-based: with range 0..12, a peakLevel of 5
                        // selects light 4, read from source row 4 * lightHeightCapacity and drawn
                        // that far below firstLightYOffset.
                        int imgIndex = peakLevel - minLevel - 1;
                        int srcY = imgIndex * ledLightImageModel.lightHeightCapacity;
                        int destY = srcY + backPoint.Y;

                        Point p = new Point(backPoint.X, destY);
                        Rectangle destPeakRect = new Rectangle(p, ledLightImageModel.lightSize);
                        Rectangle srcPeakRect = new Rectangle(new Point(0, srcY), ledLightImageModel.lightSize);

                        g.DrawImage(levelForeground, destPeakRect, srcPeakRect, GraphicsUnit.Pixel);
                    }
                }
            }

            g.ResetTransform();
        }
    }
}
