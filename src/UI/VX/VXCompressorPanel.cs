/*
 * A WinForms user control that shows four labelled horizontal sliders for a compressor's
 * threshold, attack, release and ratio. Binding attaches each slider to one Compressor parameter
 * with two functions: one turns the value into display text, the other parses typed text back into
 * an index. Threshold uses functions of the MEffectorThreshold object, shown in dB, while the
 * other three use static helpers. Binding has to run before UpdateUIFromData or
 * UpdateEffectorModel, since both dereference the effectorThreshold it stores. The layout
 * properties copy one value to all four sliders, and UpdateDisplayLanguage swaps the label texts
 * from the localization table.
 */
using System.Drawing;
using System.ComponentModel;
using GARDENIA.Core;
using GARDENIA.UI.Controls;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Misc;
using GARDENIA.Effectors;
using GARDENIA.Properties;

namespace GARDENIA.UI.VX
{
    public class VXCompressorPanel : gtUserControl
    {
        /// <summary>
        /// Set only in Binding; kept so the threshold slider's label and parse functions can be
        /// attached again on later refreshes.
        /// </summary>
        MEffectorThreshold effectorThreshold;
        private System.ComponentModel.IContainer components = null;
        private gtLabel lblRatio;
        private gtLabel lblRelease;
        private gtLabel lblAttack;
        private gtLabel lblThreshold;
        private HSliderParam sliderRatio;
        private HSliderParam sliderRelease;
        private HSliderParam sliderAttack;
        private HSliderParam sliderThreshold;
        /// <summary>
        /// Field initializers run before the constructor body, so the localization table is read
        /// from the Config singleton once, when the panel is created.
        /// </summary>
        Localization localization = Config.GetInstance().localization;

        public VXCompressorPanel()
        {
            InitializeComponent();
            // UserPaint together with the double-buffer flags makes the control paint itself into
            // an off-screen buffer, which avoids flicker when the sliders redraw.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Must follow InitializeComponent, which creates the labels; the fonts set here
            // replace the designer fonts.
            InitFont();
        }

        private void InitFont()
        {
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblRatio.Font = FontHelper.CreateFont10();
        }

