/*
 * Base for controls that are drawn onto a shared Graphics rather than owning a window. It holds
 * position, size, text, font and a visibility flag, and subclasses draw through OnPaint(Graphics),
 * which does nothing here.
 */
using System.Drawing;

namespace GARDENIA.UI.Controls
{
    public class DUIControlBase
    {
        /// <summary>
        /// Returns Location unless a subclass overrides it.
        /// </summary>
        public virtual Point absoluteLocation
        { 
            get { return this.Location; }
        }

        public Point Location
        {
            get;
            set;
        }

        public virtual Size Size
        {
            get;
            set;
        }

        public int Width
        {
            get
            {
                return this.Size.Width;
            }
        }

        public int Height
        {
            get
            {
                return this.Size.Height;
            }
        }

        public string Text
        {
            get;
            set;
        }

        public Font Font
        {
            get;
            set;
        }

        public Color BackColor
        {
            get;
            set;
        }

        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Built from Location and Size, so it sits in the host's coordinates, not at 0,0 as a
        /// WinForms ClientRectangle does.
        /// </summary>
        public virtual Rectangle ClientRectangle
        {
            get
            {
                return new Rectangle(this.Location, this.Size);
            }
        }

        public virtual void OnPaint(Graphics g)
        {
        }
    }
}
