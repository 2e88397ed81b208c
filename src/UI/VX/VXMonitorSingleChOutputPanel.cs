/*
 * A WinForms panel that shows and edits the delay and mute of one auxiliary output channel, hosts
 * a limiter sub-panel (panelCL), and drives two LED meters from limiter status. Binding supplies
 * the output module and event bus, which the edit and bus handlers dereference, so it is expected
 * to run before the user or the bus can trigger them. An edit in the delay control or the mute
 * checkbox is written to the module and then announced on the bus, tagged MonitorPanel. Bus
 * messages for the same channel flow back to refresh the controls.
 */
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Misc;
using GARDENIA.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GARDENIA.UI.VX
{
    public class VXMonitorSingleChOutputPanel : UserControl
    {
        private GARDENIA.Misc.Localization localization = Misc.Config.GetInstance().localization;

        private GARDENIA.Effectors.VX.Modules.AuxOutputModule output;
        private EventBus eventBus;
        private LimiterStatusUIValue limiterStatusUIValue;
        private System.ComponentModel.IContainer components;

        private gtPanel panelLimiter;
        private VXCLPanel panelCL;
        private gtLabel lblDelay;
        private ParamLabel paramDelay;
        private gtCheckBox chkMute;
        private gtPanel panelDelay;
        private LevelIndicator levelIndicator;
        private GARDENIA.UI.LevelIndicator ratioIndicator;
        /// <summary>
        /// Write-only: switches both meters on or off together.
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
        /// Does nothing until Binding has created limiterStatusUIValue. After that, the status is
        /// folded into it, the level meter gets the peak-hold level and the ratio meter gets the
        /// compressed amount.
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
        /// Handlers are attached after InitializeComponent so that the controls exist. Both
        /// controls share one handler, which branches on sender.
        /// </summary>
        public VXMonitorSingleChOutputPanel()
        {
            InitializeComponent();
            Init();
            InitFont();

            paramDelay.ValueChanged += param_ValueChanged;
            chkMute.CheckedChanged += param_ValueChanged;
        }

        private void Init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        private void InitFont()
        {
            lblDelay.Font = FontHelper.CreateFont10();
            chkMute.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// output is stored first because panelCL.Binding, paramDelay.Init and LimiterStatusUIValue
        /// all read from it. The bus handler is registered only when a bus is passed in.
        /// </summary>
        public void Binding(GARDENIA.Effectors.VX.Modules.AuxOutputModule output_, EventBus eventBus_,
                             GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
        {
            output = output_;
            eventBus = eventBus_;

            panelCL.Binding(output, eventBus_, output.channel, effectorThreshold_);

            paramDelay.Init(220, output.delay.v, GARDENIA.Effectors.VX.Modules.OutputBaseModule.GetDelayLabel, GARDENIA.Effectors.VX.Modules.OutputBaseModule.CalcDelayIndexFromText);
            chkMute.isChecked = output.mute.value;

            limiterStatusUIValue = new LimiterStatusUIValue(output.limiter);

            if (eventBus != null)
            {
                eventBus.RegisterHandler(EventBusHandler);
            }
        }

        /// <summary>
        /// A message whose cast fails is dropped. Parameter changes are applied only if they target
        /// this channel and come from OutputPanel, so the MonitorPanel notices this panel sends are
        /// not applied back to it.
        /// </summary>
        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputParamChanged:
                    {
                        var args = e as OutputParamChangedArgs;
                        if (args == null) break;

                        if (args.channel == output.channel && args.source == OutputParamChangedSource.OutputPanel)
                        {
                            UpdateOutputParamUI(args.param);
                        }
                        break;
                    }
                case EventType.OutputMuteChangedFromNavigator:
                    {
                        var args = e as OutputMuteChangedFromNavigatorArgs;
                        if (args == null) break;
                        if (args.channel == output.channel) UpdateMuteBtn();
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Only Delay and Mute are mirrored here; any other parameter is ignored.
        /// </summary>
        private void UpdateOutputParamUI(OutputParam param)
        {
            switch (param)
            {
                case OutputParam.Delay:
                    paramDelay.initV = output.delay.v;
                    break;
                case OutputParam.Mute:
                    chkMute.isChecked = output.mute.value;
                    break;
                default:
                    break;
            }
        }
        private void UpdateMuteBtn()
        {
            chkMute.isChecked = output.mute.value;
        }

        /// <summary>
        /// The sender is matched by Equals, so only the branch for the control that raised the
        /// event runs. A mute edit sends two notices: the generic OutputParamChangedArgs and an
        /// OutputMuteChangedFromPanelArgs for the same channel.
        /// </summary>
        void param_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(paramDelay))
            {
                output.delay.v = paramDelay.v;
                eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.MonitorPanel, OutputParam.Delay));
            }

            if( sender.Equals(chkMute) )
            {
                output.mute.value = chkMute.isChecked;
                eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.MonitorPanel, OutputParam.Mute));
                eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.channel));
            }
        }


        /// <summary>
        /// Reloads every value shown here from the bound module, the limiter sub-panel first.
        /// </summary>
        public void UpdateUIFromData()
        {
            panelCL.UpdateUIFromData();
            paramDelay.initV = output.delay.v;
            chkMute.isChecked = output.mute.value;
        }

        public void UpdateEffectorModel()
        {
            panelCL.UpdateThresholdUI();
        }

        /// <summary>
        /// Texts come from the localization keys. Both panels are invalidated so that the new text
        /// is repainted.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            lblDelay.Text = localization["panelOutput.delay"];
            chkMute.Text = localization["panelOutput.mute"];

            panelCL.UpdateDisplayLanguage();

            panelDelay.Invalidate();           
            this.Invalidate();
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The ratio meter spans 0 to 10 and lights downward; the level meter
        /// spans -36 to 4 and lights upward, starting at its minimum. Both meters are anchored
        /// top-right at x 185.
        /// </summary>
        private void InitializeComponent()
        {
            this.ratioIndicator = new LevelIndicator();
            this.levelIndicator = new LevelIndicator();
            this.panelDelay = new GARDENIA.UI.gtPanel();
            this.lblDelay = new GARDENIA.UI.gtLabel();
            this.paramDelay = new GARDENIA.UI.ParamLabel();
            this.chkMute = new GARDENIA.UI.gtCheckBox();
            this.panelLimiter = new GARDENIA.UI.gtPanel();
            this.panelCL = new VXCLPanel();
            this.panelDelay.SuspendLayout();
            this.panelLimiter.SuspendLayout();
            this.SuspendLayout();
            // 
            // ratioIndicator
            // 
            this.ratioIndicator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ratioIndicator.direction = LevelIndicator.Direction.Downward;
            this.ratioIndicator.isOn = false;
            this.ratioIndicator.ledBackLocation = new System.Drawing.Point(0, 4);
            this.ratioIndicator.ledLightHeight = 8;
            this.ratioIndicator.ledOff = global::GARDENIA.Properties.Resources.limiter_ratio_light_off;
            this.ratioIndicator.ledOn = global::GARDENIA.Properties.Resources.limiter_ratio_light_on;
            this.ratioIndicator.leftTick = null;
            this.ratioIndicator.leftTickBackLocation = new System.Drawing.Point(0, 0);
            this.ratioIndicator.leftTickVisible = false;
            this.ratioIndicator.level = 0;
            this.ratioIndicator.Location = new System.Drawing.Point(185, 0);
            this.ratioIndicator.max = 10;
            this.ratioIndicator.min = 0;
            this.ratioIndicator.Name = "ratioIndicator";
            this.ratioIndicator.rightTick = global::GARDENIA.Properties.Resources.limiter_ratio_tick;
            this.ratioIndicator.rightTickBackLocation = new System.Drawing.Point(22, 0);
            this.ratioIndicator.rightTickVisible = true;
            this.ratioIndicator.Size = new System.Drawing.Size(47, 88);
            this.ratioIndicator.TabIndex = 34;
            this.ratioIndicator.Text = "levelIndicator";
            // 
            // levelIndicator
            // 
            this.levelIndicator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.levelIndicator.direction = LevelIndicator.Direction.Upward;
            this.levelIndicator.isOn = false;
            this.levelIndicator.ledBackLocation = new System.Drawing.Point(0, 4);
            this.levelIndicator.ledLightHeight = 8;
            this.levelIndicator.ledOff = global::GARDENIA.Properties.Resources.limiter_level_light_off;
            this.levelIndicator.ledOn = global::GARDENIA.Properties.Resources.limiter_level_light_on;
            this.levelIndicator.leftTick = null;
            this.levelIndicator.leftTickBackLocation = new System.Drawing.Point(0, 0);
            this.levelIndicator.leftTickVisible = false;
            this.levelIndicator.level = -36;
            this.levelIndicator.Location = new System.Drawing.Point(185, 136);
            this.levelIndicator.max = 4;
            this.levelIndicator.min = -36;
            this.levelIndicator.Name = "levelIndicator";
            this.levelIndicator.rightTick = global::GARDENIA.Properties.Resources.limiter_level_tick;
            this.levelIndicator.rightTickBackLocation = new System.Drawing.Point(22, 0);
            this.levelIndicator.rightTickVisible = true;
            this.levelIndicator.Size = new System.Drawing.Size(47, 330);
            this.levelIndicator.TabIndex = 33;
            this.levelIndicator.Text = "levelIndicator";
            // 
            // panelDelay
            // 
            this.panelDelay.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelDelay.Controls.Add(this.lblDelay);
            this.panelDelay.Controls.Add(this.paramDelay);
            this.panelDelay.FillColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.panelDelay.ForeColor = System.Drawing.Color.LightGray;
            this.panelDelay.Location = new System.Drawing.Point(6, 398);
            this.panelDelay.Name = "panelDelay";
            this.panelDelay.Padding = new Padding(0, 8, 0, 0);
            this.panelDelay.Radius = 18;
            this.panelDelay.RectColor = System.Drawing.Color.Black;
            this.panelDelay.ShowRect = false;
            this.panelDelay.Size = new System.Drawing.Size(173, 64);
            this.panelDelay.TabIndex = 32;
            this.panelDelay.title = null;
            this.panelDelay.titleHeight = 20;
            // 
            // lblDelay
            // 
            this.lblDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblDelay.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblDelay.Location = new System.Drawing.Point(42, 4);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(90, 23);
            this.lblDelay.TabIndex = 1;
            this.lblDelay.Text = "延时";
            // 
            // paramDelay
            // 
            this.paramDelay.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.paramDelay.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramDelay.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramDelay.ForeColor = System.Drawing.Color.White;
            this.paramDelay.initV = 0;
            this.paramDelay.isShowUpdownButton = true;
            this.paramDelay.Location = new System.Drawing.Point(42, 30);
            this.paramDelay.Margin = new Padding(0);
            this.paramDelay.Name = "paramDelay";
            this.paramDelay.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramDelay.Padding = new Padding(2);
            this.paramDelay.Size = new System.Drawing.Size(90, 25);
            this.paramDelay.TabIndex = 7;
            this.paramDelay.upperLimit = 0;
            this.paramDelay.userGDIPaint = true;
            this.paramDelay.v = 0;
            // 
            // chkMute
            // 
            this.chkMute.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkMute.BackColor = System.Drawing.Color.Transparent;
            this.chkMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
            this.chkMute.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.chkMute.isAutoCheck = true;
            this.chkMute.isChecked = false;
            this.chkMute.isShowCheckedBackWhenDsiabled = true;
            this.chkMute.isStretch = false;
            this.chkMute.Location = new System.Drawing.Point(44, 470);
            this.chkMute.Margin = new Padding(0);
            this.chkMute.Name = "chkMute";
            this.chkMute.Size = new System.Drawing.Size(97, 30);
            this.chkMute.TabIndex = 31;
            this.chkMute.Text = "静音";
            this.chkMute.userGDIPaint = true;
            // 
            // panelLimiter
            // 
            this.panelLimiter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelLimiter.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.panelLimiter.Controls.Add(this.panelCL);
            this.panelLimiter.FillColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.panelLimiter.ForeColor = System.Drawing.Color.LightGray;
            this.panelLimiter.Location = new System.Drawing.Point(6, 0);
            this.panelLimiter.Name = "panelLimiter";
            this.panelLimiter.Padding = new Padding(0, 8, 0, 0);
            this.panelLimiter.Radius = 18;
            this.panelLimiter.RectColor = System.Drawing.Color.Black;
            this.panelLimiter.ShowRect = false;
            this.panelLimiter.Size = new System.Drawing.Size(173, 390);
            this.panelLimiter.TabIndex = 0;
            this.panelLimiter.title = null;
            this.panelLimiter.titleHeight = 20;
            // 
            // panelCL
            // 
            this.panelCL.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.panelCL.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelCL.Location = new System.Drawing.Point(32, 0);
            this.panelCL.Name = "panelCL";
            this.panelCL.Size = new System.Drawing.Size(128, 390);
            this.panelCL.TabIndex = 0;
            // 
            // MonitorSingleChOutputPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.ratioIndicator);
            this.Controls.Add(this.levelIndicator);
            this.Controls.Add(this.panelDelay);
            this.Controls.Add(this.chkMute);
            this.Controls.Add(this.panelLimiter);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "MonitorSingleChOutputPanel";
            this.Size = new System.Drawing.Size(238, 506);
            this.panelDelay.ResumeLayout(false);
            this.panelLimiter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
