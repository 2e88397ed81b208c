/*
 * Shows a limiter's five parameters (threshold, attack, release, clip threshold, clip release) as
 * sliders bound to one Limiter and an event bus. Binding must run first: it hands each slider its
 * limiter field plus a label formatter and text parser, hooks slider changes and registers the bus
 * handler. A slider move publishes a change event tagged with the OutputPanel source and a
 * parameter code; incoming change events with that same source are ignored, and others refresh
 * only the slider they name. The unit button switches the threshold unit in the shared config and
 * broadcasts a unit-change event, which rebuilds the threshold slider's labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;

namespace GARDENIA.UI.VX
{
    public partial class VXLimiterPanel : gtUserControl
    {
        /// <summary>
        /// These four fields stay null until Binding; UpdateAutoStatus, UpdateUIFromData and
        /// UpdateThresholdUI dereference them, so they must not run before Binding.
        /// </summary>
        private Limiter limiter;
        private EventBus eventBus;
        /// <summary>
        /// Passed into every outgoing change event so receivers know which output channel's limiter
        /// moved.
        /// </summary>
        private OutputChannelType outputCahnnel;
        /// <summary>
        /// Supplies the threshold label and parser, which depend on the configured threshold unit,
        /// unlike the static helpers used for the other sliders.
        /// </summary>
        private MEffectorThreshold effectorThreshold;
        Localization localization = Config.GetInstance().localization;
        private static Config config = Config.GetInstance();

        #region Auto generated
        /// <summary>
        /// The getter returns only what was last set through this property, not the image the
        /// designer put on the sliders, so it reads null until assigned here.
        /// </summary>
        private Image _sliderNormalBack;
        public Image sliderNormalBack
        {
            get { return _sliderNormalBack; }
            set
            {
                _sliderNormalBack = value;
                sliderThreshold.backgroundNormal = value;
                sliderAttack.backgroundNormal = value;
                sliderRelease.backgroundNormal = value;
                sliderClipThreshold.backgroundNormal = value;
                sliderClipRelease.backgroundNormal = value;
            }
        }
        /// <summary>
        /// The getter reads sliderThreshold alone, on the assumption that the setter keeps all five
        /// sliders equal.
        /// </summary>
        public Image sliderbackgroundDisabled
        {
            get { return sliderThreshold.backgroundDisabled; }
            set
            {
                sliderThreshold.backgroundDisabled = value;
                sliderAttack.backgroundDisabled = value;
                sliderRelease.backgroundDisabled = value;
                sliderClipThreshold.backgroundDisabled = value;
                sliderClipRelease.backgroundDisabled = value;
            }
        }
        #endregion

        public VXLimiterPanel()
        {
            InitializeComponent();
            // Sets double-buffered owner painting, redraw on resize and support for the
            // transparent back colours used by the child controls.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Must follow InitializeComponent because the labels are created there; only the
            // labels get the new font, not the sliders.
            InitFont();
        }

        private void InitFont()
        {
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblClipThreshold.Font = FontHelper.CreateFont10();
            lblClipRelease.Font = FontHelper.CreateFont10();
        }

        public void Binding(Limiter limiter_, EventBus eventBus_, OutputChannelType channel_, MEffectorThreshold effectorThreshold_)
        {
            limiter = limiter_;
            eventBus = eventBus_;
            outputCahnnel = channel_;
            effectorThreshold = effectorThreshold_;
            // Clip release reuses the release label and parser, so both release sliders show the
            // same scale.
            sliderThreshold.Binding(limiter.threshold, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            sliderAttack.Binding(limiter.attack, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
            sliderRelease.Binding(limiter.release, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);
            sliderClipThreshold.Binding(limiter.clipThreshold, Limiter.GetClipThresholdLabel, Limiter.CalcClipThresholdIndexFromText);
            sliderClipRelease.Binding(limiter.clipRelease, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);

            // Each Binding call adds these handlers and the bus registration again, so binding
            // twice sends every change twice.
            sliderThreshold.ValueChanged += slider_ValueChanged;
            sliderAttack.ValueChanged += slider_ValueChanged;
            sliderRelease.ValueChanged += slider_ValueChanged;
            sliderClipThreshold.ValueChanged += slider_ValueChanged;
            sliderClipRelease.ValueChanged += slider_ValueChanged;

            // Sets enabled state from the limiter's auto flag before any bus event can arrive.
            UpdateAutoStatus();
            eventBus.RegisterHandler(EventBusHandler);
        }

        private void UpdateAutoStatus()
        {
            // In auto mode every slider except threshold is disabled; threshold remains editable.
            sliderAttack.Enabled = !limiter.auto;
            sliderRelease.Enabled = !limiter.auto;
            sliderClipThreshold.Enabled = !limiter.auto;
            sliderClipRelease.Enabled = !limiter.auto;
        }

        void slider_ValueChanged(object sender, EventArgs e)
        {
            // Before Binding the bus is null, so value changes made during construction publish
            // nothing.
            if (eventBus != null)
            {
                // All is the fallback when the sender is none of the five sliders; receivers then
                // refresh every slider.
                LimiterParam param = LimiterParam.All;
                if (sender.Equals(sliderThreshold))
                {
                    param = LimiterParam.Threshold;
                }
                else if (sender.Equals(sliderAttack))
                {
                    param = LimiterParam.Attack;
                }
                else if (sender.Equals(sliderRelease))
                {
                    param = LimiterParam.Release;
                }
                else if (sender.Equals(sliderClipThreshold))
                {
                    param = LimiterParam.ClipThreshold;
                }
                else if (sender.Equals(sliderClipRelease))
                {
                    param = LimiterParam.ClipRelease;
                }
                eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputCahnnel, OutputParamChangedSource.OutputPanel, param));
            }
        }

        /// <summary>
        /// Any other event type is ignored by this panel.
        /// </summary>
        private void EventBusHandler(Object sender, EventBusArgs e)
        {
            if(e.type == EventType.OutputLimiterParamChanged)
            {
                // The as cast relies on the event's type tag matching its class; a mismatch passes
                // null to the handler.
                LimiterParamChangedHandler(e as OutputLimiterParamChangedArgs);
            }
            else if(e.type == EventType.LimiterThresholdUnitChanged)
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
            // Drops events this panel raised itself, since the slider already shows the new value;
            // this stops a refresh loop.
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
                    sliderThreshold.UpdateUIFromData();
                    break;
                case LimiterParam.Attack:
                    sliderAttack.UpdateUIFromData();
                    break;
                case LimiterParam.Release:
                    sliderRelease.UpdateUIFromData();
                    break;
                case LimiterParam.ClipThreshold:
                    sliderClipThreshold.UpdateUIFromData();
                    break;
                case LimiterParam.ClipRelease:
                    sliderClipRelease.UpdateUIFromData();
                    break;
                // Auto changes no slider value, only which sliders are enabled.
                case LimiterParam.Auto:
                    UpdateAutoStatus();
                    break;
            }
        }

        public void UpdateUIFromData()
        {
            // Labels are rebuilt before the refresh so the displayed value uses the current
            // threshold unit; the other sliders keep their fixed formatters.
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            sliderThreshold.UpdateUIFromData();
            sliderAttack.UpdateUIFromData();
            sliderRelease.UpdateUIFromData();
            sliderClipThreshold.UpdateUIFromData();
            sliderClipRelease.UpdateUIFromData();
            UpdateAutoStatus();
        }

        public void UpdateThresholdUI()
        {
            sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            sliderThreshold.UpdateUIFromData();
        }

        /// <summary>
        /// Getter reads sliderThreshold; the setter keeps all five slider track widths equal.
        /// </summary>
        public int sliderWidth
        {
            get { return sliderThreshold.SliderWidth; }
            set
            {
                sliderThreshold.SliderWidth = value;
                sliderAttack.SliderWidth = value;
                sliderRelease.SliderWidth = value;
                sliderClipThreshold.SliderWidth = value;
                sliderClipRelease.SliderWidth = value;
            }
        }

        /// <summary>
        /// Sets the whole control width of each slider, separate from the track width set by
        /// sliderWidth.
        /// </summary>
        public int SliderParamWidth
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
        /// Same single-read, all-write pattern as sliderWidth, applied to the thumb's end position.
        /// </summary>
        public int ThumbEndX
        {
            get { return sliderThreshold.ThumbEndX; }
            set
            {
                sliderThreshold.ThumbEndX = value;
                sliderAttack.ThumbEndX = value;
                sliderRelease.ThumbEndX = value;
                sliderClipThreshold.ThumbEndX = value;
                sliderClipRelease.ThumbEndX = value;
            }
        }

        /// <summary>
        /// Replaces the designer's default Chinese captions with strings looked up by key in the
        /// configured localization.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            lblThreshold.Text = localization["limiterPanel.threshold"];
            lblAttack.Text = localization["limiterPanel.attack"];
            lblRelease.Text = localization["limiterPanel.release"];
            lblClipThreshold.Text = localization["limiterPanel.clipThreshold"];
            lblClipRelease.Text = localization["limiterPanel.clipRelease"];
        }

        #region Winform
        /// <summary>
        /// The config is switched before broadcasting so every handler, including this panel's
        /// UpdateThresholdUI, formats with the new unit.
        /// </summary>
        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            config.SwitchThresholdUnit();
            eventBus.NotifyObeserver(new LimiterThresholdUnitChangedArgs());
        }
        #endregion
    }
}
