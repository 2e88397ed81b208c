/*
 * Panel that edits five DRCDRE parameters (threshold, attack, release, ratio, depth), each with an
 * HSliderParam slider and a label, plus a reset button. Binding must be called first. It stores
 * the model and the MEffectorThreshold, and ties each slider to its parameter with a formatter and
 * a text parser. After the model changes, UpdateUIFromData redraws every slider from the data.
 * UpdateEffectorModel switches only the threshold slider to the MEffectorThreshold dB formatter
 * and parser. UpdateDisplayLanguage reloads the label text from the shared localization table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Misc;
using GARDENIA.Common;
using GARDENIA.Effectors;
using GARDENIA.Core;

// GARDENIA UI 的命名空间
namespace GARDENIA.UI.FX
{
    // DRC/DRE 的界面
    public class FXDRCDREPanel : gtUserControl
    {
        /// <summary>
        /// Both references stay null until Binding runs. btnReset_Click checks drcdre, but
        /// UpdateEffectorModel reads effectorThreshold without a check, so it must not be called
        /// before Binding.
        /// </summary>
        private GARDENIA.Core.DRCDRE drcdre;
        private GARDENIA.Effectors.MEffectorThreshold effectorThreshold;

        // 语言显示
        private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

        // 构造函数
        public FXDRCDREPanel()
        {
            // Must run before InitFont, because InitFont assigns fonts to labels that
            // InitializeComponent creates.
            InitializeComponent();

            // 1 设置 控件支持用户自定义重绘。
            // 3 设置 AllPaintingInWmPaint 即忽略 WM_ERASEBKGND，那样在 WM_PAINT 响应里我们自己可以处理背景色的绘制。
            // 4 设置 控件双缓冲。
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitFont();
        }

        /// <summary>
        /// The labels inherit the panel's 12 px Segoe UI font set in InitializeComponent; this
        /// replaces it with the shared FontHelper font. The sliders keep their own designer font.
        /// </summary>
        private void InitFont()
        {
            lblThreshold.Font = GARDENIA.UI.FontHelper.CreateFont10();
            lblAttack.Font = GARDENIA.UI.FontHelper.CreateFont10();
            lblRelease.Font = GARDENIA.UI.FontHelper.CreateFont10();
            lblRatio.Font = GARDENIA.UI.FontHelper.CreateFont10();
            lblDepth.Font = GARDENIA.UI.FontHelper.CreateFont10();
        }


        /// <summary>
        /// 使数据里的 fMin fMax 等生效
        /// </summary>
        public void Binding(GARDENIA.Core.DRCDRE drcdre, GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
        {
            effectorThreshold = effectorThreshold_;
            this.drcdre = drcdre;
            // Threshold starts with the DRCDRE formatter and parser, and UpdateEffectorModel later
            // replaces them with the MEffectorThreshold dB pair. Ratio uses the shared
            // ParamGetLabelHelper and ParamGetIndexHelper pair instead of a DRCDRE one.
            sliderThreshold.Binding(drcdre.threshold,    new GetLabelDelegate(GARDENIA.Core.DRCDRE.GetThresholdLabel),    new CalcIndexFromEditTextDelegate(GARDENIA.Core.DRCDRE.CalcThresholdIndexFromText));
            sliderAttack.Binding(drcdre.attack,          new GetLabelDelegate(GARDENIA.Core.DRCDRE.GetAttackLabel),       new CalcIndexFromEditTextDelegate(GARDENIA.Core.DRCDRE.CalcAttackIndexFromText));
            sliderRelease.Binding(drcdre.release,        new GetLabelDelegate(GARDENIA.Core.DRCDRE.GetReleaseLabel),      new CalcIndexFromEditTextDelegate(GARDENIA.Core.DRCDRE.CalcReleaseIndexFromText));
            sliderRatio.Binding(drcdre.ratio,            new GetLabelDelegate(ParamGetLabelHelper.GetRatioLabel),    new CalcIndexFromEditTextDelegate(ParamGetIndexHelper.CalcRatioIndexFromText));
            sliderDepth.Binding(drcdre.depth,            new GetLabelDelegate(GARDENIA.Core.DRCDRE.GetDepthLabel),        new CalcIndexFromEditTextDelegate(GARDENIA.Core.DRCDRE.CalcDepthIndexFromText));
        }
        

        /// <summary>
        /// 数据模型改变后，通知界面刷新
        /// </summary>
        public void UpdateUIFromData()
        {
            sliderThreshold.UpdateUIFromData();
            sliderAttack.UpdateUIFromData();
            sliderRelease.UpdateUIFromData();
            sliderRatio.UpdateUIFromData();
            sliderDepth.UpdateUIFromData();
        }

        /// <summary>
        /// 待机 插值模型改变，通知窗口同步参数 和 Label
        /// </summary>
        public void UpdateEffectorModel()
        {
            // Only the threshold slider depends on the MEffectorThreshold, so only it is rebound
            // and redrawn. The new label delegates are installed before the redraw.
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderThreshold.UpdateUIFromData();
        }

        /// <summary>
        /// The getter returns the threshold slider's image. The setter gives the same background to
        /// all five sliders.
        /// </summary>
        public Image sliderback
        {
            get
            {
                return sliderThreshold.backgroundNormal;
            }
            set
            {
                sliderThreshold.backgroundNormal = value;
                sliderAttack.backgroundNormal = value;
                sliderRelease.backgroundNormal = value;
                sliderRatio.backgroundNormal = value;
                sliderDepth.backgroundNormal = value;
            }
        }

        /// <summary>
        /// These values come from the threshold slider alone. The designer gives all five sliders
        /// the same width (233), track width (157) and ThumbEndX (140).
        /// </summary>
        public int sliderWidth
        {
            get
            {
                return sliderThreshold.SliderWidth;
            }
            set
            {
            }
        }

        public int SliderParamWidth
        {
            get
            {
                return sliderThreshold.Width;
            }
            set
            {
            }
        }

        public int ThumbEndX
        {
            get
            {
                return sliderThreshold.ThumbEndX;
            }
            set
            { 
            }
        }

        public void UpdateDisplayLanguage()
        {
            lblThreshold.Text      = localization["drcdre.threshold"];
            lblAttack.Text         = localization["drcdre.attack"];
            lblRelease.Text        = localization["drcdre.release"];
            lblRatio.Text          = localization["drcdre.ratio"];
            lblDepth.Text          = localization["drcdre.depth"];
            // Invalidate marks the panel for repainting, and Update paints it at once, so the new
            // label text shows without waiting for the message queue.
            this.Invalidate();
            this.Update();

        }


        /// <summary>
        /// Does nothing before Binding. Otherwise it resets the model through
        /// ResetDataAndSendToDSP, then redraws all five sliders. The threshold slider keeps
        /// whichever formatter was bound last, because UpdateUIFromData does not rebind it.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (drcdre == null) { return; }
            drcdre.ResetDataAndSendToDSP();
            UpdateUIFromData();
        }


        // 资源释放
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        // Windows 窗口设计器生成的代码
        #region 组件设计器生成的代码


        /// <summary>
        /// 设计器支持所需的方法  不要使用代码编辑器修改
        /// 此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderDepth = new GARDENIA.UI.HSliderParam();
            this.lblDepth = new GARDENIA.UI.gtLabel();
            this.sliderRatio = new GARDENIA.UI.HSliderParam();
            this.sliderRelease = new GARDENIA.UI.HSliderParam();
            this.sliderAttack = new GARDENIA.UI.HSliderParam();
            this.sliderThreshold = new GARDENIA.UI.HSliderParam();
            this.lblRatio = new GARDENIA.UI.gtLabel();
            this.lblRelease = new GARDENIA.UI.gtLabel();
            this.lblAttack = new GARDENIA.UI.gtLabel();
            this.lblThreshold = new GARDENIA.UI.gtLabel();
            this.btnReset = new GARDENIA.UI.gtButton();
            this.SuspendLayout();
            // 
            // sliderDepth
            // 
            this.sliderDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderDepth.BackColor = System.Drawing.Color.Transparent;
            this.sliderDepth.backgroundDisabled = null;
            this.sliderDepth.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
            this.sliderDepth.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderDepth.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderDepth.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderDepth.Location = new System.Drawing.Point(148, 105);
            this.sliderDepth.Margin = new System.Windows.Forms.Padding(0);
            this.sliderDepth.Name = "sliderDepth";
            this.sliderDepth.Size = new System.Drawing.Size(233, 23);
            this.sliderDepth.SliderWidth = 157;
            this.sliderDepth.TabIndex = 20;
            this.sliderDepth.thumbCenterY = 11;
            this.sliderDepth.ThumbEndX = 140;
            this.sliderDepth.upperLimit = 100;
            this.sliderDepth.value = 0;
            // 
            // lblDepth
            // 
            this.lblDepth.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblDepth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDepth.Location = new System.Drawing.Point(6, 105);
            this.lblDepth.Name = "lblDepth";
            this.lblDepth.Size = new System.Drawing.Size(140, 23);
            this.lblDepth.TabIndex = 19;
            this.lblDepth.Text = "DRCDRE深度";
            // 
            // sliderRatio
            // 
            this.sliderRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderRatio.BackColor = System.Drawing.Color.Transparent;
            this.sliderRatio.backgroundDisabled = null;
            this.sliderRatio.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
            this.sliderRatio.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderRatio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRatio.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRatio.Location = new System.Drawing.Point(148, 80);
            this.sliderRatio.Margin = new System.Windows.Forms.Padding(0);
            this.sliderRatio.Name = "sliderRatio";
            this.sliderRatio.Size = new System.Drawing.Size(233, 23);
            this.sliderRatio.SliderWidth = 157;
            this.sliderRatio.TabIndex = 15;
            this.sliderRatio.thumbCenterY = 11;
            this.sliderRatio.ThumbEndX = 140;
            this.sliderRatio.upperLimit = 100;
            this.sliderRatio.value = 0;
            // 
            // sliderRelease
            // 
            this.sliderRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderRelease.BackColor = System.Drawing.Color.Transparent;
            this.sliderRelease.backgroundDisabled = null;
            this.sliderRelease.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
            this.sliderRelease.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderRelease.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRelease.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRelease.Location = new System.Drawing.Point(148, 55);
            this.sliderRelease.Margin = new System.Windows.Forms.Padding(0);
            this.sliderRelease.Name = "sliderRelease";
            this.sliderRelease.Size = new System.Drawing.Size(233, 23);
            this.sliderRelease.SliderWidth = 157;
            this.sliderRelease.TabIndex = 16;
            this.sliderRelease.thumbCenterY = 11;
            this.sliderRelease.ThumbEndX = 140;
            this.sliderRelease.upperLimit = 100;
            this.sliderRelease.value = 0;
            // 
            // sliderAttack
            // 
            this.sliderAttack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderAttack.BackColor = System.Drawing.Color.Transparent;
            this.sliderAttack.backgroundDisabled = null;
            this.sliderAttack.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
            this.sliderAttack.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderAttack.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderAttack.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderAttack.Location = new System.Drawing.Point(148, 30);
            this.sliderAttack.Margin = new System.Windows.Forms.Padding(0);
            this.sliderAttack.Name = "sliderAttack";
            this.sliderAttack.Size = new System.Drawing.Size(233, 23);
            this.sliderAttack.SliderWidth = 157;
            this.sliderAttack.TabIndex = 17;
            this.sliderAttack.thumbCenterY = 11;
            this.sliderAttack.ThumbEndX = 140;
            this.sliderAttack.upperLimit = 100;
            this.sliderAttack.value = 0;
            // 
            // sliderThreshold
            // 
            this.sliderThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderThreshold.BackColor = System.Drawing.Color.Transparent;
            this.sliderThreshold.backgroundDisabled = null;
            this.sliderThreshold.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
            this.sliderThreshold.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderThreshold.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderThreshold.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderThreshold.Location = new System.Drawing.Point(148, 5);
            this.sliderThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.sliderThreshold.Name = "sliderThreshold";
            this.sliderThreshold.Size = new System.Drawing.Size(233, 23);
            this.sliderThreshold.SliderWidth = 157;
            this.sliderThreshold.TabIndex = 18;
            this.sliderThreshold.thumbCenterY = 11;
            this.sliderThreshold.ThumbEndX = 140;
            this.sliderThreshold.upperLimit = 100;
            this.sliderThreshold.value = 0;
            // 
            // lblRatio
            // 
            this.lblRatio.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRatio.BackColor = System.Drawing.Color.Transparent;
            this.lblRatio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblRatio.Location = new System.Drawing.Point(6, 80);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(140, 23);
            this.lblRatio.TabIndex = 11;
            this.lblRatio.Text = "DRCDRE比例";
            // 
            // lblRelease
            // 
            this.lblRelease.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblRelease.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblRelease.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblRelease.Location = new System.Drawing.Point(6, 55);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new System.Drawing.Size(140, 23);
            this.lblRelease.TabIndex = 12;
            this.lblRelease.Text = "DRCDRE恢复时间";
            // 
            // lblAttack
            // 
            this.lblAttack.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblAttack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAttack.BackColor = System.Drawing.Color.Transparent;
            this.lblAttack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblAttack.Location = new System.Drawing.Point(6, 30);
            this.lblAttack.Name = "lblAttack";
            this.lblAttack.Size = new System.Drawing.Size(140, 23);
            this.lblAttack.TabIndex = 13;
            this.lblAttack.Text = "DRCDRE启动时间";
            // 
            // lblThreshold
            // 
            this.lblThreshold.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThreshold.BackColor = System.Drawing.Color.Transparent;
            this.lblThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblThreshold.Location = new System.Drawing.Point(6, 5);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(140, 23);
            this.lblThreshold.TabIndex = 14;
            this.lblThreshold.Text = "DRCDRE启动电平";
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.Color.Transparent;
            this.btnReset.backDisabled = global::GARDENIA.Properties.Resources.switch_unit_disabled;
            this.btnReset.backHover = global::GARDENIA.Properties.Resources.switch_unit_hover;
            this.btnReset.backNormal = global::GARDENIA.Properties.Resources.switch_unit_normal;
            this.btnReset.backPressed = global::GARDENIA.Properties.Resources.switch_unit_pressed;
            this.btnReset.ForeColor = System.Drawing.Color.White;
            this.btnReset.isStretch = false;
            this.btnReset.Location = new System.Drawing.Point(8, 7);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(18, 18);
            this.btnReset.TabIndex = 27;
            this.btnReset.userGDIPaint = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // FXDRCDREPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.sliderDepth);
            this.Controls.Add(this.lblDepth);
            this.Controls.Add(this.sliderRatio);
            this.Controls.Add(this.sliderRelease);
            this.Controls.Add(this.sliderAttack);
            this.Controls.Add(this.sliderThreshold);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.lblRelease);
            this.Controls.Add(this.lblAttack);
            this.Controls.Add(this.lblThreshold);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FXDRCDREPanel";
            this.Size = new System.Drawing.Size(388, 132);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private gtLabel lblRatio;
        private gtLabel lblRelease;
        private gtLabel lblAttack;
        private gtLabel lblThreshold;
        private HSliderParam sliderRatio;
        private HSliderParam sliderRelease;
        private HSliderParam sliderAttack;
        private HSliderParam sliderThreshold;
        private HSliderParam sliderDepth;
        private gtLabel lblDepth;
        private gtButton btnReset;
    }
}
