/*
 * A custom title bar control that draws its Text and hosts menu, minimize, maximize and close
 * buttons, acting on a form supplied through BindingForm. Until BindingForm is called, dragging,
 * double-click and the minimize, maximize and close buttons do nothing, because each of those
 * paths checks the stored form for null first. Mouse presses on the bar are turned into a system
 * move of that form. Button clicks all arrive at btn_Click, which picks the window action by
 * comparing the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Properties;

namespace GARDENIA.UI
{
    /// <summary>
    /// 自定义标题栏控件
    /// </summary>
    public partial class Title : UserControl
    {
        private System.Windows.Forms.Form form;
        private bool _isShowSystemButton = true;
        private bool _isShowCloseButton = true;
        public bool _isAllowDoubleClickMaximize = false;

        public Title()
        {
            InitializeComponent();
            InitFont();
         }

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// 是否显示系统按钮(最大最小关闭按钮)
        /// </summary>
        public bool isShowSystemBtns
        {
            get { return _isShowSystemButton; }
            set
            {
                _isShowSystemButton = value;
                btnMenu.Visible = _isShowSystemButton; ;
                btnMin.Visible = _isShowSystemButton;
                btnMax.Visible = _isShowSystemButton;
                // Close stays visible when either flag is set. For example, isShowSystemBtns=false
                // with isShowCloseButton=true hides the other three buttons but keeps close.
                btnClose.Visible = (_isShowCloseButton) || _isShowSystemButton;

            }
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool isShowCloseButton
        {
            get { return _isShowCloseButton; }
            set
            {
                _isShowCloseButton = value;
                if (_isShowCloseButton)
                {
                    btnClose.Visible = true;
                }
                else
                {
                    // With the close flag off, close still follows the system-button flag, so it
                    // hides only when both flags are false.
                    btnClose.Visible = _isShowSystemButton;
                }
            }
        }

        /// <summary>
        /// 双击最大化控制
        /// </summary>
        public bool isAllowDoubleClickMaximize
        {
            get { return _isAllowDoubleClickMaximize; }
            set { _isAllowDoubleClickMaximize = value; }
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Invalidate alone would defer the repaint. Update then paints right away, so the
                // new title appears immediately.
                this.Invalidate();
                this.Update();
            }
        }

        public void BindingForm(System.Windows.Forms.Form form_)
        {
            form = form_;
        }

        private void Title_Load(object sender, System.EventArgs e)
        {
            // The drag and double-click behaviour is attached here at Load, not in the
            // constructor.
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Title_MouseDown);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintTitle(e.Graphics);
        }

        private void PaintTitle(Graphics g)
        {
            // The text starts 6 px in and is drawn as a single line, vertically centred in the
            // bar's height.
            Rectangle r1 = new Rectangle(new Point(6,0), new Size(this.Width, this.Height));
            TextRenderer.DrawText(g, this.Text, this.Font, r1, this.ForeColor, TextFormatFlags.VerticalCenter);
        }


        #region 鼠标动作
        private void Title_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (form != null)
            {
                // The drag message is posted before the double-click check runs. On a double
                // press, both a move and the maximize toggle happen.
                Win32.ReleaseCapture();
                // WM_SYSCOMMAND, SC_MOVE + HTCAPTION
                Win32API.PostMessage(form.Handle, (uint)0x0112, 0xF012, 0);
            }

            if (_isAllowDoubleClickMaximize)
            {
                if (e.Clicks == 2)
                {
                    Maximize();
                }
            }
        }
        #endregion

        #region 系统按钮处理
        private void Minimize()
        {
            if (form == null) return;
            form.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        private void Maximize()
        {
            if (form == null) return;
            if (form.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                // The maximized size is capped to the working area of the screen holding this bar,
                // which is that screen without the taskbar.
                Screen screen = Screen.FromControl(this);
                form.MaximumSize = screen.WorkingArea.Size;
                form.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            else
            {
                // Any state other than Normal, including Minimized, returns the form to Normal.
                form.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
        }


        private void Close()
        {
            if (form == null) return;
            form.Close();
        }

        /// <summary>
        /// btnMenu matches none of these branches, so its clicks cause no action in this handler.
        /// </summary>
        private void btn_Click(object sender, System.EventArgs e)
        {
            if (sender.Equals(btnClose))
            {
                Close();
            }
            else if (sender.Equals(btnMax))
            {
                Maximize();
            }
            else if (sender.Equals(btnMin))
            {
                Minimize();
            }
        }

        #endregion

    }
}
