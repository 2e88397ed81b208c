/*
 * Draws a button from up to four state images plus centred text, choosing the image from the
 * pointer state and Enabled. Mouse enter, down, up and leave each set the state and call
 * UpdateDisplay, which repaints at once. OnPaint draws the chosen background image first and then
 * the text. There is no click logic here, so Click handling comes from the base Control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Properties;
using GARDENIA.UI.Utility;


namespace GARDENIA.UI
{
	public class gtButton : Control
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
			get { return _userGDIPaint;}
			set { _userGDIPaint = value; }
		}

		/// <summary>
		/// When true, the image is drawn into the whole client rectangle; when false, it is drawn
		/// from the top-left corner at its own size.
		/// </summary>
		private bool _isStretch;
		// 标记图片的是否处于拉伸状态，反馈改变图片尺寸时使得自定义控件使用新图尺寸
		public bool isStretch
		{
			get { return _isStretch; }
			set { _isStretch = value; }
		}
		#endregion

		#region --- 继承的属性 ---
		/// <summary>
		/// Passes straight through to the base ForeColor; the attribute keeps it listed in the
		/// designer's property grid.
		/// </summary>
		[Browsable(true)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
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
		public gtButton()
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
			// White is the default text colour that PaintForeground uses while the button is
			// enabled.
			ForeColor = Color.White;
		}
		#endregion

		#region --- 控件重写的成员函数 ---
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			state = ButtonState.hover;
			UpdateDisplay();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Any mouse button sets the pressed state, not only the left one.
			state = ButtonState.pressed;
			UpdateDisplay();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			state = ButtonState.hover;
			UpdateDisplay();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			state = ButtonState.normal;
			UpdateDisplay();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			PaintBackground(pe.Graphics);
			PaintForeground(pe.Graphics);
		}

		// 字符串经常会有改变,需要不断重绘,如果字符不是一个意思的话建议使用PictureBox
		public string Text
		{
			// Declared without override, so it hides Control.Text: only assignments made through a
			// gtButton reference reach this setter and its immediate redraw.
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				UpdateDisplay();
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
				switch ( state )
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
			else
			{
				back = backDisabled;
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
					// The source is the whole image; without stretching, the destination is that
					// same rectangle at the origin, so the image is drawn 1:1 and clipped to the
					// client area.
					Rectangle srcRect = new Rectangle(new Point(), back.Size);
					Rectangle descRect = _isStretch ? ClientRectangle : srcRect;
					g.DrawImage(back, descRect, srcRect, GraphicsUnit.Pixel);
				}
			}
		}

		private void PaintForeground(Graphics g)
		{
			if (Enabled == true)
			{
				TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			else
			{
				// Disabled text is always drawn in Silver, whatever ForeColor is set to.
				TextRenderer.DrawText(g, Text, Font, ClientRectangle, Color.Silver, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		public void UpdateDisplay()
		{	
			// Invalidate marks the whole control and Update forces that paint to run now, so state
			// changes show without waiting for the message loop.
			Invalidate();
			Update();
		}
		#endregion
	}
}
