/*
 * A user control for one output channel that shows its limiter meters and lets the user edit left
 * and right channel delay and mute. Binding attaches it to an OutputModule and an EventBus, and it
 * must run before edits arrive or UpdateUIFromData is called, because both use the bound output.
 * Edits are written straight into the module and then announced on the bus with the MonitorPanel
 * source. Bus events from the output panel or the navigator for the same channel refresh the
 * controls from the module. UpdateStatus passes live limiter status through a LimiterStatusUIValue
 * into the two indicators.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.VX;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Misc;

namespace GARDENIA.UI.VX
{
    public partial class VXMonitorDualChOutputPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Write-only: switches the ratio and level indicators on or off together.
        /// </summary>
        public bool monitorIsON
        {
            set
            {
                ratioIndicator.isOn = value;
                levelIndicator.isOn = value;
            }
        }
        /// <summary>
        /// Does nothing until Binding has created limiterStatusUIValue. The level meter gets the
        /// peak-hold level (designer range -36 to 4) and the ratio meter gets the compressed amount
        /// (range 0 to 10).
        /// </summary>
        public void UpdateStatus(LimiterStatus status) 
        { 
            if (limiterStatusUIValue != null)
            {
                limiterStatusUIValue.Update(status);
                levelIndicator.level = limiterStatusUIValue.levelPeakHold;
                ratioIndicator.level = limiterStatusUIValue.compressed;
            }
        }
        /// <summary>
        /// Read once when the control is built; UpdateDisplayLanguage looks up every caption
        /// through it.
        /// </summary>
        private Localization localization = Config.GetInstance().localization;

        private OutputModule output;
        private EventBus eventBus = null;
        private LimiterStatusUIValue limiterStatusUIValue;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeComponent must run first, because Init, InitFont and the handler hookups all
        /// use the child controls it creates. All four edit controls share param_ValueChanged,
        /// which works out the source from the sender.
        /// </summary>
        public VXMonitorDualChOutputPanel()
        {
            InitializeComponent();

            Init();
            InitFont();

            paramLeftChDelay.ValueChanged += new EventHandler<EventArgs>(param_ValueChanged);
            paramRightChDelay.ValueChanged += new EventHandler<EventArgs>(param_ValueChanged);
            chkLeftMute.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);
            chkRightMute.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);
        }       

        /// <summary>
        /// User painting with double buffering, so the custom-drawn children redraw without
        /// flicker.
        /// </summary>
        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        /// <summary>
        /// Replaces the designer fonts of the delay captions and mute buttons with the font from
        /// FontHelper.
        /// </summary>
        private void InitFont()
        {
            lblLeftDelay.Font = FontHelper.CreateFont10();
            lblRightDelay.Font = FontHelper.CreateFont10();

            chkLeftMute.Font = FontHelper.CreateFont10();
            chkRightMute.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Passes the same output, bus and channel on to the nested CL panel, then loads the delay
        /// editors and mute buttons from the module's current values. Both delay editors get the
        /// same 220 and the same label and text-parsing delegates. The bus handler is registered
        /// only when a bus is given.
        /// </summary>
        public void Binding(OutputModule output_, EventBus eventBus_, MEffectorThreshold effectorThreshold_)
        {
            this.output = output_;
            this.eventBus = eventBus_;

            this.panelCL.Binding(this.output, eventBus_, output.channel, effectorThreshold_);

            this.paramLeftChDelay.Init((short)220, output.leftChDelay.v, new GetLabelDelegate(OutputBaseModule.GetDelayLabel), new CalcIndexFromEditTextDelegate(OutputBaseModule.CalcDelayIndexFromText));
            this.paramRightChDelay.Init((short)220, output.rightChDelay.v, new GetLabelDelegate(OutputBaseModule.GetDelayLabel), new CalcIndexFromEditTextDelegate(OutputBaseModule.CalcDelayIndexFromText));
            this.chkLeftMute.isChecked = output.leftChMute.value;
            this.chkRightMute.isChecked = output.rightChMute.value;

            // Keeps a view of this output's limiter; UpdateStatus depends on this being set.
            this.limiterStatusUIValue = new LimiterStatusUIValue(output.limiter);
            if (eventBus != null)
            {
                eventBus.RegisterHandler(EventBusHandler);
            }
        }

        /// <summary>
        /// An event whose args are not the expected subtype for its type is dropped without error.
        /// </summary>
        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputParamChanged:
                    OutputParamChangedArgs outputParamChangedArgs = e as OutputParamChangedArgs;
                    if (outputParamChangedArgs == null)
                    {
                        return;
                    }
                    // Only reacts to changes made on the output panel for this channel. Events
                    // this panel raises carry MonitorPanel and are therefore ignored here.
                    if (outputParamChangedArgs.channel == output.channel && outputParamChangedArgs.source == OutputParamChangedSource.OutputPanel)
                    {
                        UpdateOutputParamUI(outputParamChangedArgs.param);
                    }
                    break;
                case EventType.OutputMuteChangedFromNavigator:
                    OutputMuteChangedFromNavigatorArgs outputMuteNavigatorArgs = e as OutputMuteChangedFromNavigatorArgs;
                    if (outputMuteNavigatorArgs == null)
                    {
                        return;
                    }
                    // A navigator mute change refreshes both mute buttons, whichever side changed.
                    if (outputMuteNavigatorArgs.channel == output.channel)
                    {
                        UpdateMuteBtns();
                    }
                    break;
            }
        }

        /// <summary>
        /// Refreshes only the control for the changed parameter. Delays are pushed through initV;
        /// any other OutputParam leaves the UI as it is.
        /// </summary>
        private void UpdateOutputParamUI(OutputParam param)
        {
            switch (param)
            {
                case OutputParam.LeftChDelay:
                    this.paramLeftChDelay.initV = output.leftChDelay.v;
                    break;
                case OutputParam.RightChDelay:
                    this.paramRightChDelay.initV = output.rightChDelay.v;
                    break;
                case OutputParam.LeftChMute:
                    this.chkLeftMute.isChecked = output.leftChMute.value;
                    break;
                case OutputParam.RightChMute:
                    this.chkRightMute.isChecked = output.rightChMute.value;
                    break;
            }

        }

        private void UpdateMuteBtns()
        {
            this.chkLeftMute.isChecked = output.leftChMute.value;
            this.chkRightMute.isChecked = output.rightChMute.value;

        }

        /// <summary>
        /// The model is updated before the notification, so listeners that read the output see the
        /// new value.
        /// </summary>
        void param_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(this.paramLeftChDelay))
            {
                this.output.leftChDelay.v = this.paramLeftChDelay.v;
                this.eventBus.NotifyObeserver(new OutputParamChangedArgs(this.output.channel, OutputParamChangedSource.MonitorPanel, OutputParam.LeftChDelay));
            }
            else if (sender.Equals(this.paramRightChDelay))
            {
                this.output.rightChDelay.v = this.paramRightChDelay.v;
                this.eventBus.NotifyObeserver(new OutputParamChangedArgs(this.output.channel, OutputParamChangedSource.MonitorPanel, OutputParam.RightChDelay));
            }
            if (sender.Equals(this.chkLeftMute))
            {
                this.output.leftChMute.value = this.chkLeftMute.isChecked;
                this.eventBus.NotifyObeserver(new OutputParamChangedArgs(this.output.channel, OutputParamChangedSource.MonitorPanel, OutputParam.LeftChMute));
                // A mute change raises a second, mute-specific event after the parameter event.
                this.eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(this.output.channel));
            }
            else if (sender.Equals(this.chkRightMute))
            {
                this.output.rightChMute.value = this.chkRightMute.isChecked;
                this.eventBus.NotifyObeserver(new OutputParamChangedArgs(this.output.channel, OutputParamChangedSource.MonitorPanel, OutputParam.RightChMute));
                this.eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(this.output.channel));
            }
        }

        /// <summary>
        /// Full resync after the model is replaced or reloaded: the CL panel first, then the delays
        /// and mutes from the bound output.
        /// </summary>
        public void UpdateUIFromData()
        {
            this.panelCL.UpdateUIFromData();

            this.paramLeftChDelay.initV = output.leftChDelay.v;
            this.paramRightChDelay.initV = output.rightChDelay.v;
            this.chkLeftMute.isChecked = output.leftChMute.value;
            this.chkRightMute.isChecked = output.rightChMute.value;
        }

        /// <summary>
        /// Only the CL panel's threshold display depends on the effector model.
        /// </summary>
        public void UpdateEffectorModel()
        {
            this.panelCL.UpdateThresholdUI();
        }

        public void UpdateDisplayLanguage()
        {
            this.lblLeftDelay.Text = localization["panelOutput.leftChDelay"];
            this.lblRightDelay.Text = localization["panelOutput.rightChDelay"];

            this.chkLeftMute.Text = localization["panelOutput.leftChMute"];
            this.chkRightMute.Text = localization["panelOutput.rightChMute"];

            this.panelCL.UpdateDisplayLanguage();

            // Forces a repaint so that the new captions appear at once.
            this.panelDelay.Invalidate();
            this.Invalidate();
        }
    }
}
