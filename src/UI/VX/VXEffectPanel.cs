/*
 * Provides a WinForms panel that edits the echo, reverb and dynamic-effect modules of the VX
 * effector. BindingController takes the three modules from the controller's VX model and attaches
 * each slider to one module parameter, together with a function that formats its index as display
 * text. UpdateUIFromData and the event-bus handler XPFChanged pull model values back into the
 * sliders. Going the other way, the echo LPF slope slider pushes its Q into the filter and asks
 * the EQ graphic to redraw. The slope handlers are attached in the constructor but do nothing
 * until BindingController has set echo.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.VX;
using GARDENIA.Properties;

using GARDENIA.Effectors.VX.Modules;


namespace GARDENIA.UI.VX

{ 
	/// <summary>
	/// Lays out echo controls on the left, reverb and dynamic-effect controls in the middle, and
	/// the EQ graph with its reset and bypass panel on the right.
	/// </summary>
	public class VXEffectPanel : PanelBase
	{

		/// <summary>
		/// InitializeComponent has to run first, because the font setup, InitControl and the
		/// handler wiring all use controls that it creates.
		/// </summary>
		public VXEffectPanel ()
		{
			InitializeComponent();
			InitFont();
			// The echo HPF and LPF sliders go to InitControl together with the EQ group panel, and
			// they are not bound to a parameter in BindingController.
			InitControl(this.eqGroupPanel, this.sliderEchoHpf, this.sliderEchoLpf);
            // These handlers can fire before any module is bound, so each one returns early while
            // echo is null.
            sliderEchoLpfSlope.Actived += this.FilterQ_Actived;
            sliderEchoLpfSlope.ValueChanged += this.FilterQ_ValueChanged;
            eqResetAndByPassPanel.ResetEQ += this.ResetEQGroup;
            eqResetAndByPassPanel.EQPassChanged += this.SwitchEQByPass;
        }


		/// <summary>
		/// Each label is given its own result of FontHelper.CreateFont10 rather than one shared
		/// Font instance.
		/// </summary>
		private void InitFont()
		{

            lblMicEcho.Font = FontHelper.CreateFont10();
			lblMicEchoDirect.Font = FontHelper.CreateFont10();
			lblEchoHpf.Font = FontHelper.CreateFont10();
			lblEchoLpf.Font = FontHelper.CreateFont10();
			lblEchoLpfSlope.Font = FontHelper.CreateFont10();
			lblEchoPreDelay.Font = FontHelper.CreateFont10();
			lblEchoDelay.Font = FontHelper.CreateFont10();
			lblEchoRepeat.Font = FontHelper.CreateFont10();
			lblEchoRChPreDelay.Font = FontHelper.CreateFont10();
			lblEchoRChDelay.Font = FontHelper.CreateFont10();
			lblMicReverb.Font = FontHelper.CreateFont10();
			lblMicReverbDirect.Font = FontHelper.CreateFont10();
			lblReverbMicHpf.Font = FontHelper.CreateFont10();
			lblReverbMicLpf.Font = FontHelper.CreateFont10();
			lblReverbPreDelay.Font = FontHelper.CreateFont10();
			lblReverbDelay.Font = FontHelper.CreateFont10();
			lblReverbBassDamp.Font = FontHelper.CreateFont10();
			lblReverbTrebleDamp.Font = FontHelper.CreateFont10();
			lblDEffectThreshold.Font = FontHelper.CreateFont10();
			lblDEffectGain.Font = FontHelper.CreateFont10();

		}
        /// <summary>
        /// These stay null until BindingController runs, and the slope handlers test echo for
        /// exactly that case.
        /// </summary>
        DEffectModule dEffect;
        EchoModule echo;
        ReverbModule reverb;
        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            // The base call comes first because the next lines read mController.
            base.BindingController(mController_, eventBus_);
            dEffect = mController.vxEffectorModel.dEffect;
            echo = mController.vxEffectorModel.echo;
            reverb = mController.vxEffectorModel.reverb;


            BindingModule(echo, MEffectorFamily.VX);
            slideMicEcho.Binding(echo.echoLevel);
            sliderMicEchoDirect.Binding(echo.directLevel);
            // The slope slider shows one more than its index, so index 0 reads "1".
            sliderEchoLpfSlope.Binding(echo.lpf.qParam, (short index) =>
            {
                return (index+1).ToString();
            }, null);
			sliderEchoPreDelay.Binding(echo.preDelay, getEchoPreDelayLabel, null);

			sliderEchoDelay.Binding(echo.delayTime, getEchoDelayLabel, null);
			sliderEchoRepeat.Binding(echo.repeat, getEchoRepeatLabel, null);
			sliderEchoRChPreDelay.Binding(echo.rChPreDelay, getEchoRChPreDelayLabel, null);
			sliderEchoRChDelay.Binding(echo.rChDelayTime, getEchoRChDelayLabel, null);
			sliderMicReverb.Binding(reverb.reverbLevel);
			sliderMicReverbDirect.Binding(reverb.directLevel);
			sliderReverbMicHpf.Binding(reverb.micHpfFreq, GetHpfFreqLabel, null);
			sliderReverbMicLpf.Binding(reverb.micLpfFreq, GetLpfFreqLabel, null);
			sliderReverbPreDelay.Binding(reverb.preDelay, GetReverbPreDelayLabel, null);
			sliderReverbDelay.Binding(reverb.delayTime, GetReverbDelayLabel, null);
			sliderReverbBassDamp.Binding(reverb.bassDamp, GetReverbDampLabel, null);
			sliderReverbTrebleDamp.Binding(reverb.trebleDamp, GetReverbDampLabel, null);
			// This is the only binding that supplies a text-to-index converter. Both of its
			// delegates come from the controller's mEffectorThreshold, and every other slider
			// passes null for the converter.
			sliderDEffectThreshold.Binding(dEffect.threshold, this.mController.mEffectorThreshold.GetThresholdLabelIndB, this.mController.mEffectorThreshold.CalcThresholdIndexFromTextIndB);
			sliderDEffectGain.Binding(dEffect.dGain, GetDEffectGainLabel, null);
            // The bypass panel starts from the echo EQ group's bypass flag and is drawn in the
            // echo module's theme colour.
            eqResetAndByPassPanel.Init(echo.eqGroup.isBypass, echo.themeColor);

        }

        /// <summary>
        /// Refreshes every bound slider from the model, then copies the echo EQ bypass flag into
        /// the bypass panel.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();
            slideMicEcho.UpdateUIFromData();
            sliderMicEchoDirect.UpdateUIFromData();
            sliderEchoLpfSlope.UpdateUIFromData();
			sliderEchoPreDelay.UpdateUIFromData();

			sliderEchoDelay.UpdateUIFromData();
			sliderEchoRepeat.UpdateUIFromData();
			sliderEchoRChPreDelay.UpdateUIFromData();
			sliderEchoRChDelay.UpdateUIFromData();
			sliderMicReverb.UpdateUIFromData();
			sliderMicReverbDirect.UpdateUIFromData();
			sliderReverbMicHpf.UpdateUIFromData();
			sliderReverbMicLpf.UpdateUIFromData();
			sliderReverbPreDelay.UpdateUIFromData();
			sliderReverbDelay.UpdateUIFromData();
			sliderReverbBassDamp.UpdateUIFromData();
			sliderReverbTrebleDamp.UpdateUIFromData();
            // The threshold formatter and parser are fetched again from mController before the
            // refresh, so the slider uses whatever mEffectorThreshold holds at this point.
            sliderDEffectThreshold.ReInitParamLabel(this.mController.mEffectorThreshold.GetThresholdLabelIndB, this.mController.mEffectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderDEffectThreshold.UpdateUIFromData();
            sliderDEffectGain.UpdateUIFromData();
            eqResetAndByPassPanel.isPass = echo.eqGroup.isBypass;
        }


        /// <summary>
        /// Only the threshold slider is refreshed here, with the same re-fetch of its label
        /// delegates as in UpdateUIFromData.
        /// </summary>
        public override void UpdateEffectorModel()
        {
            sliderDEffectThreshold.ReInitParamLabel(this.mController.mEffectorThreshold.GetThresholdLabelIndB, this.mController.mEffectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderDEffectThreshold.UpdateUIFromData();
        }


        #region action

        /// <summary>
        /// Makes the LPF the active item of the echo module when the slope slider is activated. The
        /// redraw event is published only when the active item actually changes, so repeated
        /// activation sends no further events.
        /// </summary>
        void FilterQ_Actived(object sender, EventArgs e)
        {
            if (echo == null)
            {
                return;
            }
            if (echo.activeItem != ActiveItem.LPF)
            {
                echo.activeItem = ActiveItem.LPF;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
        }

        

        /// <summary>
        /// The filter first rebuilds its Q index from the bound parameter, and only then is the
        /// low-pass Q sent on from the control panel.
        /// </summary>
        void FilterQ_ValueChanged(object sender, EventArgs e)
        {
            if (echo == null)
            {
                return;
            }
            echo.lpf.UpdateQIndexFromParam();
            echo.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Q);

        }
        #endregion

        #region Event Bus event handler
        /// <summary>
        /// Only a low-pass Q change refreshes the slope slider; every other filter type or element
        /// is ignored here.
        /// </summary>
        protected override void XPFChanged(XPFilterType filterType, FilterElement filterElement)
        {
            if (filterType == XPFilterType.LowPass && filterElement == FilterElement.Q)
            {
                sliderEchoLpfSlope.UpdateUIFromData();
            }
        } 
        #endregion

		#region get string lable

		/// <summary>
		/// Each reverb delay index is worth 62.5 ms.
		/// </summary>
		public static readonly double reverbDelayStep = 62.5;
		public string getEchoPreDelayLabel(short index)
		{
			return String.Format("{0} ms", index);
		}
		/// <summary>
		/// The index counts 2 ms steps, so index 10 shows "20 ms".
		/// </summary>
		public string getEchoDelayLabel(short index)
		{
			return String.Format("{0} ms", index * 2);
		}
		public string getEchoRepeatLabel(short index)
		{
			return String.Format("{0} %", index);
		}
		public string getEchoRChPreDelayLabel(short index)
		{
			return String.Format("{0} %", index);
		}
		/// <summary>
		/// The label is centred on 50, so index 0 shows "-50 %", index 50 shows "0 %" and index 100
		/// shows "50 %".
		/// </summary>
		public string getEchoRChDelayLabel(short index)
		{
			return String.Format("{0} %", index - 50);
		}
		
		/// <summary>
		/// For example, index 3 gives 187.5, which rounds away from zero to "188 ms", and index 1
		/// gives 62.5, which becomes "63 ms".
		/// </summary>
		public string GetReverbDelayLabel(short index)
		{
			return String.Format("{0:0} ms", Math.Round(VXEffectPanel.reverbDelayStep * index, 0, MidpointRounding.AwayFromZero));
		}
		public string GetReverbPreDelayLabel(short index)
		{
			return String.Format("{0} ms", index);
		}
		/// <summary>
		/// Index 0 shows the Off text; any other index is shown negated, so index 6 reads "-6".
		/// </summary>
		public string GetReverbDampLabel(short index)
		{
			if (index == 0)
			{
				return Off;
			}
			return (-index).ToString();
		}
		public string GetDEffectGainLabel(short index)
		{
			return String.Format("{0} dB", index);
		}

		#endregion



		#region change display language

        /// <summary>
        /// Sets each label from its localization key, then updates the EQ graph and the bypass
        /// panel, and invalidates the panel so the new text is repainted.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            #region change display language


			lblMicEcho.Text = localization["panelEffect.echo.echoLevel"];
			lblMicEchoDirect.Text = localization["panelEffect.echo.echoDirectLevel"];
			lblEchoHpf.Text = localization["panelEffect.echo.hpf"];
			lblEchoLpf.Text = localization["panelEffect.echo.lpf"];
			lblEchoLpfSlope.Text = localization["panelEffect.echo.lpfQ"];
			lblEchoPreDelay.Text = localization["panelEffect.echo.preDelay"];
			lblEchoDelay.Text = localization["panelEffect.echo.delay"];
			lblEchoRepeat.Text = localization["panelEffect.echo.repeat"];
			lblEchoRChPreDelay.Text = localization["panelEffect.echo.rChPreDelay"];
			lblEchoRChDelay.Text = localization["panelEffect.echo.rChDelay"];
            

			lblMicReverb.Text = localization["panelEffect.reverb.reverbLevel"];
			lblMicReverbDirect.Text = localization["panelEffect.reverb.reverbDirectLevel"];
			lblReverbMicHpf.Text = localization["panelEffect.reverb.hpf"];
			lblReverbMicLpf.Text = localization["panelEffect.reverb.lpf"];
			lblReverbPreDelay.Text = localization["panelEffect.reverb.preDelay"];
			lblReverbDelay.Text = localization["panelEffect.reverb.delay"];
			lblReverbBassDamp.Text = localization["panelEffect.reverb.bassDamp"];
			lblReverbTrebleDamp.Text = localization["panelEffect.reverb.trebleDamp"];

			lblDEffectThreshold.Text = localization["panelEffect.dEffect.threshold"];
			lblDEffectGain.Text = localization["panelEffect.dEffect.gain"];
			

            #endregion


            // The child panels handle their own text, so they are told to update their language
            // here.
            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            this.Invalidate();
        }

		#endregion


		/// <summary>
		/// Disposes the designer components container when disposing is true, then lets the base
		/// class release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// This container is what Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private EQGroupPanel eqGroupPanel;
		private gtLabel lblMicEcho;
		private gtLabel lblMicEchoDirect;
		private gtLabel lblEchoHpf;
		private HSliderParam sliderEchoHpf;
		private gtLabel lblEchoLpf;
		private HSliderParam sliderEchoLpf;
		private gtLabel lblReverbPreDelay;
		private HSliderParam sliderReverbPreDelay;
		private gtLabel lblReverbDelay;
		private HSliderParam sliderReverbDelay;
		private gtLabel lblEchoRepeat;
		private HSliderParam sliderEchoRepeat;
		private gtLabel lblEchoRChPreDelay;
		private HSliderParam sliderEchoRChPreDelay;
		private gtLabel lblEchoRChDelay;
		private HSliderParam sliderEchoRChDelay;
		private gtLabel lblMicReverb;
		private gtLabel lblMicReverbDirect;
		private gtLabel lblEchoPreDelay;
		private HSliderParam sliderEchoPreDelay;
		private gtLabel lblEchoDelay;
		private HSliderParam sliderEchoDelay;
		private gtLabel lblReverbMicHpf;
		private HSliderParam sliderReverbMicHpf;
		private gtLabel lblReverbMicLpf;
		private HSliderParam sliderReverbMicLpf;
		private HSliderParam sliderReverbBassDamp;
		private HSliderParam sliderReverbTrebleDamp;
		private gtLabel lblReverbBassDamp;
		private gtLabel lblReverbTrebleDamp;
		private gtLabel lblDEffectThreshold;
		private gtLabel lblDEffectGain;
		private HSliderParam sliderDEffectThreshold;
		private HSliderParam sliderDEffectGain;
		private LevelPhase slideMicEcho;
		private LevelPhase sliderMicEchoDirect;
		private LevelPhase sliderMicReverb;
		private LevelPhase sliderMicReverbDirect;
		private EQResetAndByPassPanel eqResetAndByPassPanel;
		private gtPanel panelEcho;
		private gtPanel gtPanel1;
		private gtPanel gtPanel2;
		private gtLabel lblEchoLpfSlope;
		private HSliderParam sliderEchoLpfSlope;

		/// <summary>
		/// Builds the three rounded panels and the EQ controls, with layout suspended until every
		/// child has been added. The fixed label texts set here are overwritten by
		/// UpdateDisplayLanguage.
		/// </summary>
		private void InitializeComponent()
		{
			this.gtPanel2 = new gtPanel();
			this.sliderDEffectThreshold = new HSliderParam();
			this.lblDEffectThreshold = new gtLabel();
			this.lblDEffectGain = new gtLabel();
			this.sliderDEffectGain = new HSliderParam();
			this.gtPanel1 = new gtPanel();
			this.sliderMicReverb = new LevelPhase();
			this.lblMicReverb = new gtLabel();
			this.lblMicReverbDirect = new gtLabel();
			this.lblReverbMicHpf = new gtLabel();
			this.sliderMicReverbDirect = new LevelPhase();
			this.sliderReverbMicHpf = new HSliderParam();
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
			this.slideMicEcho = new LevelPhase();
			this.lblMicEcho = new gtLabel();
			this.lblMicEchoDirect = new gtLabel();
			this.sliderMicEchoDirect = new LevelPhase();
			this.lblEchoHpf = new gtLabel();
			this.sliderEchoHpf = new HSliderParam();
			this.lblEchoPreDelay = new gtLabel();
			this.sliderEchoRChDelay = new HSliderParam();
			this.lblEchoLpfSlope = new gtLabel();
			this.lblEchoLpf = new gtLabel();
			this.lblEchoRChDelay = new gtLabel();
			this.sliderEchoPreDelay = new HSliderParam();
			this.sliderEchoRChPreDelay = new HSliderParam();
			this.sliderEchoLpfSlope = new HSliderParam();
			this.sliderEchoLpf = new HSliderParam();
			this.lblEchoRChPreDelay = new gtLabel();
			this.lblEchoDelay = new gtLabel();
			this.sliderEchoRepeat = new HSliderParam();
			this.sliderEchoDelay = new HSliderParam();
			this.lblEchoRepeat = new gtLabel();
			this.eqResetAndByPassPanel = new EQResetAndByPassPanel();
			this.eqGroupPanel = new EQGroupPanel();
			this.gtPanel2.SuspendLayout();
			this.gtPanel1.SuspendLayout();
			this.panelEcho.SuspendLayout();
			this.SuspendLayout();
			// 
			// gtPanel2
			// 
			this.gtPanel2.Controls.Add(this.sliderDEffectThreshold);
			this.gtPanel2.Controls.Add(this.lblDEffectThreshold);
			this.gtPanel2.Controls.Add(this.lblDEffectGain);
			this.gtPanel2.Controls.Add(this.sliderDEffectGain);
			this.gtPanel2.FillColor = Color.FromArgb(32, 32, 32);
			this.gtPanel2.ForeColor = Color.LightGray;
			this.gtPanel2.Location = new Point(399, 236);
			this.gtPanel2.Name = "gtPanel2";
			this.gtPanel2.Padding = new Padding(0, 8, 0, 0);
			this.gtPanel2.Radius = 18;
			this.gtPanel2.RectColor = Color.Black;
			this.gtPanel2.ShowRect = true;
			this.gtPanel2.Size = new Size(387, 70);
			this.gtPanel2.TabIndex = 24;
			this.gtPanel2.title = null;
			this.gtPanel2.titleHeight = 20;
			// 
			// sliderDEffectThreshold
			// 
			this.sliderDEffectThreshold.BackColor = Color.Transparent;
			this.sliderDEffectThreshold.backgroundDisabled = null;
			this.sliderDEffectThreshold.backgroundNormal = Resources.effect_slider_back;
			this.sliderDEffectThreshold.backLeftTop = new Point(0, 5);
			this.sliderDEffectThreshold.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderDEffectThreshold.ImeMode = ImeMode.Disable;
			this.sliderDEffectThreshold.Location = new Point(148, 8);
			this.sliderDEffectThreshold.Margin = new Padding(0);
			this.sliderDEffectThreshold.Name = "sliderDEffectThreshold";
			this.sliderDEffectThreshold.Size = new Size(232, 23);
			this.sliderDEffectThreshold.SliderWidth = 142;
			this.sliderDEffectThreshold.TabIndex = 20;
			this.sliderDEffectThreshold.thumbCenterY = 11;
			this.sliderDEffectThreshold.ThumbEndX = 124;
			this.sliderDEffectThreshold.upperLimit = 100;
			this.sliderDEffectThreshold.value = 0;
			// 
			// lblDEffectThreshold
			// 
			this.lblDEffectThreshold.alignment = gtLabel.AlignMent.Right;
			this.lblDEffectThreshold.BackColor = Color.Transparent;
			this.lblDEffectThreshold.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblDEffectThreshold.Location = new Point(7, 8);
			this.lblDEffectThreshold.Name = "lblDEffectThreshold";
			this.lblDEffectThreshold.Size = new Size(137, 23);
			this.lblDEffectThreshold.TabIndex = 19;
			this.lblDEffectThreshold.Text = "启动电平";
			// 
			// lblDEffectGain
			// 
			this.lblDEffectGain.alignment = gtLabel.AlignMent.Right;
			this.lblDEffectGain.BackColor = Color.Transparent;
			this.lblDEffectGain.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblDEffectGain.Location = new Point(7, 39);
			this.lblDEffectGain.Name = "lblDEffectGain";
			this.lblDEffectGain.Size = new Size(137, 23);
			this.lblDEffectGain.TabIndex = 19;
			this.lblDEffectGain.Text = "动态增益";
			// 
			// sliderDEffectGain
			// 
			this.sliderDEffectGain.BackColor = Color.Transparent;
			this.sliderDEffectGain.backgroundDisabled = null;
			this.sliderDEffectGain.backgroundNormal = Resources.effect_slider_back;
			this.sliderDEffectGain.backLeftTop = new Point(0, 5);
			this.sliderDEffectGain.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderDEffectGain.ImeMode = ImeMode.Disable;
			this.sliderDEffectGain.Location = new Point(148, 39);
			this.sliderDEffectGain.Margin = new Padding(0);
			this.sliderDEffectGain.Name = "sliderDEffectGain";
			this.sliderDEffectGain.Size = new Size(232, 23);
			this.sliderDEffectGain.SliderWidth = 142;
			this.sliderDEffectGain.TabIndex = 20;
			this.sliderDEffectGain.thumbCenterY = 11;
			this.sliderDEffectGain.ThumbEndX = 124;
			this.sliderDEffectGain.upperLimit = 100;
			this.sliderDEffectGain.value = 0;
			// 
			// gtPanel1
			// 
			this.gtPanel1.Controls.Add(this.sliderMicReverb);
			this.gtPanel1.Controls.Add(this.lblMicReverb);
			this.gtPanel1.Controls.Add(this.lblMicReverbDirect);
			this.gtPanel1.Controls.Add(this.lblReverbMicHpf);
			this.gtPanel1.Controls.Add(this.sliderMicReverbDirect);
			this.gtPanel1.Controls.Add(this.sliderReverbMicHpf);
			this.gtPanel1.Controls.Add(this.lblReverbMicLpf);
			this.gtPanel1.Controls.Add(this.sliderReverbMicLpf);
			this.gtPanel1.Controls.Add(this.sliderReverbTrebleDamp);
			this.gtPanel1.Controls.Add(this.lblReverbPreDelay);
			this.gtPanel1.Controls.Add(this.sliderReverbPreDelay);
			this.gtPanel1.Controls.Add(this.sliderReverbBassDamp);
			this.gtPanel1.Controls.Add(this.lblReverbDelay);
			this.gtPanel1.Controls.Add(this.lblReverbBassDamp);
			this.gtPanel1.Controls.Add(this.sliderReverbDelay);
			this.gtPanel1.Controls.Add(this.lblReverbTrebleDamp);
			this.gtPanel1.FillColor = Color.FromArgb(32, 32, 32);
			this.gtPanel1.ForeColor = Color.LightGray;
			this.gtPanel1.Location = new Point(399, 8);
			this.gtPanel1.Name = "gtPanel1";
			this.gtPanel1.Padding = new Padding(0, 8, 0, 0);
			this.gtPanel1.Radius = 18;
			this.gtPanel1.RectColor = Color.Black;
			this.gtPanel1.ShowRect = true;
			this.gtPanel1.Size = new Size(387, 224);
			this.gtPanel1.TabIndex = 24;
			this.gtPanel1.title = null;
			this.gtPanel1.titleHeight = 20;
			// 
			// sliderMicReverb
			// 
			this.sliderMicReverb.BackColor = Color.Transparent;
			this.sliderMicReverb.backgroundDisabled = null;
			this.sliderMicReverb.backgroundNormal = Resources.effect_slider_back;
			this.sliderMicReverb.backLeftTop = new Point(0, 6);
			this.sliderMicReverb.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderMicReverb.ImeMode = ImeMode.Disable;
			this.sliderMicReverb.Location = new Point(148, 5);
			this.sliderMicReverb.Name = "sliderMicReverb";
			this.sliderMicReverb.Size = new Size(232, 23);
			this.sliderMicReverb.SliderWidth = 142;
			this.sliderMicReverb.TabIndex = 21;
			this.sliderMicReverb.thumbCenterY = 11;
			this.sliderMicReverb.ThumbEndX = 124;
			// 
			// lblMicReverb
			// 
			this.lblMicReverb.alignment = gtLabel.AlignMent.Right;
			this.lblMicReverb.BackColor = Color.Transparent;
			this.lblMicReverb.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblMicReverb.Location = new Point(7, 5);
			this.lblMicReverb.Name = "lblMicReverb";
			this.lblMicReverb.Size = new Size(137, 23);
			this.lblMicReverb.TabIndex = 19;
			this.lblMicReverb.Text = "MIC混响效果电平";
			// 
			// lblMicReverbDirect
			// 
			this.lblMicReverbDirect.alignment = gtLabel.AlignMent.Right;
			this.lblMicReverbDirect.BackColor = Color.Transparent;
			this.lblMicReverbDirect.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblMicReverbDirect.Location = new Point(7, 32);
			this.lblMicReverbDirect.Name = "lblMicReverbDirect";
			this.lblMicReverbDirect.Size = new Size(137, 23);
			this.lblMicReverbDirect.TabIndex = 19;
			this.lblMicReverbDirect.Text = "MIC混响直达电平";
			// 
			// lblReverbMicHpf
			// 
			this.lblReverbMicHpf.alignment = gtLabel.AlignMent.Right;
			this.lblReverbMicHpf.BackColor = Color.Transparent;
			this.lblReverbMicHpf.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblReverbMicHpf.Location = new Point(7, 59);
			this.lblReverbMicHpf.Name = "lblReverbMicHpf";
			this.lblReverbMicHpf.Size = new Size(137, 23);
			this.lblReverbMicHpf.TabIndex = 19;
			this.lblReverbMicHpf.Text = "混响麦克风高通";
			// 
			// sliderMicReverbDirect
			// 
			this.sliderMicReverbDirect.BackColor = Color.Transparent;
			this.sliderMicReverbDirect.backgroundDisabled = null;
			this.sliderMicReverbDirect.backgroundNormal = Resources.effect_slider_back;
			this.sliderMicReverbDirect.backLeftTop = new Point(0, 6);
			this.sliderMicReverbDirect.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderMicReverbDirect.ImeMode = ImeMode.Disable;
			this.sliderMicReverbDirect.Location = new Point(148, 32);
			this.sliderMicReverbDirect.Name = "sliderMicReverbDirect";
			this.sliderMicReverbDirect.Size = new Size(232, 23);
			this.sliderMicReverbDirect.SliderWidth = 142;
			this.sliderMicReverbDirect.TabIndex = 21;
			this.sliderMicReverbDirect.thumbCenterY = 11;
			this.sliderMicReverbDirect.ThumbEndX = 124;
			// 
			// sliderReverbMicHpf
			// 
			this.sliderReverbMicHpf.BackColor = Color.Transparent;
			this.sliderReverbMicHpf.backgroundDisabled = null;
			this.sliderReverbMicHpf.backgroundNormal = Resources.effect_slider_back;
			this.sliderReverbMicHpf.backLeftTop = new Point(0, 5);
			this.sliderReverbMicHpf.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderReverbMicHpf.ImeMode = ImeMode.Disable;
			this.sliderReverbMicHpf.Location = new Point(148, 59);
			this.sliderReverbMicHpf.Margin = new Padding(0);
			this.sliderReverbMicHpf.Name = "sliderReverbMicHpf";
			this.sliderReverbMicHpf.Size = new Size(232, 23);
			this.sliderReverbMicHpf.SliderWidth = 142;
			this.sliderReverbMicHpf.TabIndex = 20;
			this.sliderReverbMicHpf.thumbCenterY = 11;
			this.sliderReverbMicHpf.ThumbEndX = 124;
			this.sliderReverbMicHpf.upperLimit = 100;
			this.sliderReverbMicHpf.value = 0;
			// 
			// lblReverbMicLpf
			// 
			this.lblReverbMicLpf.alignment = gtLabel.AlignMent.Right;
			this.lblReverbMicLpf.BackColor = Color.Transparent;
			this.lblReverbMicLpf.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblReverbMicLpf.Location = new Point(7, 86);
			this.lblReverbMicLpf.Name = "lblReverbMicLpf";
			this.lblReverbMicLpf.Size = new Size(137, 23);
			this.lblReverbMicLpf.TabIndex = 19;
			this.lblReverbMicLpf.Text = "混响麦克风低通";
			// 
			// sliderReverbMicLpf
			// 
			this.sliderReverbMicLpf.BackColor = Color.Transparent;
			this.sliderReverbMicLpf.backgroundDisabled = null;
			this.sliderReverbMicLpf.backgroundNormal = Resources.effect_slider_back;
			this.sliderReverbMicLpf.backLeftTop = new Point(0, 5);
			this.sliderReverbMicLpf.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderReverbMicLpf.ImeMode = ImeMode.Disable;
			this.sliderReverbMicLpf.Location = new Point(148, 86);
			this.sliderReverbMicLpf.Margin = new Padding(0);
			this.sliderReverbMicLpf.Name = "sliderReverbMicLpf";
			this.sliderReverbMicLpf.Size = new Size(232, 23);
			this.sliderReverbMicLpf.SliderWidth = 142;
			this.sliderReverbMicLpf.TabIndex = 20;
			this.sliderReverbMicLpf.thumbCenterY = 11;
			this.sliderReverbMicLpf.ThumbEndX = 124;
			this.sliderReverbMicLpf.upperLimit = 100;
			this.sliderReverbMicLpf.value = 0;
			// 
			// sliderReverbTrebleDamp
			// 
			this.sliderReverbTrebleDamp.BackColor = Color.Transparent;
			this.sliderReverbTrebleDamp.backgroundDisabled = null;
			this.sliderReverbTrebleDamp.backgroundNormal = Resources.effect_slider_back;
			this.sliderReverbTrebleDamp.backLeftTop = new Point(0, 5);
			this.sliderReverbTrebleDamp.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderReverbTrebleDamp.ImeMode = ImeMode.Disable;
			this.sliderReverbTrebleDamp.Location = new Point(148, 194);
			this.sliderReverbTrebleDamp.Margin = new Padding(0);
			this.sliderReverbTrebleDamp.Name = "sliderReverbTrebleDamp";
			this.sliderReverbTrebleDamp.Size = new Size(232, 23);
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
			this.lblReverbPreDelay.BackColor = Color.Transparent;
			this.lblReverbPreDelay.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblReverbPreDelay.Location = new Point(7, 113);
			this.lblReverbPreDelay.Name = "lblReverbPreDelay";
			this.lblReverbPreDelay.Size = new Size(137, 23);
			this.lblReverbPreDelay.TabIndex = 19;
			this.lblReverbPreDelay.Text = "混响预延时";
			// 
			// sliderReverbPreDelay
			// 
			this.sliderReverbPreDelay.BackColor = Color.Transparent;
			this.sliderReverbPreDelay.backgroundDisabled = null;
			this.sliderReverbPreDelay.backgroundNormal = Resources.effect_slider_back;
			this.sliderReverbPreDelay.backLeftTop = new Point(0, 5);
			this.sliderReverbPreDelay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderReverbPreDelay.ImeMode = ImeMode.Disable;
			this.sliderReverbPreDelay.Location = new Point(148, 113);
			this.sliderReverbPreDelay.Margin = new Padding(0);
			this.sliderReverbPreDelay.Name = "sliderReverbPreDelay";
			this.sliderReverbPreDelay.Size = new Size(232, 23);
			this.sliderReverbPreDelay.SliderWidth = 142;
			this.sliderReverbPreDelay.TabIndex = 20;
			this.sliderReverbPreDelay.thumbCenterY = 11;
			this.sliderReverbPreDelay.ThumbEndX = 124;
			this.sliderReverbPreDelay.upperLimit = 100;
			this.sliderReverbPreDelay.value = 0;
			// 
			// sliderReverbBassDamp
			// 
			this.sliderReverbBassDamp.BackColor = Color.Transparent;
			this.sliderReverbBassDamp.backgroundDisabled = null;
			this.sliderReverbBassDamp.backgroundNormal = Resources.effect_slider_back;
			this.sliderReverbBassDamp.backLeftTop = new Point(0, 5);
			this.sliderReverbBassDamp.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderReverbBassDamp.ImeMode = ImeMode.Disable;
			this.sliderReverbBassDamp.Location = new Point(148, 167);
			this.sliderReverbBassDamp.Margin = new Padding(0);
			this.sliderReverbBassDamp.Name = "sliderReverbBassDamp";
			this.sliderReverbBassDamp.Size = new Size(232, 23);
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
			this.lblReverbDelay.BackColor = Color.Transparent;
			this.lblReverbDelay.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblReverbDelay.Location = new Point(7, 140);
			this.lblReverbDelay.Name = "lblReverbDelay";
			this.lblReverbDelay.Size = new Size(137, 23);
			this.lblReverbDelay.TabIndex = 19;
			this.lblReverbDelay.Text = "混响时间";
			// 
			// lblReverbBassDamp
			// 
			this.lblReverbBassDamp.alignment = gtLabel.AlignMent.Right;
			this.lblReverbBassDamp.BackColor = Color.Transparent;
			this.lblReverbBassDamp.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblReverbBassDamp.Location = new Point(7, 167);
			this.lblReverbBassDamp.Name = "lblReverbBassDamp";
			this.lblReverbBassDamp.Size = new Size(137, 23);
			this.lblReverbBassDamp.TabIndex = 19;
			this.lblReverbBassDamp.Text = "混响低音衰减";
			// 
			// sliderReverbDelay
			// 
			this.sliderReverbDelay.BackColor = Color.Transparent;
			this.sliderReverbDelay.backgroundDisabled = null;
			this.sliderReverbDelay.backgroundNormal = Resources.effect_slider_back;
			this.sliderReverbDelay.backLeftTop = new Point(0, 5);
			this.sliderReverbDelay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderReverbDelay.ImeMode = ImeMode.Disable;
			this.sliderReverbDelay.Location = new Point(148, 140);
			this.sliderReverbDelay.Margin = new Padding(0);
			this.sliderReverbDelay.Name = "sliderReverbDelay";
			this.sliderReverbDelay.Size = new Size(232, 23);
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
			this.lblReverbTrebleDamp.BackColor = Color.Transparent;
			this.lblReverbTrebleDamp.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblReverbTrebleDamp.Location = new Point(7, 193);
			this.lblReverbTrebleDamp.Name = "lblReverbTrebleDamp";
			this.lblReverbTrebleDamp.Size = new Size(137, 23);
			this.lblReverbTrebleDamp.TabIndex = 19;
			this.lblReverbTrebleDamp.Text = "混响高音衰减";
			// 
			// panelEcho
			// 
			this.panelEcho.BackColor = Color.Transparent;
			this.panelEcho.Controls.Add(this.slideMicEcho);
			this.panelEcho.Controls.Add(this.lblMicEcho);
			this.panelEcho.Controls.Add(this.lblMicEchoDirect);
			this.panelEcho.Controls.Add(this.sliderMicEchoDirect);
			this.panelEcho.Controls.Add(this.lblEchoHpf);
			this.panelEcho.Controls.Add(this.sliderEchoHpf);
			this.panelEcho.Controls.Add(this.lblEchoPreDelay);
			this.panelEcho.Controls.Add(this.sliderEchoRChDelay);
			this.panelEcho.Controls.Add(this.lblEchoLpfSlope);
			this.panelEcho.Controls.Add(this.lblEchoLpf);
			this.panelEcho.Controls.Add(this.lblEchoRChDelay);
			this.panelEcho.Controls.Add(this.sliderEchoPreDelay);
			this.panelEcho.Controls.Add(this.sliderEchoRChPreDelay);
			this.panelEcho.Controls.Add(this.sliderEchoLpfSlope);
			this.panelEcho.Controls.Add(this.sliderEchoLpf);
			this.panelEcho.Controls.Add(this.lblEchoRChPreDelay);
			this.panelEcho.Controls.Add(this.lblEchoDelay);
			this.panelEcho.Controls.Add(this.sliderEchoRepeat);
			this.panelEcho.Controls.Add(this.sliderEchoDelay);
			this.panelEcho.Controls.Add(this.lblEchoRepeat);
			this.panelEcho.FillColor = Color.FromArgb(32, 32, 32);
			this.panelEcho.ForeColor = Color.LightGray;
			this.panelEcho.Location = new Point(6, 8);
			this.panelEcho.Name = "panelEcho";
			this.panelEcho.Padding = new Padding(0, 8, 0, 0);
			this.panelEcho.Radius = 18;
			this.panelEcho.RectColor = Color.Black;
			this.panelEcho.ShowRect = true;
			this.panelEcho.Size = new Size(387, 298);
			this.panelEcho.TabIndex = 23;
			this.panelEcho.title = null;
			this.panelEcho.titleHeight = 20;
			// 
			// slideMicEcho
			// 
			this.slideMicEcho.BackColor = Color.Transparent;
			this.slideMicEcho.backgroundDisabled = null;
			this.slideMicEcho.backgroundNormal = Resources.effect_slider_back;
			this.slideMicEcho.backLeftTop = new Point(0, 6);
			this.slideMicEcho.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.slideMicEcho.ImeMode = ImeMode.Disable;
			this.slideMicEcho.Location = new Point(148, 5);
			this.slideMicEcho.Name = "slideMicEcho";
			this.slideMicEcho.Size = new Size(232, 23);
			this.slideMicEcho.SliderWidth = 142;
			this.slideMicEcho.TabIndex = 21;
			this.slideMicEcho.thumbCenterY = 11;
			this.slideMicEcho.ThumbEndX = 124;
			// 
			// lblMicEcho
			// 
			this.lblMicEcho.alignment = gtLabel.AlignMent.Right;
			this.lblMicEcho.BackColor = Color.Transparent;
			this.lblMicEcho.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblMicEcho.Location = new Point(7, 5);
			this.lblMicEcho.Name = "lblMicEcho";
			this.lblMicEcho.Size = new Size(137, 23);
			this.lblMicEcho.TabIndex = 19;
			this.lblMicEcho.Text = "MIC回声效果电平";
			// 
			// lblMicEchoDirect
			// 
			this.lblMicEchoDirect.alignment = gtLabel.AlignMent.Right;
			this.lblMicEchoDirect.BackColor = Color.Transparent;
			this.lblMicEchoDirect.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblMicEchoDirect.Location = new Point(7, 34);
			this.lblMicEchoDirect.Name = "lblMicEchoDirect";
			this.lblMicEchoDirect.Size = new Size(137, 23);
			this.lblMicEchoDirect.TabIndex = 19;
			this.lblMicEchoDirect.Text = "MIC回声直达电平";
			// 
			// sliderMicEchoDirect
			// 
			this.sliderMicEchoDirect.BackColor = Color.Transparent;
			this.sliderMicEchoDirect.backgroundDisabled = null;
			this.sliderMicEchoDirect.backgroundNormal = Resources.effect_slider_back;
			this.sliderMicEchoDirect.backLeftTop = new Point(0, 6);
			this.sliderMicEchoDirect.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderMicEchoDirect.ImeMode = ImeMode.Disable;
			this.sliderMicEchoDirect.Location = new Point(148, 34);
			this.sliderMicEchoDirect.Name = "sliderMicEchoDirect";
			this.sliderMicEchoDirect.Size = new Size(232, 23);
			this.sliderMicEchoDirect.SliderWidth = 142;
			this.sliderMicEchoDirect.TabIndex = 21;
			this.sliderMicEchoDirect.thumbCenterY = 11;
			this.sliderMicEchoDirect.ThumbEndX = 124;
			// 
			// lblEchoHpf
			// 
			this.lblEchoHpf.alignment = gtLabel.AlignMent.Right;
			this.lblEchoHpf.BackColor = Color.Transparent;
			this.lblEchoHpf.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoHpf.Location = new Point(7, 63);
			this.lblEchoHpf.Name = "lblEchoHpf";
			this.lblEchoHpf.Size = new Size(137, 23);
			this.lblEchoHpf.TabIndex = 19;
			this.lblEchoHpf.Text = "回声高通";
			// 
			// sliderEchoHpf
			// 
			this.sliderEchoHpf.BackColor = Color.Transparent;
			this.sliderEchoHpf.backgroundDisabled = null;
			this.sliderEchoHpf.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoHpf.backLeftTop = new Point(0, 5);
			this.sliderEchoHpf.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoHpf.ImeMode = ImeMode.Disable;
			this.sliderEchoHpf.Location = new Point(148, 63);
			this.sliderEchoHpf.Margin = new Padding(0);
			this.sliderEchoHpf.Name = "sliderEchoHpf";
			this.sliderEchoHpf.Size = new Size(232, 23);
			this.sliderEchoHpf.SliderWidth = 142;
			this.sliderEchoHpf.TabIndex = 20;
			this.sliderEchoHpf.thumbCenterY = 11;
			this.sliderEchoHpf.ThumbEndX = 124;
			this.sliderEchoHpf.upperLimit = 100;
			this.sliderEchoHpf.value = 0;
			// 
			// lblEchoPreDelay
			// 
			this.lblEchoPreDelay.alignment = gtLabel.AlignMent.Right;
			this.lblEchoPreDelay.BackColor = Color.Transparent;
			this.lblEchoPreDelay.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoPreDelay.Location = new Point(7, 150);
			this.lblEchoPreDelay.Name = "lblEchoPreDelay";
			this.lblEchoPreDelay.Size = new Size(137, 23);
			this.lblEchoPreDelay.TabIndex = 19;
			this.lblEchoPreDelay.Text = "回声预延时";
			// 
			// sliderEchoRChDelay
			// 
			this.sliderEchoRChDelay.BackColor = Color.Transparent;
			this.sliderEchoRChDelay.backgroundDisabled = null;
			this.sliderEchoRChDelay.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoRChDelay.backLeftTop = new Point(0, 5);
			this.sliderEchoRChDelay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoRChDelay.ImeMode = ImeMode.Disable;
			this.sliderEchoRChDelay.Location = new Point(148, 266);
			this.sliderEchoRChDelay.Margin = new Padding(0);
			this.sliderEchoRChDelay.Name = "sliderEchoRChDelay";
			this.sliderEchoRChDelay.Size = new Size(232, 23);
			this.sliderEchoRChDelay.SliderWidth = 142;
			this.sliderEchoRChDelay.TabIndex = 20;
			this.sliderEchoRChDelay.thumbCenterY = 11;
			this.sliderEchoRChDelay.ThumbEndX = 124;
			this.sliderEchoRChDelay.upperLimit = 100;
			this.sliderEchoRChDelay.value = 0;
			// 
			// lblEchoLpfSlope
			// 
			this.lblEchoLpfSlope.alignment = gtLabel.AlignMent.Right;
			this.lblEchoLpfSlope.BackColor = Color.Transparent;
			this.lblEchoLpfSlope.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoLpfSlope.Location = new Point(7, 121);
			this.lblEchoLpfSlope.Name = "lblEchoLpfSlope";
			this.lblEchoLpfSlope.Size = new Size(137, 23);
			this.lblEchoLpfSlope.TabIndex = 19;
			this.lblEchoLpfSlope.Text = "回声低通斜率";
			// 
			// lblEchoLpf
			// 
			this.lblEchoLpf.alignment = gtLabel.AlignMent.Right;
			this.lblEchoLpf.BackColor = Color.Transparent;
			this.lblEchoLpf.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoLpf.Location = new Point(7, 92);
			this.lblEchoLpf.Name = "lblEchoLpf";
			this.lblEchoLpf.Size = new Size(137, 23);
			this.lblEchoLpf.TabIndex = 19;
			this.lblEchoLpf.Text = "回声低通";
			// 
			// lblEchoRChDelay
			// 
			this.lblEchoRChDelay.alignment = gtLabel.AlignMent.Right;
			this.lblEchoRChDelay.BackColor = Color.Transparent;
			this.lblEchoRChDelay.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoRChDelay.Location = new Point(7, 266);
			this.lblEchoRChDelay.Name = "lblEchoRChDelay";
			this.lblEchoRChDelay.Size = new Size(137, 23);
			this.lblEchoRChDelay.TabIndex = 19;
			this.lblEchoRChDelay.Text = "回声右通道延时";
			// 
			// sliderEchoPreDelay
			// 
			this.sliderEchoPreDelay.BackColor = Color.Transparent;
			this.sliderEchoPreDelay.backgroundDisabled = null;
			this.sliderEchoPreDelay.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoPreDelay.backLeftTop = new Point(0, 5);
			this.sliderEchoPreDelay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoPreDelay.ImeMode = ImeMode.Disable;
			this.sliderEchoPreDelay.Location = new Point(148, 150);
			this.sliderEchoPreDelay.Margin = new Padding(0);
			this.sliderEchoPreDelay.Name = "sliderEchoPreDelay";
			this.sliderEchoPreDelay.Size = new Size(232, 23);
			this.sliderEchoPreDelay.SliderWidth = 142;
			this.sliderEchoPreDelay.TabIndex = 20;
			this.sliderEchoPreDelay.thumbCenterY = 11;
			this.sliderEchoPreDelay.ThumbEndX = 124;
			this.sliderEchoPreDelay.upperLimit = 100;
			this.sliderEchoPreDelay.value = 0;
			// 
			// sliderEchoRChPreDelay
			// 
			this.sliderEchoRChPreDelay.BackColor = Color.Transparent;
			this.sliderEchoRChPreDelay.backgroundDisabled = null;
			this.sliderEchoRChPreDelay.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoRChPreDelay.backLeftTop = new Point(0, 5);
			this.sliderEchoRChPreDelay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoRChPreDelay.ImeMode = ImeMode.Disable;
			this.sliderEchoRChPreDelay.Location = new Point(148, 237);
			this.sliderEchoRChPreDelay.Margin = new Padding(0);
			this.sliderEchoRChPreDelay.Name = "sliderEchoRChPreDelay";
			this.sliderEchoRChPreDelay.Size = new Size(232, 23);
			this.sliderEchoRChPreDelay.SliderWidth = 142;
			this.sliderEchoRChPreDelay.TabIndex = 20;
			this.sliderEchoRChPreDelay.thumbCenterY = 11;
			this.sliderEchoRChPreDelay.ThumbEndX = 124;
			this.sliderEchoRChPreDelay.upperLimit = 100;
			this.sliderEchoRChPreDelay.value = 0;
			// 
			// sliderEchoLpfSlope
			// 
			this.sliderEchoLpfSlope.BackColor = Color.Transparent;
			this.sliderEchoLpfSlope.backgroundDisabled = null;
			this.sliderEchoLpfSlope.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoLpfSlope.backLeftTop = new Point(0, 5);
			this.sliderEchoLpfSlope.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoLpfSlope.ImeMode = ImeMode.Disable;
			this.sliderEchoLpfSlope.Location = new Point(148, 121);
			this.sliderEchoLpfSlope.Margin = new Padding(0);
			this.sliderEchoLpfSlope.Name = "sliderEchoLpfSlope";
			this.sliderEchoLpfSlope.Size = new Size(232, 23);
			this.sliderEchoLpfSlope.SliderWidth = 142;
			this.sliderEchoLpfSlope.TabIndex = 20;
			this.sliderEchoLpfSlope.thumbCenterY = 11;
			this.sliderEchoLpfSlope.ThumbEndX = 124;
			this.sliderEchoLpfSlope.upperLimit = 100;
			this.sliderEchoLpfSlope.value = 0;
			// 
			// sliderEchoLpf
			// 
			this.sliderEchoLpf.BackColor = Color.Transparent;
			this.sliderEchoLpf.backgroundDisabled = null;
			this.sliderEchoLpf.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoLpf.backLeftTop = new Point(0, 5);
			this.sliderEchoLpf.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoLpf.ImeMode = ImeMode.Disable;
			this.sliderEchoLpf.Location = new Point(148, 92);
			this.sliderEchoLpf.Margin = new Padding(0);
			this.sliderEchoLpf.Name = "sliderEchoLpf";
			this.sliderEchoLpf.Size = new Size(232, 23);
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
			this.lblEchoRChPreDelay.BackColor = Color.Transparent;
			this.lblEchoRChPreDelay.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoRChPreDelay.Location = new Point(7, 237);
			this.lblEchoRChPreDelay.Name = "lblEchoRChPreDelay";
			this.lblEchoRChPreDelay.Size = new Size(137, 23);
			this.lblEchoRChPreDelay.TabIndex = 19;
			this.lblEchoRChPreDelay.Text = "回声右通道预延时";
			// 
			// lblEchoDelay
			// 
			this.lblEchoDelay.alignment = gtLabel.AlignMent.Right;
			this.lblEchoDelay.BackColor = Color.Transparent;
			this.lblEchoDelay.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoDelay.Location = new Point(7, 179);
			this.lblEchoDelay.Name = "lblEchoDelay";
			this.lblEchoDelay.Size = new Size(137, 23);
			this.lblEchoDelay.TabIndex = 19;
			this.lblEchoDelay.Text = "回声延时";
			// 
			// sliderEchoRepeat
			// 
			this.sliderEchoRepeat.BackColor = Color.Transparent;
			this.sliderEchoRepeat.backgroundDisabled = null;
			this.sliderEchoRepeat.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoRepeat.backLeftTop = new Point(0, 5);
			this.sliderEchoRepeat.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoRepeat.ImeMode = ImeMode.Disable;
			this.sliderEchoRepeat.Location = new Point(148, 208);
			this.sliderEchoRepeat.Margin = new Padding(0);
			this.sliderEchoRepeat.Name = "sliderEchoRepeat";
			this.sliderEchoRepeat.Size = new Size(232, 23);
			this.sliderEchoRepeat.SliderWidth = 142;
			this.sliderEchoRepeat.TabIndex = 20;
			this.sliderEchoRepeat.thumbCenterY = 11;
			this.sliderEchoRepeat.ThumbEndX = 124;
			this.sliderEchoRepeat.upperLimit = 100;
			this.sliderEchoRepeat.value = 0;
			// 
			// sliderEchoDelay
			// 
			this.sliderEchoDelay.BackColor = Color.Transparent;
			this.sliderEchoDelay.backgroundDisabled = null;
			this.sliderEchoDelay.backgroundNormal = Resources.effect_slider_back;
			this.sliderEchoDelay.backLeftTop = new Point(0, 5);
			this.sliderEchoDelay.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.sliderEchoDelay.ImeMode = ImeMode.Disable;
			this.sliderEchoDelay.Location = new Point(148, 179);
			this.sliderEchoDelay.Margin = new Padding(0);
			this.sliderEchoDelay.Name = "sliderEchoDelay";
			this.sliderEchoDelay.Size = new Size(232, 23);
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
			this.lblEchoRepeat.BackColor = Color.Transparent;
			this.lblEchoRepeat.ForeColor = Color.FromArgb(224, 224, 224);
			this.lblEchoRepeat.Location = new Point(7, 208);
			this.lblEchoRepeat.Name = "lblEchoRepeat";
			this.lblEchoRepeat.Size = new Size(137, 23);
			this.lblEchoRepeat.TabIndex = 19;
			this.lblEchoRepeat.Text = "回声重复比率";
			// 
			// eqResetAndByPassPanel
			// 
			this.eqResetAndByPassPanel.BackColor = Color.Transparent;
			this.eqResetAndByPassPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.eqResetAndByPassPanel.isPass = false;
			this.eqResetAndByPassPanel.Location = new Point(792, 275);
			this.eqResetAndByPassPanel.Name = "eqResetAndByPassPanel";
			this.eqResetAndByPassPanel.Size = new Size(168, 33);
			this.eqResetAndByPassPanel.TabIndex = 22;
			// 
			// eqGroupPanel
			// 
			this.eqGroupPanel.BackColor = Color.Transparent;
			this.eqGroupPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.eqGroupPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.eqGroupPanel.Location = new Point(792, 8);
			this.eqGroupPanel.Name = "eqGroupPanel";
			this.eqGroupPanel.Size = new Size(478, 258);
			this.eqGroupPanel.TabIndex = 2;
			// 
			// VXEffectPanel
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.gtPanel2);
			this.Controls.Add(this.gtPanel1);
			this.Controls.Add(this.panelEcho);
			this.Controls.Add(this.eqResetAndByPassPanel);
			this.Controls.Add(this.eqGroupPanel);
			this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.Name = "VXEffectPanel";
			this.Size = new Size(1276, 312);
			this.gtPanel2.ResumeLayout(false);
			this.gtPanel1.ResumeLayout(false);
			this.panelEcho.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}

}
