/*
 * Provides the auxiliary output panel: the shared output controls plus a delay slider and a mute
 * checkbox. The two subclasses set their own slider backgrounds in their constructors. In
 * BindingController each subclass picks the aux1 or aux2 model module and passes it to
 * BindingOutputModule, which ties the controls to that module and subscribes to the event bus.
 * Edits made here are published with source OutputPanel. Incoming parameter events are applied
 * only when they come from MonitorPanel for the same channel, and navigator mute events refresh
 * the checkbox.
 */
using System;
using GARDENIA.Effectors;
using GARDENIA.Core;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Effectors.VX;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GARDENIA.Properties;
 
namespace GARDENIA.UI.VX 
{
    public class VXAuxOutputPanel : VXOutputBasePanel
    {
        /// <summary>
        /// Set by BindingOutputModule; the event handlers and UpdateUIFromData read it, so binding
        /// must happen before they run.
        /// </summary>
        private GARDENIA.Effectors.VX.Modules.AuxOutputModule output;
        private System.ComponentModel.IContainer components = null;


        private gtCheckBox chkMute;
        protected HSliderParam sliderDelay;
        private gtLabel lblDelay;
        private gtPanel panelDelayAndMute;

        public VXAuxOutputPanel()
        {
            InitializeComponent();
            InitFont();

            // Both controls share one handler, which tells them apart by comparing the sender.
            sliderDelay.ValueChanged += new System.EventHandler<System.EventArgs>(this.param_ValueChanged);
            chkMute.CheckedChanged += new System.EventHandler<System.EventArgs>(this.param_ValueChanged);
        }
        
        protected override void InitFont() 
        {
            base.InitFont();
            lblDelay.Font = FontHelper.CreateFont10();
            chkMute.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// The base module is bound first, then the delay slider gets the model value plus the
        /// text-to-index and index-to-label converters, and the mute state is copied from the
        /// model.
        /// </summary>
        protected void BindingOutputModule(AuxOutputModule output_)
        {
            output = output_;

            BindingOutputBaseModule(output);

            sliderDelay.Binding(output.delay, OutputBaseModule.GetDelayLabel, OutputBaseModule.CalcDelayIndexFromText);
            chkMute.isChecked = output.mute.value;

            cmbHpfType.DropDownBtnColor = output.themeColor;
            cmbLpfType.DropDownBtnColor = output.themeColor;
            // The bus handler is registered only when a bus was supplied to the base panel.
            if (_eventBus != null)
            {
                _eventBus.RegisterHandler(new EventHandler<EventBusArgs>(EventBusHandler));
            }
        }

        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputParamChanged:
                    OutputParamChangedArgs args = e as OutputParamChangedArgs;
                    if (args == null)
                    {
                        return;
                    }
                    // Requiring source MonitorPanel means this panel's own notifications, tagged
                    // OutputPanel, are not applied back to it.
                    if (args.channel == output.channel && args.source == OutputParamChangedSource.MonitorPanel)
                    {
                        UpdateOutputParamUI(args.param);
                    }
                    break;
                case EventType.OutputMuteChangedFromNavigator:
                    OutputMuteChangedFromNavigatorArgs muteArgs = e as OutputMuteChangedFromNavigatorArgs;
                    if (muteArgs == null)
                    {
                        return;
                    }
                    if (muteArgs.channel == output.channel)
                    {
                        UpdateMuteBtn();
                    }
                    break;
            }
        }

        /// <summary>
        /// Only delay and mute are handled here; any other parameter value leaves the controls
        /// unchanged.
        /// </summary>
        private void UpdateOutputParamUI(OutputParam param)
        {
            switch (param)
            {
                case OutputParam.Delay:
                    sliderDelay.UpdateUIFromData();
                    break;
                case OutputParam.Mute:
                    chkMute.isChecked = output.mute.value;
                    break;
            }
        }

        private void UpdateMuteBtn()
        {
            chkMute.isChecked = output.mute.value;
        }

        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();

