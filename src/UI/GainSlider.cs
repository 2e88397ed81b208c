/*
 * Draws a vertical, image-based slider whose thumb position stands for a short value from 0 up to
 * maximum, with larger values drawn higher up. Dragging, clicking the track and the mouse wheel
 * all end in the v setter. That setter recomputes the thumb geometry through UpdateThumbPos,
 * repaints at once through UpdateDisplay and raises ValueChanged. Painting and hit testing read
 * thumbCenter, thumbLocation and thumbRect, so these must be refreshed whenever the value changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Properties;
using GARDENIA.UI.Utility;
using GARDENIA.Core;


namespace GARDENIA.UI
{
	public class GainSlider : Control
	{
		public enum ThumbState : int
		{
			Normal = 0,
			Hover = 1,
			Pressed = 2,
			PressLeave = 3
		}

		private const int DefMaxValue = 100;

		/// <summary>
		/// Default thumb geometry in client pixels: the thumb is centred on X 52, and its centre
		/// travels from Y 100 at value 0 up to Y 16 at value maximum.
		/// </summary>
		private const int DefThumbCenterX = 52;
		private const int DefThumbWidth = 16;
		private const int DefThumbHeight = 9;
		private const int DefThumbStartY = 16;
		private const int DefThumbEndY = 100;

		#region --- 本地变量 ---
		// 标记当前的Thumb是什么状态（普通、高亮、按下）
		private ThumbState state;

		// 记录滑块对应的值
		private short _value;

		// 记录Thumb中心坐标
		private Point thumbCenter;
		// 记录Thumb显示的时候的初始坐标（即Image最左上角的坐标）
		private Point thumbLocation;
		// Thumb的矩形区域
		private Rectangle thumbRect;

		// 记录鼠标相对Thumb中心的Y偏移值
		private int mouseDownYOffset;

		private IContainer components;

		#endregion

		#region --- 属性 ---
		private Point _backLeftTop = new Point();
		private int _thubmCenterX = DefThumbCenterX;
		private int _thumbWidth = DefThumbWidth;
		private int _thumbHeight = DefThumbHeight;
		private int _thumbStartY = DefThumbStartY;
		private int _thumbEndY = DefThumbEndY;

		// 值范围上限
		private short _maximum = DefMaxValue;
		// 上限
		private short _upperLimit = DefMaxValue;	// 也就是应用场合中的12DB
		#endregion

		#region --- 自定义属性 ---
		/// <summary>
		/// When false, every mouse handler returns right after its base call; v and initV can still
		/// change the value from code.
		/// </summary>
		public bool canBeChanged = true;

		/// <summary>
		/// Write-only starting value: it applies the same two ConstrainMax calls as v and always
		/// moves the thumb and repaints, but it never raises ValueChanged, even when the value
		/// differs.
		/// </summary>
		public short initV
		{
			set
			{
				value = Utils.ConstrainMax(value, _maximum);
				value = Utils.ConstrainMax(value, _upperLimit);
				_value = value;
				UpdateThumbPos();
				UpdateDisplay();
			}
		}

		// 最大值
		public short maximum
		{
			get { return _maximum; }
			// Also resets _upperLimit to the new maximum, but it neither moves the thumb nor
			// re-limits the current value; Init(max, value) follows it with initV to do both.
			set
			{
				_maximum = value;
				_upperLimit = _maximum;
			}
		}

		// 值
		public short v
		{
			get { return _value; }
			// Equal values are ignored, so drag moves that round to the same value cause no redraw
			// and no event.
			set
			{
				value = Utils.ConstrainMax(value, _maximum);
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

		// 背景的左上角坐标
		public Point backLeftTop
		{
			get { return _backLeftTop; }
			set { _backLeftTop = value; }
		}

		// 滑块的中心点X坐标值
		public int thubmCenterX
		{
			get { return _thubmCenterX; }
			// None of these geometry setters call UpdateThumbPos, so a new centre X, size or
			// travel range takes effect only at the next value change.
			set { _thubmCenterX = value; }
		}

		// Thumb宽度
		public int thumbWidth
		{
			get { return _thumbWidth; }
			set { _thumbWidth = value; }
		}

		// Thumb高度
		public int thumbHeight
		{
			get { return _thumbHeight; }
			set { _thumbHeight = value; }
		}

		// Thumb在滑块中心点Y坐标值最小时的起始位置
		public int thumbStartY
		{
			get { return _thumbStartY; }
			set { _thumbStartY = value; }
		}

		// Thumb在滑块中心点Y坐标值最大时的终止位置
		public int ThumbEndY
		{
			get { return _thumbEndY; }
			set { _thumbEndY = value; }
		}
		#endregion

		#region --- 自定义全局属性 ---
		public Image background
		{
			get;
			set;
		}

		public Image thumbNormal
		{
			get;
			set;
		}

		public Image thumbHover
		{
			get;
			set;
		}

		public Image thumbPressed
		{
			get;
			set;
		}

		public Image thumbDisabled
		{
			get;
			set;
		}
		#endregion

		#region --- 构造函数 ---
		public GainSlider()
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

			BackColor = Color.Transparent;

			UpdateThumbPos();
		}

		public void Init(short max, short value)
		{
			// maximum must be set first, because initV limits against it and CalcThumbCenterY
			// divides by it.
			maximum = max;
			initV = value;
		}
		#endregion

		#region --- 其他函数 ---
		// 根据当前的值更新Slider的坐标位置和显示位置
		private void UpdateThumbPos()
		{
			thumbCenter = new Point(thubmCenterX, CalcThumbCenterY(_value));
			thumbLocation = new Point(thumbCenter.X - thumbWidth / 2, thumbCenter.Y - thumbHeight / 2);
			thumbRect = new Rectangle(thumbLocation, new Size(thumbWidth, thumbHeight));
		}

		// 根据当前的值和参数设定,计算Thumb的中心点坐标值
		private int CalcThumbCenterY(short value)
		{
			// Linear map in which value 0 sits at _thumbEndY and maximum at _thumbStartY; with the
			// defaults, rate = (16 - 100) / 100 = -0.84, so value 50 gives -42 + 100 = 58.
			float rate = (float)(_thumbStartY - _thumbEndY) / (float)_maximum;
			float ret = rate * value + _thumbEndY;
			ret = (float)Math.Round(ret, 0, MidpointRounding.AwayFromZero);
			return (int)ret;
		}

		// 根据Slider中心点Y坐标的大小和参数设定,计算当前的值
		private short CalcValueFromY(int y)
		{
			// Inverse of CalcThumbCenterY: Y is first kept inside the travel range, so the result
			// stays between 0 and maximum. With the defaults, Y 58 gives (100 / -84) * (58 - 100)
			// = 50, and any Y above the track gives 100.
			y = Math.Min(Math.Max(y, _thumbStartY), _thumbEndY);        // 对Y进行限制
			float rate = (float)(_maximum) / (float)(_thumbStartY - _thumbEndY);
			float ret = rate * (y - _thumbEndY);
			ret = (float)Math.Round(ret, 0, MidpointRounding.AwayFromZero);

			return (short)ret;
		}
		#endregion

		#region --- 控件重写的成员函数 ---
		protected override void OnPaint(PaintEventArgs pe)
		{
			PaintSlider(pe.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// 如果不能改变直接返回
			if (!canBeChanged)
			{
				return;
			}

			// Slider拖动
			if (thumbRect.Contains(e.Location))
			{
				state = ThumbState.Pressed;
				// Stores the grab point relative to the thumb centre, so the drag keeps that
				// offset instead of snapping the centre to the pointer; grabbing 2 pixels below a
				// centre at 58 gives -2.
				mouseDownYOffset = thumbCenter.Y - e.Y;
				Invalidate();
				Update();
			}
			else if (e.X >= _backLeftTop.X)
			{
				// A track click outside the thumb steps the value by one toward the click: below
				// the centre lowers it, above raises it, and a click level with the centre does
				// nothing.
				if (e.Y > thumbCenter.Y)
				{
					Decrease();
				}
				else if (e.Y < thumbCenter.Y)
				{
					Increase();
				}
			}

		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// 如果不能改变直接返回
			if (!canBeChanged)
			{
				return;
			}

			if (thumbRect.Contains(e.Location))
			{
				state = ThumbState.Hover;
			}
			else
			{
				state = ThumbState.Normal;
			}

			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			// 如果不能改变直接返回
			if (!canBeChanged)
			{
				return;
			}

			state = ThumbState.Normal;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// 如果不能改变直接返回
			if (!canBeChanged)
			{
				return;
			}

			if (state == ThumbState.Pressed)
			{
				// Continues the drag from OnMouseDown: with offset -2, moving the pointer to Y 50
				// gives Y 48, which maps to round(-1.19 * -52) = 62.
				int y = mouseDownYOffset + e.Y;
				v = CalcValueFromY(y);
			}
			else
			{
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

			// 如果不能改变直接返回
			if (!canBeChanged)
			{
				return;
			}

			// 标记鼠标轮事件已处理，取消掉鼠标轮事件的多次执行
			HandledMouseEventArgs h = e as HandledMouseEventArgs;
			if (null != h)
			{
				h.Handled = true;
			}

			// Each wheel event changes the value by exactly one step, whatever the size of Delta;
			// a Delta of 0 counts as a decrease.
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

		#region --- 绘制函数 ---
		private void PaintSlider(Graphics g)
		{
			PaintBackground(g);
			PaintForeground(g);
		}

		private void PaintBackground(Graphics g)
		{
			if (background != null)
			{
				GDIHelper.QuickDrawImage(g, _backLeftTop, background);
			}
		}

		private void PaintForeground(Graphics g)
		{
			Image foreground = GetCurrThumbImage();
			if (foreground != null)
			{
				GDIHelper.QuickDrawImage(g, thumbLocation, foreground);
			}
		}

		// 根据当前自定义控件的状态以及Thumb的状态返回滑块Slider的Image,用于显示
		private Image GetCurrThumbImage()
		{
			if (Enabled)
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

		// 当本控件的值引起Thumb的坐标值有变化时及Thumb的其他参数改变时需要调用这个函数进行重绘
		private void UpdateDisplay()
		{
			// Paints synchronously through a buffered surface instead of invalidating, so the
			// thumb follows the value during a drag; the buffer is filled with BackColor before
			// the background and the thumb are drawn.
			Graphics g = CreateGraphics();

			BufferedGraphicsContext context = BufferedGraphicsManager.Current;
			BufferedGraphics bufferGraphics = context.Allocate(g, ClientRectangle);
			Graphics bufferG = bufferGraphics.Graphics;

			// Fil background
			using (Brush bkBrush = new SolidBrush(BackColor))
			{
				bufferG.FillRectangle(bkBrush, ClientRectangle);
			}

			PaintSlider(bufferG);
			bufferGraphics.Render(g);

			bufferG.Dispose();
			bufferGraphics.Dispose();
			context.Dispose();
			g.Dispose();
		}
		#endregion

		#region --- 辅助函数 ---
		// 增加滑块Slider的值
		private void Increase()
		{
			// Steps up only while the value is below both maximum and the upper limit, and
			// Decrease stops at 0; both go through v, so each step raises ValueChanged.
			if (_value < _maximum && _value < _upperLimit)
			{
				v = (short)(_value + 1);
			}
		}

		// 减少滑块Slider的值
		private void Decrease()
		{
			if (_value > 0)
			{
				v = (short)(_value - 1);
			} 
		}
		#endregion

		#region --- 事件 ---
		public event EventHandler<EventArgs> ValueChanged;
		#endregion
	}
}
