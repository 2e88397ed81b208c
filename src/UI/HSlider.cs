/*
 * A horizontal slider control that draws a background image and a thumb image in place of standard
 * visuals, and holds a short value bounded above by upperLimit. The value maps linearly to a thumb
 * center X between thumbStartX and thumbEndX. UpdateThumbPos recomputes the cached thumb center
 * and draw position whenever the value or geometry changes, and painting and hit-testing both read
 * that cache. Pressing on the thumb starts a drag tracked by the state field, while a click beside
 * the thumb or a wheel step moves the value by one. Only the v setter raises ValueChanged.
 */
namespace GARDENIA.UI
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using GARDENIA.Core;

	[ToolboxItem(true)]
    public class HSlider : System.Windows.Forms.Control
    {
        /// <summary>
        /// Visual state of the thumb, used to pick its image; GetCurrThumbImage draws PressLeave,
        /// like any unmatched state, with thumbNormal.
        /// </summary>
        public enum ThumbState
        {
            Normal = 0,
            Hover,
            Pressed,
            PressLeave,
        }

        /// <summary>
        /// Raised only from the v setter, and only after the value has actually changed and the
        /// thumb is repainted; initV and maximum change the value silently.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        #region Const
        const int DefMaxValue = 100;
        const int DefThumbWidth = 22;
        const int DefThumbHeight = 18;
        /// <summary>
        /// Default track ends in pixels: the thumb center sits at X 11 for value 0 and at X 176 for
        /// the maximum.
        /// </summary>
        const int DefThumbStartX = 11;
        const int DefThumbEndX = 176;
        const int DefThumbCenterY = 11;
        #endregion

        #region Fields
        /// <summary>
        /// Top-left point where the background image is drawn at its natural size.
        /// </summary>
        protected Point _backLeftTop = new Point(0,0);
        /// <summary>
        /// Current thumb state; Pressed means a drag is in progress and makes OnMouseMove change
        /// the value.
        /// </summary>
        private ThumbState state;
        private int _thumbWidth = DefThumbWidth;
        private int _thumbHeight = DefThumbHeight;
        private int _thumbStartX = DefThumbStartX;
        private int _thumbEndX = DefThumbEndX;
        private int _thumbCenterY = DefThumbCenterY;
        private short _maximum = DefMaxValue;
        /// <summary>
        /// Bound passed to Utils.ConstrainMax by v and initV and checked by Increase; the
        /// upperLimit setter keeps it bounded by _maximum, and setting maximum resets it.
        /// </summary>
        private short _upperLimit = DefMaxValue;
        private short _value;
        /// <summary>
        /// When false, mouse down, drag and wheel input are ignored, but setting v from code still
        /// works.
        /// </summary>
        public bool canBeChanged = true;

        /// <summary>
        /// Cached thumb center in control coordinates, written by UpdateThumbPos and used for
        /// hit-testing and the drag offset.
        /// </summary>
        private Point thumbCenter;
        /// <summary>
        /// Cached top-left at which the thumb image is drawn, one pixel lower than the top of
        /// thumbRect.
        /// </summary>
        private Point thumbLocation;
        /// <summary>
        /// Distance from the grab point to the thumb center at mouse down; it is added back during
        /// a drag so the thumb does not jump to center on the cursor.
        /// </summary>
        private int mouseDownXOffset;
        /// <summary>
        /// When true, painting uses GDIHelper.QuickDrawImage; when false, it uses
        /// Graphics.DrawImage at natural size.
        /// </summary>
        private bool _userGDIPaint = true;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Properties
        public bool userGDIPaint
        {
            get { return _userGDIPaint; }
            set { _userGDIPaint = value; }
        }

        /// <summary>
        /// Sets the value like v but without raising ValueChanged, for initializing from code; it
        /// has no getter.
        /// </summary>
        public short initV
        {
            set
            {
                value = Utils.ConstrainMax(value, _upperLimit);
                if (_value != value)
                {
                    _value = value;
                    UpdateThumbPos();
                    UpdateDisplay();
                }
            }
        }

        public short maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                // Setting maximum also discards any narrower upper limit and then re-bounds the
                // current value to it; no ValueChanged is raised and the repaint is deferred.
                _upperLimit = _maximum;
                _value = Utils.ConstrainMax(_value, _upperLimit);
                UpdateThumbPos();
                Invalidate();
            }
        }

        public short upperLimit
        {
            get { return _upperLimit; }
            set
            {
                // The limit is first bounded by _maximum; if it then falls below the current
                // value, the value is pulled down through initV, so no ValueChanged is raised.
                value = Utils.ConstrainMax(value, _maximum);

                _upperLimit = value;
  
                if (_upperLimit < _value)
                {
                    initV = _upperLimit;
                }
            }
        }

        public short v
        {
            get { return _value; }
            set
            {
                value = Utils.ConstrainMax(value, _upperLimit);
                if (_value != value)
                {
                    _value = value;
                    UpdateThumbPos();
                    UpdateDisplay();

                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Point backLeftTop
        {
            get { return _backLeftTop; }
            set { _backLeftTop = value; }
        }

        public int thumbWidth
        {
            get { return _thumbWidth; }
            set { _thumbWidth = value; UpdateThumbPos(); }
        }

        public int thumbHeight
        {
            get { return _thumbHeight; }
            set { _thumbHeight = value; UpdateThumbPos(); }
        }

        public int thumbStartX
        {
            get { return _thumbStartX; }
            set { _thumbStartX = value; UpdateThumbPos(); }
        }

        public int ThumbEndX
        {
            get { return _thumbEndX; }
            set { _thumbEndX = value; UpdateThumbPos(); }
        }

        public int thumbCenterY
        {
            get { return _thumbCenterY; }
            set
            {
                _thumbCenterY = value;
                UpdateThumbPos();
            }
        }

        public Image backgroundNormal { get; set; }
        public Image backgroundDisabled { get; set; }
        public Image thumbNormal { get; set; }
        public Image thumbHover { get; set; }
        public Image thumbPressed { get; set; }
        public Image thumbDisabled { get; set; }

        /// <summary>
        /// Hit-test rectangle centered on thumbCenter; with the defaults and value 50 the center is
        /// (94, 11), which gives Rectangle(83, 2, 22, 18).
        /// </summary>
        protected Rectangle thumbRect
        {
            get
            {
                return new Rectangle(thumbCenter.X - thumbWidth / 2, thumbCenter.Y - thumbHeight / 2, thumbWidth, thumbHeight);
            }
        }
        #endregion

        public HSlider()
        {
            InitializeComponent();
            Init();
        }

        #region Initial
        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            // Selectable lets the control take focus, which OnMouseDown requests.
            SetStyle(ControlStyles.Selectable, true);

            // SupportsTransparentBackColor must be set before BackColor becomes Transparent,
            // because WinForms rejects a transparent back color on controls without that style.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            UpdateThumbPos();
        }

        /// <summary>
        /// Sets maximum before the value so that the limit reset by the maximum setter bounds the
        /// new value; neither step raises ValueChanged.
        /// </summary>
        public void Init(short max, short value)
        {
            maximum = max;
            initV = value;
        }

        protected void UpdateThumbPos()
        {
            thumbCenter = new Point(CalcThumbCenterX(_value), _thumbCenterY);
            // The +1 shifts the drawn image one pixel below the hit rectangle returned by
            // thumbRect.
            thumbLocation = new Point(thumbCenter.X - thumbWidth / 2, thumbCenter.Y - thumbHeight / 2 + 1);
        }

        #endregion

        #region Calc
        /// <summary>
        /// Maps a value linearly onto the track: with the defaults the step is 165 / 100 = 1.65 px,
        /// so value 50 gives 82.5 + 11 = 93.5, which rounds away from zero to X 94.
        /// </summary>
        protected int CalcThumbCenterX(short value)
        {
            float step = (float)(_thumbEndX - _thumbStartX) / (float)_maximum;
            float posX = step * value + _thumbStartX;

            posX = (float)Math.Round(posX, 0, MidpointRounding.AwayFromZero);

            return (int)posX;
        }

        /// <summary>
        /// Inverse of CalcThumbCenterX: X is clamped to the track and then scaled by maximum over
        /// track length. X 94 gives 83 * 100 / 165 ≈ 50.3, which rounds to 50, and X 5 or 200 gives
        /// 0 or 100. upperLimit is not applied here; the v setter applies it.
        /// </summary>
        protected short CalcValueFromX(int x)
        {
            x = Math.Min(Math.Max(x, _thumbStartX), _thumbEndX);
            float step = (float)_maximum / (float)(_thumbEndX - _thumbStartX);
            float value = step * (float)(x - _thumbStartX);
            
            value = (float)Math.Round(value, 0, MidpointRounding.AwayFromZero);

            return (short)value;
        }

        #endregion

        #region Event Handlers
        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintSlider(pe.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (!canBeChanged)
            {
                return;
            }
            // Pressing on the thumb enters the drag state and records the grab offset; pressing
            // elsewhere steps the value by one toward the click rather than jumping there.
            if (e.Button == MouseButtons.Left)
            {
                Focus();

                if (thumbRect.Contains(e.Location))
                {
                    OnMouseClickThumb(thumbCenter.X);
                    mouseDownXOffset = thumbCenter.X - e.Location.X;
                    state = ThumbState.Pressed;
                             Invalidate();

                    //强迫重绘，解决mouseClick后仍然Hover状态的问题
                     Update();
                }
                else
                {
                    // The click X is bounded to the track first, so a click beyond either end
                    // still compares against the thumb center; a click level with the center does
                    // nothing.
                    int movePos = Utils.ConstrainValue(e.X, _thumbStartX, _thumbEndX);
                    if (movePos > thumbCenter.X)
                    {
                        Increase();
                    }
                    else if (movePos < thumbCenter.X)
                    {
                        Decrease();
                    }
                }
            }
        }

        /// <summary>
        /// Mouse up ends any drag regardless of canBeChanged, and picks Hover or Normal by whether
        /// the pointer is still over the thumb.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (thumbRect.Contains(e.Location))
            {
                state = ThumbState.Hover;
            }
            else
            {
                state = ThumbState.Normal;
            }

            Invalidate();

            OnCalcelMouseOperation();
        }

        /// <summary>
        /// Leaving the control resets the state to Normal, which also ends a drag, so dragging past
        /// the control edge stops moving the value.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            state = ThumbState.Normal;

            Invalidate();

            OnCalcelMouseOperation();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!canBeChanged)
            {
                return;
            }

            // During a drag the thumb center follows the cursor plus the grab offset: grabbing at
            // X 90 with the center at 94 gives an offset of 4, so moving to X 120 targets center
            // 124.
            if (state == ThumbState.Pressed)
            {
                int movePos = mouseDownXOffset + e.X;

                OnMouseMoveThumb(movePos);
            }
            else
            {
                // Without a drag only the hover look is updated; Invalidate runs on every move
                // even when the state is unchanged.
                if (thumbRect.Contains(e.Location))
                {
                    state = ThumbState.Hover;
                    Invalidate();
                }
                else
                {
                    state = ThumbState.Normal;
                    Invalidate();
                }
            }            
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (!canBeChanged)
            {
                return;
            }

            // Marking the wheel event handled keeps it from also being passed to the parent, so
            // the wheel only moves this slider.
            HandledMouseEventArgs handledMouseEventArgs = e as HandledMouseEventArgs;

            if (handledMouseEventArgs != null)
            {
                handledMouseEventArgs.Handled = true;
            }
            // Each wheel event moves the value by exactly one, whatever the size of the delta; a
            // zero or negative delta decreases it.
            if (e.Delta > 0)
            {
                Increase();
            }
            else
            {
                Decrease();
            }
        }
        #endregion

        #region Mouse Operations
        /// <summary>
        /// Hook for subclasses at the start of a drag; it receives the thumb center X at mouse
        /// down.
        /// </summary>
        protected virtual void OnMouseClickThumb(int thumbCenterX)
        {
        }

        /// <summary>
        /// Default drag handling converts the target center X to a value and assigns v, which
        /// raises ValueChanged only if the value changed.
        /// </summary>
        protected virtual void OnMouseMoveThumb(int thumbCenterX)
        {
            v = CalcValueFromX(thumbCenterX);            
        }

        /// <summary>
        /// Hook for subclasses, called after mouse up and after the mouse leaves the control.
        /// </summary>
        protected virtual void OnCalcelMouseOperation()
        {
        }
        #endregion

        #region Paint Methods

        protected virtual void PaintSlider(Graphics g)
        {
            this.PaintBackground(g);
            this.PaintForeground(g);
        }

        /// <summary>
        /// When the control is disabled, this falls back to backgroundNormal if no disabled image
        /// is set; with neither image, nothing is drawn.
        /// </summary>
        protected virtual void PaintBackground(Graphics g)
        {
            Image bg = null;

            if (this.Enabled)
            {
                bg = backgroundNormal;
            }
            else
            {
                if (backgroundDisabled != null)
                {
                    bg = backgroundDisabled;
                }
                else
                {
                    bg = backgroundNormal;
                }
            }

            if (bg == null)
            {
                return;
            }

            if(_userGDIPaint)
            {
                UI.Utility.GDIHelper.QuickDrawImage(g, _backLeftTop, bg);
            }
            else
            {
                Rectangle destRect= new Rectangle(_backLeftTop, bg.Size);
                Rectangle srcRect = new Rectangle(0, 0, bg.Width, bg.Height);
                g.DrawImage(bg, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Draws the thumb image for the current state at thumbLocation, at its natural size.
        /// </summary>
        protected virtual void PaintForeground(Graphics g)
        {
            Image img = this.GetCurrThumbImage();

            if (img != null)
            {
                if(_userGDIPaint)
                {
                    UI.Utility.GDIHelper.QuickDrawImage(g,thumbLocation,img);
                }
                else
                {
                   Rectangle destRect= new Rectangle(thumbLocation.X, thumbLocation.Y, img.Width, img.Height);
                   Rectangle srcRect = new Rectangle(0, 0, img.Width, img.Height);
                   g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
                }
            }
        }

        #endregion


        /// <summary>
        /// A disabled control always uses thumbDisabled with no fallback, so a missing disabled
        /// image leaves the thumb undrawn.
        /// </summary>
        private Image GetCurrThumbImage()
        {
            if (this.Enabled)
            {
                switch (state)
                {
                    case ThumbState.Normal:
                        return thumbNormal;
                    case ThumbState.Hover:
                        return thumbHover;
                    case ThumbState.Pressed:
                        return thumbPressed;
                    default:
                        return thumbNormal;
                }
            }
            else
            {
                return thumbDisabled;
            }
        }

        #region Public Methods
        /// <summary>
        /// Public so callers can force an immediate repaint; Update paints synchronously instead of
        /// waiting for the next paint message.
        /// </summary>
        public void UpdateDisplay()
        {
            this.Invalidate();

            //强迫重绘，解决mouseClick后仍然Hover状态的问题
            this.Update();
        }

        /// <summary>
        /// Steps up by one only while the value is below both the maximum and the upper limit, and
        /// goes through v so that ValueChanged fires.
        /// </summary>
        protected void Increase()
        {
            if (_value < _maximum && _value < _upperLimit)
            {
                v = (short)(_value+1);
            }
        }

        /// <summary>
        /// Steps down by one, never below zero, going through v.
        /// </summary>
        protected void Decrease()
        {
            if (_value > 0)
            {
                v = (short)(_value-1);
            }
        }

        #endregion

        #region Code Generated By VisualStudio .Net Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
             this.components = new System.ComponentModel.Container();
        }
        #endregion
 
    }
}
