/*
 * Draws an image-based radio button that keeps itself exclusive among gtRadioButton siblings
 * sharing the same Parent. Checking it by click or by either setter first clears every checked
 * sibling through UnCheckOtherRadioButton, then repaints at once. Only isChecked and clicks raise
 * CheckedChanged; isCheckInit changes the state silently. A left click can only check, never
 * uncheck, and canBeChanged blocks all mouse-driven changes. The state field, the back property
 * and the paint methods are protected or virtual, so derived controls can change which image is
 * chosen and how it is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Properties;
using GARDENIA.UI.Utility;


namespace GARDENIA.UI
{
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    public class gtRadioButton : Control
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
        protected ButtonState state;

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

		// 标记RadioButton是否被选中
		protected bool _isChecked = false;
		// 标记checkbox是否选中,需要设置RadioButton初始化时默认是否选中状态
		public bool isCheckInit
		{
			get { return _isChecked; }
			set 
			{
				// Same exclusivity as isChecked but with no CheckedChanged on this control, for
				// setting the starting selection; the siblings it unchecks still raise their own
				// CheckedChanged, because that goes through their isChecked.
				if (_isChecked != value)
				{
					_isChecked = value;

					if (value)
					{
						UnCheckOtherRadioButton();
					}

					UpdateDisplay();
				}
			}
		}

		// 标记checkbox是否选中,RadioButton在Parent.Controls里面的唯一性判断就是看这个标志，
		// 所以如果其他RadioButton是有checked为true的话需要变false
        public bool isChecked
        {
            get { return _isChecked; }
            set
            {
                // Order matters: siblings are unchecked first, each raising its own
                // CheckedChanged, then this control repaints and raises its event, so handlers
                // here see a group with one button checked.
                if (_isChecked != value)
                {
                    _isChecked = value;

					// Setting false clears only this button, so a group can end up with none
					// checked.
					if (value)
					{
						UnCheckOtherRadioButton();
					}

                    UpdateDisplay();

					if (CheckedChanged != null)
					{
						CheckedChanged(this, EventArgs.Empty);
					}
                }
            }
        }

		/// <summary>
		/// When false, clicks no longer check the button, but the hover and pressed images still
		/// follow the mouse.
		/// </summary>
		private bool _isAutoCheck = true;
		// 标记checkbox是否根据点击事件自动响应Checked标志
		public bool isAutoCheck
		{
			get { return _isAutoCheck; }
			set { _isAutoCheck = value; }
		}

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

		#region --- 自定义用户选项 ---
		// 用于标记自定义RadioButton是否可以被用户的鼠标点击操作改变选中状态
		public bool canBeChanged = true;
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

		// 对于RadioButton来说，鼠标点击时与选中时背景为一样,因此将PressImage弃用
        public Image backChecked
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
        public gtRadioButton()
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

			// By the way, 强制窗体有顺序的绘制,针对用户创建的系统不会响应的问题是有效的(比如说MouseEnter事件不响应)
			UpdateStyles();

            BackColor = Color.Transparent;
        }
        #endregion

        #region --- 控件重写的成员函数 ---
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

			// 如果按钮不能改变值的话就直接返回
			if (!canBeChanged)
			{
				return;
			}

            // 如果已经选中了不需要其他事件
            if (!_isChecked)
            {
                state = ButtonState.hover;
                UpdateDisplay();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
			// 让RadioButton获得焦点,这样子有可以让绘图立即出响应.(按下的图像马上就可以反映)
			Focus();

			// 如果按钮不能改变值的话就直接返回
			if (!canBeChanged)
			{
				return;
			}

			// Focus is taken before the canBeChanged and button checks, so a locked button, or a
			// right click, still moves focus here.
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

            // 如果已经选中了不需要其他事件
            if (!_isChecked)
            {
                state = ButtonState.pressed;
                UpdateDisplay();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

			// 如果按钮不能改变值的话就直接返回
			if (!canBeChanged)
			{
				return;
			}

			if (e.Button != MouseButtons.Left)
			{
				return;
			}

            // 如果已经选中了不需要其他事件
            if (!_isChecked)
            {
                state = ButtonState.hover;
				UpdateDisplay();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

			// 如果按钮不能改变值的话就直接返回
			if (!canBeChanged)
			{
				return;
			}

            // Reached only when canBeChanged is true; a locked button keeps whatever state it had
            // when it was locked.
            state = ButtonState.normal;

            UpdateDisplay();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // base.OnPaint raises the Paint event first, so anything drawn by Paint handlers is
            // covered by the background image drawn afterwards.
            base.OnPaint(pe);
            PaintRadioButton(pe.Graphics);
        }

        /// <summary>
        /// Virtual drawing entry point: the background image first, then the text on top.
        /// </summary>
        protected virtual void PaintRadioButton(Graphics g)
        {
            PaintBackground(g);
            PaintForeground(g);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

			// 如果是鼠标左键按下且自动通知状态,且按钮还没有被选中且按钮可以改变就触发状态
            if (e.Button == MouseButtons.Left && isAutoCheck && !_isChecked && canBeChanged)
			{
				// Goes through isChecked so that the siblings are cleared and CheckedChanged
				// fires; clicking a button that is already checked does nothing, so a click never
				// unchecks.
				isChecked = true;
			}	
        }
        #endregion

        #region --- 绘制函数 ---
		
		protected virtual Image back
		{
			// Virtual image selector used by PaintBackground. The pressed state shares backChecked
			// with the checked look, and when disabled, a checked button keeps backChecked unless
			// isShowCheckedBackWhenDsiabled is false.
			get
			{
				// 根据按钮当前的状态选择图片显示	
				Image back = null;
				if (Enabled == true)
				{
					// 如果被选中就采用被按下时的背景图片显示
					if (_isChecked == true)
					{
						back = backChecked;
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
								back = backChecked;
								break;
						}
					}
				}
				else
				{
					//如果是Disable且选中时背景图片是按下时图片,如果我们没有Disable时的按下图片的话,就采用正常状态时的图片
					if (_isChecked && _isShowCheckedBackWhenDsiabled)
					{
						back = backChecked;
					}
					else
					{
						back = backDisabled;
					}
				}
				return back;
			}
		}

        protected virtual void PaintBackground(Graphics g)
        {
			// Reads the virtual back property, so a derived class can change the image choice
			// without overriding the drawing code.
			Image back = this.back;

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
                    // The same two drawing paths as the other controls: the whole image, either
                    // stretched to the client area or drawn 1:1 at the origin.
                    Rectangle srcRect = new Rectangle(new Point(), back.Size);
                    Rectangle descRect = _isStretch ? ClientRectangle : srcRect;
                    g.DrawImage(back, descRect, srcRect, GraphicsUnit.Pixel);
                }

            }
        }

        protected virtual void PaintForeground(Graphics g)
        {
            // 如果控件正常显示或者没有Disable时依然选中状态的话就使用正常字体显示内容
            if (Enabled == true || isChecked)
            {
                // Checked, disabled buttons keep ForeColor text regardless of
                // isShowCheckedBackWhenDsiabled.
                TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            // 否则禁止时的显示文本
            else
            {
                TextRenderer.DrawText(g, Text, Font, ClientRectangle, Color.Silver, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        #endregion

		#region --- 其他函数 ---
		/* 
		 * 描述:由于需要实现组里面的其他控件没有被选中,因此需要判断其他RadioButton是否选中,如果选中就将选中标记值false
		 * 使用场合:在设置RadioButton为true时添加本函数即可
		 * 备注:实现的组里面的其他控件就是有相同的父控件,其实在C#里面RadioButton有GroupBox属性,但是这里偷懒采用这样的方法
		 */
		private void UnCheckOtherRadioButton()
		{
			// Only direct children of the same parent form the group; buttons in other containers,
			// or with no parent at all, are unaffected. Each checked sibling is cleared through
			// its isChecked setter, which repaints it and raises its CheckedChanged; that setter
			// does not recurse, because false skips the uncheck step.
			Control parentCtrl = Parent;

			if (parentCtrl != null)
			{
				if (parentCtrl.HasChildren)
				{
					foreach (Control ctrl in parentCtrl.Controls)
					{
						if (ctrl != this && ctrl is gtRadioButton)
						{
							gtRadioButton rb = ctrl as gtRadioButton;
							if (rb._isChecked)
							{
								rb.isChecked = false;
							}
						}
					}
				}
			}
		}
		#endregion

        public void UpdateDisplay()
        {
            // Invalidate followed by Update repaints at once, so the setters and handlers above
            // show their change before they return.
            Invalidate();
            Update();
        }
    }
}
