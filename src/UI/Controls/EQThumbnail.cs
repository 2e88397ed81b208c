/*
 * A button-derived control, 86 by 42 pixels by default, that paints a rounded background shaded by
 * the button's current state, then a border, an optional faint "EQ" caption, and finally a
 * thumbnail drawn by a bound module. BindingModule supplies that module, and until it is called
 * PaintForeground draws nothing. The background colours are chosen in PaintBackground from the
 * inherited state field, so hover and press changes in the base class change the shading.
 */
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Utility;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using GARDENIA.Common;

namespace GARDENIA.UI.Controls
{
    public class EQThumbnail : MButton
    {
        #region const

        /// <summary>
        /// Init applies this after InitializeComponent, so each new thumbnail starts at 86 by 42
        /// pixels.
        /// </summary>
        private static readonly Size  DefSize          = new Size(86, 42);

        private const string eq = "EQ";
        #endregion

        #region field

        /// <summary>
        /// Set only by BindingModule; while null, PaintForeground leaves just the background
        /// visible.
        /// </summary>
        private ModuleBase module;

        private System.ComponentModel.IContainer components;

        #endregion

        #region property

        /// <summary>
        /// When true, PaintBackground draws the "EQ" caption in ForeColor at alpha 64 of 255, under
        /// whatever the module paints on top.
        /// </summary>
        public bool isShowBackEQLabel { get; set; }
     
        #endregion
        
        public EQThumbnail()
        {
            InitializeComponent();

            // Runs after the designer container exists, then sets the size and one border colour
            // per button state.
            Init();
        }

        private void Init()
        {
            Size = DefSize;

            NormalBorderColor  = Color.FromArgb(168, 168, 168);
            HoverBorderColor   = Color.FromArgb(192, 192, 192);
            PressedBorderColor = Color.FromArgb(128, 128, 128);
        }

        public void BindingModule(ModuleBase module_)
        {
            module = module_;
            // Asks the module to prepare its thumbnail graphic at bind time, because
            // PaintForeground later draws through module.eqGraphic.
            module.InitEQThumbnailGraphic();
        }

        protected override void PaintBackground(Graphics g)
        {
            // One rounded path built from the control bounds and the inherited radius serves both
            // the fill and the border, and it is disposed at the end of the method.
            GraphicsPath gp = RoundRectangle.CreateRoundedRectPath(this, _radius);

            Color colorLow  = normalBackColor1;
            Color colorHigh = normalBackColor2;

            // Any state other than Hover or Pressed keeps the normal pair.
            switch (state)
            {
                case MButtonState.Hover:
                    colorLow  = hoverBackColor1;
                    colorHigh = hoverBackColor2;
                    break;
                case MButtonState.Pressed:
                    colorLow  = pressedBackColor1;
                    colorHigh = pressedBackColor2;
                    break;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, colorLow, colorHigh, LinearGradientMode.Vertical))
            {
                brush.SetSigmaBellShape(0.5f);

                ColorBlend cb = new ColorBlend(3);
                cb.Colors    = new Color[]{ colorLow, colorHigh, colorLow };
                // The stops run colorLow at the top, colorHigh at zerodBPosition and colorLow
                // again at the bottom. With the default 0.35 and a height of 42, the lightest band
                // sits near y = 14.7.
                cb.Positions = new float[]{ 0.0f,  zerodBPosition,     1.0f };

                brush.InterpolationColors = cb;

                // fill background.
                g.FillPath(brush, gp);
            }

            // draw border.
            GDIHelper.DrawPath(g, BorderColor, gp, _borderWidth, true);


            if (isShowBackEQLabel)
            {
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                
                using( Brush labelBrush = new SolidBrush(Color.FromArgb(64, ForeColor)) )
                {
                    Rectangle rect = this.ClientRectangle;
                    // Moves the caption rectangle up 2 pixels, so the centred text sits slightly
                    // above the middle.
                    rect.Y = rect.Y - 2;

                    g.DrawString(eq, Font, labelBrush, rect, new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                }

                // Restores the default hint so that later drawing on the same Graphics does not
                // keep ClearType grid fitting.
                g.TextRenderingHint = TextRenderingHint.SystemDefault;
            }

            gp.Dispose();
        }

        protected override void PaintForeground(Graphics g)
        {
            // Both checks are needed, because either an unbound module or a module without
            // eqGraphic leaves only the background.
            if (module != null && module.eqGraphic != null)
            {
                module.eqGraphic.PaintThumbnail(g);
            }
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal, and the base class is
        /// disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        #endregion

        private Color normalBackColor1 = Color.FromArgb(48, 48, 48);
        private Color normalBackColor2 = Color.FromArgb(64, 64, 64);
        private Color hoverBackColor1  = Color.FromArgb(72, 72, 72);
        private Color hoverBackColor2  = Color.FromArgb(88, 88, 88);
        private Color pressedBackColor1 = Color.FromArgb(36, 36, 36);
        private Color pressedBackColor2 = Color.FromArgb(56, 56, 56);

        /// <summary>
        /// Relative vertical position, from 0 at the top to 1 at the bottom, of the middle gradient
        /// stop.
        /// </summary>
        private float  zerodBPosition = 0.35f;
    }
}
