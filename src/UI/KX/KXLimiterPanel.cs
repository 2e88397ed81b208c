/*
 * Edits one output channel's limiter through five HSliderParam sliders: threshold, attack,
 * release, clip threshold and clip release. Binding must run before the panel does anything
 * useful. It stores the limiter, event bus, channel and threshold effector, ties each slider to a
 * limiter value and its label and parse functions, and registers for bus events. Slider edits go
 * out on the bus tagged with the OutputPanel source. Incoming parameter events from any other
 * source refresh just the affected slider, or all of them for LimiterParam.All. The unit button
 * and the right-click menu both deal with the threshold display unit, which lives in the shared
 * Config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;

namespace GARDENIA.UI.KX
{
    public partial class KXLimiterPanel : gtUserControl
    {
        private Limiter limiter;
        private EventBus eventBus;
        /// <summary>
        /// Channel stamped on every OutputLimiterParamChangedArgs this panel sends.
        /// </summary>
        private OutputChannelType outputCahnnel;
        private GARDENIA.Effectors.MEffectorThreshold effectorThreshold;
        private GARDENIA.UI.Common.PopMenuThresholdUint popMenuThresholdUint;

        private Image _sliderNormalBack = null;
        /// <summary>
        /// The getter returns the stored image, not what the sliders currently hold.
        /// </summary>
        public Image sliderNormalBack
        {
            get { return _sliderNormalBack; }
            set
            {
                _sliderNormalBack = value;
                this.sliderThreshold.backgroundNormal = value;
                this.sliderAttack.backgroundNormal = value;
                this.sliderRelease.backgroundNormal = value;
                this.sliderClipThreshold.backgroundNormal = value;
                this.sliderClipRelease.backgroundNormal = value;
            }
        }
        /// <summary>
        /// The getter reads sliderThreshold alone and relies on this setter keeping all five
        /// sliders the same.
        /// </summary>
        public Image sliderbackgroundDisabled {
            get { return this.sliderThreshold.backgroundDisabled; }
            set {
                sliderThreshold.backgroundDisabled = value;
                this.sliderAttack.backgroundDisabled = value;
                this.sliderRelease.backgroundDisabled = value;
                this.sliderClipThreshold.backgroundDisabled = value;
                this.sliderClipRelease.backgroundDisabled = value;
            }
        }
        /// <summary>
        /// Read once from the Config singleton when the panel is constructed; UpdateDisplayLanguage
        /// looks up label texts in it.
        /// </summary>
        private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;
        public KXLimiterPanel()
        {
            InitializeComponent();

            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.SupportsTransparentBackColor,
                true
            );

            InitFont();

            // InitializeComponent leaves components null, so it is created here. The Designer
            // Dispose then disposes the pop-up menu registered in it along with the panel.
            components = new System.ComponentModel.Container();
            popMenuThresholdUint = new Common.PopMenuThresholdUint(components);
        }
        private void InitFont()
        {
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblClipThreshold.Font = FontHelper.CreateFont10();
            lblClipRelease.Font = FontHelper.CreateFont10();
        }
        /// <summary>
        /// Call once per panel: each call adds another ValueChanged handler to every slider and
        /// another bus handler. Until it runs, eventBus is null and slider changes are not
        /// published.
        /// </summary>
        public void Binding(Limiter limiter_, EventBus eventBus_, OutputChannelType channel_
            , GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
        {
            limiter = limiter_;
            eventBus = eventBus_;
            outputCahnnel = channel_;
            effectorThreshold = effectorThreshold_;

            popMenuThresholdUint.BindingEventBus(eventBus_);
            // Threshold text comes from the effector's instance methods, so it depends on the
            // current unit. The other sliders use static formatters, and clip release reuses the
            // release formatter.
            this.sliderThreshold.Binding(limiter.threshold, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            this.sliderAttack.Binding(limiter.attack, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
            this.sliderRelease.Binding(limiter.release, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);
            this.sliderClipThreshold.Binding(limiter.clipThreshold, Limiter.GetClipThresholdLabel, Limiter.CalcClipThresholdIndexFromText);
            this.sliderClipRelease.Binding(limiter.clipRelease, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);


            this.sliderThreshold.ValueChanged += slider_ValueChanged;
            this.sliderAttack.ValueChanged += slider_ValueChanged;
            this.sliderRelease.ValueChanged += slider_ValueChanged;
            this.sliderClipThreshold.ValueChanged += slider_ValueChanged;
            this.sliderClipRelease.ValueChanged += slider_ValueChanged;

            // Sets the enabled state from limiter.auto before any bus event can arrive.
            UpdateAutoStatus();

            eventBus.RegisterHandler(EventBusHandler);
        }
        /// <summary>
        /// In auto mode, every slider but threshold is disabled; threshold stays editable either
        /// way.
        /// </summary>
        private void UpdateAutoStatus()
        {
            this.sliderAttack.Enabled = !limiter.auto;
            this.sliderRelease.Enabled = !limiter.auto;
            this.sliderClipThreshold.Enabled = !limiter.auto;
            this.sliderClipRelease.Enabled = !limiter.auto;
        }
        private void slider_ValueChanged(object sender, EventArgs e)
        {
            if (eventBus != null)
            {
                // Starts at All, so a sender that matches none of the five sliders is reported as
                // a full change.
                LimiterParam param = LimiterParam.All;
                if (sender.Equals(sliderThreshold)) param = LimiterParam.Threshold;
                else if (sender.Equals(sliderAttack)) param = LimiterParam.Attack;
                else if (sender.Equals(sliderRelease)) param = LimiterParam.Release;
                else if (sender.Equals(sliderClipThreshold)) param = LimiterParam.ClipThreshold;
                else if (sender.Equals(sliderClipRelease)) param = LimiterParam.ClipRelease;
                // Tagging the event with OutputPanel makes LimiterParamChangedHandler drop it when
                // the bus delivers it back, so the slider that caused it is not refreshed again.
                eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputCahnnel,OutputParamChangedSource.OutputPanel, param));
            }
        }
        /// <summary>
        /// Static and shared by every panel instance, so a unit switch in one panel changes the
        /// unit for all.
        /// </summary>
        private static GARDENIA.Misc.Config config = GARDENIA.Misc.Config.GetInstance();
        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            // The unit is switched before notifying, so handlers already see the new unit when
            // they rebuild threshold labels.
            config.SwitchThresholdUnit();
            eventBus.NotifyObeserver(new LimiterThresholdUnitChangedArgs());
        }
        private void EventBusHandler(object sender,EventBusArgs e)
        {
            // Any other event type is ignored.
            if (e.type == EventType.OutputLimiterParamChanged)
            {
                LimiterParamChangedHandler(e as OutputLimiterParamChangedArgs);
            }
            else if (e.type == EventType.LimiterThresholdUnitChanged)
            {
                LimiterThresholdUnitChangedHandler();
            }
        }
        private void LimiterThresholdUnitChangedHandler()
        {
            UpdateThresholdUI();
        }
        private void LimiterParamChangedHandler(OutputLimiterParamChangedArgs olp)
        {
            // Any event sourced from OutputPanel is dropped, whichever panel sent it. The channel
            // is not compared, so events for any channel refresh these sliders.
            if (olp.source == OutputParamChangedSource.OutputPanel)
            {
                return;
            }
            switch (olp.limiterParam)
            {
                case LimiterParam.All:
                    UpdateUIFromData();
                    break;
                case LimiterParam.Threshold:
                    this.sliderThreshold.UpdateUIFromData();
                    break;
                case LimiterParam.Attack:
                    this.sliderAttack.UpdateUIFromData();
                    break;
                case LimiterParam.Release:
                    this.sliderRelease.UpdateUIFromData();
                    break;
                case LimiterParam.ClipThreshold:
                    this.sliderClipThreshold.UpdateUIFromData();
                    break;
                case LimiterParam.ClipRelease:
                    this.sliderClipRelease.UpdateUIFromData();
                    break;
                // Auto only changes which sliders are enabled; it reloads no values.
                case LimiterParam.Auto:
                    UpdateAutoStatus();
                    break;
            }
        }

        public void UpdateUIFromData()
        {
            // Rebuilds the threshold formatter first, because the unit may have changed, then
            // reloads every slider and finally the auto-mode enabled state.
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            sliderThreshold.UpdateUIFromData();

            this.sliderAttack.UpdateUIFromData();
            this.sliderRelease.UpdateUIFromData();
            this.sliderClipThreshold.UpdateUIFromData();
            this.sliderClipRelease.UpdateUIFromData();
            UpdateAutoStatus();
        }
        /// <summary>
        /// Runs on a unit change. It touches only the threshold slider, since the other sliders'
        /// labels do not depend on the unit.
        /// </summary>
        public void UpdateThresholdUI()
        {
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            sliderThreshold.UpdateUIFromData();
        }
        /// <summary>
        /// Sets the track width (SliderWidth) on every slider; SliderParamWidth below sets the
        /// control Width instead. Both getters read sliderThreshold alone.
        /// </summary>
        public Int32 sliderWidth
        {
            get{return sliderThreshold.SliderWidth;}
            set{
               sliderThreshold.SliderWidth = value;
               sliderAttack.SliderWidth = value;
               sliderRelease.SliderWidth = value;
               sliderClipThreshold.SliderWidth = value;
               sliderClipRelease.SliderWidth = value;
            }
        }
        public Int32 SliderParamWidth
        {
            get { return sliderThreshold.Width; }
            set
            {
                sliderThreshold.Width = value;
                sliderAttack.Width = value;
                sliderRelease.Width = value;
                sliderClipThreshold.Width = value;
                sliderClipRelease.Width = value;
            }
        }
        /// <summary>
        /// Applied to all five sliders; the getter reads sliderThreshold.
        /// </summary>
        public Int32 ThumbEndX
        {
            get { return sliderThreshold.ThumbEndX; }
            set { sliderThreshold.ThumbEndX = value;
            sliderAttack.ThumbEndX = value;
            sliderRelease.ThumbEndX = value;
            sliderClipThreshold.ThumbEndX = value;
            sliderClipRelease.ThumbEndX = value;
            }
        }
        public void UpdateDisplayLanguage()
        {
            // Replaces the fixed Chinese designer texts with the localized strings for the current
            // language.
            lblThreshold.Text = localization["limiterPanel.threshold"];
            lblAttack.Text = localization["limiterPanel.attack"];
            lblRelease.Text = localization["limiterPanel.release"];
            lblClipThreshold.Text = localization["limiterPanel.clipThreshold"];
            lblClipRelease.Text = localization["limiterPanel.clipRelease"];
        }

        
        /// <summary>
        /// The Designer wires this handler to the panel and all five labels but not to the sliders.
        /// Only the right button opens the threshold-unit menu.
        /// </summary>
        private void KXLimiterPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popMenuThresholdUint.Show();
            }
        }
    }
}
