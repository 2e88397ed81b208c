/*
 * A control that covers whatever lies behind it with its BackColor at adjustable opacity. The
 * Opaque style stops the base class from painting a background, and CreateParams adds an extended
 * window style when the handle is created. As a result, the translucent fill in OnPaint is the
 * control's only painting.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GARDENIA.UI
{
    public class MaskLayer : Control
    {
        private IContainer components;
        /// <summary>
        /// Opacity of the fill, from 0 to 255; 192 by default.
        /// </summary>
        private int alpha = 192;
        public MaskLayer()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.Opaque, true);
            this.CreateControl();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Color c = Color.FromArgb(alpha, this.BackColor);
            using (SolidBrush b = new SolidBrush(c))
            {
                e.Graphics.FillRectangle(b, 0, 0, Size.Width, Size.Height);
            }
            // In the designer, a black border inset by one pixel marks the control's bounds.
            if (!DesignMode)
            {
                using (Pen p = new Pen(c))
                {
                    e.Graphics.DrawRectangle(p, 0, 0, Width, Height);
                }
            }
            else
            {
                e.Graphics.DrawRectangle(Pens.Black, 1, 1, Width - 2, Height - 2);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams rv = base.CreateParams;
                rv.ExStyle |= 0x00000020;
                return rv;
            }
        }

        public int Alpha
        {
            get
            {
                return this.alpha;
            }
            set
            {
                // Out-of-range values are clamped, so 300 becomes 255 and -5 becomes 0; every set
                // repaints, even when the value is unchanged.
                if (value < 0)
                {
                    this.alpha = 0;
                }
                else if (value > 255)
                {
                    this.alpha = 255;
                }
                else
                {
                    this.alpha = value;
                }
                this.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
