/*
 * Draws a Windows Forms control itself: a filled rounded rectangle, an optional border, an
 * optional caption, and then a list of lightweight drawn elements (DUIControlBase) painted onto
 * the same Graphics. OnPaint calls PaintControl, which calls PaintBackground, and both are virtual
 * so subclasses can add drawing. When the control loads outside the designer, subclasses get hooks
 * in a fixed order: OnInitDuiControls to register elements through AddDuiControl, then
 * OnLanguageChanged(false) to set texts, then OnLoadHandler. The ShowText and ShowBorder setters
 * repaint when their value changes. The other setters only store the value until the next paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GARDENIA.UI.Utility;

namespace GARDENIA.UI.Controls
{
    public class MContainerControl : UserControl
    {
        private IContainer components;

        /// <summary>
        /// Elements are painted in insertion order at the end of PaintBackground, so later ones
        /// overlay earlier ones.
        /// </summary>
        private readonly List<DUIControlBase> duiControls = new List<DUIControlBase>();

        protected Color _borderColor = Color.FromArgb(47, 100, 189);
        protected Color _fillColor = Color.FromArgb(48, 48, 48);
        protected int _radius = 16;
        protected float _borderWidth = 1f;
        protected string _text = string.Empty;
        protected bool _showBorder = true;
        protected bool _showText = true;
        private ContentAlignment _textAlignment = ContentAlignment.TopCenter;

        public MContainerControl()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Invalidate marks the whole control and Update paints it at once, so the redraw finishes
        /// before this method returns instead of waiting for the message loop.
        /// </summary>
        public void UpdateUI()
        {
            Invalidate();
            Update();
        }

        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // This style must be set before BackColor is made Color.Transparent below, because
            // WinForms rejects a transparent BackColor without it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.CacheText, true);
            SetStyle(ControlStyles.Selectable, true);

            DoubleBuffered = true;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            ForeColor = Color.FromArgb(224, 224, 224);
            // With this default the caption area starts 8 pixels below the top edge.
            TextPadding = new Padding(0, 8, 0, 0);

            ShowBorder = true;
        }

        /// <summary>
        /// Repaints only the given rectangle, and does so synchronously, so subclasses can refresh
        /// part of the control without redrawing all of it.
        /// </summary>
        protected void UpdateRectangle(Rectangle rect)
        {
            Invalidate(rect);
            Update();
        }

        protected virtual void OnInitDuiControls()
        {
        }

        public void AddDuiControl(DUIControlBase control)
        {
            // A control that is already registered is skipped, so each element is painted only
            // once per paint pass.
            if (!duiControls.Contains(control))
            {
                duiControls.Add(control);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer none of the hooks run, so only the background, border and caption
            // are drawn there.
            if (DesignMode)
            {
                return;
            }

            OnInitDuiControls();
            // Passing false lets overrides assign texts without forcing a repaint, because the
            // first paint follows anyway.
            OnLanguageChanged(false);
            OnLoadHandler();
        }

        protected virtual void OnLoadHandler()
        {
        }

        public virtual void OnLanguageChanged(bool isUpdateUI = true)
        {
        }

        /// <summary>
        /// Only invalidates, with no Update call, so the new text appears on the next paint pass.
        /// </summary>
        protected void UpdateDUIControlText(DUIControlBase control, string text)
        {
            control.Text = text;
            Invalidate(control.ClientRectangle);
        }

        public bool ShowText
        {
            get { return _showText; }
            set
            {
                if (_showText != value)
                {
                    _showText = value;
                    Invalidate();
                }
            }
        }

        public bool ShowBorder
        {
            get { return _showBorder; }
            set
            {
                if (_showBorder != value)
                {
                    _showBorder = value;
                    Invalidate();
                }
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public Color fillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public int Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public float BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text
        {
            get { return _text; }
            set
            {
                // The setter stores the value without repainting. Use UpdateText or UpdateUI to
                // make the change visible.
                if (_text != value)
                {
                    _text = value;
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public Padding TextPadding { get; set; }

        public ContentAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintControl(e.Graphics);
        }

        protected virtual void PaintControl(Graphics g)
        {
            PaintBackground(g);
        }

        protected virtual void PaintBackground(Graphics g)
        {
            // A hidden control draws nothing, not even its registered elements.
            if (!Visible)
            {
                return;
            }

            // The fill comes first and the border is stroked over it. The caption is drawn after
            // both, and child elements are drawn last so they sit on top.
            var path = RoundRectangle.CreateRoundedRectPath(this, _radius);
            GDIHelper.FillPath(g, _fillColor, path, true);

            if (_showBorder)
            {
                GDIHelper.DrawPath(g, _borderColor, path, _borderWidth, true);
            }

            //先绘制文字
            if (_showText && !string.IsNullOrEmpty(Text))
            {
                // The caption box is the control minus TextPadding. For example, a 200x100 control
                // with padding (0,8,0,0) gives a box at (0,8) that is 200x92.
                Rectangle rect = new Rectangle(new Point(TextPadding.Left, TextPadding.Top), new Size(Width - TextPadding.Left - TextPadding.Right, Height - TextPadding.Top - TextPadding.Bottom));
                TextRenderHelper.RenderText(g, Text, Font, rect, ForeColor, _textAlignment);
            }

            path.Dispose();

            //绘制子控件
            if (duiControls == null)
            {
                return;
            }

            foreach (DUIControlBase c in duiControls)
            {
                if (c.Visible)
                {
                    // Each visible element draws itself directly on this control's Graphics and
                    // has no window of its own.
                    c.OnPaint(g);
                }
            }
        }

        /// <summary>
        /// Clips the control's window to its outline, so pixels outside the rounded corners are
        /// neither painted nor hit by the mouse. A radius of 0 or less uses the plain client
        /// rectangle.
        /// </summary>
        protected void UpdateRegion()
        {
            if (_radius > 0)
            {
                var path = new GraphicsPath();
                var rect = new Rectangle(-1, -1, Width + 1, Height + 1);
                // Only the size of rect is used, which is one pixel larger than the control in
                // each dimension.
                path = RoundRectangle.CreateRoundedRectPath(rect.Size, _radius);
                Region = new Region(path);
            }
            else
            {
                var path = new GraphicsPath();
                path.AddRectangle(ClientRectangle);
                path.CloseFigure();
                Region = new Region(path);
            }
        }

        /// <summary>
        /// The invalidated area is the same padded caption box that PaintBackground uses. No Update
        /// call follows, so the repaint happens asynchronously.
        /// </summary>
        public void UpdateText(string text, bool isUpdateUI)
        {
            Text = text;
            if (isUpdateUI)
            {
                Rectangle rect = new Rectangle(new Point(TextPadding.Left, TextPadding.Top), new Size(Width - TextPadding.Left - TextPadding.Right, Height - TextPadding.Top - TextPadding.Bottom));
                Invalidate(rect);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases the components created by InitializeComponent, and then lets the base
                // class dispose the control.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default font to Segoe UI at 12 pixels. Because the GraphicsUnit is Pixel, the
        /// size does not follow the system DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "MControl";
            this.ResumeLayout(false);

        }
    }
}
