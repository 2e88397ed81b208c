using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    // A Label whose alignment sets the horizontal text alignment, vertically centred.
    public class gtLabel : Label
    {
        public enum AlignMent
        {
            Left,
            Center,
            Right
        }

        private AlignMent _alignment;

        public gtLabel()
        {
            alignment = AlignMent.Left;
        }

        public AlignMent alignment
        {
            get { return _alignment; }
            set
            {
                _alignment = value;
                TextAlign = value == AlignMent.Left ? ContentAlignment.MiddleLeft
                    : value == AlignMent.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
            }
        }

        public void UpdateDisplay()
        {
            Invalidate();
            Update();
        }
    }
}
