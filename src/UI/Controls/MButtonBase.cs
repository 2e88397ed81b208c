/*
 * Base for the clickable buttons. It turns mouse enter, down, up and leave into a Normal, Hover or
 * Pressed state and repaints at once through UpdateUI after each change. Painting fills and
 * borders a rounded path with the subclass's state-dependent FillColor and BorderColor, then
 * centres Text in TextRectangle using TextColor. Subclasses supply the three colour getters.
 */
using GARDENIA.UI.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    public abstract class MButtonBase : MControl
    {
        #region Variable

        /// <summary>
        /// Subclasses can read the state, but only the mouse handlers here change it.
        /// </summary>
        protected MButtonState state { get; private set; }
        /// <summary>
        /// Set on enter and cleared on leave. It lets OnMouseUp ignore a release after the pointer
        /// has left.
        /// </summary>
        private bool _mouseIsIn = false;

        protected bool _showText = true;


        #endregion


        #region Attribute

        /// <summary>
        /// Unlike the colour setters, this one repaints, but only when the value actually changes.
        /// </summary>
        public bool ShowText
        {
            get
            {
                return _showText;
            }
            set
            {
                if (_showText != value)
                {
                    _showText = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Defaults to the whole client area. A subclass can override it to move or shrink the text
        /// area.
        /// </summary>
        public virtual Rectangle TextRectangle
        {
            get
            {
                return ClientRectangle;
            }
        }

        /// <summary>
        /// This is FillColor with a capital F, separate from MControl's fillColor. It is the one
        /// the background painting here uses.
        /// </summary>
        public abstract Color FillColor
        {
            get;
        }

        public abstract Color TextColor
        {
            get;
        }

        #endregion


        #region Constructor

        public MButtonBase() : base()
        {
            state = MButtonState.Normal;
        }

        private void Init()
        {
            SetStyle(ControlStyles.StandardDoubleClick, false);
        }

        #endregion


        #region Function

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseIsIn = true;
            // UpdateUI runs Invalidate and then Update, so the hover colour appears before this
            // handler returns.
            state = MButtonState.Hover;
            this.UpdateUI();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only the left button presses the button. The other buttons keep the current state.
            if (e.Button == MouseButtons.Left)
            {
                state = MButtonState.Pressed;
                this.UpdateUI();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Once the pointer has left, OnMouseLeave has already set Normal, so nothing more is
            // done.
            if(!_mouseIsIn)
            {
                return;
            }

            // A release inside the client area returns to Hover. A release outside it, while
            // _mouseIsIn is still true, returns to Normal.
            if (this.ClientRectangle.Contains(e.Location))
            {
                state = MButtonState.Hover;
            }
            else
            {
                state = MButtonState.Normal;
            }
            this.UpdateUI();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseIsIn = false;
            state = MButtonState.Normal;
            this.UpdateUI();
        }

        /// <summary>
        /// Unlike MControl's version, this always fills, and the border is only an optional extra.
        /// </summary>
        protected override void PaintBackground(Graphics g)
        {
            if (Visible)
            {
                GraphicsPath buttonGraphicsPath = RoundRectangle.CreateRoundedRectPath(this, _radius);
                GDIHelper.FillPath(g, this.FillColor, buttonGraphicsPath, true);

                if (_showBorder)
                {
                    GDIHelper.DrawPath(g, this.BorderColor, buttonGraphicsPath, _borderWidth, true);
                }
                // The path is built for every paint and disposed here once it has been drawn.
                buttonGraphicsPath.Dispose();
            }


        }

        protected override void PaintForeground(Graphics g)
        {
            if (Visible)
            {
                if (_showText)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // Text is centred both ways and is not wrapped.
                        TextRenderer.DrawText(g, this.Text, this.Font, TextRectangle, this.TextColor,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                }
            }

        }

        #endregion
    }
}
