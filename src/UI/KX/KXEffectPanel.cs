/*
 * Builds a WinForms panel with an echo column and a reverb column of sliders beside a shared EQ
 * graph area, and keeps those controls in step with the effect model. The constructor lays out the
 * controls and wires their events; BindingController must run afterwards to fetch the echo and
 * reverb modules, bind each slider to a model parameter with a label formatter, and subscribe to
 * the reverb's event bus. Until then the echo and reverb fields are null and the event handlers
 * return early. Clicking a filter label or activating a filter slider sets
 * echo.isSecondaryModuleActivated: false points the EQ graph at the echo filters, true at the
 * reverb filters, and eqGroupPanel.ActivateCurrEQ receives its negation. Edits made on the graph
 * come back through XPFChanged for the echo and through the reverb event-bus handler, which copy
 * the module's indexes into the sliders.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GARDENIA.Effectors;
using GARDENIA.Properties;
using GARDENIA.Effectors.KX;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Core;


namespace GARDENIA.UI.KX
{
    public class KXEffectPanel : PanelBase
    {
        /// <summary>
        /// Milliseconds per reverb delay index, used by GetReverbDelayLabel; for example, index 4
        /// shows as 250 ms.
        /// </summary>
        public static readonly double reverbDelayStep = 62.5;
        /// <summary>
        /// Null until BindingController runs; every handler below checks it first. The echo module
        /// also holds the shared isSecondaryModuleActivated flag and the event bus used to ask for
        /// graph redraws, even when a reverb control is the one being handled.
        /// </summary>
        private EchoModule echo = null;
        /// <summary>
        /// Null until BindingController runs; supplies the reverb filter indexes and its own event
        /// bus, on which this panel registers for graph-driven filter changes.
        /// </summary>
        private ReverbModule reverb = null;
        private IContainer components;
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
        private LevelPhase slideMicEcho;
        private LevelPhase sliderMicEchoDirect;
        private LevelPhase sliderMicReverb;
        private LevelPhase sliderMicReverbDirect;
        private EQResetAndByPassPanel eqResetAndByPassPanel;
        private gtPanel panelEcho;
        private gtPanel gtPanel1;
        private gtLabel lblReverbMicLpfSlope;
        private HSliderParam sliderReverbMicLpfType;
        private gtLabel lblEchoLpfSlope;
        private HSliderParam sliderEchoLpfType;
        private gtLabel lblEchoHpfSlope;
        private HSliderParam sliderEchoHpfType;
        private gtLabel lblReverbMicHpfSlope;
        private HSliderParam sliderReverbMicHpfType;

        /// <summary>
        /// InitializeComponent must come first because InitFont and the event wiring touch controls
        /// it creates. The echo HPF and LPF frequency sliders are handed to base.InitControl
        /// together with the EQ graph rather than wired here, while the reverb frequency sliders
        /// get the same Actived and ValueChanged handlers as the slope sliders.
        /// </summary>
        public KXEffectPanel()
        {
            this.InitializeComponent();
            this.InitFont();
            base.InitControl(this.eqGroupPanel, this.sliderEchoHpf, this.sliderEchoLpf);

            this.eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>(this.ResetEQGroup);
            this.eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>(this.SwitchEQByPass);
            this.sliderEchoHpfType.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderEchoHpfType.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderEchoLpfType.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderEchoLpfType.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderReverbMicHpf.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderReverbMicHpf.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderReverbMicHpfType.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderReverbMicHpfType.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderReverbMicLpf.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderReverbMicLpf.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderReverbMicLpfType.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderReverbMicLpfType.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderReverbBassDamp.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderReverbBassDamp.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);
            this.sliderReverbTrebleDamp.Actived += new EventHandler<EventArgs>(this.XPFilter_Actived);
            this.sliderReverbTrebleDamp.ValueChanged += new EventHandler<EventArgs>(this.FilterType_ValueChanged);

            // Pressing a filter label switches the graph to that filter, as activating its slider
            // does.
            lblEchoHpf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblEchoHpfSlope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblEchoLpf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblEchoLpfSlope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblReverbMicHpf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblReverbMicHpfSlope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblReverbMicLpf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblReverbMicLpfSlope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);

            lblReverbBassDamp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            lblReverbTrebleDamp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
        }

        #region

        /// <summary>
        /// Unlike XPFilter_Actived, this switches the active filter and requests a redraw on every
        /// press, even when that filter is already the one shown. Each branch sets activeItem on
        /// the module that owns the filter, sets the shared flag on echo, points eqGroupPanel at
        /// echo (true) or reverb (false), and then notifies the echo event bus.
        /// </summary>
        private void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.echo == null || this.reverb == null)
            {
                return;
            }
            if (sender.Equals(lblEchoHpf) || sender.Equals(lblEchoHpfSlope))
            {
                echo.activeItem = ActiveItem.HPF;
                echo.isSecondaryModuleActivated = false;
                eqGroupPanel.ActivateCurrEQ(true);
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());//激活当前模块时，通知图形UI更新
            }
            else if (sender.Equals(lblEchoLpf) || sender.Equals(lblEchoLpfSlope))
            {
                echo.activeItem = ActiveItem.LPF;
                echo.isSecondaryModuleActivated = false;
                eqGroupPanel.ActivateCurrEQ(true);
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(lblReverbMicHpf) || sender.Equals(lblReverbMicHpfSlope))
            {
                // The reverb's activeItem is changed, but the shared flag is still kept on echo.
                reverb.activeItem = ActiveItem.HPF;
                echo.isSecondaryModuleActivated = true;
                eqGroupPanel.ActivateCurrEQ(false);
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(lblReverbMicLpf) || sender.Equals(lblReverbMicLpfSlope))
            {
                reverb.activeItem = ActiveItem.LPF;
                echo.isSecondaryModuleActivated = true;
                eqGroupPanel.ActivateCurrEQ(false);
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(lblReverbBassDamp) || sender.Equals(lblReverbTrebleDamp))
            {
                // Damping labels only switch the graph to the reverb side; the reverb's activeItem
                // stays as it was.
                echo.isSecondaryModuleActivated = true;
                eqGroupPanel.ActivateCurrEQ(false);
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
        }

        /// <summary>
        /// Runs when a slider becomes active. Each branch acts only when the graph is not already
        /// showing that slider's side, so repeated activation does no work. On the echo side the
        /// test also compares activeItem, so moving from HPF to LPF still switches. On the reverb
        /// side only the shared flag is tested, so the reverb's activeItem is set only when
        /// switching over from the echo side.
        /// </summary>
        protected void XPFilter_Actived(object sender, EventArgs e)
        {
            if (this.echo == null || this.reverb == null)
            {
                return;
            }
            if (sender.Equals(this.sliderEchoHpfType))
            {
                if (echo.activeItem != ActiveItem.HPF || echo.isSecondaryModuleActivated)
                {
                    echo.activeItem = ActiveItem.HPF;
                    echo.isSecondaryModuleActivated = false;
                    eqGroupPanel.ActivateCurrEQ(true);
                    echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());//激活当前模块时，通知图形UI更新
                }
                return;
            }
            if (sender.Equals(this.sliderEchoLpfType))
            {
                if (echo.activeItem != ActiveItem.LPF || echo.isSecondaryModuleActivated)
                {
                    echo.activeItem = ActiveItem.LPF;
                    echo.isSecondaryModuleActivated = false;
                    eqGroupPanel.ActivateCurrEQ(true);
                    echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
                return;
            }
            if (sender.Equals(this.sliderReverbMicHpf) || sender.Equals(this.sliderReverbMicHpfType))
            {
                if (!echo.isSecondaryModuleActivated)
                {
                    reverb.activeItem = ActiveItem.HPF;
                    echo.isSecondaryModuleActivated = true;
                    eqGroupPanel.ActivateCurrEQ(false);
                    echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
                return;
            }
            if (sender.Equals(this.sliderReverbMicLpf) || sender.Equals(this.sliderReverbMicLpfType))
            {
                if (!echo.isSecondaryModuleActivated)
                {
                    reverb.activeItem = ActiveItem.LPF;
                    echo.isSecondaryModuleActivated = true;
                    eqGroupPanel.ActivateCurrEQ(false);
                    echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
                return;
            }
            if (sender.Equals(this.sliderReverbBassDamp) || sender.Equals(this.sliderReverbTrebleDamp))
            {
                if (!echo.isSecondaryModuleActivated)
                {
                    echo.isSecondaryModuleActivated = true;
                    eqGroupPanel.ActivateCurrEQ(false);
                    echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
                return;
            }
        }

        /// <summary>
        /// Pushes a slider change into the model. For echo slope sliders the type index is read
        /// from the bound parameter before UpdateXPFromControlPanel is called. Reverb branches do
        /// the same for frequency or type, and then also notify the echo bus to redraw. Damping
        /// sliders call UpdateToneControl instead. Every path, including a sender that matches no
        /// branch, ends by syncing eqGroupPanel with the shared flag.
        /// </summary>
        private void FilterType_ValueChanged(object sender, EventArgs e)
        {
            if (this.echo == null)
            {
                return;
            }
            if (sender.Equals(this.sliderEchoHpfType))
            {
                this.echo.hpf.UpdateTypeIndexFromParam();
                echo.isSecondaryModuleActivated = false;
                this.echo.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Type);
            }
            else if (sender.Equals(this.sliderEchoLpfType))
            {
                this.echo.lpf.UpdateTypeIndexFromParam();
                echo.isSecondaryModuleActivated = false;
                this.echo.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Type);
            }
            else if (sender.Equals(this.sliderReverbMicHpf))
            {
                this.reverb.hpf.UpdateFreqIndexFormParam();
                this.reverb.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Freq);
                echo.isSecondaryModuleActivated = true;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(this.sliderReverbMicHpfType))
            {
                this.reverb.hpf.UpdateTypeIndexFromParam();
                this.reverb.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Type);
                echo.isSecondaryModuleActivated = true;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(this.sliderReverbMicLpf))
            {
                this.reverb.lpf.UpdateFreqIndexFormParam();
                this.reverb.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Freq);
                echo.isSecondaryModuleActivated = true;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(this.sliderReverbMicLpfType))
            {
                this.reverb.lpf.UpdateTypeIndexFromParam();
                this.reverb.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Type);
                echo.isSecondaryModuleActivated = true;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(this.sliderReverbBassDamp))
            {
                this.reverb.UpdateToneControl();
                echo.isSecondaryModuleActivated = true;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            else if (sender.Equals(this.sliderReverbTrebleDamp))
            {
                this.reverb.UpdateToneControl();
                echo.isSecondaryModuleActivated = true;
                echo.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
            // The argument is the negation of the flag: true selects the echo EQ, false selects
            // the reverb.
            eqGroupPanel.ActivateCurrEQ(!echo.isSecondaryModuleActivated);
        }
        #endregion

        /// <summary>
        /// Each label gets its own font from FontHelper.CreateFont10 rather than sharing one
        /// instance.
        /// </summary>
        private void InitFont()
        {
            this.lblMicEcho.Font = FontHelper.CreateFont10();
            this.lblMicEchoDirect.Font = FontHelper.CreateFont10();
            this.lblEchoHpf.Font = FontHelper.CreateFont10();
            this.lblEchoHpfSlope.Font = FontHelper.CreateFont10();
            this.lblEchoLpf.Font = FontHelper.CreateFont10();
            this.lblEchoLpfSlope.Font = FontHelper.CreateFont10();
            this.lblEchoPreDelay.Font = FontHelper.CreateFont10();
            this.lblEchoDelay.Font = FontHelper.CreateFont10();
            this.lblEchoRepeat.Font = FontHelper.CreateFont10();
            this.lblEchoRChPreDelay.Font = FontHelper.CreateFont10();
            this.lblEchoRChDelay.Font = FontHelper.CreateFont10();
            this.lblMicReverb.Font = FontHelper.CreateFont10();
            this.lblMicReverbDirect.Font = FontHelper.CreateFont10();
            this.lblReverbMicHpf.Font = FontHelper.CreateFont10();
            this.lblReverbMicHpfSlope.Font = FontHelper.CreateFont10();
            this.lblReverbMicLpf.Font = FontHelper.CreateFont10();
            this.lblReverbMicLpfSlope.Font = FontHelper.CreateFont10();
            this.lblReverbPreDelay.Font = FontHelper.CreateFont10();
            this.lblReverbDelay.Font = FontHelper.CreateFont10();
            this.lblReverbBassDamp.Font = FontHelper.CreateFont10();
            this.lblReverbTrebleDamp.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// The base call must run first, because mController is read on the next line. Both modules
        /// come from the same kxEffectorModel. Only echo is passed to BindingModule under the KX
        /// family; the reverb is wired by hand through its event bus and the slider bindings below.
        /// The echo HPF and LPF frequency sliders are not bound here.
        /// </summary>
        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            this.echo = mController.kxEffectorModel.echo;
            this.reverb = mController.kxEffectorModel.reverb;
            base.BindingModule(this.echo, MEffectorFamily.KX);

            // Lets the graph report reverb filter edits back to this panel through
            // ReverbXPFChangedFromGraphicHandler.
            this.reverb.eventBus.RegisterHandler(new EventHandler<EventBusArgs>(this.ReverbXPFChangedFromGraphicHandler));//在时间总线中注册接受混响切换HPF type/LPF type事件，
            this.slideMicEcho.Binding(this.echo.echoLevel);
            this.sliderMicEchoDirect.Binding(this.echo.directLevel);
            // Each binding pairs a model parameter with the formatter that turns the slider's
            // short index into the text shown beside it.
            this.sliderEchoPreDelay.Binding(this.echo.preDelay, new GetLabelDelegate(this.getEchoPreDelayLabel), null);
            this.sliderEchoHpfType.Binding(this.echo.hpf.typeParam, new GetLabelDelegate(getFilterTypeLabel), null);
            this.sliderEchoLpfType.Binding(this.echo.lpf.typeParam, new GetLabelDelegate(getFilterTypeLabel), null);
            this.sliderEchoDelay.Binding(this.echo.delayTime, new GetLabelDelegate(this.getEchoDelayLabel), null);
            this.sliderEchoRepeat.Binding(this.echo.repeat, new GetLabelDelegate(this.getEchoRepeatLabel), null);
            this.sliderEchoRChPreDelay.Binding(this.echo.rChPreDelay, new GetLabelDelegate(this.getEchoRChPreDelayLabel), null);
            this.sliderEchoRChDelay.Binding(this.echo.rChDelayTime, new GetLabelDelegate(this.getEchoRChDelayLabel), null);
            this.sliderMicReverb.Binding(this.reverb.reverbLevel);
            this.sliderMicReverbDirect.Binding(this.reverb.directLevel);
            this.sliderReverbMicHpf.Binding(this.reverb.hpf.freqParam, new GetLabelDelegate(this.GetHpfFreqLabel), null);
            this.sliderReverbMicLpf.Binding(this.reverb.lpf.freqParam, new GetLabelDelegate(this.GetLpfFreqLabel), null);
            this.sliderReverbMicHpfType.Binding(this.reverb.hpf.typeParam, new GetLabelDelegate(getFilterTypeLabel), null);
            this.sliderReverbMicLpfType.Binding(this.reverb.lpf.typeParam, new GetLabelDelegate(getFilterTypeLabel), null);
            this.sliderReverbPreDelay.Binding(this.reverb.preDelay, new GetLabelDelegate(this.GetReverbPreDelayLabel), null);
            this.sliderReverbDelay.Binding(this.reverb.delayTime, new GetLabelDelegate(this.GetReverbDelayLabel), null);
            this.sliderReverbBassDamp.Binding(this.reverb.bassDamp, new GetLabelDelegate(this.GetReverbDampLabel), null);
            this.sliderReverbTrebleDamp.Binding(this.reverb.trebleDamp, new GetLabelDelegate(this.GetReverbDampLabel), null);

            // The bypass state and theme colour come from the echo module's EQ group; the reverb
            // has no separate bypass control here.
            this.eqResetAndByPassPanel.Init(echo.eqGroup.isBypass, echo.themeColor);
        }

        /// <summary>
        /// Refreshes every bound slider from its model value after the base refresh; the bypass
        /// toggle is copied last from echo's EQ group.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();
            this.slideMicEcho.UpdateUIFromData();
            this.sliderMicEchoDirect.UpdateUIFromData();
            this.sliderEchoHpfType.UpdateUIFromData();
            this.sliderEchoLpfType.UpdateUIFromData();
            this.sliderEchoPreDelay.UpdateUIFromData();
            this.sliderEchoDelay.UpdateUIFromData();
            this.sliderEchoRepeat.UpdateUIFromData();
            this.sliderEchoRChPreDelay.UpdateUIFromData();
            this.sliderEchoRChDelay.UpdateUIFromData();
            this.sliderMicReverb.UpdateUIFromData();
            this.sliderMicReverbDirect.UpdateUIFromData();
            this.sliderReverbMicHpf.UpdateUIFromData();
            this.sliderReverbMicHpfType.UpdateUIFromData();
            this.sliderReverbMicLpf.UpdateUIFromData();
            this.sliderReverbMicLpfType.UpdateUIFromData();
            this.sliderReverbPreDelay.UpdateUIFromData();
            this.sliderReverbDelay.UpdateUIFromData();
            this.sliderReverbBassDamp.UpdateUIFromData();
            this.sliderReverbTrebleDamp.UpdateUIFromData();
            this.eqResetAndByPassPanel.isPass = echo.eqGroup.isBypass;

        }

        /// <summary>
        /// Receives all events on the reverb bus, so it filters on EventType.XPFChangedFromGraphic
        /// before casting the arguments to XPFChangedFromGraphicArgs.
        /// </summary>
        protected void ReverbXPFChangedFromGraphicHandler(object sender, EventBusArgs args)
        {
            if (this.reverb != null && args.type == EventType.XPFChangedFromGraphic)
            {
                XPFChangedFromGraphicArgs xpf2Args = args as XPFChangedFromGraphicArgs;
                this.ReverbXPFChangedHandler(xpf2Args.filterType, xpf2Args.filterElement);
            }
        }

        /// <summary>
        /// Copies the reverb's current index into the matching slider: Freq updates the frequency
        /// slider and Type updates the slope slider, for high-pass or low-pass as given. Any other
        /// filter element is ignored.
        /// </summary>
        private void ReverbXPFChangedHandler(XPFilterType filterType, FilterElement filterElement)
        {
            if (filterElement == FilterElement.Freq)
            {
                if (filterType == XPFilterType.HighPass)
                {
                    if (this.sliderReverbMicHpf != null)
                    {
                        this.sliderReverbMicHpf.value = this.reverb.hpf.freqIndex;
                    }
                }
                else if (filterType == XPFilterType.LowPass && this.sliderReverbMicLpf != null)
                {
                    this.sliderReverbMicLpf.value = this.reverb.lpf.freqIndex;
                }
            }
            else if (filterElement == FilterElement.Type)
            {
                if (filterType == XPFilterType.HighPass)
                {
                    if (this.sliderReverbMicHpfType != null)
                    {
                        this.sliderReverbMicHpfType.value = this.reverb.hpf.typeIndex;
                    }
                }
                else if (filterType == XPFilterType.LowPass && this.sliderReverbMicLpfType != null)
                {
                    this.sliderReverbMicLpfType.value = this.reverb.lpf.typeIndex;
                }
            }
        }

        /// <summary>
        /// Handles only Type changes for the echo filters by copying echo's typeIndex into the
        /// slope slider. Freq changes pass through here unchanged.
        /// </summary>
        protected override void XPFChanged(XPFilterType filterType, FilterElement filterElement)
        {
            if (filterType == XPFilterType.HighPass)
            {
                if (filterElement == FilterElement.Type)
                {
                    this.sliderEchoHpfType.value = this.echo.hpf.typeIndex;
                    return;
                }
            }
            else if (filterType == XPFilterType.LowPass && filterElement == FilterElement.Type)
            {
                this.sliderEchoLpfType.value = this.echo.lpf.typeIndex;
            }
        }

        /// <summary>
        /// Points the EQ graph back at the echo filters.
        /// </summary>
        protected override void MainModuleActivatedHandler()
        {
            this.eqGroupPanel.ActivateCurrEQ(true);
        }

        /// <summary>
        /// Shows the zero-based type index as a one-based number: index 0 shows "1" and index 2
        /// shows "3".
        /// </summary>
        public static string getFilterTypeLabel(short index)
        {
            return ((int)(index + 1)).ToString();
        }

        public string getEchoPreDelayLabel(short index)
        {
            return string.Format("{0} ms", (index));
        }

        /// <summary>
        /// Each index step is 2 ms: index 5 shows "10 ms".
        /// </summary>
        public string getEchoDelayLabel(short index)
        {
            return string.Format("{0} ms", (index * 2));
        }

        public string getEchoRepeatLabel(short index)
        {
            return string.Format("{0} %", (index));
        }

        public string getEchoRChPreDelayLabel(short index)
        {
            return string.Format("{0} %", index);
        }

        /// <summary>
        /// Centres the scale at 50: index 50 shows "0 %", 30 shows "-20 %" and 80 shows "30 %".
        /// </summary>
        public string getEchoRChDelayLabel(short index)
        {
            return string.Format("{0} %", index-50);
        }
        
        /// <summary>
        /// Multiplies the index by reverbDelayStep and rounds half away from zero, so index 3 gives
        /// 187.5, which shows as "188 ms", and index 1 shows "63 ms".
        /// </summary>
        public string GetReverbDelayLabel(short index)
        {
            return string.Format("{0:0} ms", Math.Round(KXEffectPanel.reverbDelayStep * index, 0, MidpointRounding.AwayFromZero));
        }

        public string GetReverbPreDelayLabel(short index)
        {
            return string.Format("{0} ms", (index));
        }

        /// <summary>
        /// Index 0 shows the shared Off text; any other index is negated into a cut, so 6 shows "-6
        /// dB".
        /// </summary>
        public string GetReverbDampLabel(short index)
        {
            if (index == 0)
            {
                return PanelBase.Off;
            }
            return string.Format("{0} dB", -index);
        }

        /// <summary>
        /// Shows the index unchanged as decibels: 3 shows "3 dB".
        /// </summary>
        public string GetDEffectGainLabel(short index)
        {
            return string.Format("{0} dB", index);
        }

        /// <summary>
        /// Label texts come from the localization table by key; the two EQ sub-panels refresh their
        /// own text, and Invalidate repaints the panel with the new strings.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            lblMicEcho.Text = localization["panelEffect.echo.echoLevel"];
            lblMicEchoDirect.Text = localization["panelEffect.echo.echoDirectLevel"];
            lblEchoHpf.Text = localization["panelEffect.echo.hpf"];
            lblEchoHpfSlope.Text = localization["panelEffect.echo.hpfType"];
            lblEchoLpf.Text = localization["panelEffect.echo.lpf"];
            lblEchoLpfSlope.Text = localization["panelEffect.echo.lpfType"];
            lblEchoPreDelay.Text = localization["panelEffect.echo.preDelay"];
            lblEchoDelay.Text = localization["panelEffect.echo.delay"];
            lblEchoRepeat.Text = localization["panelEffect.echo.repeat"];
            lblEchoRChPreDelay.Text = localization["panelEffect.echo.rChPreDelay"];
            lblEchoRChDelay.Text = localization["panelEffect.echo.rChDelay"];

            lblMicReverb.Text = localization["panelEffect.reverb.reverbLevel"];
            lblMicReverbDirect.Text = localization["panelEffect.reverb.reverbDirectLevel"];
            lblReverbMicHpf.Text = localization["panelEffect.reverb.hpf"];
            lblReverbMicHpfSlope.Text = localization["panelEffect.reverb.hpfType"];
            lblReverbMicLpf.Text = localization["panelEffect.reverb.lpf"];
            lblReverbMicLpfSlope.Text = localization["panelEffect.reverb.lpfType"];
            lblReverbPreDelay.Text = localization["panelEffect.reverb.preDelay"];
            lblReverbDelay.Text = localization["panelEffect.reverb.delay"];
            lblReverbBassDamp.Text = localization["panelEffect.reverb.bassDamp"];
            lblReverbTrebleDamp.Text = localization["panelEffect.reverb.trebleDamp"];

            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            this.Invalidate();
        }

        #region 设计报表

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base class release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the echo group at x 6 and the reverb group at x 399, each 387 by 298, with the EQ
        /// graph and its reset/bypass strip at x 792. Layout is suspended while children are added
        /// and resumed at the end; the Text values set here are replaced by UpdateDisplayLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.gtPanel1 = new GARDENIA.UI.gtPanel();
            this.lblReverbMicHpfSlope = new GARDENIA.UI.gtLabel();
            this.lblReverbMicLpfSlope = new GARDENIA.UI.gtLabel();
            this.lblMicReverb = new GARDENIA.UI.gtLabel();
            this.lblMicReverbDirect = new GARDENIA.UI.gtLabel();
            this.lblReverbMicHpf = new GARDENIA.UI.gtLabel();
            this.lblReverbMicLpf = new GARDENIA.UI.gtLabel();
            this.lblReverbPreDelay = new GARDENIA.UI.gtLabel();
            this.lblReverbDelay = new GARDENIA.UI.gtLabel();
            this.lblReverbBassDamp = new GARDENIA.UI.gtLabel();
            this.lblReverbTrebleDamp = new GARDENIA.UI.gtLabel();
            this.panelEcho = new GARDENIA.UI.gtPanel();
            this.lblEchoHpfSlope = new GARDENIA.UI.gtLabel();
            this.lblEchoLpfSlope = new GARDENIA.UI.gtLabel();
            this.lblMicEcho = new GARDENIA.UI.gtLabel();
            this.lblMicEchoDirect = new GARDENIA.UI.gtLabel();
            this.lblEchoHpf = new GARDENIA.UI.gtLabel();
            this.lblEchoPreDelay = new GARDENIA.UI.gtLabel();
            this.lblEchoLpf = new GARDENIA.UI.gtLabel();
            this.lblEchoRChDelay = new GARDENIA.UI.gtLabel();
            this.lblEchoRChPreDelay = new GARDENIA.UI.gtLabel();
            this.lblEchoDelay = new GARDENIA.UI.gtLabel();
            this.lblEchoRepeat = new GARDENIA.UI.gtLabel();
            this.eqResetAndByPassPanel = new GARDENIA.UI.EQResetAndByPassPanel();
            this.eqGroupPanel = new GARDENIA.UI.EQGroupPanel();
            this.sliderReverbMicHpfType = new GARDENIA.UI.HSliderParam();
            this.sliderReverbMicLpfType = new GARDENIA.UI.HSliderParam();
            this.sliderMicReverb = new GARDENIA.UI.LevelPhase();
            this.sliderMicReverbDirect = new GARDENIA.UI.LevelPhase();
            this.sliderReverbMicHpf = new GARDENIA.UI.HSliderParam();
            this.sliderReverbMicLpf = new GARDENIA.UI.HSliderParam();
            this.sliderReverbTrebleDamp = new GARDENIA.UI.HSliderParam();
            this.sliderReverbPreDelay = new GARDENIA.UI.HSliderParam();
            this.sliderReverbBassDamp = new GARDENIA.UI.HSliderParam();
            this.sliderReverbDelay = new GARDENIA.UI.HSliderParam();
            this.sliderEchoHpfType = new GARDENIA.UI.HSliderParam();
            this.sliderEchoLpfType = new GARDENIA.UI.HSliderParam();
            this.slideMicEcho = new GARDENIA.UI.LevelPhase();
            this.sliderMicEchoDirect = new GARDENIA.UI.LevelPhase();
            this.sliderEchoHpf = new GARDENIA.UI.HSliderParam();
            this.sliderEchoRChDelay = new GARDENIA.UI.HSliderParam();
            this.sliderEchoPreDelay = new GARDENIA.UI.HSliderParam();
            this.sliderEchoRChPreDelay = new GARDENIA.UI.HSliderParam();
            this.sliderEchoLpf = new GARDENIA.UI.HSliderParam();
            this.sliderEchoRepeat = new GARDENIA.UI.HSliderParam();
            this.sliderEchoDelay = new GARDENIA.UI.HSliderParam();
            this.gtPanel1.SuspendLayout();
            this.panelEcho.SuspendLayout();
            this.SuspendLayout();
            // 
            // gtPanel1
            // 
            this.gtPanel1.Controls.Add(this.lblReverbMicHpfSlope);
            this.gtPanel1.Controls.Add(this.sliderReverbMicHpfType);
            this.gtPanel1.Controls.Add(this.lblReverbMicLpfSlope);
            this.gtPanel1.Controls.Add(this.sliderReverbMicLpfType);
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
            this.gtPanel1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.gtPanel1.ForeColor = System.Drawing.Color.LightGray;
            this.gtPanel1.Location = new System.Drawing.Point(399, 8);
            this.gtPanel1.Name = "gtPanel1";
            this.gtPanel1.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.gtPanel1.Radius = 18;
            this.gtPanel1.RectColor = System.Drawing.Color.Black;
            this.gtPanel1.ShowRect = true;
            this.gtPanel1.Size = new System.Drawing.Size(387, 298);
            this.gtPanel1.TabIndex = 24;
            this.gtPanel1.title = null;
            this.gtPanel1.titleHeight = 20;
            // 
            // lblReverbMicHpfSlope
            // 
            this.lblReverbMicHpfSlope.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbMicHpfSlope.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMicHpfSlope.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMicHpfSlope.Location = new System.Drawing.Point(6, 90);
            this.lblReverbMicHpfSlope.Name = "lblReverbMicHpfSlope";
            this.lblReverbMicHpfSlope.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMicHpfSlope.TabIndex = 24;
            this.lblReverbMicHpfSlope.Text = "混响高通斜率";
            // 
            // lblReverbMicLpfSlope
            // 
            this.lblReverbMicLpfSlope.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbMicLpfSlope.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMicLpfSlope.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMicLpfSlope.Location = new System.Drawing.Point(7, 146);
            this.lblReverbMicLpfSlope.Name = "lblReverbMicLpfSlope";
            this.lblReverbMicLpfSlope.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMicLpfSlope.TabIndex = 22;
            this.lblReverbMicLpfSlope.Text = "混响麦克风低通斜率";
            // 
            // lblMicReverb
            // 
            this.lblMicReverb.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMicReverb.BackColor = System.Drawing.Color.Transparent;
            this.lblMicReverb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicReverb.Location = new System.Drawing.Point(7, 6);
            this.lblMicReverb.Name = "lblMicReverb";
            this.lblMicReverb.Size = new System.Drawing.Size(137, 23);
            this.lblMicReverb.TabIndex = 19;
            this.lblMicReverb.Text = "MIC混响效果电平";
            // 
            // lblMicReverbDirect
            // 
            this.lblMicReverbDirect.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMicReverbDirect.BackColor = System.Drawing.Color.Transparent;
            this.lblMicReverbDirect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicReverbDirect.Location = new System.Drawing.Point(7, 34);
            this.lblMicReverbDirect.Name = "lblMicReverbDirect";
            this.lblMicReverbDirect.Size = new System.Drawing.Size(137, 23);
            this.lblMicReverbDirect.TabIndex = 19;
            this.lblMicReverbDirect.Text = "MIC混响直达电平";
            // 
            // lblReverbMicHpf
            // 
            this.lblReverbMicHpf.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbMicHpf.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMicHpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMicHpf.Location = new System.Drawing.Point(7, 62);
            this.lblReverbMicHpf.Name = "lblReverbMicHpf";
            this.lblReverbMicHpf.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMicHpf.TabIndex = 19;
            this.lblReverbMicHpf.Text = "混响麦克风高通";
            // 
            // lblReverbMicLpf
            // 
            this.lblReverbMicLpf.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbMicLpf.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbMicLpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbMicLpf.Location = new System.Drawing.Point(7, 118);
            this.lblReverbMicLpf.Name = "lblReverbMicLpf";
            this.lblReverbMicLpf.Size = new System.Drawing.Size(137, 23);
            this.lblReverbMicLpf.TabIndex = 19;
            this.lblReverbMicLpf.Text = "混响麦克风低通";
            // 
            // lblReverbPreDelay
            // 
            this.lblReverbPreDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbPreDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbPreDelay.Location = new System.Drawing.Point(7, 174);
            this.lblReverbPreDelay.Name = "lblReverbPreDelay";
            this.lblReverbPreDelay.Size = new System.Drawing.Size(137, 23);
            this.lblReverbPreDelay.TabIndex = 19;
            this.lblReverbPreDelay.Text = "混响预延时";
            // 
            // lblReverbDelay
            // 
            this.lblReverbDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbDelay.Location = new System.Drawing.Point(7, 202);
            this.lblReverbDelay.Name = "lblReverbDelay";
            this.lblReverbDelay.Size = new System.Drawing.Size(137, 23);
            this.lblReverbDelay.TabIndex = 19;
            this.lblReverbDelay.Text = "混响时间";
            // 
            // lblReverbBassDamp
            // 
            this.lblReverbBassDamp.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbBassDamp.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbBassDamp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbBassDamp.Location = new System.Drawing.Point(7, 230);
            this.lblReverbBassDamp.Name = "lblReverbBassDamp";
            this.lblReverbBassDamp.Size = new System.Drawing.Size(137, 23);
            this.lblReverbBassDamp.TabIndex = 19;
            this.lblReverbBassDamp.Text = "混响低音衰减";
            // 
            // lblReverbTrebleDamp
            // 
            this.lblReverbTrebleDamp.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbTrebleDamp.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbTrebleDamp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbTrebleDamp.Location = new System.Drawing.Point(7, 258);
            this.lblReverbTrebleDamp.Name = "lblReverbTrebleDamp";
            this.lblReverbTrebleDamp.Size = new System.Drawing.Size(137, 23);
            this.lblReverbTrebleDamp.TabIndex = 19;
            this.lblReverbTrebleDamp.Text = "混响高音衰减";
            // 
            // panelEcho
            // 
            this.panelEcho.BackColor = System.Drawing.Color.Transparent;
            this.panelEcho.Controls.Add(this.lblEchoHpfSlope);
            this.panelEcho.Controls.Add(this.sliderEchoHpfType);
            this.panelEcho.Controls.Add(this.lblEchoLpfSlope);
            this.panelEcho.Controls.Add(this.sliderEchoLpfType);
            this.panelEcho.Controls.Add(this.slideMicEcho);
            this.panelEcho.Controls.Add(this.lblMicEcho);
            this.panelEcho.Controls.Add(this.lblMicEchoDirect);
            this.panelEcho.Controls.Add(this.sliderMicEchoDirect);
            this.panelEcho.Controls.Add(this.lblEchoHpf);
            this.panelEcho.Controls.Add(this.sliderEchoHpf);
            this.panelEcho.Controls.Add(this.lblEchoPreDelay);
            this.panelEcho.Controls.Add(this.sliderEchoRChDelay);
            this.panelEcho.Controls.Add(this.lblEchoLpf);
            this.panelEcho.Controls.Add(this.lblEchoRChDelay);
            this.panelEcho.Controls.Add(this.sliderEchoPreDelay);
            this.panelEcho.Controls.Add(this.sliderEchoRChPreDelay);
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
            // lblEchoHpfSlope
            // 
            this.lblEchoHpfSlope.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoHpfSlope.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoHpfSlope.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoHpfSlope.Location = new System.Drawing.Point(7, 83);
            this.lblEchoHpfSlope.Name = "lblEchoHpfSlope";
            this.lblEchoHpfSlope.Size = new System.Drawing.Size(137, 23);
            this.lblEchoHpfSlope.TabIndex = 24;
            this.lblEchoHpfSlope.Text = "回声高通斜率";
            // 
            // lblEchoLpfSlope
            // 
            this.lblEchoLpfSlope.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoLpfSlope.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoLpfSlope.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoLpfSlope.Location = new System.Drawing.Point(7, 135);
            this.lblEchoLpfSlope.Name = "lblEchoLpfSlope";
            this.lblEchoLpfSlope.Size = new System.Drawing.Size(137, 23);
            this.lblEchoLpfSlope.TabIndex = 22;
            this.lblEchoLpfSlope.Text = "回声低通斜率";
            // 
            // lblMicEcho
            // 
            this.lblMicEcho.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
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
            this.lblMicEchoDirect.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMicEchoDirect.BackColor = System.Drawing.Color.Transparent;
            this.lblMicEchoDirect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicEchoDirect.Location = new System.Drawing.Point(7, 31);
            this.lblMicEchoDirect.Name = "lblMicEchoDirect";
            this.lblMicEchoDirect.Size = new System.Drawing.Size(137, 23);
            this.lblMicEchoDirect.TabIndex = 19;
            this.lblMicEchoDirect.Text = "MIC回声直达电平";
            // 
            // lblEchoHpf
            // 
            this.lblEchoHpf.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoHpf.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoHpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoHpf.Location = new System.Drawing.Point(7, 57);
            this.lblEchoHpf.Name = "lblEchoHpf";
            this.lblEchoHpf.Size = new System.Drawing.Size(137, 23);
            this.lblEchoHpf.TabIndex = 19;
            this.lblEchoHpf.Text = "回声高通";
            // 
            // lblEchoPreDelay
            // 
            this.lblEchoPreDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoPreDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoPreDelay.Location = new System.Drawing.Point(7, 161);
            this.lblEchoPreDelay.Name = "lblEchoPreDelay";
            this.lblEchoPreDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoPreDelay.TabIndex = 19;
            this.lblEchoPreDelay.Text = "回声预延时";
            // 
            // lblEchoLpf
            // 
            this.lblEchoLpf.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoLpf.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoLpf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoLpf.Location = new System.Drawing.Point(7, 109);
            this.lblEchoLpf.Name = "lblEchoLpf";
            this.lblEchoLpf.Size = new System.Drawing.Size(137, 23);
            this.lblEchoLpf.TabIndex = 19;
            this.lblEchoLpf.Text = "回声低通";
            // 
            // lblEchoRChDelay
            // 
            this.lblEchoRChDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoRChDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoRChDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoRChDelay.Location = new System.Drawing.Point(7, 265);
            this.lblEchoRChDelay.Name = "lblEchoRChDelay";
            this.lblEchoRChDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoRChDelay.TabIndex = 19;
            this.lblEchoRChDelay.Text = "回声右通道延时";
            // 
            // lblEchoRChPreDelay
            // 
            this.lblEchoRChPreDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoRChPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoRChPreDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoRChPreDelay.Location = new System.Drawing.Point(7, 239);
            this.lblEchoRChPreDelay.Name = "lblEchoRChPreDelay";
            this.lblEchoRChPreDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoRChPreDelay.TabIndex = 19;
            this.lblEchoRChPreDelay.Text = "回声右通道预延时";
            // 
            // lblEchoDelay
            // 
            this.lblEchoDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoDelay.Location = new System.Drawing.Point(7, 187);
            this.lblEchoDelay.Name = "lblEchoDelay";
            this.lblEchoDelay.Size = new System.Drawing.Size(137, 23);
            this.lblEchoDelay.TabIndex = 19;
            this.lblEchoDelay.Text = "回声延时";
            // 
            // lblEchoRepeat
            // 
            this.lblEchoRepeat.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoRepeat.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoRepeat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoRepeat.Location = new System.Drawing.Point(7, 213);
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
            // sliderReverbMicHpfType
            // 
            this.sliderReverbMicHpfType.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMicHpfType.backgroundDisabled = null;
            this.sliderReverbMicHpfType.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbMicHpfType.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMicHpfType.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMicHpfType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMicHpfType.Location = new System.Drawing.Point(148, 90);
            this.sliderReverbMicHpfType.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbMicHpfType.Name = "sliderReverbMicHpfType";
            this.sliderReverbMicHpfType.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbMicHpfType.SliderWidth = 142;
            this.sliderReverbMicHpfType.TabIndex = 25;
            this.sliderReverbMicHpfType.thumbCenterY = 11;
            this.sliderReverbMicHpfType.ThumbEndX = 124;
            this.sliderReverbMicHpfType.upperLimit = 100;
            this.sliderReverbMicHpfType.value = 0;
            // 
            // sliderReverbMicLpfType
            // 
            this.sliderReverbMicLpfType.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMicLpfType.backgroundDisabled = null;
            this.sliderReverbMicLpfType.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbMicLpfType.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMicLpfType.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMicLpfType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMicLpfType.Location = new System.Drawing.Point(148, 146);
            this.sliderReverbMicLpfType.Margin = new System.Windows.Forms.Padding(0);
            this.sliderReverbMicLpfType.Name = "sliderReverbMicLpfType";
            this.sliderReverbMicLpfType.Size = new System.Drawing.Size(232, 23);
            this.sliderReverbMicLpfType.SliderWidth = 142;
            this.sliderReverbMicLpfType.TabIndex = 23;
            this.sliderReverbMicLpfType.thumbCenterY = 11;
            this.sliderReverbMicLpfType.ThumbEndX = 124;
            this.sliderReverbMicLpfType.upperLimit = 100;
            this.sliderReverbMicLpfType.value = 0;
            // 
            // sliderMicReverb
            // 
            this.sliderMicReverb.BackColor = System.Drawing.Color.Transparent;
            this.sliderMicReverb.backgroundDisabled = null;
            this.sliderMicReverb.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderMicReverb.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMicReverb.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMicReverb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMicReverb.Location = new System.Drawing.Point(148, 6);
            this.sliderMicReverb.Name = "sliderMicReverb";
            this.sliderMicReverb.Size = new System.Drawing.Size(232, 23);
            this.sliderMicReverb.SliderWidth = 142;
            this.sliderMicReverb.TabIndex = 21;
            this.sliderMicReverb.thumbCenterY = 11;
            this.sliderMicReverb.ThumbEndX = 124;
            // 
            // sliderMicReverbDirect
            // 
            this.sliderMicReverbDirect.BackColor = System.Drawing.Color.Transparent;
            this.sliderMicReverbDirect.backgroundDisabled = null;
            this.sliderMicReverbDirect.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderMicReverbDirect.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMicReverbDirect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMicReverbDirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMicReverbDirect.Location = new System.Drawing.Point(148, 34);
            this.sliderMicReverbDirect.Name = "sliderMicReverbDirect";
            this.sliderMicReverbDirect.Size = new System.Drawing.Size(232, 23);
            this.sliderMicReverbDirect.SliderWidth = 142;
            this.sliderMicReverbDirect.TabIndex = 21;
            this.sliderMicReverbDirect.thumbCenterY = 11;
            this.sliderMicReverbDirect.ThumbEndX = 124;
            // 
            // sliderReverbMicHpf
            // 
            this.sliderReverbMicHpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMicHpf.backgroundDisabled = null;
            this.sliderReverbMicHpf.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbMicHpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMicHpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMicHpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMicHpf.Location = new System.Drawing.Point(148, 62);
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
            // sliderReverbMicLpf
            // 
            this.sliderReverbMicLpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbMicLpf.backgroundDisabled = null;
            this.sliderReverbMicLpf.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbMicLpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbMicLpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbMicLpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbMicLpf.Location = new System.Drawing.Point(148, 118);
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
            this.sliderReverbTrebleDamp.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbTrebleDamp.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbTrebleDamp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbTrebleDamp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbTrebleDamp.Location = new System.Drawing.Point(148, 258);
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
            // sliderReverbPreDelay
            // 
            this.sliderReverbPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbPreDelay.backgroundDisabled = null;
            this.sliderReverbPreDelay.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbPreDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbPreDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbPreDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbPreDelay.Location = new System.Drawing.Point(148, 174);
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
            this.sliderReverbBassDamp.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbBassDamp.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbBassDamp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbBassDamp.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbBassDamp.Location = new System.Drawing.Point(148, 230);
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
            // sliderReverbDelay
            // 
            this.sliderReverbDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderReverbDelay.backgroundDisabled = null;
            this.sliderReverbDelay.backgroundNormal = global::GARDENIA.Properties.Resources.reverb_module_slider_back;
            this.sliderReverbDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderReverbDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderReverbDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderReverbDelay.Location = new System.Drawing.Point(148, 202);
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
            // sliderEchoHpfType
            // 
            this.sliderEchoHpfType.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoHpfType.backgroundDisabled = null;
            this.sliderEchoHpfType.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoHpfType.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoHpfType.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoHpfType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoHpfType.Location = new System.Drawing.Point(148, 84);
            this.sliderEchoHpfType.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoHpfType.Name = "sliderEchoHpfType";
            this.sliderEchoHpfType.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoHpfType.SliderWidth = 142;
            this.sliderEchoHpfType.TabIndex = 25;
            this.sliderEchoHpfType.thumbCenterY = 11;
            this.sliderEchoHpfType.ThumbEndX = 124;
            this.sliderEchoHpfType.upperLimit = 100;
            this.sliderEchoHpfType.value = 0;
            // 
            // sliderEchoLpfType
            // 
            this.sliderEchoLpfType.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoLpfType.backgroundDisabled = null;
            this.sliderEchoLpfType.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoLpfType.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoLpfType.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoLpfType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoLpfType.Location = new System.Drawing.Point(148, 136);
            this.sliderEchoLpfType.Margin = new System.Windows.Forms.Padding(0);
            this.sliderEchoLpfType.Name = "sliderEchoLpfType";
            this.sliderEchoLpfType.Size = new System.Drawing.Size(232, 23);
            this.sliderEchoLpfType.SliderWidth = 142;
            this.sliderEchoLpfType.TabIndex = 23;
            this.sliderEchoLpfType.thumbCenterY = 11;
            this.sliderEchoLpfType.ThumbEndX = 124;
            this.sliderEchoLpfType.upperLimit = 100;
            this.sliderEchoLpfType.value = 0;
            // 
            // slideMicEcho
            // 
            this.slideMicEcho.BackColor = System.Drawing.Color.Transparent;
            this.slideMicEcho.backgroundDisabled = null;
            this.slideMicEcho.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.slideMicEcho.backLeftTop = new System.Drawing.Point(0, 4);
            this.slideMicEcho.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.slideMicEcho.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.slideMicEcho.Location = new System.Drawing.Point(148, 6);
            this.slideMicEcho.Name = "slideMicEcho";
            this.slideMicEcho.Size = new System.Drawing.Size(232, 23);
            this.slideMicEcho.SliderWidth = 142;
            this.slideMicEcho.TabIndex = 21;
            this.slideMicEcho.thumbCenterY = 11;
            this.slideMicEcho.ThumbEndX = 124;
            // 
            // sliderMicEchoDirect
            // 
            this.sliderMicEchoDirect.BackColor = System.Drawing.Color.Transparent;
            this.sliderMicEchoDirect.backgroundDisabled = null;
            this.sliderMicEchoDirect.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderMicEchoDirect.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderMicEchoDirect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderMicEchoDirect.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderMicEchoDirect.Location = new System.Drawing.Point(148, 32);
            this.sliderMicEchoDirect.Name = "sliderMicEchoDirect";
            this.sliderMicEchoDirect.Size = new System.Drawing.Size(232, 23);
            this.sliderMicEchoDirect.SliderWidth = 142;
            this.sliderMicEchoDirect.TabIndex = 21;
            this.sliderMicEchoDirect.thumbCenterY = 11;
            this.sliderMicEchoDirect.ThumbEndX = 124;
            // 
            // sliderEchoHpf
            // 
            this.sliderEchoHpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoHpf.backgroundDisabled = null;
            this.sliderEchoHpf.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoHpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoHpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoHpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoHpf.Location = new System.Drawing.Point(148, 58);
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
            this.sliderEchoRChDelay.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoRChDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoRChDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoRChDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoRChDelay.Location = new System.Drawing.Point(148, 266);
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
            // sliderEchoPreDelay
            // 
            this.sliderEchoPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoPreDelay.backgroundDisabled = null;
            this.sliderEchoPreDelay.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoPreDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoPreDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoPreDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoPreDelay.Location = new System.Drawing.Point(148, 162);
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
            // sliderEchoRChPreDelay
            // 
            this.sliderEchoRChPreDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoRChPreDelay.backgroundDisabled = null;
            this.sliderEchoRChPreDelay.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoRChPreDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoRChPreDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoRChPreDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoRChPreDelay.Location = new System.Drawing.Point(148, 240);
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
            // sliderEchoLpf
            // 
            this.sliderEchoLpf.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoLpf.backgroundDisabled = null;
            this.sliderEchoLpf.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoLpf.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoLpf.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoLpf.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoLpf.Location = new System.Drawing.Point(148, 110);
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
            // sliderEchoRepeat
            // 
            this.sliderEchoRepeat.BackColor = System.Drawing.Color.Transparent;
            this.sliderEchoRepeat.backgroundDisabled = null;
            this.sliderEchoRepeat.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoRepeat.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoRepeat.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoRepeat.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoRepeat.Location = new System.Drawing.Point(148, 214);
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
            this.sliderEchoDelay.backgroundNormal = global::GARDENIA.Properties.Resources.effect_slider_back;
            this.sliderEchoDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderEchoDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderEchoDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderEchoDelay.Location = new System.Drawing.Point(148, 188);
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
            // KXEffectPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gtPanel1);
            this.Controls.Add(this.panelEcho);
            this.Controls.Add(this.eqResetAndByPassPanel);
            this.Controls.Add(this.eqGroupPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "KXEffectPanel";
            this.Size = new System.Drawing.Size(1276, 312);
            this.gtPanel1.ResumeLayout(false);
            this.panelEcho.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
