/*
 * Horizontal volume slider bound to a ShortParam: moving it writes the new value into the param,
 * and a fill image is clipped to the value's share of its width and drawn beneath the thumb.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    public class EasyModeVolumeSlider : HSlider
    {
        public Point foreImageLocation { get; set; }

        public Image foregroundNormal { get; set; }
        public Image foregroundDisabled { get; set; }

        private ShortParam volumeParam;

        public EasyModeVolumeSlider()
        {
            // Moving the slider writes its value to the param bound by Init.
            ValueChanged += (sender, e) => { if (volumeParam != null) volumeParam.v = v; };
        }

        public void Init(ShortParam volumeParam_)
        {
            volumeParam = volumeParam_;
            // The base Init loads the value through initV, which raises no ValueChanged, so
            // binding does not write back into the param.
            this.Init(volumeParam_.max, volumeParam_.v);
            UpdateThumbPos();
        }

        protected override void PaintForeground(Graphics g)
        {
            // The disabled image has no fallback; if it is null, a disabled slider shows no fill.
            Image foreImage = Enabled ? this.foregroundNormal : this.foregroundDisabled;

            if (foreImage != null)
            {
                if (v > 0 && this.maximum >= v)
                {
                    // Example: v 30 of maximum 100 over a 200-pixel image copies the left 60
                    // pixels.
                    int srcWidth = (int)Math.Round(((float)v / (float)this.maximum) * foreImage.Width, 0, MidpointRounding.AwayFromZero);
 
                    Rectangle srRect = new Rectangle(new Point(0, 0), new Size(srcWidth, foreImage.Height));
                    Rectangle dsRect = new Rectangle(foreImageLocation, srRect.Size);

                    g.DrawImage(foreImage, dsRect, srRect, GraphicsUnit.Pixel);
                }
            }

            // The base call runs last so the thumb is painted on top of the fill.
            base.PaintForeground(g);
        }
    }
}
