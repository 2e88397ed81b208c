/*
 * Draws a lightweight text label straight onto a host Graphics. It paints an optional rounded
 * background and border, then wraps and aligns Text within ClientRectangle. Changing a property
 * doesn't repaint anything: the host must call OnPaint again. Create copies a label's look from an
 * MLabel.
 */
using GARDENIA.UI.Utility;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    public class DUILabel : DUIControlBase
    {
        #region Variable

        /// <summary>
        /// Centred both ways by default.
        /// </summary>
        private ContentAlignment alignment = ContentAlignment.MiddleCenter;

        /// <summary>
        /// The border is off by default, and it is drawn only while ShowBackground is also true.
        /// </summary>
        protected bool _showBorder = false;
        protected Color _borderColor = Color.FromArgb(47, 100, 189);
        protected Color _fillColor = Color.FromArgb(48, 48, 48);

        protected Color _foreColor = Color.FromArgb(224, 224, 224);
        /// <summary>
        /// Corner radius passed to RoundRectangle when the background path is built.
        /// </summary>
        protected int _radius = 16;
        protected float _borderWidth = 1;

        protected string _text = string.Empty;
        protected bool _showText = true;

        /// <summary>
        /// False by default, so a new label draws only its text.
        /// </summary>
        private bool showBackground = false;

        #endregion


        #region Attribute

        public ContentAlignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }


        public bool ShowBackground
        {
            get
            {
                return this.showBackground;
            }
            set
            {
                if (this.showBackground != value)
                {
                    this.showBackground = value;
                }
            }
        }

        public bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                if (_showBorder != value)
                {
                    _showBorder = value;
                }
            }
        }

        public Color ForeColor
        {
            get
            {
                return _foreColor;
            }
            set
            {
                _foreColor = value;
            }
        }

        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        public Color FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                _fillColor = value;
            }
        }

        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        public float BorderWidth
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                _borderWidth = value;
            }
        }

        #endregion


        #region Function

        /// <summary>
        /// Drawing happens in two stages, background and then text, so the text always lies on top
        /// of the fill and border.
        /// </summary>
        public override void OnPaint(Graphics g)
        {
            if (this.showBackground)
            {
                // The path covers ClientRectangle, that is Location plus Size in host coordinates,
                // with corners rounded by _radius.
                GraphicsPath backgroundGraphicsPath = RoundRectangle.CreateRoundedRectPath(ClientRectangle, _radius);
                GDIHelper.FillPath(g, _fillColor, backgroundGraphicsPath, true);
                // The border strokes the same path as the fill, so it follows the rounded outline
                // exactly.
                if (_showBorder)
                {
                    GDIHelper.DrawPath(g, _borderColor, backgroundGraphicsPath, _borderWidth, true);
                }
            }

            // An empty Text or a null Font skips the text stage. Any background has already been
            // drawn.
            if (!string.IsNullOrEmpty(this.Text) && this.Font != null)
            {
                // These base flags wrap long text at word breaks. With no further flag, text sits
                // top-left, so the TopLeft case adds nothing.
                TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
                // Each alignment adds horizontal and vertical flags. For example, MiddleRight adds
                // Right and VerticalCenter, and BottomCenter adds Bottom and HorizontalCenter. A
                // value outside these nine cases keeps the top-left placement.
                switch (this.alignment)
                {
                    case ContentAlignment.TopLeft:
                        flags = flags;
                        break;
                    case ContentAlignment.TopCenter:
                        flags |= TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.TopRight:
                        flags |= TextFormatFlags.Right;
                        break;
                    case ContentAlignment.MiddleLeft:
                        flags |= TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleCenter:
                        flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.MiddleRight:
                        flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.BottomLeft:
                        flags |= TextFormatFlags.Bottom;
                        break;
                    case ContentAlignment.BottomCenter:
                        flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.BottomRight:
                        flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                        break;
                }
                // Draws with this label's ForeColor into the same rectangle the background used.
                TextRenderer.DrawText(g, this.Text, this.Font, ClientRectangle, this.ForeColor, flags);
            }
        }

        /// <summary>
        /// Visible comes from the parameter, not from the MLabel. Radius and BorderWidth are not
        /// copied, so the label keeps their defaults of 16 and 1.
        /// </summary>
        public static DUILabel Create(MLabel label, bool Visible = true)
        {
            return new DUILabel
            {
                Location = label.Location,
                Size = label.Size,
                Font = label.Font,
                Text = label.Text,
                ForeColor = label.ForeColor,
                Alignment = label.Alignment,
                ShowBackground = label.ShowBackground,
                ShowBorder = label.ShowBorder,
                BorderColor = label.BorderColor,
                FillColor = label.FillColor,
                Visible = Visible
            };
        }

        #endregion
    }
}
