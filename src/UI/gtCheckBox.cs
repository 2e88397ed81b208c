/*
 * Draws a toggle box from state images and centred text, flipping its checked flag on each left
 * click while isAutoCheck is on. The checked flag takes over the image choice: while checked, the
 * pressed image is shown and the hover and press handlers skip their updates. The mouse handlers
 * and the setter all repaint at once through UpdateDisplay, but only a mouse click raises
 * CheckedChanged. WinForms raises MouseClick before MouseUp, so OnMouseUp already sees the flipped
 * value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Properties;
using GARDENIA.UI.Utility;


namespace GARDENIA.UI
{
    /// <summary>
    /// The attributes keep the control in the designer toolbox and make CheckedChanged the event
    /// that a designer double-click creates.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    public class gtCheckBox : Control
    {
        #region --- 枚举变量 ---
        public enum ButtonState : int
        {
            normal = 0,
            hover = 1,
            pressed = 2
        }
        #endregion

        #region --- 本地变量 ---
        // 标记该按钮当前处于的状态
        private ButtonState state;

        private IContainer components;
        #endregion

        #region --- 自定义成员参数 ---
        private bool _userGDIPaint = true;
        // 使用自己的GDIHelper类绘图的话就为true
        public bool userGDIPaint
        {
            get { return _userGDIPaint; }
            set { _userGDIPaint = value; }
        }

        private bool _isStretch;
        // 标记图片的是否处于拉伸状态，反馈改变图片尺寸时使得自定义控件使用新图尺寸
        public bool isStretch
        {
            get { return _isStretch; }
            set { _isStretch = value; }
        }

        /// <summary>
        /// The setter repaints only on a real change and never raises CheckedChanged, so code that
        /// sets isChecked must notify listeners itself.
        /// </summary>
        private bool _isChecked = false;
        // 标记checkbox是否选中
        public bool isChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    UpdateDisplay();
                }
            }
        }

		/// <summary>
		/// When false, clicks still drive the hover and pressed images but no longer toggle the
		/// check or raise the event.
		/// </summary>
		private bool _isAutoCheck = true;
		// 标记checkbox是否根据点击事件自动响应Checked标志
		public bool isAutoCheck
		{
			get { return _isAutoCheck; }
			set { _isAutoCheck = value; }
		}

		/// <summary>
		/// Read only while disabled: true shows backPressed for a checked box, and false falls back
		/// to backDisabled.
		/// </summary>
		private bool _isShowCheckedBackWhenDsiabled = true;
		// 标记checkbox当CheckBox被禁止时,如果被选中的话是否依然显示选中时背景
		public bool isShowCheckedBackWhenDsiabled
		{
			get { return _isShowCheckedBackWhenDsiabled; }
			set { _isShowCheckedBackWhenDsiabled = value; }
		}

		// 自定义事件
		public event EventHandler<EventArgs> CheckedChanged;
        #endregion

        #region --- 自定义全局属性 ---
        public Image backNormal
        {
            get;
            set;
        }

        public Image backHover
        {
            get;
            set;
        }

        public Image backPressed
        {
            get;
            set;
        }

        public Image backDisabled
        {
            get;
            set;
        }
        #endregion

        #region --- 构造函数 ---
        public gtCheckBox()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region --- 组件 ---
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion

        #region --- 控件初始化 ---
        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);

            BackColor = Color.Transparent;
        }
        #endregion

        #region --- 控件重写的成员函数 ---
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // 如果已经选中了不需要其他事件
            if (!_isChecked)
            {
                // Hover is recorded only while unchecked, because a checked box always draws
                // backPressed.
                state = ButtonState.hover;
                UpdateDisplay();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // 如果已经选中了，或者不是鼠标左键按下的就不需要其他事件
            if (!_isChecked && e.Button == MouseButtons.Left)
            {
                // Right and middle presses are ignored here, matching OnMouseClick, which toggles
                // only on the left button.
                state = ButtonState.pressed;
                UpdateDisplay();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // 如果已经选中了不需要其他事件
            if (!_isChecked)
            {
                // This also runs right after a click that unchecked the box, since MouseClick
                // comes first; _isChecked is then false, so the state becomes hover and the
                // unchecked hover image is shown.
                state = ButtonState.hover;
                UpdateDisplay();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Reset even while checked, so after unchecking by click and then leaving, the box
            // draws backNormal.
            state = ButtonState.normal;
            UpdateDisplay();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintBackground(pe.Graphics);
            PaintForeground(pe.Graphics);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
			if (_isAutoCheck && e.Button == MouseButtons.Left)
			{
				// Flips the field directly rather than through isChecked, so the redraw and the
				// event happen here; listeners run after the new look has been painted.
				_isChecked = !_isChecked;

				UpdateDisplay();

				if (CheckedChanged != null)
				{
					CheckedChanged(this, EventArgs.Empty);
				}
			}
        }
        #endregion

        #region --- 绘制函数 ---
        private void PaintBackground(Graphics g)
        {
            // 根据按钮当前的状态选择图片显示	
            Image back = null;
            if (Enabled == true)
            {
                // 如果被选中就采用被按下时的背景图片显示
                if (_isChecked == true)
                {
                    // Being checked overrides the state, so a checked box looks the same in the
                    // normal, hover and pressed states.
                    back = backPressed;
                }
                else
                {
                    switch (state)
                    {
                        case ButtonState.normal:
                            back = backNormal;
                            break;
                        case ButtonState.hover:
                            back = backHover;
                            break;
                        case ButtonState.pressed:
                            back = backPressed;
                            break;
                    }

                }
            }
            else
            {
                //如果是Disable且选中时背景图片是按下时图片,如果我们没有Disable时的按下图片的话,就采用正常状态时的图片
                if (_isChecked && _isShowCheckedBackWhenDsiabled)
                {
                    // With the default true, a disabled checked box keeps backPressed; it switches
                    // to backDisabled only when unchecked or when the flag is false.
                    back = backPressed;
                }
                else
                {
                    back = backDisabled;
                }
            }

            // 如果自定义按钮所选择的特定背景图片不是空的,就显示背景图
            if (back != null)
            {
                // 如果使用自己的GDIHelper显示，则使用库里预先设定的方法
                if (_userGDIPaint)
                {
                    if (_isStretch)
                    {
                        GDIHelper.QuickDrawImage(g, ClientRectangle, back);
                    }
                    else
                    {
                        GDIHelper.QuickDrawImage(g, Point.Empty, back);
                    }
                }
                // 否则使用系统函数绘图
                else
                {
                    // The same two drawing paths as the button: the whole image, either stretched
                    // to the client area or drawn 1:1 at the origin.
                    Rectangle srcRect = new Rectangle(new Point(), back.Size);
                    Rectangle descRect = _isStretch ? ClientRectangle : srcRect;
                    g.DrawImage(back, descRect, srcRect, GraphicsUnit.Pixel);
                }

            }
        }

        private void PaintForeground(Graphics g)
        {
            // 如果控件正常显示或者没有Disable时依然选中状态的话就使用正常字体显示内容
            if (Enabled == true || isChecked)
            {
                // A checked box keeps ForeColor text even when disabled, whatever
                // isShowCheckedBackWhenDsiabled says; only a disabled, unchecked box uses Silver.
                TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            // 否则禁止时的显示文本
            else
            {
                TextRenderer.DrawText(g, Text, Font, ClientRectangle, Color.Silver, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        public void UpdateDisplay()
        {
			// Invalidate followed by Update repaints synchronously, which the setter and the mouse
			// handlers rely on for an immediate visual change.
			Invalidate();
            Update();
        }
        #endregion
    }
}
