/*
 * A vertical LED-style level bar drawn from caller-supplied images: optional left and right tick
 * scales, and an LED strip made by cropping an "on" image and an "off" image at the row that
 * matches the current level. Each level step is _ledLightHeight pixels, so the strip spans (_max -
 * _min) * _ledLightHeight rows. Callers assign the images and positions, turn isOn on, then push
 * values through level, which repaints only the LED area and does so at once. OnPaint draws the
 * ticks first and the LED strip over them. Turning the bar off drops the level to _min and shows
 * the whole off image.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    /// <summary>
    /// 电平显示条类，使用Render Image显示哪个区域
    /// </summary>
    public class LevelIndicator : Control
    {
        /// <summary>
        /// Upward lights the strip from the bottom, with the off image above the lit part; Downward
        /// lights it from the top, with the off image below.
        /// </summary>
        public enum Direction
        {
            Upward,
            Downward
        }

        /// <summary>
        /// 显示条是否开
        /// </summary>
        private bool _isOn = false;

        /// <summary>
        /// 左标尺是否开
        /// </summary>
        private bool _leftTickVisible = false;

        /// <summary>
        /// 右尺是否开
        /// </summary>
        private bool _rightTickVisible = true;

        /// <summary>
        /// led图片高度
        /// </summary>
        private int _ledLightHeight = 9;

        /// <summary>
        /// 左尺起始位置
        /// </summary>
        private Point _leftTickBackLocation = new Point(0, 0);

        /// <summary>
        /// 右尺起始位置
        /// </summary>
        private Point _rightTickBackLocation = new Point(45, 0);

        /// <summary>
        /// led起始位置
        /// </summary>
        private Point _ledBackLocation = new Point(25, 0);

        /// <summary>
        /// 最大级
        /// </summary>
        private int _max = DefMax;

        /// <summary>
        /// 最小级
        /// </summary>
        private int _min = DefMin;

        /// <summary>
        /// 当前级
        /// </summary>
        private int _level = DefMin;

        /// <summary>
        /// 显示方向
        /// </summary>
        private Direction _direction;

        /// <summary>
        /// The default limits give 36 steps, so at the default 9-pixel step height the LED strip is
        /// 324 pixels tall.
        /// </summary>
        private const int DefMax = 0;

        private const int DefMin = -36;

        /// <summary>
        /// Designer container, created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 设置显示条是否开
        /// </summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                // Only a real change resets the level or repaints, so setting the same value twice
                // does nothing.
                if (_isOn != value)
                {
                    _isOn = value;
                    // Switching off clears the level, so PaintLight shows the full off image.
                    // After switching back on, the bar stays empty until a new level is set.
                    if (!_isOn)
                    {
                        // 关闭当前显示
                        _level = _min;
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 设置当前级
        /// </summary>
        public int level
        {
            get { return _level; }
            set
            {
                // The incoming value goes through Utils.ConstrainValue with the current _min and
                // _max before the comparison, so both the change test and the stored level use
                // that call's result.
                value = Utils.ConstrainValue(value, _min, _max);

                if (value != _level)
                {
                    _level = value;
                    // While off, the new level is stored but not painted; turning isOn back on
                    // invalidates the control and shows it.
                    if (_isOn)
                    {
                        // Only the LED rectangle, sized from ledOff, is invalidated, so the tick
                        // images are not redrawn on each level update. Without an off image the
                        // whole control is repainted.
                        if (ledOff != null)
                        {
                            var rect = new Rectangle(_ledBackLocation, ledOff.Size);
                            Debug.Assert(rect.Width >= 0 && rect.Height >= 0);
                            this.Invalidate(rect);
                        }
                        else
                        {
                            this.Invalidate();
                        }
                        // Update paints the invalidated area immediately instead of at the next
                        // idle paint, so the bar follows each level change at once.
                        this.Update();
                    }
                }
            }
        }

        /// <summary>
        /// 设置当前最小级
        /// </summary>
        public int min
        {
            // Setting a limit does not re-bound the current level or repaint; PaintLight rebounds
            // the level on its next draw, and UpdateLimit also resets it.
            get { return _min; }
            set { _min = value;}
        }

        /// <summary>
        /// 设置当前最大级
        /// </summary>
        public int max
        {
            get { return _max; }
            set { _max = value;}
        }

        /// <summary>
        /// 左尺是否开
        /// </summary>
        public bool leftTickVisible
        {
            get { return _leftTickVisible; }
            set { _leftTickVisible = value; }
        }

        /// <summary>
        /// 右尺是否开
        /// </summary>
        public bool rightTickVisible
        {
            get { return _rightTickVisible; }
            set { _rightTickVisible = value; }
        }

        /// <summary>
        /// led图片高度
        /// </summary>
        public int ledLightHeight
        {
            // Pixel rows per level step. PaintLight multiplies step counts by it to find crop
            // heights, so the LED images are cut at multiples of this value.
            get { return _ledLightHeight; }
            set { _ledLightHeight = value; }
        }

        /// <summary>
        /// 左标尺图片
        /// </summary>
        public Image leftTick
        {
            get;
            set;
        }

        /// <summary>
        /// 右标尺图片
        /// </summary>
        public Image rightTick
        {
            get;
            set;
        }

        /// <summary>
        /// 开led图
        /// </summary>
        public Image ledOn
        {
            get;
            set;
        }

        /// <summary>
        /// 关led图
        /// </summary>
        public Image ledOff
        {
            // The off image also sets the size of the region that level repaints. PaintLight crops
            // both LED images from their top-left corner, so both are read as the same lamp
            // layout.
            get;
            set;
        } 

        /// <summary>
        /// 左尺起始位置
        /// </summary>
        public Point leftTickBackLocation
        {
            get { return _leftTickBackLocation; }
            set { _leftTickBackLocation = value; }
        }

        /// <summary>
        /// 右尺起始位置
        /// </summary>
        public Point rightTickBackLocation
        {
            get { return _rightTickBackLocation; }
            set { _rightTickBackLocation = value; }
        }

        /// <summary>
        /// led起始位置
        /// </summary>
        public Point ledBackLocation
        {
            get { return _ledBackLocation; }
            set { _ledBackLocation = value; }
        }

        /// <summary>
        /// 设置显示方向
        /// </summary>
        public Direction direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public LevelIndicator()
            :base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 开始初始化控件状态
        /// </summary>
        void Init()
        {
            // User painting with double buffering keeps the image redraws from flickering.
            // ResizeRedraw repaints the whole control on resize, and SupportsTransparentBackColor
            // allows a transparent BackColor.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.SupportsTransparentBackColor,
                true
                );

            // Default size is 45 by 360 pixels; callers or the designer can override it.
            Size = new Size(45, 360);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // base.OnPaint raises the Paint event before the images are drawn, so Paint handlers
            // draw underneath the bar.
            base.OnPaint(pe);

            // 绘制自定义图片
            PaintLevel(pe.Graphics);

        }

        /// <summary>
        /// 绘制级信息
        /// </summary>
        /// <param name="g"></param>
        protected virtual void PaintLevel(Graphics g)
        {
            // Ticks are drawn first, so the LED strip covers them where they overlap.
            PaintTick(g);

            PaintLight(g);
        }

        /// <summary>
        /// 绘制标尺
        /// </summary>
        /// <param name="g"></param>
        void PaintTick(Graphics g)
        {
            // Each scale is drawn only when its flag is set and its image is assigned.
            if (_leftTickVisible && leftTick != null)
            {
                g.DrawImage(leftTick, _leftTickBackLocation);
            }
            if (_rightTickVisible && rightTick != null)
            {
                g.DrawImage(rightTick, _rightTickBackLocation);
            }
        }

        /// <summary>
        /// 绘制级LED灯
        /// </summary>
        /// <param name="g"></param>
        void PaintLight(Graphics g)
        {
            // When the bar is off or at the bottom limit, the off image is drawn whole and
            // uncropped.
            if ((!_isOn) || _level <= _min)
            {
                if (ledOff != null)
                {
                    g.DrawImage(ledOff, _ledBackLocation);
                }
            }
            else
            {
                // The limits can change through min, max or UpdateLimit after level was set, so
                // the level goes through Utils.ConstrainValue again and the result is written back
                // to _level.
                _level = Utils.ConstrainValue(_level, _min, _max);
                if (_direction == Direction.Upward)
                {
                    if (ledOff != null && _level < _max)  //当前级小于最大级时显示灭led图片
                    {
                        // Example with max 0, min -36, height 9 and level -10: the top (0 - -10) *
                        // 9 = 90 rows of ledOff are drawn at the LED origin.
                        int hh = (_max - _level) * _ledLightHeight;
                        Rectangle src = new Rectangle(new Point(), new Size(ledOff.Width, hh));
                        Rectangle dest = new Rectangle(_ledBackLocation, src.Size);
                        g.DrawImage(ledOff, dest, src, GraphicsUnit.Pixel);
                    }

                    if (ledOn != null && _level > _min) //当前级大于最小级时显示亮led图片
                    {
                        // In the same example, ledOn is cropped from row 90 for (-10 - -36) * 9 =
                        // 234 rows and drawn 90 rows down, so the off and on parts together fill
                        // 324 rows.
                        int hh1 = (_max - _level) * _ledLightHeight;
                        int hh2 = (_level - _min) * _ledLightHeight;    
                        Rectangle src1 = new Rectangle(new Point(0, hh1), new Size(ledOn.Width, hh2));
                        Rectangle dest1 = new Rectangle(new Point(
                            _ledBackLocation.X, _ledBackLocation.Y+hh1),src1.Size);
                        g.DrawImage(ledOn, dest1, src1, GraphicsUnit.Pixel);
                    }
                }
                else//方向为Downward
                {
                    // Downward swaps the two parts: with the same numbers, the top 234 rows come
                    // from ledOn.
                    if (ledOn != null && _level > _min)
                    {
                        int hh2 = (_level - _min) * _ledLightHeight;    
                        Rectangle src1 = new Rectangle(new Point(), new Size(ledOn.Width , hh2));
                        Rectangle dest1 = new Rectangle(_ledBackLocation,src1.Size);
                        g.DrawImage(ledOn, dest1, src1, GraphicsUnit.Pixel);
                    }
                    if (ledOff != null && _level < _max)
                    {
                        // The remaining 90 rows of ledOff are taken from row 234 and drawn 234
                        // rows below the LED origin.
                        int hh1 = (_level - _min) * _ledLightHeight;
                        int hh2 = (_max - _level) * _ledLightHeight;    
                        Rectangle src1 = new Rectangle(new Point(0, hh1), new Size(ledOff.Width, hh2));
                        Rectangle dest1 = new Rectangle(new Point(
                            _ledBackLocation.X, _ledBackLocation.Y+hh1), src1.Size);
                        g.DrawImage(ledOff, dest1, src1, GraphicsUnit.Pixel);
                    }
                }
            }
        }

        /// <summary>
        /// 为音频流更改显示条的界限
        /// </summary>
        /// <param name="min_"></param>
        /// <param name="max_"></param>
        public void UpdateLimit(short min_,short max_)
        {
            // Replaces both limits and drops the level to the new minimum without repainting; the
            // next level change or invalidation shows the result.
            _min = min_;
            _max = max_;
            _level = min_;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then lets the base
            // control release its handle.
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
    }
}