        public void Binding(Compressor compressor, MEffectorThreshold effectorThreshold_)
        {
            this.effectorThreshold = effectorThreshold_;
            // Instance methods of effectorThreshold are passed as delegates, so the threshold text
            // depends on that object's state rather than on a fixed table.
            sliderThreshold.Binding(compressor.threshold, this.effectorThreshold.GetThresholdLabelIndB, this.effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderAttack.Binding(compressor.attack, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
            sliderRelease.Binding(compressor.release, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);
            sliderRatio.Binding(compressor.ratio, ParamGetLabelHelper.GetRatioLabel, ParamGetIndexHelper.CalcRatioIndexFromText);
        }

		public void UpdateUIFromData()
		{
			// The threshold functions are attached again before the redraw, so the text shown
			// comes from effectorThreshold's current state.
			this.sliderThreshold.ReInitParamLabel(this.effectorThreshold.GetThresholdLabelIndB, this.effectorThreshold.CalcThresholdIndexFromTextIndB);
            this.sliderThreshold.UpdateUIFromData();
            this.sliderAttack.UpdateUIFromData();
            this.sliderRelease.UpdateUIFromData();
            this.sliderRatio.UpdateUIFromData();
        }

        /// <summary>
        /// Refreshes only the threshold slider; the attack, release and ratio sliders keep what
        /// they last showed.
        /// </summary>
        public void UpdateEffectorModel()
        {
			this.sliderThreshold.ReInitParamLabel(this.effectorThreshold.GetThresholdLabelIndB, this.effectorThreshold.CalcThresholdIndexFromTextIndB);
            this.sliderThreshold.UpdateUIFromData();
        }

        public Image sliderback
        {
            // Every layout getter reads only the threshold slider, so it reports that slider's
            // value even if another slider was changed on its own.
            get { return sliderThreshold.backgroundNormal; }
            set
            {
                this.sliderThreshold.backgroundNormal = value;
                this.sliderAttack.backgroundNormal = value;
                this.sliderRelease.backgroundNormal = value;
                this.sliderRatio.backgroundNormal = value;
            }
        }

        public int sliderWidth
        {
            get { return sliderThreshold.SliderWidth; }
            set
            {
                this.sliderThreshold.SliderWidth = value;
                this.sliderAttack.SliderWidth = value;
                this.sliderRelease.SliderWidth = value;
                this.sliderRatio.SliderWidth = value;
            }
        }

        public int SliderParamWidth
        {
            get { return sliderThreshold.Width; }
            set
            {
                this.sliderThreshold.Width = value;
                this.sliderAttack.Width = value;
                this.sliderRelease.Width = value;
                this.sliderRatio.Width = value;
            }
        }

        public int ThumbEndX
        {
            get { return sliderThreshold.ThumbEndX; }
            set
            {
                this.sliderThreshold.ThumbEndX = value;
                this.sliderAttack.ThumbEndX = value;
                this.sliderRelease.ThumbEndX = value;
                this.sliderRatio.ThumbEndX = value;
            }
        }

        public void UpdateDisplayLanguage()
        {
            // Keys are looked up at call time, so calling this after a language switch relabels
            // the panel without rebuilding it.
            lblThreshold.Text = localization["compressorPanel.threshold"];
            lblAttack.Text = localization["compressorPanel.attack"];
            lblRelease.Text = localization["compressorPanel.release"];
            lblRatio.Text = localization["compressorPanel.ratio"];
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added non-visual components, so the check
            // prevents a NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderRatio = new GARDENIA.UI.HSliderParam();
            this.sliderRelease = new GARDENIA.UI.HSliderParam();
            this.sliderAttack = new GARDENIA.UI.HSliderParam();
            this.sliderThreshold = new GARDENIA.UI.HSliderParam();
            this.lblRatio = new GARDENIA.UI.gtLabel();
            this.lblRelease = new GARDENIA.UI.gtLabel();
            this.lblAttack = new GARDENIA.UI.gtLabel();
            this.lblThreshold = new GARDENIA.UI.gtLabel();
            this.SuspendLayout();
            // 
            // sliderRatio
            // 
            this.sliderRatio.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.sliderRatio.BackColor = System.Drawing.Color.Transparent;
			this.sliderRatio.backgroundDisabled = null;
            this.sliderRatio.backgroundNormal = global::GARDENIA.Properties.Resources.mic_slider_back;
            this.sliderRatio.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderRatio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRatio.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRatio.Location = new System.Drawing.Point(104, 106);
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
            this.sliderRelease.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.sliderRelease.BackColor = System.Drawing.Color.Transparent;
			this.sliderRelease.backgroundDisabled = null;
			this.sliderRelease.backgroundNormal = global::GARDENIA.Properties.Resources.mic_slider_back;
            this.sliderRelease.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderRelease.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRelease.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRelease.Location = new System.Drawing.Point(104, 75);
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
            this.sliderAttack.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.sliderAttack.BackColor = System.Drawing.Color.Transparent;
			this.sliderAttack.backgroundDisabled = null;
            this.sliderAttack.backgroundNormal = global::GARDENIA.Properties.Resources.mic_slider_back;
            this.sliderAttack.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderAttack.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderAttack.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderAttack.Location = new System.Drawing.Point(104, 44);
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
            this.sliderThreshold.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.sliderThreshold.BackColor = System.Drawing.Color.Transparent;
			this.sliderThreshold.backgroundDisabled = null;
			this.sliderThreshold.backgroundNormal = global::GARDENIA.Properties.Resources.mic_slider_back;
            this.sliderThreshold.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderThreshold.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderThreshold.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderThreshold.Location = new System.Drawing.Point(104, 13);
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
            this.lblRatio.alignment = gtLabel.AlignMent.Right;
            this.lblRatio.BackColor = System.Drawing.Color.Transparent;
            this.lblRatio.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblRatio.Location = new System.Drawing.Point(10, 106);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(90, 23);
            this.lblRatio.TabIndex = 11;
            this.lblRatio.Text = "压缩比例";
            // 
            // lblRelease
            // 
            this.lblRelease.alignment = gtLabel.AlignMent.Right;
            this.lblRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblRelease.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblRelease.Location = new System.Drawing.Point(10, 75);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new System.Drawing.Size(90, 23);
            this.lblRelease.TabIndex = 12;
            this.lblRelease.Text = "压缩恢复时间";
            // 
            // lblAttack
            // 
            this.lblAttack.alignment = gtLabel.AlignMent.Right;
            this.lblAttack.BackColor = System.Drawing.Color.Transparent;
            this.lblAttack.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblAttack.Location = new System.Drawing.Point(10, 44);
            this.lblAttack.Name = "lblAttack";
            this.lblAttack.Size = new System.Drawing.Size(90, 23);
            this.lblAttack.TabIndex = 13;
            this.lblAttack.Text = "压缩启动时间";
            // 
            // lblThreshold
            // 
            this.lblThreshold.alignment = gtLabel.AlignMent.Right;
            this.lblThreshold.BackColor = System.Drawing.Color.Transparent;
            this.lblThreshold.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblThreshold.Location = new System.Drawing.Point(10, 13);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(90, 23);
            this.lblThreshold.TabIndex = 14;
            this.lblThreshold.Text = "压缩启动电平";
            // 
            // VXCompressorPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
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
            this.Name = "VXCompressorPanel";
            this.Size = new System.Drawing.Size(350, 142);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
