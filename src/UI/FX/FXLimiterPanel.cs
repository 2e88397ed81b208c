/*
 * Panel that edits a Limiter's threshold, attack and release, each with an HSliderParam slider and
 * a label, plus a reset button. Binding stores the Limiter and the MEffectorThreshold and ties
 * each slider to its parameter. The threshold slider is bound from the start to the
 * MEffectorThreshold dB formatter and parser. UpdateUIFromData and UpdateEffectorModel both
 * reinstall that pair before redrawing, so the threshold text follows the current
 * MEffectorThreshold. UpdateUIFromData also redraws attack and release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Misc;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;

namespace GARDENIA.UI.FX
{
    public class FXLimiterPanel : gtUserControl
    {
        /// <summary>
        /// Null until Binding. UpdateUIFromData and UpdateEffectorModel read effectorThreshold
        /// without a check, so neither may run before Binding.
        /// </summary>
        private GARDENIA.Effectors.MEffectorThreshold effectorThreshold;
        private GARDENIA.Core.Limiter                limiter;

        // 语言显示
        private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

        // 构造函数
        public FXLimiterPanel()
        {
            // Runs before InitFont, which needs the labels created here.
            InitializeComponent();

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
        /// Overrides the inherited panel font on the three labels only; the sliders keep the font
        /// set in InitializeComponent.
        /// </summary>
        private void InitFont()
        {
            lblThreshold.Font = GARDENIA.UI.FontHelper.CreateFont10();
            lblAttack.Font = GARDENIA.UI.FontHelper.CreateFont10();
            lblRelease.Font = GARDENIA.UI.FontHelper.CreateFont10();
        }


        /// <summary>
        /// 使数据里的 fMin fMax 等生效
        /// </summary>
        public void Binding(GARDENIA.Core.Limiter limiter, GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
        {
            effectorThreshold = effectorThreshold_;
            this.limiter = limiter;
            // The MEffectorThreshold method groups convert implicitly to the slider's delegate
            // types, so effectorThreshold_ must be non-null here. Attack and release use the
            // static CLBase formatter and parser pair.
            sliderThreshold.Binding(limiter.threshold       , effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderAttack.Binding(limiter.attack             , new GetLabelDelegate(CLBase.GetAttackLabel),       new CalcIndexFromEditTextDelegate(CLBase.CalcAttackIndexFromText));
            sliderRelease.Binding(limiter.release           , new GetLabelDelegate(CLBase.GetReleaseLabel),      new CalcIndexFromEditTextDelegate(CLBase.CalcReleaseIndexFromText));
        }

        /// <summary>
        /// 数据模型改变后，通知界面刷新
        /// </summary>
        public void UpdateUIFromData()
        {
            // The threshold formatter is reinstalled on every refresh. This keeps it in step with
            // the MEffectorThreshold even when this is the only update call made, as after a
            // reset.
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderThreshold.UpdateUIFromData();
            sliderAttack.UpdateUIFromData();
            sliderRelease.UpdateUIFromData();
        }

        /// <summary>
        /// 待机 插值模型改变，通知窗口同步参数 和 Label
        /// </summary>
        public void UpdateEffectorModel()
        {
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderThreshold.UpdateUIFromData();
        }

        /// <summary>
        /// The getter reads the threshold slider; the setter applies one image to all three
        /// sliders.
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
            }
        }

        /// <summary>
        /// Values come from the threshold slider. The designer gives all three sliders width 233,
        /// track width 157 and ThumbEndX 140.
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
            lblThreshold.Text      = localization["limiterPanel.threshold"];
            lblAttack.Text         = localization["limiterPanel.attack"];
            lblRelease.Text        = localization["limiterPanel.release"];

            // Invalidate followed by Update repaints at once, so the new label text appears
            // immediately.
            this.Invalidate();
            this.Update();
        }


        /// <summary>
        /// Skipped before Binding. Otherwise it resets the limiter through ResetDataAndSendToDSP
        /// and redraws, which also reinstalls the dB threshold formatter.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (limiter == null) { return; }
            limiter.ResetDataAndSendToDSP();
            UpdateUIFromData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码


        /// <summary>
        /// 设计器支持所需的方法  不要使用代码编辑器修改
        /// 此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderRelease = new GARDENIA.UI.HSliderParam();
            this.sliderAttack = new GARDENIA.UI.HSliderParam();
            this.sliderThreshold = new GARDENIA.UI.HSliderParam();
            this.lblRelease = new GARDENIA.UI.gtLabel();
            this.lblAttack = new GARDENIA.UI.gtLabel();
            this.lblThreshold = new GARDENIA.UI.gtLabel();
            this.btnReset = new GARDENIA.UI.gtButton();
            this.SuspendLayout();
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
            this.lblRelease.Text = "限幅恢复时间";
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
            this.lblAttack.Text = "限幅启动时间";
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
            this.lblThreshold.Text = "限幅启动电平";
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
            this.btnReset.TabIndex = 29;
            this.btnReset.userGDIPaint = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // FXLimiterPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.sliderRelease);
            this.Controls.Add(this.sliderAttack);
            this.Controls.Add(this.sliderThreshold);
            this.Controls.Add(this.lblRelease);
            this.Controls.Add(this.lblAttack);
            this.Controls.Add(this.lblThreshold);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FXLimiterPanel";
            this.Size = new System.Drawing.Size(388, 83);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private gtLabel lblRelease;
        private gtLabel lblAttack;
        private gtLabel lblThreshold;
        private HSliderParam sliderRelease;
        private HSliderParam sliderAttack;
        private HSliderParam sliderThreshold;
        private gtButton btnReset;
    }
}
