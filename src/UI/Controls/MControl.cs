/*
 * Base WinForms control that paints itself in two stages. OnPaint calls PaintBackground and then
 * PaintForeground, and subclasses override one or both. The base background draws a rounded fill
 * and border only when ShowBorder is on, and the base foreground draws nothing. The styles set in
 * the constructor make all painting go through OnPaint, double-buffered, and repaint the whole
 * control on resize.
 */
using GARDENIA.UI.Utility;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    public class MControl : Control
    {
        #region Variable

        /// <summary>
        /// False by default, so a plain MControl paints nothing of its own.
        /// </summary>
        protected bool _showBorder = false;
        protected Color _borderColor = Color.FromArgb(128, 128, 128);
        protected Color _fillColor = Color.FromArgb(48, 48, 48);

        protected int _radius = 12;
        protected float _borderWidth = 1;

        private IContainer components = null;

        #endregion


        #region Attribute

        /// <summary>
        /// Repaints only when the value changes, since setting the same value again returns early.
        /// </summary>
        public virtual bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                if (_showBorder != value)
                {
                    _showBorder = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// This setter and the ones for fillColor, Radius and BorderWidth don't invalidate, so
        /// their new values appear at the next repaint.
        /// </summary>
        public virtual Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        public virtual Color fillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                _fillColor = value;
            }
        }

        /// <summary>
        /// These attributes show Radius in the designer's property grid and write its value into
        /// designer-generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public float BorderWidth
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                _borderWidth = value;
            }
        }

        #endregion


        #region Constructor

        public MControl()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint.
            // SupportsTransparentBackColor lets BackColor have an alpha below 255. ResizeRedraw
            // repaints the whole control on every resize.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.CacheText, true);
            SetStyle(ControlStyles.Selectable, true);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Disposes the components container only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Function

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base call comes first, and the background is painted before the foreground, so
            // text lies over the fill.
            base.OnPaint(pe);

            PaintBackground(pe.Graphics);

            PaintForeground(pe.Graphics);
        }

        protected virtual void PaintBackground(Graphics g)
        {
            if (Visible)
            {
                // When the border is off, the fill is skipped as well, so this base paints
                // nothing.
                if (_showBorder)
                {
                    GraphicsPath controlGraphicsPath = RoundRectangle.CreateRoundedRectPath(this, _radius);

                    GDIHelper.FillPath(g, _fillColor, controlGraphicsPath, true);

                    if (_showBorder)
                    {
                        GDIHelper.DrawPath(g, _borderColor, controlGraphicsPath, _borderWidth, true);
                    }

                    controlGraphicsPath.Dispose();
                }
            }
        }

        protected virtual void PaintForeground(Graphics g)
        {
        }

        /// <summary>
        /// Invalidate marks the whole control for repainting, and Update paints it right away
        /// instead of waiting for the message loop.
        /// </summary>
        public void UpdateUI()
        {
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Setting isUpdateUI to false lets a caller change the text without repainting at once.
        /// </summary>
        public void UpdateText(string text, bool isUpdateUI)
        {
            this.Text = text;
            if (isUpdateUI)
            {
                UpdateUI();
            }
        }

        #endregion
    }
}
