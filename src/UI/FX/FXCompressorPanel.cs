using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;

namespace GARDENIA.UI.FX
{
    // The FX compressor: threshold, attack, release and ratio rows with a reset button, laid out as
    // FXLimiterPanel and FXDRCDREPanel are.
    public class FXCompressorPanel : gtUserControl
    {
        /// <summary>
        /// Null until Binding is called, so the reset button does nothing before then.
        /// </summary>
        private Compressor compressor;
        private MEffectorThreshold effectorThreshold;

        private gtLabel lblThreshold, lblAttack, lblRelease, lblRatio;
        private HSliderParam sliderThreshold, sliderAttack, sliderRelease, sliderRatio;
        private gtButton btnReset;

        // 语言显示
        private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

        public FXCompressorPanel()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
        }

        private HSliderParam[] sliders
        {
            get { return new[] { sliderThreshold, sliderAttack, sliderRelease, sliderRatio }; }
        }

        public void Binding(Compressor compressor, MEffectorThreshold effectorThreshold_)
        {
            effectorThreshold = effectorThreshold_;
            this.compressor = compressor;
            sliderThreshold.Binding(compressor.threshold, effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderAttack.Binding(compressor.attack, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
            sliderRelease.Binding(compressor.release, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);
            sliderRatio.Binding(compressor.ratio, ParamGetLabelHelper.GetRatioLabel, ParamGetIndexHelper.CalcRatioIndexFromText);
        }

        /// <summary>
        /// 数据模型改变后，通知界面刷新
        /// </summary>
        public void UpdateUIFromData()
        {
            UpdateEffectorModel();
            sliderAttack.UpdateUIFromData();
            sliderRelease.UpdateUIFromData();
            sliderRatio.UpdateUIFromData();
        }

        /// <summary>
        /// 待机 插值模型改变，通知窗口同步参数 和 Label
        /// </summary>
        public void UpdateEffectorModel()
        {
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderThreshold.UpdateUIFromData();
        }

        public Image sliderback
        {
            get { return sliderThreshold.backgroundNormal; }
            set { foreach (HSliderParam s in sliders) s.backgroundNormal = value; }
        }

        public int sliderWidth
        {
            get { return sliderThreshold.SliderWidth; }
            set { foreach (HSliderParam s in sliders) s.SliderWidth = value; }
        }

        public int SliderParamWidth
        {
            get { return sliderThreshold.Width; }
            set { foreach (HSliderParam s in sliders) s.Width = value; }
        }

        public int ThumbEndX
        {
            get { return sliderThreshold.ThumbEndX; }
            set { foreach (HSliderParam s in sliders) s.ThumbEndX = value; }
        }

        public void UpdateDisplayLanguage()
        {
            lblThreshold.Text = localization["compressorPanel.threshold"];
            lblAttack.Text = localization["compressorPanel.attack"];
            lblRelease.Text = localization["compressorPanel.release"];
            lblRatio.Text = localization["compressorPanel.ratio"];
            this.Invalidate();
            this.Update();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (compressor == null) { return; }
            compressor.ResetDataAndSendToDSP();
            UpdateUIFromData();
        }

        private void InitializeComponent()
        {
            this.btnReset = new GARDENIA.UI.gtButton();
            this.SuspendLayout();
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
            this.btnReset.userGDIPaint = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            this.Controls.Add(this.btnReset);
            // Four rows 25 px apart; the last ends at 103, inside the 108 px FXControlPanel gives.
            AddRow(this.lblThreshold = new gtLabel(), this.sliderThreshold = new HSliderParam(), "Threshold", 5);
            AddRow(this.lblAttack = new gtLabel(), this.sliderAttack = new HSliderParam(), "Attack", 30);
            AddRow(this.lblRelease = new gtLabel(), this.sliderRelease = new HSliderParam(), "Release", 55);
            AddRow(this.lblRatio = new gtLabel(), this.sliderRatio = new HSliderParam(), "Ratio", 80);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FXCompressorPanel";
            this.Size = new System.Drawing.Size(388, 108);
            this.ResumeLayout(false);
        }

        private void AddRow(gtLabel label, HSliderParam slider, string name, int y)
        {
            slider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            slider.BackColor = System.Drawing.Color.Transparent;
            slider.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
            slider.backLeftTop = new System.Drawing.Point(0, 6);
            slider.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            slider.ImeMode = System.Windows.Forms.ImeMode.Disable;
            slider.Location = new System.Drawing.Point(148, y);
            slider.Margin = new System.Windows.Forms.Padding(0);
            slider.Name = "slider" + name;
            slider.Size = new System.Drawing.Size(233, 23);
            slider.SliderWidth = 157;
            slider.thumbCenterY = 11;
            slider.ThumbEndX = 140;
            label.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label.BackColor = System.Drawing.Color.Transparent;
            label.Font = GARDENIA.UI.FontHelper.CreateFont10();
            label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            label.Location = new System.Drawing.Point(6, y);
            label.Name = "lbl" + name;
            label.Size = new System.Drawing.Size(140, 23);
            this.Controls.Add(slider);
            this.Controls.Add(label);
        }
    }
}
