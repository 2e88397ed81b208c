using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    // A ComboBox whose drop-down button is repainted in DropDownBtnColor with an ArrowColor arrow.
    public class gtComboBox : ComboBox
    {
        private const int WM_PAINT = 0x000F;

        public Color ArrowColor { get; set; } = Color.Gray;

        public Color DropDownBtnColor { get; set; } = Color.White;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                int w = SystemInformation.VerticalScrollBarWidth;
                Rectangle btn = new Rectangle(Width - w - 1, 1, w, Height - 2);
                Point c = new Point(btn.X + btn.Width / 2, btn.Y + btn.Height / 2);
                using (Graphics g = CreateGraphics())
                using (Brush back = new SolidBrush(DropDownBtnColor))
                using (Brush arrow = new SolidBrush(ArrowColor))
                {
                    g.FillRectangle(back, btn);
                    g.FillPolygon(arrow, new[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) });
                }
            }
        }
    }
}
