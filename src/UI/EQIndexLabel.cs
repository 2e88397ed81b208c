/*
 * Holds the state of one numbered index badge and draws it. The badge is a background image picked
 * by isActive, with the one-based index number centred over that image. The constructor sets the
 * position to (6, 6), the size to 28 by 23 and the active text colour to white. The text box takes
 * the image's size rather than labelSize, which only feeds labelRect.
 */
using System.Drawing;
using GARDENIA.UI.Utility;

namespace GARDENIA.UI
{
    public class EQIndexLabel
    {
        #region field

        /// <summary>
        /// Loaded once and shared by every instance, and drawn whenever the label is inactive.
        /// </summary>
        private static readonly Image normalBackground = GARDENIA.Properties.Resources.EQ_index_back_normal;

        private static readonly Point DefLabelLeftTop = new Point(6, 6);
        private static readonly Size  DefLabelSize     = new Size(28, 23);
        
        private static readonly Color NormalForeColor = Color.White;
        private static readonly Color  DefForeColor    = Color.White;

        private bool _isActive = false;

        #endregion
        #region property

        /// <summary>
        /// Drawn while isActive is set. If it is null then, nothing is painted at all.
        /// </summary>
        public Image activeBackground { get; set; }

        private Point _labelLeftTop = new Point();
        public Point labelLeftTop
        {
            get { return _labelLeftTop; }
            set { _labelLeftTop = value; }
        }

        private Size _labelSize = new Size();
        public Size labelSize
        {
            get { return _labelSize; }
            set { _labelSize = value; }
        }

        public Rectangle labelRect
        {
            get
            {
                return new Rectangle(labelLeftTop, labelSize);
            }
        }

        public Color activeColor { get; set; }

        /// <summary>
        /// Zero-based and painted as index + 1, so an index of 0 shows "1".
        /// </summary>
        public short index { get; set; }

        public bool isActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
            }
        }

        #endregion

        public EQIndexLabel()
        {
            labelLeftTop = DefLabelLeftTop;
            labelSize = DefLabelSize;
            activeColor = DefForeColor;
        }

        public void PaintIndexLabel(Graphics g)
        {
            Image img = _isActive ? activeBackground : normalBackground;
            
            if (img == null)
            {
                // Returning here also skips the number, so a badge never shows text without its
                // image.
                return;
            }

            Rectangle imgLoc = new Rectangle(0, 0, img.Width, img.Height);
            // Starts at labelLeftTop with the image's dimensions, so the number centres over the
            // drawn image and not over labelSize.
            Rectangle textLoc = new Rectangle(labelLeftTop, imgLoc.Size);

            GDIHelper.QuickDrawImage(g, labelLeftTop, img);

            // Only an active label uses the configurable colour, while inactive text is always
            // white.
            Color foreColor = _isActive ? activeColor : NormalForeColor;
        
            TextRenderHelper.RenderText(g, (index + 1).ToString(), FontHelper.CreateFont12(), textLoc, foreColor, ContentAlignment.MiddleCenter);
        }
    }
}
