/*
 * Draws an image at an offset from the control's Location, at the image's own pixel size, ignoring
 * Size.
 */
using System.Drawing;

namespace GARDENIA.UI.Controls
{
    public class DUIPicture : DUIControlBase
    {
        public Image background
        {
            get;
            set;
        }

        public Point topLeft
        {
            get;
            set;
        }

        public override void OnPaint(Graphics g)
        {
            // Shifts the origin so that topLeft is measured from Location.
            g.TranslateTransform(this.Location.X, (float)this.Location.Y);

            if (background != null)
            {
                // Source and target are the same size, so nothing is scaled. With Location (10,20)
                // and topLeft (5,5), the image's corner lands at (15,25).
                Rectangle imageRect = new Rectangle(topLeft, background.Size);
                Rectangle rect = new Rectangle(Point.Empty, background.Size);
                g.DrawImage(this.background, imageRect, rect, GraphicsUnit.Pixel);
            }

            // Returns the Graphics to the identity transform, not to any transform it had before
            // this call.
            g.ResetTransform();
        }
    }
}