            sliderDelay.UpdateUIFromData();
            chkMute.isChecked = output.mute.value;
        }

        /// <summary>
        /// The delay branch only sends a notification. The mute branch first copies the checkbox
        /// state into the model. It then sends both the generic parameter event and a mute-specific
        /// event.
        /// </summary>
        private void param_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(sliderDelay))
            {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.Delay));
            }
            else if (sender.Equals(chkMute))
            {
                output.mute.value = chkMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.Mute));
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.channel));
            }
        }

        protected override Image sliderNormalBack 
        {
            get 
            {
                return base.sliderNormalBack;
            }
            // The base property is updated first, and the image is also pushed to the delay
            // slider. This lets a subclass constructor restyle both sliders with one assignment.
            set 
            {
                base.sliderNormalBack = value;
                sliderDelay.backgroundNormal = value;
            }
        }

        public override void UpdateDisplayLanguage()
        {
            lblDelay.Text = localization["panelOutput.delay"];
            chkMute.Text = localization["panelOutput.mute"];
            // Invalidating the container repaints it after the texts change.
            panelDelayAndMute.Invalidate();
            base.UpdateDisplayLanguage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for the delay/mute group. The final SetChildIndex calls bring the mixer, limiter
        /// and then this group to the front, so the group ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkMute = new GARDENIA.UI.gtCheckBox();
            this.sliderDelay = new GARDENIA.UI.HSliderParam();
            this.lblDelay = new GARDENIA.UI.gtLabel();
            this.panelDelayAndMute = new GARDENIA.UI.gtPanel();
            this.panelDelayAndMute.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkMute
            // 
            this.chkMute.BackColor = System.Drawing.Color.Transparent;
            this.chkMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
            this.chkMute.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chkMute.isAutoCheck = true;
            this.chkMute.isChecked = false;
            this.chkMute.isShowCheckedBackWhenDsiabled = true;
            this.chkMute.isStretch = false;
            this.chkMute.Location = new System.Drawing.Point(89, 53);
            this.chkMute.Margin = new System.Windows.Forms.Padding(0);
            this.chkMute.Name = "chkMute";
            this.chkMute.Size = new System.Drawing.Size(96, 30);
            this.chkMute.TabIndex = 30;
            this.chkMute.Text = "静音";
            this.chkMute.userGDIPaint = true;
            // 
            // sliderDelay
            // 
            this.sliderDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderDelay.backgroundDisabled = null;
            this.sliderDelay.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderDelay.Location = new System.Drawing.Point(82, 15);
            this.sliderDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderDelay.Name = "sliderDelay";
            this.sliderDelay.Size = new System.Drawing.Size(181, 23);
            this.sliderDelay.SliderWidth = 104;
            this.sliderDelay.TabIndex = 29;
            this.sliderDelay.thumbCenterY = 11;
            this.sliderDelay.ThumbEndX = 92;
            this.sliderDelay.upperLimit = 100;
            this.sliderDelay.value = 0;
            // 
            // lblDelay
            // 
            this.lblDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDelay.Location = new System.Drawing.Point(0, 15);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(78, 23);
            this.lblDelay.TabIndex = 28;
            this.lblDelay.Text = "延时";
            // 
            // panelDelayAndMute
            // 
            this.panelDelayAndMute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.Controls.Add(this.sliderDelay);
            this.panelDelayAndMute.Controls.Add(this.chkMute);
            this.panelDelayAndMute.Controls.Add(this.lblDelay);
            this.panelDelayAndMute.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.ForeColor = System.Drawing.Color.LightGray;
            this.panelDelayAndMute.Location = new System.Drawing.Point(346, 200);
            this.panelDelayAndMute.Name = "panelDelayAndMute";
            this.panelDelayAndMute.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDelayAndMute.Radius = 0;
            this.panelDelayAndMute.RectColor = System.Drawing.Color.Black;
            this.panelDelayAndMute.ShowRect = false;
            this.panelDelayAndMute.Size = new System.Drawing.Size(274, 96);
            this.panelDelayAndMute.TabIndex = 31;
            this.panelDelayAndMute.title = null;
            this.panelDelayAndMute.titleHeight = 20;
            // 
            // VXAuxOutputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelDelayAndMute);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "VXAuxOutputPanel";
            this.Controls.SetChildIndex(this.mixerPanel, 0);
            this.Controls.SetChildIndex(this.limiterPanel, 0);
            this.Controls.SetChildIndex(this.panelDelayAndMute, 0);
            this.panelDelayAndMute.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Binds the panel to the model's aux1 output and gives its sliders aux1-specific backgrounds.
    /// </summary>
    public class VXAux1OutputPanel : VXAuxOutputPanel
    {
        public VXAux1OutputPanel()
        {
            mixerSliderBack = Resources.aux1_output_mixer_level_back;
            sliderNormalBack = Resources.aux1_output_slider_back;
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);

            // The model module is looked up only after the base binding call has run.
            BindingOutputModule(mController.vxEffectorModel.aux1Output);
        }
    }

    /// <summary>
    /// Same as the aux1 panel, but bound to the aux2 output with aux2 backgrounds.
    /// </summary>
    public class VXAux2OutputPanel : VXAuxOutputPanel
    {
        public VXAux2OutputPanel()
        {
            mixerSliderBack = Resources.aux2_output_mixer_level_back;
            sliderNormalBack = Resources.aux2_output_slider_back;
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);

            BindingOutputModule(mController.vxEffectorModel.aux2Output);
        }
    }
}
