/*
 * Builds the MX effect page, which has an echo column, a reverb column and an EQ area, with each
 * slider tied to one parameter of the controller's MX effector model. The constructor lays out the
 * controls and sets label fonts. It then passes the EQ group panel and the echo HPF and LPF
 * sliders to the inherited InitControl, and routes the reset and bypass events to inherited
 * handlers. BindingController must run before UpdateUIFromData, because only it fills the echo and
 * reverb fields that the refresh reads. The EQ bypass state shown on the reset/bypass panel comes
 * from the echo module's EQ group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GARDENIA.Common;
using GARDENIA.Effectors.MX.Modules;

namespace GARDENIA.UI.MX
{
    /// <summary>
    /// The panel keeps only the two module references. Refreshes and language changes are forwarded
    /// to its child controls one by one.
    /// </summary>
    public class MXEffectPanel : PanelBase
    {
        /// <summary>
        /// Stays null until BindingController runs. UpdateUIFromData dereferences it, so a refresh
        /// before binding throws.
        /// </summary>
        private GARDENIA.Effectors.MX.Modules.EchoModule echo;
        private GARDENIA.Effectors.MX.Modules.ReverbModule reverb;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent has to come first, because InitFont and InitControl touch controls
        /// that are still null before it runs.
        /// </summary>
        public MXEffectPanel()
        {
            InitializeComponent();
            InitFont();
            InitControl(eqGroupPanel, sliderEchoHpf, sliderEchoLpf);

            // ResetEQGroup and SwitchEQByPass are not declared in this class, so these
            // subscriptions reach inherited handlers.
            this.eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>(this.ResetEQGroup);
            this.eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>(this.SwitchEQByPass);

        }

        /// <summary>
        /// Replaces the font on these echo and reverb labels with the one FontHelper.CreateFont10
        /// returns. It makes one call per label.
        /// </summary>
        private void InitFont()
        {
            this.lblMicEcho.Font = FontHelper.CreateFont10();
            this.lblMicEchoDirect.Font = FontHelper.CreateFont10();
            this.lblEchoHpf.Font = FontHelper.CreateFont10();
            this.lblEchoLpf.Font = FontHelper.CreateFont10();
            this.lblEchoPreDelay.Font = FontHelper.CreateFont10();
            this.lblEchoDelay.Font = FontHelper.CreateFont10();
            this.lblEchoRepeat.Font = FontHelper.CreateFont10();
            this.lblEchoRChPreDelay.Font = FontHelper.CreateFont10();
            this.lblEchoRChDelay.Font = FontHelper.CreateFont10();
            this.lblMicReverb.Font = FontHelper.CreateFont10();
            this.lblMicReverbDirect.Font = FontHelper.CreateFont10();
            this.lblReverbMicHpf.Font = FontHelper.CreateFont10();
            this.lblReverbMicLpf.Font = FontHelper.CreateFont10();
            this.lblReverbPreDelay.Font = FontHelper.CreateFont10();
            this.lblReverbDelay.Font = FontHelper.CreateFont10();
            this.lblReverbBassDamp.Font = FontHelper.CreateFont10();
            this.lblReverbTrebleDamp.Font = FontHelper.CreateFont10();
        }
        /// <summary>
        /// The base binding runs first. Then the two modules are taken from the controller's MX
        /// effector model, and the echo module is registered with the base under the MX family.
        /// </summary>
        public override void BindingController(MController mController_, GARDENIA.Core.EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);

            this.echo = mController.mxEffectorModel.echo;
            this.reverb = mController.mxEffectorModel.reverb;

            BindingModule(this.echo, GARDENIA.Effectors.MEffectorFamily.MX);

            // LevelPhase sliders are bound without a label function. Every HSliderParam below gets
            // one, which turns the raw Int16 index into display text.
            this.slideMicEcho.Binding(this.echo.echoLevel);
            this.sliderMicEchoDirect.Binding(this.echo.directLevel);
            // Echo and reverb pre-delay share PreDelayGetLabel, so both show the doubled index
            // through the echo pre-delay formatter.
            this.sliderEchoPreDelay.Binding(this.echo.preDelay, PreDelayGetLabel);
            this.sliderEchoDelay.Binding(this.echo.delayTime, ParamGetLabelHelper.EchoDelayGetLabel);
            this.sliderEchoRepeat.Binding(this.echo.repeat, ParamGetLabelHelper.EchoRepeatGetLabel);
            this.sliderEchoRChPreDelay.Binding(this.echo.rChPreDelay, ParamGetLabelHelper.EchoRChPreDelayGetLabel);
            this.sliderEchoRChDelay.Binding(this.echo.rChDelayTime, ParamGetLabelHelper.EchoRChDelayGetLabel);
            this.sliderMicReverb.Binding(this.reverb.reverbLevel);
            this.sliderMicReverbDirect.Binding(this.reverb.directLevel);
            // The mic and music filters use the same HPF and LPF label functions. Only the bound
            // parameter differs.
            this.sliderReverbMicHpf.Binding(this.reverb.micHpfFreq, GetHpfFreqLabel);
            this.sliderReverbMicLpf.Binding(this.reverb.micLpfFreq, GetLpfFreqLabel);
            this.sliderReverbMusicHpf.Binding(this.reverb.musicHpfFreq, GetHpfFreqLabel);
            this.sliderReverbMusicLpf.Binding(this.reverb.musicLpfFreq, GetLpfFreqLabel);
            this.sliderMusicReverb.Binding(this.reverb.reverbMusicLevel);
            this.sliderReverbPreDelay.Binding(this.reverb.preDelay, PreDelayGetLabel);
            this.sliderReverbDelay.Binding(this.reverb.delayTime, ParamGetLabelHelper.ReverbDelayGetLabel);
            this.sliderReverbBassDamp.Binding(this.reverb.bassDamp, ParamGetLabelHelper.ReverbGetDampLabel);
            this.sliderReverbTrebleDamp.Binding(this.reverb.trebleDamp, ParamGetLabelHelper.ReverbGetDampLabel);
            // The EQ reset/bypass panel is seeded from the echo module's EQ group flag and the
            // echo theme colour, not from the reverb module.
            this.eqResetAndByPassPanel.Init(this.echo.eqGroup.isBypass, echo.themeColor);
        }

        /// <summary>
        /// Calls the base refresh, then has each bound slider re-read its parameter. The echo HPF
        /// and LPF sliders are not refreshed here, since they were given to InitControl instead of
        /// being bound.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();

            this.slideMicEcho.UpdateUIFromData();
            this.sliderMicEchoDirect.UpdateUIFromData();
            this.sliderEchoPreDelay.UpdateUIFromData();
            this.sliderEchoDelay.UpdateUIFromData();
            this.sliderEchoRepeat.UpdateUIFromData();
            this.sliderEchoRChPreDelay.UpdateUIFromData();
            this.sliderEchoRChDelay.UpdateUIFromData();
            this.sliderMicReverb.UpdateUIFromData();
            this.sliderMicReverbDirect.UpdateUIFromData();
            this.sliderReverbMicHpf.UpdateUIFromData();
            this.sliderReverbMicLpf.UpdateUIFromData();
            this.sliderReverbMusicHpf.UpdateUIFromData();
            this.sliderReverbMusicLpf.UpdateUIFromData();
            this.sliderMusicReverb.UpdateUIFromData();
            this.sliderReverbPreDelay.UpdateUIFromData();
            this.sliderReverbDelay.UpdateUIFromData();
            this.sliderReverbBassDamp.UpdateUIFromData();
            this.sliderReverbTrebleDamp.UpdateUIFromData();
            // The bypass flag is copied again on every refresh so the toggle matches the model
            // after data changes.
            this.eqResetAndByPassPanel.isPass = this.echo.eqGroup.isBypass;
        }

        /// <summary>
        /// Each label text comes from the localization indexer by a dotted key. The designer's
        /// Chinese texts only last until this first runs.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {

            this.lblMicEcho.Text = localization["panelEffect.echo.echoLevel"];
            this.lblMicEchoDirect.Text = localization["panelEffect.echo.echoDirectLevel"];
            this.lblEchoHpf.Text = localization["panelEffect.echo.hpf"];
            this.lblEchoLpf.Text = localization["panelEffect.echo.lpf"];
            this.lblEchoPreDelay.Text = localization["panelEffect.echo.preDelay"];
            this.lblEchoDelay.Text = localization["panelEffect.echo.delay"];
            this.lblEchoRepeat.Text = localization["panelEffect.echo.repeat"];
            this.lblEchoRChPreDelay.Text = localization["panelEffect.echo.rChPreDelay"];
            this.lblEchoRChDelay.Text = localization["panelEffect.echo.rChDelay"];
            this.lblMicReverb.Text = localization["panelEffect.reverb.reverbLevel"];
            this.lblMicReverbDirect.Text = localization["panelEffect.reverb.reverbDirectLevel"];
            this.lblReverbMicHpf.Text = localization["panelEffect.reverb.micHpf"];
            this.lblReverbMicLpf.Text = localization["panelEffect.reverb.micLpf"];
            this.lblReverbMusicHpf.Text = localization["panelEffect.reverb.musicHpf"];
            this.lblReverbMusicLpf.Text = localization["panelEffect.reverb.musicLpf"];
            this.lblReverbPreDelay.Text = localization["panelEffect.reverb.preDelay"];
            this.lblReverbDelay.Text = localization["panelEffect.reverb.delay"];
            this.lblReverbBassDamp.Text = localization["panelEffect.reverb.bassDamp"];
            this.lblReverbTrebleDamp.Text = localization["panelEffect.reverb.trebleDamp"];
            this.lblMusicReverb.Text = localization["panelEffect.reverb.musicReverbLevel"];
            // The EQ child panels translate their own texts. Invalidate then asks for a repaint of
            // the whole panel.
            this.eqGroupPanel.UpdateDisplayLanguage();
            this.eqResetAndByPassPanel.UpdateDisplayLanguage();
            this.Invalidate();
        }

        /// <summary>
        /// Doubles the slider index before formatting, so index 10 is shown as the echo pre-delay
        /// label for 20. The product is computed as int and cast back to Int16. In the default
        /// unchecked context, an index above 16383 wraps to a negative value.
        /// </summary>
        public static string PreDelayGetLabel(Int16 index)
        {
            return ParamGetLabelHelper.EchoPreDelayGetLabel((Int16)(index * 2));
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the disposing path. The finalizer path
            // leaves managed objects alone and goes straight to the base.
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
            this.panelReverb = new gtPanel();
            this.sliderMusicReverb = new GARDENIA.UI.LevelPhase();
            this.lblMusicReverb = new gtLabel();
            this.sliderMicReverb = new GARDENIA.UI.LevelPhase();
            this.lblMicReverb = new gtLabel();
            this.lblMicReverbDirect = new gtLabel();
            this.lblReverbMusicHpf = new gtLabel();
            this.lblReverbMicHpf = new gtLabel();
            this.sliderMicReverbDirect = new GARDENIA.UI.LevelPhase();
            this.sliderReverbMusicHpf = new HSliderParam();
            this.sliderReverbMicHpf = new HSliderParam();
            this.lblReverbMusicLpf = new gtLabel();
            this.sliderReverbMusicLpf = new HSliderParam();
            this.lblReverbMicLpf = new gtLabel();
            this.sliderReverbMicLpf = new HSliderParam();
            this.sliderReverbTrebleDamp = new HSliderParam();
            this.lblReverbPreDelay = new gtLabel();
            this.sliderReverbPreDelay = new HSliderParam();
            this.sliderReverbBassDamp = new HSliderParam();
            this.lblReverbDelay = new gtLabel();
            this.lblReverbBassDamp = new gtLabel();
            this.sliderReverbDelay = new HSliderParam();
            this.lblReverbTrebleDamp = new gtLabel();
            this.panelEcho = new gtPanel();
            this.slideMicEcho = new GARDENIA.UI.LevelPhase();
            this.lblMicEcho = new gtLabel();
            this.lblMicEchoDirect = new gtLabel();
            this.sliderMicEchoDirect = new GARDENIA.UI.LevelPhase();
            this.lblEchoHpf = new gtLabel();
            this.sliderEchoHpf = new HSliderParam();
            this.sliderEchoRChDelay = new HSliderParam();
            this.lblEchoPreDelay = new gtLabel();
            this.lblEchoLpf = new gtLabel();
            this.lblEchoRChDelay = new gtLabel();
            this.sliderEchoRChPreDelay = new HSliderParam();
            this.sliderEchoPreDelay = new HSliderParam();
            this.sliderEchoLpf = new HSliderParam();
            this.lblEchoRChPreDelay = new gtLabel();
            this.lblEchoDelay = new gtLabel();
            this.sliderEchoRepeat = new HSliderParam();
            this.sliderEchoDelay = new HSliderParam();
            this.lblEchoRepeat = new gtLabel();
            this.eqResetAndByPassPanel = new EQResetAndByPassPanel();
            this.eqGroupPanel = new EQGroupPanel();
            this.panelReverb.SuspendLayout();
            this.panelEcho.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReverb
            // 
            this.panelReverb.Controls.Add(this.sliderMusicReverb);
            this.panelReverb.Controls.Add(this.lblMusicReverb);
            this.panelReverb.Controls.Add(this.sliderMicReverb);
            this.panelReverb.Controls.Add(this.lblMicReverb);
            this.panelReverb.Controls.Add(this.lblMicReverbDirect);
            this.panelReverb.Controls.Add(this.lblReverbMusicHpf);
            this.panelReverb.Controls.Add(this.lblReverbMicHpf);
            this.panelReverb.Controls.Add(this.sliderMicReverbDirect);
            this.panelReverb.Controls.Add(this.sliderReverbMusicHpf);
            this.panelReverb.Controls.Add(this.sliderReverbMicHpf);
            this.panelReverb.Controls.Add(this.lblReverbMusicLpf);
            this.panelReverb.Controls.Add(this.sliderReverbMusicLpf);
            this.panelReverb.Controls.Add(this.lblReverbMicLpf);
            this.panelReverb.Controls.Add(this.sliderReverbMicLpf);
            this.panelReverb.Controls.Add(this.sliderReverbTrebleDamp);
            this.panelReverb.Controls.Add(this.lblReverbPreDelay);
            this.panelReverb.Controls.Add(this.sliderReverbPreDelay);
            this.panelReverb.Controls.Add(this.sliderReverbBassDamp);
            this.panelReverb.Controls.Add(this.lblReverbDelay);
            this.panelReverb.Controls.Add(this.lblReverbBassDamp);
            this.panelReverb.Controls.Add(this.sliderReverbDelay);
            this.panelReverb.Controls.Add(this.lblReverbTrebleDamp);
            this.panelReverb.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelReverb.ForeColor = System.Drawing.Color.LightGray;
            this.panelReverb.Location = new System.Drawing.Point(399, 8);
            this.panelReverb.Name = "panelReverb";
            this.panelReverb.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelReverb.Radius = 18;
            this.panelReverb.RectColor = System.Drawing.Color.Black;
            this.panelReverb.ShowRect = true;
            this.panelReverb.Size = new System.Drawing.Size(387, 298);
            this.panelReverb.TabIndex = 24;
            this.panelReverb.title = null;
            this.panelReverb.titleHeight = 20;
            // 
            // sliderMusicReverb
            // 
            this.sliderMusicReverb.BackColor = System.Drawing.Color.Transparent;
            this.sliderMusicReverb.backgroundDisabled = null;
            this.sliderMusicReverb.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderMusicReverb.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMusicReverb.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMusicReverb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMusicReverb.Location = new System.Drawing.Point(148, 265);
            this.sliderMusicReverb.Name = "sliderMusicReverb";
            this.sliderMusicReverb.Size = new System.Drawing.Size(232, 23);
            this.sliderMusicReverb.SliderWidth = 142;
            this.sliderMusicReverb.TabIndex = 21;
            this.sliderMusicReverb.thumbCenterY = 11;
            this.sliderMusicReverb.ThumbEndX = 124;
            // 
            // lblMusicReverb
            // 
            this.lblMusicReverb.alignment = gtLabel.AlignMent.Right;
            this.lblMusicReverb.BackColor = System.Drawing.Color.Transparent;
            this.lblMusicReverb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMusicReverb.Location = new System.Drawing.Point(7, 265);
            this.lblMusicReverb.Name = "lblMusicReverb";
            this.lblMusicReverb.Size = new System.Drawing.Size(137, 23);
            this.lblMusicReverb.TabIndex = 19;
            this.lblMusicReverb.Text = "音乐至混响";
            // 
            // sliderMicReverb
            // 
            this.sliderMicReverb.BackColor = System.Drawing.Color.Transparent;
            this.sliderMicReverb.backgroundDisabled = null;
            this.sliderMicReverb.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderMicReverb.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMicReverb.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMicReverb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMicReverb.Location = new System.Drawing.Point(148, 5);
            this.sliderMicReverb.Name = "sliderMicReverb";
            this.sliderMicReverb.Size = new System.Drawing.Size(232, 23);
            this.sliderMicReverb.SliderWidth = 142;
            this.sliderMicReverb.TabIndex = 21;
            this.sliderMicReverb.thumbCenterY = 11;
            this.sliderMicReverb.ThumbEndX = 124;
            // 
            // lblMicReverb
            // 
            this.lblMicReverb.alignment = gtLabel.AlignMent.Right;
            this.lblMicReverb.BackColor = System.Drawing.Color.Transparent;
            this.lblMicReverb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicReverb.Location = new System.Drawing.Point(7, 5);
            this.lblMicReverb.Name = "lblMicReverb";
            this.lblMicReverb.Size = new System.Drawing.Size(137, 23);
            this.lblMicReverb.TabIndex = 19;
            this.lblMicReverb.Text = "MIC混响效果电平";
            // 
            // lblMicReverbDirect
            // 
            this.lblMicReverbDirect.alignment = gtLabel.AlignMent.Right;
            this.lblMicReverbDirect.BackColor = System.Drawing.Color.Transparent;
            this.lblMicReverbDirect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicReverbDirect.Location = new System.Drawing.Point(7, 31);
            this.lblMicReverbDirect.Name = "lblMicReverbDirect";
            this.lblMicReverbDirect.Size = new System.Drawing.Size(137, 23);
            this.lblMicReverbDirect.TabIndex = 19;
            this.lblMicReverbDirect.Text = "MIC混响直达电平";
            // 
            // lblReverbMusicHpf
            // 
            this.lblReverbMusicHpf.alignment = gtLabel.AlignMent.Right;
            this.lblReverbMusicHpf.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMusicHpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMusicHpf.Location = new System.Drawing.Point(7, 109);
            this.lblReverbMusicHpf.Name = "lblReverbMusicHpf";
            this.lblReverbMusicHpf.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMusicHpf.TabIndex = 19;
            this.lblReverbMusicHpf.Text = "混响音乐高通";
            // 
            // lblReverbMicHpf
            // 
            this.lblReverbMicHpf.alignment = gtLabel.AlignMent.Right;
            this.lblReverbMicHpf.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMicHpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMicHpf.Location = new System.Drawing.Point(7, 57);
            this.lblReverbMicHpf.Name = "lblReverbMicHpf";
            this.lblReverbMicHpf.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMicHpf.TabIndex = 19;
            this.lblReverbMicHpf.Text = "混响麦克风高通";
            // 
            // sliderMicReverbDirect
            // 
            this.sliderMicReverbDirect.BackColor = System.Drawing.Color.Transparent;
            this.sliderMicReverbDirect.backgroundDisabled = null;
            this.sliderMicReverbDirect.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderMicReverbDirect.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMicReverbDirect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMicReverbDirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMicReverbDirect.Location = new System.Drawing.Point(148, 31);
            this.sliderMicReverbDirect.Name = "sliderMicReverbDirect";
            this.sliderMicReverbDirect.Size = new System.Drawing.Size(232, 23);
            this.sliderMicReverbDirect.SliderWidth = 142;
            this.sliderMicReverbDirect.TabIndex = 21;
            this.sliderMicReverbDirect.thumbCenterY = 11;
            this.sliderMicReverbDirect.ThumbEndX = 124;
            // 
            // sliderReverbMusicHpf
            // 
            this.sliderReverbMusicHpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMusicHpf.backgroundDisabled = null;
            this.sliderReverbMusicHpf.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbMusicHpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMusicHpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMusicHpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMusicHpf.Location = new System.Drawing.Point(148, 109);
            this.sliderReverbMusicHpf.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbMusicHpf.Name = "sliderReverbMusicHpf";
            this.sliderReverbMusicHpf.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbMusicHpf.SliderWidth = 142;
            this.sliderReverbMusicHpf.TabIndex = 20;
            this.sliderReverbMusicHpf.thumbCenterY = 11;
            this.sliderReverbMusicHpf.ThumbEndX = 124;
            this.sliderReverbMusicHpf.upperLimit = 100;
            this.sliderReverbMusicHpf.value = 0;
            // 
            // sliderReverbMicHpf
            // 
            this.sliderReverbMicHpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMicHpf.backgroundDisabled = null;
            this.sliderReverbMicHpf.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbMicHpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMicHpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMicHpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMicHpf.Location = new System.Drawing.Point(148, 57);
            this.sliderReverbMicHpf.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbMicHpf.Name = "sliderReverbMicHpf";
            this.sliderReverbMicHpf.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbMicHpf.SliderWidth = 142;
            this.sliderReverbMicHpf.TabIndex = 20;
            this.sliderReverbMicHpf.thumbCenterY = 11;
            this.sliderReverbMicHpf.ThumbEndX = 124;
            this.sliderReverbMicHpf.upperLimit = 100;
            this.sliderReverbMicHpf.value = 0;
            // 
            // lblReverbMusicLpf
            // 
            this.lblReverbMusicLpf.alignment = gtLabel.AlignMent.Right;
            this.lblReverbMusicLpf.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMusicLpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMusicLpf.Location = new System.Drawing.Point(7, 135);
            this.lblReverbMusicLpf.Name = "lblReverbMusicLpf";
            this.lblReverbMusicLpf.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMusicLpf.TabIndex = 19;
            this.lblReverbMusicLpf.Text = "混响音乐低通";
            // 
            // sliderReverbMusicLpf
            // 
            this.sliderReverbMusicLpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMusicLpf.backgroundDisabled = null;
            this.sliderReverbMusicLpf.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbMusicLpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMusicLpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMusicLpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMusicLpf.Location = new System.Drawing.Point(148, 135);
            this.sliderReverbMusicLpf.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbMusicLpf.Name = "sliderReverbMusicLpf";
            this.sliderReverbMusicLpf.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbMusicLpf.SliderWidth = 142;
            this.sliderReverbMusicLpf.TabIndex = 20;
            this.sliderReverbMusicLpf.thumbCenterY = 11;
            this.sliderReverbMusicLpf.ThumbEndX = 124;
            this.sliderReverbMusicLpf.upperLimit = 100;
            this.sliderReverbMusicLpf.value = 0;
            // 
            // lblReverbMicLpf
            // 
            this.lblReverbMicLpf.alignment = gtLabel.AlignMent.Right;
            this.lblReverbMicLpf.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMicLpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMicLpf.Location = new System.Drawing.Point(7, 83);
            this.lblReverbMicLpf.Name = "lblReverbMicLpf";
            this.lblReverbMicLpf.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMicLpf.TabIndex = 19;
            this.lblReverbMicLpf.Text = "混响麦克风低通";
            // 
            // sliderReverbMicLpf
            // 
            this.sliderReverbMicLpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMicLpf.backgroundDisabled = null;
            this.sliderReverbMicLpf.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbMicLpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMicLpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMicLpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMicLpf.Location = new System.Drawing.Point(148, 83);
            this.sliderReverbMicLpf.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbMicLpf.Name = "sliderReverbMicLpf";
            this.sliderReverbMicLpf.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbMicLpf.SliderWidth = 142;
            this.sliderReverbMicLpf.TabIndex = 20;
            this.sliderReverbMicLpf.thumbCenterY = 11;
            this.sliderReverbMicLpf.ThumbEndX = 124;
            this.sliderReverbMicLpf.upperLimit = 100;
            this.sliderReverbMicLpf.value = 0;
            // 
            // sliderReverbTrebleDamp
            // 
            this.sliderReverbTrebleDamp.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbTrebleDamp.backgroundDisabled = null;
            this.sliderReverbTrebleDamp.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbTrebleDamp.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbTrebleDamp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbTrebleDamp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbTrebleDamp.Location = new System.Drawing.Point(148, 239);
            this.sliderReverbTrebleDamp.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbTrebleDamp.Name = "sliderReverbTrebleDamp";
            this.sliderReverbTrebleDamp.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbTrebleDamp.SliderWidth = 142;
            this.sliderReverbTrebleDamp.TabIndex = 20;
            this.sliderReverbTrebleDamp.thumbCenterY = 11;
            this.sliderReverbTrebleDamp.ThumbEndX = 124;
            this.sliderReverbTrebleDamp.upperLimit = 100;
            this.sliderReverbTrebleDamp.value = 0;
            // 
            // lblReverbPreDelay
            // 
            this.lblReverbPreDelay.alignment = gtLabel.AlignMent.Right;
            this.lblReverbPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbPreDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbPreDelay.Location = new System.Drawing.Point(7, 161);
            this.lblReverbPreDelay.Name = "lblReverbPreDelay";
            this.lblReverbPreDelay.Size = new System.Drawing.Size(137, 23);
            this.lblReverbPreDelay.TabIndex = 19;
            this.lblReverbPreDelay.Text = "混响预延时";
            // 
            // sliderReverbPreDelay
            // 
            this.sliderReverbPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbPreDelay.backgroundDisabled = null;
            this.sliderReverbPreDelay.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbPreDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbPreDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbPreDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbPreDelay.Location = new System.Drawing.Point(148, 161);
            this.sliderReverbPreDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbPreDelay.Name = "sliderReverbPreDelay";
            this.sliderReverbPreDelay.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbPreDelay.SliderWidth = 142;
            this.sliderReverbPreDelay.TabIndex = 20;
            this.sliderReverbPreDelay.thumbCenterY = 11;
            this.sliderReverbPreDelay.ThumbEndX = 124;
            this.sliderReverbPreDelay.upperLimit = 100;
            this.sliderReverbPreDelay.value = 0;
            // 
            // sliderReverbBassDamp
            // 
            this.sliderReverbBassDamp.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbBassDamp.backgroundDisabled = null;
            this.sliderReverbBassDamp.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbBassDamp.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbBassDamp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbBassDamp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbBassDamp.Location = new System.Drawing.Point(148, 213);
            this.sliderReverbBassDamp.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbBassDamp.Name = "sliderReverbBassDamp";
            this.sliderReverbBassDamp.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbBassDamp.SliderWidth = 142;
            this.sliderReverbBassDamp.TabIndex = 20;
            this.sliderReverbBassDamp.thumbCenterY = 11;
            this.sliderReverbBassDamp.ThumbEndX = 124;
            this.sliderReverbBassDamp.upperLimit = 100;
            this.sliderReverbBassDamp.value = 0;
            // 
            // lblReverbDelay
            // 
            this.lblReverbDelay.alignment = gtLabel.AlignMent.Right;
            this.lblReverbDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbDelay.Location = new System.Drawing.Point(7, 187);
            this.lblReverbDelay.Name = "lblReverbDelay";
            this.lblReverbDelay.Size = new System.Drawing.Size(137, 23);
            this.lblReverbDelay.TabIndex = 19;
            this.lblReverbDelay.Text = "混响时间";
            // 
            // lblReverbBassDamp
            // 
            this.lblReverbBassDamp.alignment = gtLabel.AlignMent.Right;
            this.lblReverbBassDamp.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbBassDamp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbBassDamp.Location = new System.Drawing.Point(7, 213);
            this.lblReverbBassDamp.Name = "lblReverbBassDamp";
            this.lblReverbBassDamp.Size = new System.Drawing.Size(137, 23);
            this.lblReverbBassDamp.TabIndex = 19;
            this.lblReverbBassDamp.Text = "混响低音衰减";
            // 
            // sliderReverbDelay
            // 
            this.sliderReverbDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbDelay.backgroundDisabled = null;
            this.sliderReverbDelay.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderReverbDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbDelay.Location = new System.Drawing.Point(148, 187);
            this.sliderReverbDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbDelay.Name = "sliderReverbDelay";
            this.sliderReverbDelay.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbDelay.SliderWidth = 142;
            this.sliderReverbDelay.TabIndex = 20;
            this.sliderReverbDelay.thumbCenterY = 11;
            this.sliderReverbDelay.ThumbEndX = 124;
            this.sliderReverbDelay.upperLimit = 100;
            this.sliderReverbDelay.value = 0;
            // 
            // lblReverbTrebleDamp
            // 
            this.lblReverbTrebleDamp.alignment = gtLabel.AlignMent.Right;
            this.lblReverbTrebleDamp.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbTrebleDamp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbTrebleDamp.Location = new System.Drawing.Point(7, 238);
            this.lblReverbTrebleDamp.Name = "lblReverbTrebleDamp";
            this.lblReverbTrebleDamp.Size = new System.Drawing.Size(137, 23);
            this.lblReverbTrebleDamp.TabIndex = 19;
            this.lblReverbTrebleDamp.Text = "混响高音衰减";
            // 
            // panelEcho
            // 
            this.panelEcho.BackColor = System.Drawing.Color.Transparent;
            this.panelEcho.Controls.Add(this.slideMicEcho);
            this.panelEcho.Controls.Add(this.lblMicEcho);
            this.panelEcho.Controls.Add(this.lblMicEchoDirect);
            this.panelEcho.Controls.Add(this.sliderMicEchoDirect);
            this.panelEcho.Controls.Add(this.lblEchoHpf);
            this.panelEcho.Controls.Add(this.sliderEchoHpf);
            this.panelEcho.Controls.Add(this.sliderEchoRChDelay);
            this.panelEcho.Controls.Add(this.lblEchoPreDelay);
            this.panelEcho.Controls.Add(this.lblEchoLpf);
            this.panelEcho.Controls.Add(this.lblEchoRChDelay);
            this.panelEcho.Controls.Add(this.sliderEchoRChPreDelay);
            this.panelEcho.Controls.Add(this.sliderEchoPreDelay);
            this.panelEcho.Controls.Add(this.sliderEchoLpf);
            this.panelEcho.Controls.Add(this.lblEchoRChPreDelay);
            this.panelEcho.Controls.Add(this.lblEchoDelay);
            this.panelEcho.Controls.Add(this.sliderEchoRepeat);
            this.panelEcho.Controls.Add(this.sliderEchoDelay);
            this.panelEcho.Controls.Add(this.lblEchoRepeat);
            this.panelEcho.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelEcho.ForeColor = System.Drawing.Color.LightGray;
            this.panelEcho.Location = new System.Drawing.Point(6, 8);
            this.panelEcho.Name = "panelEcho";
            this.panelEcho.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelEcho.Radius = 18;
            this.panelEcho.RectColor = System.Drawing.Color.Black;
            this.panelEcho.ShowRect = true;
            this.panelEcho.Size = new System.Drawing.Size(387, 298);
            this.panelEcho.TabIndex = 23;
            this.panelEcho.title = null;
            this.panelEcho.titleHeight = 20;
            // 
            // slideMicEcho
            // 
            this.slideMicEcho.BackColor = System.Drawing.Color.Transparent;
            this.slideMicEcho.backgroundDisabled = null;
            this.slideMicEcho.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.slideMicEcho.backLeftTop = new System.Drawing.Point(0, 6);
            this.slideMicEcho.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.slideMicEcho.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.slideMicEcho.Location = new System.Drawing.Point(148, 5);
            this.slideMicEcho.Name = "slideMicEcho";
            this.slideMicEcho.Size = new System.Drawing.Size(232, 23);
            this.slideMicEcho.SliderWidth = 142;
            this.slideMicEcho.TabIndex = 21;
            this.slideMicEcho.thumbCenterY = 11;
            this.slideMicEcho.ThumbEndX = 124;
            // 
            // lblMicEcho
            // 
            this.lblMicEcho.alignment = gtLabel.AlignMent.Right;
            this.lblMicEcho.BackColor = System.Drawing.Color.Transparent;
            this.lblMicEcho.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicEcho.Location = new System.Drawing.Point(7, 5);
            this.lblMicEcho.Name = "lblMicEcho";
            this.lblMicEcho.Size = new System.Drawing.Size(137, 23);
            this.lblMicEcho.TabIndex = 19;
            this.lblMicEcho.Text = "MIC回声效果电平";
            // 
            // lblMicEchoDirect
            // 
            this.lblMicEchoDirect.alignment = gtLabel.AlignMent.Right;
            this.lblMicEchoDirect.BackColor = System.Drawing.Color.Transparent;
            this.lblMicEchoDirect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicEchoDirect.Location = new System.Drawing.Point(7, 34);
            this.lblMicEchoDirect.Name = "lblMicEchoDirect";
            this.lblMicEchoDirect.Size = new System.Drawing.Size(137, 23);
            this.lblMicEchoDirect.TabIndex = 19;
            this.lblMicEchoDirect.Text = "MIC回声直达电平";
            // 
            // sliderMicEchoDirect
            // 
            this.sliderMicEchoDirect.BackColor = System.Drawing.Color.Transparent;
            this.sliderMicEchoDirect.backgroundDisabled = null;
            this.sliderMicEchoDirect.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderMicEchoDirect.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMicEchoDirect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMicEchoDirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMicEchoDirect.Location = new System.Drawing.Point(148, 34);
            this.sliderMicEchoDirect.Name = "sliderMicEchoDirect";
            this.sliderMicEchoDirect.Size = new System.Drawing.Size(232, 23);
            this.sliderMicEchoDirect.SliderWidth = 142;
            this.sliderMicEchoDirect.TabIndex = 21;
            this.sliderMicEchoDirect.thumbCenterY = 11;
            this.sliderMicEchoDirect.ThumbEndX = 124;
            // 
            // lblEchoHpf
            // 
            this.lblEchoHpf.alignment = gtLabel.AlignMent.Right;
            this.lblEchoHpf.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoHpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoHpf.Location = new System.Drawing.Point(7, 63);
            this.lblEchoHpf.Name = "lblEchoHpf";
            this.lblEchoHpf.Size = new System.Drawing.Size(137, 23);
            this.lblEchoHpf.TabIndex = 19;
            this.lblEchoHpf.Text = "回声高通";
            // 
            // sliderEchoHpf
            // 
            this.sliderEchoHpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoHpf.backgroundDisabled = null;
            this.sliderEchoHpf.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoHpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoHpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoHpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoHpf.Location = new System.Drawing.Point(148, 63);
            this.sliderEchoHpf.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoHpf.Name = "sliderEchoHpf";
            this.sliderEchoHpf.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoHpf.SliderWidth = 142;
            this.sliderEchoHpf.TabIndex = 20;
            this.sliderEchoHpf.thumbCenterY = 11;
            this.sliderEchoHpf.ThumbEndX = 124;
            this.sliderEchoHpf.upperLimit = 100;
            this.sliderEchoHpf.value = 0;
            // 
            // sliderEchoRChDelay
            // 
            this.sliderEchoRChDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoRChDelay.backgroundDisabled = null;
            this.sliderEchoRChDelay.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoRChDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoRChDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoRChDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoRChDelay.Location = new System.Drawing.Point(148, 237);
            this.sliderEchoRChDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoRChDelay.Name = "sliderEchoRChDelay";
            this.sliderEchoRChDelay.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoRChDelay.SliderWidth = 142;
            this.sliderEchoRChDelay.TabIndex = 20;
            this.sliderEchoRChDelay.thumbCenterY = 11;
            this.sliderEchoRChDelay.ThumbEndX = 124;
            this.sliderEchoRChDelay.upperLimit = 100;
            this.sliderEchoRChDelay.value = 0;
            // 
            // lblEchoPreDelay
            // 
            this.lblEchoPreDelay.alignment = gtLabel.AlignMent.Right;
            this.lblEchoPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoPreDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoPreDelay.Location = new System.Drawing.Point(7, 121);
            this.lblEchoPreDelay.Name = "lblEchoPreDelay";
            this.lblEchoPreDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoPreDelay.TabIndex = 19;
            this.lblEchoPreDelay.Text = "回声预延时";
            // 
            // lblEchoLpf
            // 
            this.lblEchoLpf.alignment = gtLabel.AlignMent.Right;
            this.lblEchoLpf.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoLpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoLpf.Location = new System.Drawing.Point(7, 92);
            this.lblEchoLpf.Name = "lblEchoLpf";
            this.lblEchoLpf.Size = new System.Drawing.Size(137, 23);
            this.lblEchoLpf.TabIndex = 19;
            this.lblEchoLpf.Text = "回声低通";
            // 
            // lblEchoRChDelay
            // 
            this.lblEchoRChDelay.alignment = gtLabel.AlignMent.Right;
            this.lblEchoRChDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoRChDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoRChDelay.Location = new System.Drawing.Point(7, 237);
            this.lblEchoRChDelay.Name = "lblEchoRChDelay";
            this.lblEchoRChDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoRChDelay.TabIndex = 19;
            this.lblEchoRChDelay.Text = "回声右通道延时";
            // 
            // sliderEchoRChPreDelay
            // 
            this.sliderEchoRChPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoRChPreDelay.backgroundDisabled = null;
            this.sliderEchoRChPreDelay.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoRChPreDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoRChPreDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoRChPreDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoRChPreDelay.Location = new System.Drawing.Point(148, 208);
            this.sliderEchoRChPreDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoRChPreDelay.Name = "sliderEchoRChPreDelay";
            this.sliderEchoRChPreDelay.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoRChPreDelay.SliderWidth = 142;
            this.sliderEchoRChPreDelay.TabIndex = 20;
            this.sliderEchoRChPreDelay.thumbCenterY = 11;
            this.sliderEchoRChPreDelay.ThumbEndX = 124;
            this.sliderEchoRChPreDelay.upperLimit = 100;
            this.sliderEchoRChPreDelay.value = 0;
            // 
            // sliderEchoPreDelay
            // 
            this.sliderEchoPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoPreDelay.backgroundDisabled = null;
            this.sliderEchoPreDelay.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoPreDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoPreDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoPreDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoPreDelay.Location = new System.Drawing.Point(148, 121);
            this.sliderEchoPreDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoPreDelay.Name = "sliderEchoPreDelay";
            this.sliderEchoPreDelay.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoPreDelay.SliderWidth = 142;
            this.sliderEchoPreDelay.TabIndex = 20;
            this.sliderEchoPreDelay.thumbCenterY = 11;
            this.sliderEchoPreDelay.ThumbEndX = 124;
            this.sliderEchoPreDelay.upperLimit = 100;
            this.sliderEchoPreDelay.value = 0;
            // 
            // sliderEchoLpf
            // 
            this.sliderEchoLpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoLpf.backgroundDisabled = null;
            this.sliderEchoLpf.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoLpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoLpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoLpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoLpf.Location = new System.Drawing.Point(148, 92);
            this.sliderEchoLpf.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoLpf.Name = "sliderEchoLpf";
            this.sliderEchoLpf.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoLpf.SliderWidth = 142;
            this.sliderEchoLpf.TabIndex = 20;
            this.sliderEchoLpf.thumbCenterY = 11;
            this.sliderEchoLpf.ThumbEndX = 124;
            this.sliderEchoLpf.upperLimit = 100;
            this.sliderEchoLpf.value = 0;
            // 
            // lblEchoRChPreDelay
            // 
            this.lblEchoRChPreDelay.alignment = gtLabel.AlignMent.Right;
            this.lblEchoRChPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoRChPreDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoRChPreDelay.Location = new System.Drawing.Point(7, 208);
            this.lblEchoRChPreDelay.Name = "lblEchoRChPreDelay";
            this.lblEchoRChPreDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoRChPreDelay.TabIndex = 19;
            this.lblEchoRChPreDelay.Text = "回声右通道预延时";
            // 
            // lblEchoDelay
            // 
            this.lblEchoDelay.alignment = gtLabel.AlignMent.Right;
            this.lblEchoDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoDelay.Location = new System.Drawing.Point(7, 150);
            this.lblEchoDelay.Name = "lblEchoDelay";
            this.lblEchoDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoDelay.TabIndex = 19;
            this.lblEchoDelay.Text = "回声延时";
            // 
            // sliderEchoRepeat
            // 
            this.sliderEchoRepeat.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoRepeat.backgroundDisabled = null;
            this.sliderEchoRepeat.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoRepeat.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoRepeat.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoRepeat.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoRepeat.Location = new System.Drawing.Point(148, 179);
            this.sliderEchoRepeat.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoRepeat.Name = "sliderEchoRepeat";
            this.sliderEchoRepeat.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoRepeat.SliderWidth = 142;
            this.sliderEchoRepeat.TabIndex = 20;
            this.sliderEchoRepeat.thumbCenterY = 11;
            this.sliderEchoRepeat.ThumbEndX = 124;
            this.sliderEchoRepeat.upperLimit = 100;
            this.sliderEchoRepeat.value = 0;
            // 
            // sliderEchoDelay
            // 
            this.sliderEchoDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoDelay.backgroundDisabled = null;
            this.sliderEchoDelay.backgroundNormal = GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoDelay.Location = new System.Drawing.Point(148, 150);
            this.sliderEchoDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoDelay.Name = "sliderEchoDelay";
            this.sliderEchoDelay.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoDelay.SliderWidth = 142;
            this.sliderEchoDelay.TabIndex = 20;
            this.sliderEchoDelay.thumbCenterY = 11;
            this.sliderEchoDelay.ThumbEndX = 124;
            this.sliderEchoDelay.upperLimit = 100;
            this.sliderEchoDelay.value = 0;
            // 
            // lblEchoRepeat
            // 
            this.lblEchoRepeat.alignment = gtLabel.AlignMent.Right;
            this.lblEchoRepeat.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoRepeat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoRepeat.Location = new System.Drawing.Point(7, 179);
            this.lblEchoRepeat.Name = "lblEchoRepeat";
            this.lblEchoRepeat.Size = new System.Drawing.Size(137, 23);
            this.lblEchoRepeat.TabIndex = 19;
            this.lblEchoRepeat.Text = "回声重复比率";
            // 
            // eqResetAndByPassPanel
            // 
            this.eqResetAndByPassPanel.BackColor = System.Drawing.Color.Transparent;
            this.eqResetAndByPassPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eqResetAndByPassPanel.isPass = false;
            this.eqResetAndByPassPanel.Location = new System.Drawing.Point(792, 275);
            this.eqResetAndByPassPanel.Name = "eqResetAndByPassPanel";
            this.eqResetAndByPassPanel.Size = new System.Drawing.Size(168, 33);
            this.eqResetAndByPassPanel.TabIndex = 22;
            // 
            // eqGroupPanel
            // 
            this.eqGroupPanel.BackColor = System.Drawing.Color.Transparent;
            this.eqGroupPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.eqGroupPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eqGroupPanel.Location = new System.Drawing.Point(792, 8);
            this.eqGroupPanel.Name = "eqGroupPanel";
            this.eqGroupPanel.Size = new System.Drawing.Size(478, 258);
            this.eqGroupPanel.TabIndex = 2;
            // 
            // MXEffectPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelReverb);
            this.Controls.Add(this.panelEcho);
            this.Controls.Add(this.eqResetAndByPassPanel);
            this.Controls.Add(this.eqGroupPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "MXEffectPanel";
            this.Size = new System.Drawing.Size(1276, 312);
            this.panelReverb.ResumeLayout(false);
            this.panelEcho.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// All controls below are created and placed by InitializeComponent. Echo sits at x 6,
        /// reverb at x 399, and the EQ group and its reset/bypass panel share x 792.
        /// </summary>
        private gtPanel panelReverb;
        private LevelPhase sliderMusicReverb;
        private gtLabel lblMusicReverb;
        private LevelPhase sliderMicReverb;
        private gtLabel lblMicReverb;
        private gtLabel lblMicReverbDirect;
        private gtLabel lblReverbMusicHpf;
        private gtLabel lblReverbMicHpf;
        private LevelPhase sliderMicReverbDirect;
        private HSliderParam sliderReverbMusicHpf;
        private HSliderParam sliderReverbMicHpf;
        private gtLabel lblReverbMusicLpf;
        private HSliderParam sliderReverbMusicLpf;
        private gtLabel lblReverbMicLpf;
        private HSliderParam sliderReverbMicLpf;
        private HSliderParam sliderReverbTrebleDamp;
        private gtLabel lblReverbPreDelay;
        private HSliderParam sliderReverbPreDelay;
        private HSliderParam sliderReverbBassDamp;
        private gtLabel lblReverbDelay;
        private gtLabel lblReverbBassDamp;
        private HSliderParam sliderReverbDelay;
        private gtLabel lblReverbTrebleDamp;
        private gtPanel panelEcho;
        private gtLabel lblMicEcho;
        private gtLabel lblMicEchoDirect;
        private gtLabel lblEchoHpf;
        private HSliderParam sliderEchoHpf;
        private gtLabel lblEchoPreDelay;
        private gtLabel lblEchoLpf;
        private HSliderParam sliderEchoLpf;
        private gtLabel lblEchoRChPreDelay;
        private HSliderParam sliderEchoPreDelay;
        private gtLabel lblEchoDelay;
        private HSliderParam sliderEchoDelay;
        private HSliderParam sliderEchoRepeat;
        private gtLabel lblEchoRepeat;
        private HSliderParam sliderEchoRChDelay;
        private gtLabel lblEchoRChDelay;
        private HSliderParam sliderEchoRChPreDelay;
        /// <summary>
        /// slideMicEcho and sliderMicEchoDirect are LevelPhase controls, unlike the other echo
        /// sliders, which matches their label-free Binding calls.
        /// </summary>
        private LevelPhase slideMicEcho;
        private LevelPhase sliderMicEchoDirect;
        private EQResetAndByPassPanel eqResetAndByPassPanel;
        private EQGroupPanel eqGroupPanel;

    }
}
