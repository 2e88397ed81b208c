/*
 * Adds a delay slider and a mute toggle to the shared output panel and ties them to one aux output
 * module. Two subclasses pick the first or second aux output and its slider artwork. A subclass's
 * BindingController runs the base binding first, then BindingOutputModule hooks the controls and
 * the event bus. User edits leave through param_ValueChanged as bus notifications tagged as coming
 * from the output panel. Changes made elsewhere come back through EventBusHandler and only redraw
 * the matching control.
 */
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GARDENIA.Core;

namespace GARDENIA.UI.MX {
    public class MXAuxOutputPanel : MXOutputBasePanel {

        /// <summary>
        /// Set by BindingOutputModule; the handlers below read its channel and mute value.
        /// </summary>
        private AuxOutputModule output;

        private System.ComponentModel.IContainer components;

        private gtCheckBox chkMute;

        protected HSliderParam sliderDelay;

        private gtLabel lblDelay;

        private gtPanel panelDelayAndMute;




        public MXAuxOutputPanel() {
            InitializeComponent();
            InitFont();

            // Both controls share one handler, which tells them apart by sender.
            sliderDelay.ValueChanged += param_ValueChanged;
            chkMute.CheckedChanged += param_ValueChanged;
        }

        protected override void InitFont() {
            base.InitFont();
            lblDelay.Font = FontHelper.CreateFont10();
            chkMute.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Called by the subclasses once the controller is bound. The slider gets the delay
        /// parameter with a formatter and a text parser so it can show and accept values, while the
        /// checkbox only gets a copy of the current mute state. The bus handler is registered only
        /// when a bus is present.
        /// </summary>
        protected void BindingOutputModule(AuxOutputModule output_) {
            this.output = output_;

            BindingOutputBaseModule(this.output);

            sliderDelay.Binding(output.delay, OutputBaseModule.GetDelayLabel, OutputBaseModule.CalcDelayIndexFromText);
            chkMute.isChecked = output.mute.value;

            cmbHpfType.DropDownBtnColor = output.themeColor;
            cmbLpfType.DropDownBtnColor = output.themeColor;

            if (this._eventBus != null) {
                _eventBus.RegisterHandler(EventBusHandler);
            }
        }

        private void EventBusHandler(object sender, EventBusArgs e) {
            switch (e.type) {
                case EventType.OutputParamChanged:
                    var args = e as OutputParamChangedArgs;
                    if (args == null) {
                        return;
                    }

                    // Only monitor-panel changes for this channel are applied; notifications this
                    // panel sends carry the OutputPanel source, so they fall through to the break
                    // and are not redrawn here.
                    if (args.channel == output.channel && args.source == OutputParamChangedSource.MonitorPanel) {
                        UpdateOutputParamUI(args.param);
                        return;
                    }

                    break;
                case EventType.OutputMuteChangedFromNavigator:
                    var args2 = e as OutputMuteChangedFromNavigatorArgs;
                    if (args2 == null) {
                        return;
                    }
                    // A mute toggled from the navigator for this channel is re-read from the model
                    // into the checkbox.
                    if (args2.channel == output.channel) {
                        UpdateMuteBtn();
                    }

                    break;
                default:
                    break;
            }

        }

        private void UpdateOutputParamUI(OutputParam param) {
            switch (param) {
                case OutputParam.Delay:
                    sliderDelay.UpdateUIFromData();
                    break;
                case OutputParam.Mute:
                    chkMute.isChecked = output.mute.value;
                    break;
                default:
                    break;
            }
        }


        private void UpdateMuteBtn() {
            chkMute.isChecked = output.mute.value;
        }



        public override void UpdateUIFromData() {
            base.UpdateUIFromData();

            sliderDelay.UpdateUIFromData();
            chkMute.isChecked = output.mute.value;
        }


        private void param_ValueChanged(object sender, EventArgs e) {

            // Delay only raises the notification; nothing here writes the model.
            if (sender.Equals(sliderDelay)) {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.Delay));
                return;
            }

            // The checkbox has no binding to output.mute, so its state is copied into the model
            // before two notifications go out: the generic parameter change and a mute change
            // marked as coming from the panel.
            if (sender.Equals(chkMute)) {
                output.mute.value = chkMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.Mute));
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.channel));
            }
        }

        /// <summary>
        /// Setting the background also reskins the delay slider, so the assignment in the aux
        /// subclasses' constructors themes it too.
        /// </summary>
        protected override Image sliderNormalBack {
            get {
                return base.sliderNormalBack;
            }
            set {
                base.sliderNormalBack = value;
                sliderDelay.backgroundNormal = value;
            }
        }

        public override void UpdateDisplayLanguage() {
            this.lblDelay.Text = localization["panelOutput.delay"];
            this.chkMute.Text = localization["panelOutput.mute"];

            // Repaints the group so the new label text shows.
            this.panelDelayAndMute.Invalidate();

            base.UpdateDisplayLanguage();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the delay and mute group and places it in outputPanel. Each SetChildIndex call
        /// with 0 moves a control to the front of the z-order, so the group, set last, ends up
        /// frontmost.
        /// </summary>
        private void InitializeComponent() {
            this.chkMute = new GARDENIA.UI.gtCheckBox();
            this.sliderDelay = new GARDENIA.UI.HSliderParam();
            this.lblDelay = new GARDENIA.UI.gtLabel();
            this.panelDelayAndMute = new GARDENIA.UI.gtPanel();
            this.outputPanel.SuspendLayout();
            this.panelDelayAndMute.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputPanel
            // 
            this.outputPanel.Controls.Add(this.panelDelayAndMute);
            this.outputPanel.Controls.SetChildIndex(this.sliderHpfQ, 0);
            this.outputPanel.Controls.SetChildIndex(this.sliderLpfFreq, 0);
            this.outputPanel.Controls.SetChildIndex(this.sliderLpfQ, 0);
            this.outputPanel.Controls.SetChildIndex(this.cmbHpfType, 0);
            this.outputPanel.Controls.SetChildIndex(this.sliderHpfFreq, 0);
            this.outputPanel.Controls.SetChildIndex(this.cmbLpfType, 0);
            this.outputPanel.Controls.SetChildIndex(this.panelDelayAndMute, 0);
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
            this.chkMute.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
            this.sliderDelay.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
            this.panelDelayAndMute.Location = new System.Drawing.Point(5, 188);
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
            // MXAuxOutputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MXAuxOutputPanel";
            this.outputPanel.ResumeLayout(false);
            this.panelDelayAndMute.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }


    public class MXAux1OutputPanel : MXAuxOutputPanel {
        public MXAux1OutputPanel() {
            // Both images come from the aux1 resource; the sliderNormalBack override also applies
            // the image to the delay slider.
            mixerSliderBack = Resources.aux1_output_slider_back;
            sliderNormalBack = Resources.aux1_output_slider_back;
        }

        public override void BindingController(MController mController_, EventBus eventBus_) {
            base.BindingController(mController_, eventBus_);

            // mController is read only after the base call has received it, then the first aux
            // output is bound.
            BindingOutputModule(mController.mxEffectorModel.aux1Output);
        }
    }


    public class MXAux2OutputPanel : MXAuxOutputPanel {
        public MXAux2OutputPanel() {
            mixerSliderBack = Resources.aux2_output_slider_back;
            sliderNormalBack = Resources.aux2_output_slider_back;
        }

        public override void BindingController(MController mController_, EventBus eventBus_) {
            base.BindingController(mController_, eventBus_);

            // Same order as the aux1 panel, bound to the second aux output.
            BindingOutputModule(mController.mxEffectorModel.aux2Output);
        }
    }


}
