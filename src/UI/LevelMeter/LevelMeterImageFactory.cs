/*
 * Builds the bitmaps a level meter is drawn from: a single-colour lamp background, gradient-filled
 * lamp foregrounds for level and limiter meters, and tick scales with numeric labels. The lamp
 * images take their size and lamp rectangles from LevelMeterLEDLightImageModel, so background and
 * foreground have the same lamp shapes and line up pixel for pixel. Tick images are sized from the
 * tick models. Each method returns a new Bitmap that the caller owns, and each releases its own
 * drawing objects before returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GARDENIA.UI.LevelMeter
{
    public class LevelMeterImageFactory
    {
        /// <summary>
        /// Shared label font for both tick builders, sized in pixels rather than points.
        /// </summary>
        public static Font labelFont = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Pixel);

        public static Image CreateLevelMeterBackground(
            Color color,
            LevelMeterLEDLightImageModel levelMeterImageModel)
        {
            int width = levelMeterImageModel.lightWidth;
            int height = levelMeterImageModel.totalHeight;
            Bitmap image = new Bitmap(width, height);
            using (SolidBrush brush = new SolidBrush(color))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    UI.Utility.GDIHelper.SetHighQuality(g);
                    // Each lamp is a rounded rectangle with a 2-pixel corner radius. Pixels
                    // between lamps keep the new bitmap's transparent fill, so whatever lies
                    // beneath shows through the gaps.
                    for (int i = 0; i < levelMeterImageModel.lightCount; i++)
                    {
                        Rectangle rect = levelMeterImageModel.GetRect(i);
                        GraphicsPath path = GARDENIA.UI.Utility.RoundRectangle.CreateRoundedRectPath(rect, 2);
                        g.FillPath(brush, path);
                        path.Dispose();

                    }
                    // Quality is reset to default before the Graphics is disposed, pairing with
                    // SetHighQuality above.
                    UI.Utility.GDIHelper.SetDefaultQuality(g);
                }
            }

            return image;
        }

        public static Image CreateLevelMeterForeground(
            LevelMeterLEDLightImageModel levelMeterImageModel)
        {
            int width = levelMeterImageModel.lightWidth;
            int height = levelMeterImageModel.totalHeight;
            Bitmap image = new Bitmap(width, height);
            Rectangle rect = new Rectangle(Point.Empty, image.Size);

            // gradient param
            Color minColor = Color.FromArgb(255, 0, 0);
            Color maxColor = Color.FromArgb(0, 129, 0);
            Color color0 = Color.FromArgb(255, 0, 0);
            Color color1 = Color.FromArgb(255, 125, 0);
            Color color2 = Color.FromArgb(255, 252, 0);
            Color color3 = Color.FromArgb(64, 216, 0);
            Color color4 = Color.FromArgb(0, 160, 0);

            using (Graphics g = Graphics.FromImage(image))
            {
                // The gradient spans the whole image rather than each lamp, so a lamp's colour
                // depends on its height in the strip. Vertical mode runs from the top edge to the
                // bottom edge.
                using (LinearGradientBrush brush = new LinearGradientBrush(
                    rect, minColor, maxColor, LinearGradientMode.Vertical))
                {

                    brush.SetSigmaBellShape(0.5f);
                    ColorBlend cb = new ColorBlend(3);
                    // Colour stops run from top to bottom: red across the first 4 percent, orange
                    // at 10, yellow at 20, light green at 30, green at 50 and a darker green at
                    // the bottom. Colors and Positions must have equal length for
                    // InterpolationColors to accept them.
                    cb.Colors = new Color[] 
                    {
                        minColor,
                        color0,
                        color1,
                        color2,
                        color3,
                        color4,
                        maxColor,
                    };
                    cb.Positions = new float[] {
                        0.0f,
                        0.04f,
                        0.10f,
                        0.20f,
                        0.30f,
                        0.50f,
                        1.0f,
                    };
                    brush.InterpolationColors = cb;

                    UI.Utility.GDIHelper.SetHighQuality(g);
                    // Lamps are filled through the shared gradient brush one path at a time, and
                    // each path is disposed after use.
                    for (int i = 0; i < levelMeterImageModel.lightCount; i++)
                    {
                        Rectangle lightRect = levelMeterImageModel.GetRect(i);
                        GraphicsPath path = GARDENIA.UI.Utility.RoundRectangle.CreateRoundedRectPath(lightRect, 2);
                        g.FillPath(brush, path);
                        path.Dispose();
                    }
                    UI.Utility.GDIHelper.SetDefaultQuality(g);
                }
            }

            return image;
        }

        public static Image CreateLimiterMeterForeground(
            LevelMeterLEDLightImageModel levelMeterImageModel)
        {
            int width = levelMeterImageModel.lightWidth;
            int height = levelMeterImageModel.totalHeight;
            
            Bitmap image = new Bitmap(width, height);
            Rectangle rect = new Rectangle(Point.Empty, image.Size);

            // gradient param
            Color minColor = Color.FromArgb(255, 255, 0);
            Color maxColor = Color.FromArgb(255, 0, 0);
            Color color0 = Color.FromArgb(255, 128, 0);
            Color color1 = Color.FromArgb(255, 64, 0);
            Color color2 = Color.FromArgb(255, 32, 0);

            using (Graphics g = Graphics.FromImage(image))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(
                    rect, minColor, maxColor, LinearGradientMode.Vertical))
                {

                    brush.SetSigmaBellShape(0.5f);
                    ColorBlend cb = new ColorBlend(3);
                    // Same layout as the level foreground but with a yellow-to-red ramp: yellow at
                    // the top, three orange-red stops at quarter steps, and pure red at the
                    // bottom.
                    cb.Colors = new Color[] 
                    {
                        minColor,
                        color0,
                        color1,
                        color2,
                        maxColor,
                    };
                    cb.Positions = new float[] {
                        0.0f,
                        0.25f,
                        0.50f,
                        0.75f,
                        1.0f,
                    };
                    brush.InterpolationColors = cb;

                    UI.Utility.GDIHelper.SetHighQuality(g);
                    for (int i = 0; i < levelMeterImageModel.lightCount; i++)
                    {
                        Rectangle lightRect = levelMeterImageModel.GetRect(i);
                        GraphicsPath path = GARDENIA.UI.Utility.RoundRectangle.CreateRoundedRectPath(lightRect, 2);
                        g.FillPath(brush, path);
                        path.Dispose();
                    }
                    UI.Utility.GDIHelper.SetDefaultQuality(g);
                }
            }

            return image;
        }

        public static Image CreateLevelMeterTicks(
            Color color,
            LevelMeterTicksModel ticksModel)
        {
            // A missing model or tick list gives null instead of an image. A non-null list must
            // hold at least one value and is read as ascending, with the first entry lowest and
            // the last highest.
            if (ticksModel == null || ticksModel.tickList == null)  return null;

            int width = ticksModel.width;
            int minTick = ticksModel.tickList[0];
            int maxTick = ticksModel.tickList[ticksModel.tickList.Length - 1];
            int ticksCount = maxTick - minTick;
            // One row per integer value plus one spare row. Example: a list from -36 to 0 with
            // spacing 9 and offset 4 gives 36 steps and a height of 4 + 9 * 37 = 337 pixels.
            int totalHeight = ticksModel.firstTickOffset + ticksModel.tickSpacing * (ticksCount + 1);
            Bitmap image = new Bitmap(width, totalHeight);

            using (Pen pen = new Pen(color))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                        for (int i = maxTick; i >= minTick; i--)
                        {
                            // The highest value sits at the top: in that example, 0 lands at y 4
                            // and -36 at y 4 + 36 * 9 = 328.
                            int y = ticksModel.firstTickOffset + (maxTick - i) * ticksModel.tickSpacing;
                            Point p1, p2;
                            // Every integer gets a short tick. Values found in tickList get a long
                            // tick and a label, and 0 is labelled 0dBu.
                            bool isLarge = new List<int>(ticksModel.tickList).Contains(i);
                            if (ticksModel.tickStyle == LevelMeterTickStyle.Right)
                            {
                                p2 = new Point(ticksModel.width, y);
                                // Right style draws ticks against the right edge, largeTickWidth
                                // or smallTickWidth long. The label is right-aligned so its right
                                // edge sits one pixel past the tick's left end.
                                p1 = new Point(
                                    isLarge ? ticksModel.width - ticksModel.largeTickWidth
                                    : ticksModel.width - ticksModel.smallTickWidth, y);
                                if (isLarge)
                                {
                                    string label = i.ToString(); 
                                    if (i == 0)
                                    {
                                        label += "dBu";
                                    }
                                    Size size = TextRenderer.MeasureText(label, labelFont);
                                    TextRenderer.DrawText(g, label, labelFont,
                                        new Point(p1.X - size.Width + 1, p1.Y), color, TextFormatFlags.VerticalCenter);
                                }
                            }
                            else
                            {
                                // Left style starts ticks at x 0 and draws the label from the
                                // tick's right end.
                                p1 = new Point(0, y);
                                p2 = new Point(
                                    isLarge ? ticksModel.largeTickWidth : ticksModel.smallTickWidth, y);

                                if (isLarge)
                                {
                                    string label = i.ToString();
                                    if (i == 0)
                                    {
                                        label += "dBu";
                                    }
                                    TextRenderer.DrawText(g, label, labelFont, p2,
                                        color, TextFormatFlags.VerticalCenter);
                                }
                            }
                            g.DrawLine(pen, p1, p2);
                        }
                    }
                }
            }
            return image;
        }

        public static Image CreateLimiterMeterTicks(
    Color color,
    DynamicMeterTicksModel ticksModel)
        {
            int width = ticksModel.width;
            // The height comes straight from tickCount, with one spare step as in
            // CreateLevelMeterTicks.
            int totalHeight = ticksModel.firstTickOffset + ticksModel.tickSpacing * (ticksModel.tickCount + 1);
            Bitmap image = new Bitmap(width, totalHeight);

            using (Pen pen = new Pen(color))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                        // Ticks run from 0 at the top downward. Each label is the tick index
                        // itself, so values grow down the scale: tickCount 20 with largeTickStep 5
                        // labels rows 0dB, 5, 10, 15 and 20.
                        for (int i = 0; i <= ticksModel.tickCount; i ++) 
                        {
                            int y = ticksModel.firstTickOffset + i * ticksModel.tickSpacing;
                            Point p1, p2;
                            // largeTickStep must not be zero, since it is used as a modulus.
                            bool isLarge = (i % ticksModel.largeTickStep == 0);
                            int tickLevel = i;
                            if (ticksModel.tickStyle == LevelMeterTickStyle.Right)
                            {
                                p2 = new Point(ticksModel.width, y);
                                p1 = new Point(
                                    isLarge ? ticksModel.width - ticksModel.largeTickWidth
                                    : ticksModel.width - ticksModel.smallTickWidth, y);
                                if (isLarge)
                                {
                                    string label = tickLevel.ToString();
                                    if (tickLevel == 0)
                                    {
                                        label += "dB";
                                    }
                                    // Right-style labels are centred on the tick's left end
                                    // instead of being set beside it.
                                    TextRenderer.DrawText(g, label, labelFont,
                                        p1, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                                }
                            }
                            else
                            {
                                p1 = new Point(0, y);
                                p2 = new Point(
                                    isLarge ? ticksModel.largeTickWidth : ticksModel.smallTickWidth, y);

                                if (isLarge)
                                {
                                    string label = tickLevel.ToString();
                                    if (tickLevel == 0)
                                    {
                                        label += "dB";
                                    }
                                    TextRenderer.DrawText(g, label, labelFont, p2,
                                        color, TextFormatFlags.VerticalCenter);
                                }
                            }
                            g.DrawLine(pen, p1, p2);
                        }
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Draws a black rounded rectangle with a white outline. The shape is placed at rect's X
        /// and Y inside a bitmap sized only by rect's width and height.
        /// </summary>
        public static Image CreateTest(Rectangle rect, int radius)
        {
            Bitmap image = new Bitmap(rect.Width, rect.Height);

            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                using (Pen pen = new Pen(Color.White))
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        GraphicsPath path = GARDENIA.UI.Utility.RoundRectangle.CreateRoundedRectPath(rect, radius);
                        GARDENIA.UI.Utility.GDIHelper.SetHighQuality(g);
                        g.FillPath(brush, path);
                        g.DrawPath(pen, path);
                        GARDENIA.UI.Utility.GDIHelper.SetDefaultQuality(g);
                        path.Dispose();
                    }
                }
            }

            return image;
        }

        /// <summary>
        /// Linear scan that returns true on the first equal element; an empty array gives false.
        /// </summary>
        public static bool IntArrayContains(int[] arr, int v)
        {
            foreach (int i in arr)
            {
                if (i == v) return true;
            }
            return false;
        }
    }
}
