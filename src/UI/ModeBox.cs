/*
 * A radio-button style box that paints an index label above its main text, both centered, and adds
 * a lock image when it is checked and marked as private data. The layout comes from three
 * rectangles set by the owner, and an empty rectangle turns off that piece of text.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GARDENIA.UI
{
    [ToolboxBitmap(typeof(RadioButton))]
    public class ModeBox : gtRadioButton
    {
        public string indexLabel { get; set; }

        /// <summary>
        /// Together with isChecked and a non-null lockSymbol, this decides whether the lock image
        /// is drawn.
        /// </summary>
        public bool dataIsPrivate { get; set; }

        public Image lockSymbol { get; set; }

        public Rectangle indexRect { get { return _indexRect; } set { _indexRect = value; } }

        public Rectangle textRect { get { return _textRect; } set { _textRect = value; } }

        public Rectangle lockRect { get { return _lockRect; } set { _lockRect = value; } }

        [Localizable(true)]
        public Font indexFont { get; set; }


        /// <summary>
        /// Default layout: a 200 px wide index band over the top 25 px, a text band below it from
        /// 25 to 67, and a 24 px lock square in the top-left corner over the index band.
        /// </summary>
        public Rectangle _indexRect = new Rectangle(0, 0, 200, 25);
        public Rectangle _textRect = new Rectangle(0, 25, 200, 42);
        public Rectangle _lockRect = new Rectangle(0,0,24,24);

        public ModeBox()
            : base()
        {
            // Turns off the base isAutoCheck and userGDIPaint flags.
            isAutoCheck = false;
            userGDIPaint = false;
        }

        /// <summary>
        /// Checked and unchecked boxes draw the index label and text the same way; checking adds
        /// only the lock symbol, drawn first so the text paints over it. Text turns silver when the
        /// box is disabled.
        /// </summary>
        protected override void PaintForeground(Graphics g)
        {
            if (isChecked)
            {
                if (dataIsPrivate && lockSymbol != null)
                {
                    // The whole lock image is scaled into lockRect, which, unlike the text
                    // rectangles, is not tested for emptiness.
                    Rectangle srcRect = new Rectangle(new Point(0, 0), lockSymbol.Size);
                    g.DrawImage(lockSymbol, lockRect, srcRect, GraphicsUnit.Pixel);
                }

                // indexLabel may be null or empty, in which case no index label is drawn.
                if (!_indexRect.IsEmpty && indexFont != null && !string.IsNullOrEmpty(indexLabel))
                {
                    TextRenderer.DrawText(g, indexLabel, indexFont, indexRect,
                       Enabled ? ForeColor : Color.Silver, TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
                }

                if (!_textRect.IsEmpty)
                {
                    TextRenderer.DrawText(g, Text, Font, _textRect,
                        Enabled ? ForeColor : Color.Silver, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
            else
            {
                if (!_indexRect.IsEmpty && indexFont != null && !string.IsNullOrEmpty(indexLabel))
                {
                    TextRenderer.DrawText(g, indexLabel, indexFont, indexRect,
                       Enabled ? ForeColor : Color.Silver, TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
                }

                if (!_textRect.IsEmpty)
                {
                    TextRenderer.DrawText(g, Text, Font, _textRect,
                        Enabled ? ForeColor : Color.Silver, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }


}
