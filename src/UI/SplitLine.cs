/*
 * Draws a thin grey divider. It is a child-less Control that turns on user-paint and
 * double-buffered styles and sets a 256 by 2 size in its constructor. Its paint override leaves
 * all drawing to the base class, so the line seen is the control's background color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Skin;

namespace GARDENIA.UI
{
    public class SplitLine : Control
    {
        #region 定义内部变量
        private IContainer components;
        #endregion

        public SplitLine()
            : base()
        {
            // This runs before SetStyle, so the zero margin set there is applied first.
            this.InitializeComponent();
            //绘制
            SetStyle(ControlStyles.UserPaint |   //控件自行绘制  
                ControlStyles.AllPaintingInWmPaint |   //不用擦除背景，减少闪烁  
                ControlStyles.DoubleBuffer |  //双缓冲  
                ControlStyles.OptimizedDoubleBuffer|    //优化双缓冲
                ControlStyles.ResizeRedraw,    //自动重画        
            true);  

            // Opaque mid grey. ResizeRedraw above repaints the whole control on resize, so a new
            // BackColor or size shows at once.
            this.BackColor = Color.FromArgb(127, 127, 127);
            this.Size = new Size(256, 2);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        /// <summary>
        /// 如果分割控件被释放，所占用的资源也会被释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 初始化用户控件界面
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Margin = new Padding(0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
