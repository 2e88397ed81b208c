/*
 * Radio button that paints its box image and its Text side by side, in the order chosen by
 * DisplayOrder. BoxText puts the box at the left edge and the text just after it; the other order
 * puts the text at the left edge and the box after the measured text width. Text is centred in a
 * rectangle as wide as the measured string and as tall as the control. It is drawn in ForeColor,
 * or LightGray when disabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    [ToolboxBitmap(typeof(RadioButton))]
    public class gtRadioButtonWithText : gtRadioButton
    {
        private DisplayOrder _DisplayOrder;
        [DefaultValue(DisplayOrder.BoxText)]
        [Browsable(true), Description("显示顺序")]
        public DisplayOrder DisplayOrder
        {
            get { return _DisplayOrder; }
            // Invalidate repaints so a new order appears at once.
            set { _DisplayOrder = value;
            Invalidate();
            }
        }

        /// <summary>
        /// Replaces the base radio-button painting entirely with DrawContent.
        /// </summary>
        protected override void PaintRadioButton(Graphics g)
        {
            DrawContent(g);
        }

        private void DrawContent(Graphics g)
        {
            if (_DisplayOrder == DisplayOrder.BoxText)
            {
               DrawBoxText(g);
            }
            else
            {
                DrawTextBox(g);
            }
        }


        private void DrawBoxText(Graphics g)
        {
            if (back != null)
            {
                //draw box
                Rectangle srcRect = new Rectangle(new Point(0, 0), back.Size);
                // The box is centred vertically and nudged down one pixel: a control 24 high with
                // a 16-pixel box gives y = 5.
                Rectangle desRect = new Rectangle(new Point(0, (this.Height - back.Height) / 2 + 1), srcRect.Size);

                g.DrawImage(this.back, desRect, srcRect, GraphicsUnit.Pixel);
            }

            //draw text
            Size strSize = Size.Ceiling(g.MeasureString(Text, this.Font));
            Color backColor = this.Enabled ? this.ForeColor : Color.LightGray;

            Rectangle textRect = new Rectangle(new Point(0, 0), new Size(strSize.Width, this.Height));
            if (this.back != null)
            {
                // The text starts one pixel past the box and one pixel down; with no box it starts
                // at the origin.
                textRect.Location = new Point(this.back.Width+1, 1);
            }

            TextRenderer.DrawText(g, this.Text, this.Font, textRect, backColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void DrawTextBox(Graphics g)
        {
            //draw text
            Size strSize = Size.Ceiling(g.MeasureString(Text,Font));
            Color backColor = this.Enabled ? this.ForeColor : Color.LightGray;

            Rectangle textRect=new Rectangle(new Point(0,0),new Size(strSize.Width,this.Height));
            TextRenderer.DrawText(g, this.Text, this.Font, textRect, backColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            //draw box
            if (this.back != null)
            {
               Rectangle desRect = new Rectangle(new Point(0, 0), back.Size);
               // Here the rectangle named srcRect is the destination, placed after the text and
               // centred vertically, and desRect is the source covering the whole box image,
               // matching the order in which DrawImage below takes them.
               Rectangle srcRect = new Rectangle(new Point(strSize.Width, (this.Height - back.Height) / 2 + 1), desRect.Size);

                g.DrawImage(this.back, srcRect, desRect, GraphicsUnit.Pixel);

            }
        }

    }
}
