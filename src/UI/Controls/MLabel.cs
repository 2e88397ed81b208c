/*
 * MLabel is a WinForms control that draws its own content. OnPaint calls PaintLabel, which first
 * draws an optional rounded background and then the text. The background path comes from
 * RoundRectangle using the control and Radius, and GDIHelper fills it and can outline it. The text
 * is drawn with TextRenderer, using flags built from Alignment. ShowBackground and ShowBorder
 * repaint at once when they change. The other look properties only store a value that the next
 * paint uses. UpdateText and UpdateUI let callers force a repaint right away.
 */
using GARDENIA.UI.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    /// <summary>
    /// ラベルコントロール
    /// </summary>
    public class MLabel : Control
    {
       
        #region フィールド

        /// <summary>フォームの境界線色</summary>
        protected Color _borderColor = Color.FromArgb(47, 100, 189);
        /// <summary>フォームの塗りつぶし色</summary>
        protected Color _fillColor = Color.FromArgb(48, 48, 48);

        /// <summary>コントロールの輪郭を角丸にする半径</summary>
        protected int _radius = 16;

        /// <summary>境界線幅</summary>
        protected float _borderWidth = 1.0F;
        /// <summary>境界線を表示する</summary>
        protected bool _showBorder = false;

        /// <summary>テキスト</summary>
        protected string _text = String.Empty;
        /// <summary>テキストの表示</summary>
        protected bool _showText = true;

        /// <summary>コンポーネント</summary>
        private IContainer components = null;

        #endregion フィールド

        #region プロパティ

        /// <summary>テキスト位置</summary>
        public ContentAlignment Alignment { get; set; }

        /// <summary>背景部を描画する</summary>
        public bool ShowBackground
        {
            get { return showBackground; }
            set
            {
                // The value is compared before it is stored, so setting the same value again does
                // not cause a repaint.
                if (showBackground != value)
                {
                    showBackground = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Backing field is false by default, so no fill or border is drawn until ShowBackground is
        /// turned on.
        /// </summary>
        private bool showBackground = false;

        /// <summary>境界線を描画する</summary>
        public bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                // The border is only drawn inside PaintBackground, so setting this to true has no
                // visible effect unless ShowBackground is also true.
                if (_showBorder != value)
                {
                    _showBorder = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>コントロールの各コーナーを覆う丸みの径を指定します</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Radius
        {
            // The radius is read each time the background path is built; this setter does not
            // invalidate, so a new value shows on the next repaint.
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>境界線色</summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>塗りつぶし色</summary>
        public Color FillColor
        {
            get { return _fillColor; }
            // The fill color is used only while ShowBackground is true, and like Radius it does
            // not trigger a repaint by itself.
            set { _fillColor = value; }
        }

        /// <summary>境界線幅</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float BorderWidth
        {
            get { return _borderWidth; }
            // This width is passed to GDIHelper.DrawPath when the border is drawn; it does not
            // invalidate.
            set { _borderWidth = value; }
        }

        #endregion プロパティ

        /// <summary>
        /// ラベルのコンストラクタ
        /// </summary>
        public MLabel()
        {
            // The components container is created before the styles are set, and Dispose later
            // releases it.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初期化用
        /// </summary>
        private void Init()
        {
            //モダンなやつ
            SetStyle(ControlStyles.UserPaint, true);
            // With UserPaint, this skips the separate background erase, so all drawing happens in
            // OnPaint; double buffering cuts flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // WinForms rejects a Transparent BackColor unless this style is on, so it must be set
            // before the assignment below.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.CacheText, true);
            // Selectable lets the label take focus, which plain labels normally do not.
            SetStyle(ControlStyles.Selectable, true);

            BackColor = Color.Transparent;
            ForeColor = Color.FromArgb(224, 224, 224);
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base call raises Paint handlers first, so anything they draw ends up under the
            // background and text.
            base.OnPaint(pe);
            PaintLabel(pe.Graphics);
        }

        /// <summary>
        /// ラベルそのものを描画する
        /// </summary>
        /// <param name="g"></param>
        private void PaintLabel(Graphics g)
        {
            // Skip drawing when the control is hidden.
            if (!Visible)
            {
                return;
            }

            if (showBackground)
            {
                PaintBackground(g);
            }
            PaintForeground(g);
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="g"></param>
        private void PaintBackground(Graphics g)
        {
            // A new path is built on every paint, so it follows the current size and Radius.
            GraphicsPath path = Utility.RoundRectangle.CreateRoundedRectPath(this, _radius);

            GDIHelper.FillPath(g, _fillColor, path, true);

            if (_showBorder)
            {
                // The border uses the same path as the fill and is drawn on top of it.
                GDIHelper.DrawPath(g, _borderColor, path, _borderWidth, true);
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="g"></param>
        private void PaintForeground(Graphics g)
        {
            // Each row adds its own vertical flag; the Top row keeps the default top alignment.
            TextFormatFlags tff = TextFormatFlags.Default;
            // For example, MiddleRight gives Right | VerticalCenter, and BottomCenter gives Bottom
            // | HorizontalCenter.
            switch (this.Alignment)
            {
                // Default shares the TopLeft branch, so any value not listed draws at the
                // top-left.
                default:
                case System.Drawing.ContentAlignment.TopLeft:
                    tff |= TextFormatFlags.Default;
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                    tff |= TextFormatFlags.HorizontalCenter;
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                    tff |= TextFormatFlags.Right;
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                    tff |= TextFormatFlags.VerticalCenter;
                    break;
                case System.Drawing.ContentAlignment.MiddleCenter:
                    tff |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case System.Drawing.ContentAlignment.MiddleRight:
                    tff |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                    tff |= TextFormatFlags.Bottom;
                    break;
                case System.Drawing.ContentAlignment.BottomCenter:
                    tff |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case System.Drawing.ContentAlignment.BottomRight:
                    tff |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
            }

            // The Text property is drawn, not the _text field, and null or empty text draws
            // nothing.
            if (!String.IsNullOrEmpty(this.Text))
            {
                // The text fills the whole client area with no padding; no WordBreak flag is set,
                // so long lines are not wrapped.
                TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, this.ForeColor, tff);
            }
        }

        /// <summary>
        /// UIを更新する
        /// </summary>
        public void UpdateUI()
        {
            // Invalidate marks the control as needing a repaint, and Update then paints it at once
            // instead of waiting for the message loop.
            Invalidate();
            Update();
        }

        /// <summary>
        /// 設定されたテキストを反映させる
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isUpdateUI"></param>
        public void UpdateText(string text, bool isUpdateUI)
        {
            Text = text;
            // When isUpdateUI is false, the new text only appears on a later paint.
            if (isUpdateUI)
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from the finalizer; the
            // base cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
