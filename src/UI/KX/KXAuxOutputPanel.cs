/*
 * Shows and edits the delay, phase and mute settings of one mono auxiliary output, on top of the
 * shared output base panel. Binding stores the output module, binds the delay slider to the
 * channel delay with its label and text converters, sets both checkboxes from module state and
 * subscribes to the event bus. User edits write the module and publish change events tagged with
 * the OutputPanel source. Events from the monitor panel, the navigator or the delay-unit menu
 * refresh only the matching control. The two subclasses differ only in background images and which
 * aux output of the model they bind.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Properties;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.UI.Common;

namespace GARDENIA.UI.KX
{
    public class KXAuxOutputPanel:KXOutputBasePanel
    {
        private MonoOutputModule output;
        private PopMenuChannelDelayUint popMenuChannelDelayUint;
        private System.ComponentModel.IContainer components;
        private GARDENIA.UI.gtCheckBox chkMute;
        protected HSliderParam sliderDelay;
        private GARDENIA.UI.gtLabel lblDelay;
        private gtPanel panelDelayAndMute;
        private GARDENIA.UI.gtCheckBox chkPhase;


        public KXAuxOutputPanel()
        {
            InitializeComponent();
            InitFont();

            // All three controls share one handler; param_ValueChanged tells them apart by sender.
            sliderDelay.ValueChanged += param_ValueChanged;

            chkPhase.CheckedChanged+=param_ValueChanged;
            chkMute.CheckedChanged+=param_ValueChanged;

            // The container is created after InitializeComponent and owns the popup menu, so
            // Dispose releases the menu with it.
            components = new System.ComponentModel.Container();
            this.popMenuChannelDelayUint = new GARDENIA.UI.Common.PopMenuChannelDelayUint(this.components);
        }
        protected override void InitFont()
        {
            base.InitFont();
            lblDelay.Font = FontHelper.CreateFont10();
            chkPhase.Font = FontHelper.CreateFont10();
            chkMute.Font = FontHelper.CreateFont10();
        }

        protected void BindingOutputModule(MonoOutputModule output_)
        {
            output = output_;
            
            BindingOutputBaseModule(output);

            sliderDelay.Binding(output.monoChannel.delay, GARDENIA.Effectors.KX.Modules.OutputBaseModule.channelDelayParamLabelProvider.GetDelayLabel,GARDENIA.Effectors.KX.Modules.OutputBaseModule.channelDelayParamLabelProvider.CalcDelayIndexFromText);

            // The checkbox is the inverse of the phase value: checked means phase value false. The
            // reverse mapping is applied when the user toggles it.
            chkPhase.isChecked = !output.monoChannel.phase.value;
            chkMute.isChecked = output.monoChannel.mute.value;

            UpdatePhaseText();

            cmbHpfType.DropDownBtnColor = output.themeColor;
            cmbLpfType.DropDownBtnColor = output.themeColor;


            // Giving the menu the bus lets a unit change made there come back here as
            // ChannelDelayUnitChanged.
            popMenuChannelDelayUint.BindingEventBus(_eventBus);

          //当在弹框中修改单位的时候，刷新UI
            if (_eventBus != null)
            {
                _eventBus.RegisterHandler(EventBusHandler);
            }
        }

        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputParamChanged:
                    OutputParamChangedArgs outputArg = e as OutputParamChangedArgs;
                    if (outputArg == null) return;
                    // Only events for this channel that come from the monitor panel are handled,
                    // so events this panel publishes itself (source OutputPanel) do not refresh it
                    // again.
                    if (outputArg.channel != output.outputChannelType || outputArg.source != OutputParamChangedSource.MonitorPanel) return;
                    UpdateOutputParamUI(outputArg.param);
                    break;
                case EventType.OutputMuteChangedFromNavigator:
                    OutputMuteChangedFromNavigatorArgs navArg = e as OutputMuteChangedFromNavigatorArgs;
                    if (navArg == null) return;
                    if (navArg.channel != output.outputChannelType) return;
                    UpdateMuteBtn();
                    break;
                //当从右键菜单修改延时单位时，刷新滑块
                case EventType.ChannelDelayUnitChanged:
                    // Redrawing from data re-renders the slider label in the newly chosen unit.
                    sliderDelay.UpdateUIFromData();
                    break;
            }

        }

        private void UpdateOutputParamUI(OutputParam param)
        {
            switch (param)
            {
                case OutputParam.Delay :
                    sliderDelay.UpdateUIFromData();
                    break;
                case OutputParam.Mute:
                    chkMute.isChecked = output.monoChannel.mute.value;
                    break;
                case OutputParam.Phase:
                    chkPhase.isChecked = !output.monoChannel.phase.value;
                    UpdatePhaseText();
                    break;
            }
        }

        private void UpdateMuteBtn()
        {
            chkMute.isChecked = output.monoChannel.mute.value;
        }

        /// <summary>
        /// Resyncs every control from the module: base controls first, then delay, phase (inverted)
        /// and mute, then the phase caption.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();
            sliderDelay.UpdateUIFromData();
            chkPhase.isChecked = !output.monoChannel.phase.value;
            chkMute.isChecked = output.monoChannel.mute.value;
            UpdatePhaseText();
        }

        void param_ValueChanged(object sender, EventArgs e)
        {
            // The delay branch writes nothing to the module itself; it only publishes that the
            // delay changed.
            if (sender.Equals(sliderDelay))
            {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.Delay));
            }
            else if (sender.Equals(chkPhase))
            {
                output.monoChannel.phase.value = !chkPhase.isChecked;
                UpdatePhaseText();
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.Phase));
            }
            else if (sender.Equals(chkMute))
            {
                output.monoChannel.mute.value = chkMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.Mute));
                // Mute publishes a second, mute-specific event besides the generic parameter
                // change.
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.outputChannelType));
            }
        }

        protected override Image sliderNormalBack
        {
            get
            {
                return base.sliderNormalBack;
            }
            set
            {
                base.sliderNormalBack = value;
                // Forwarding to the delay slider lets a subclass constructor style the base
                // sliders and this one with a single assignment.
                sliderDelay.backgroundNormal = value;
            }
        }
        private void UpdatePhaseText()
        {
            // Caption is the localized phase label plus the text PhaseToStr gives for the current
            // phase value, so it must be rebuilt after every phase change.
            chkPhase.Text = string.Format("{0} {1}", PanelBase.localization["panelOutput.phase"], Core.Utils.PhaseToStr(output.monoChannel.phase.value));
            chkPhase.UpdateDisplay();
        }
        public override void UpdateDisplayLanguage()
        {
            lblDelay.Text = PanelBase.localization["panelOutput.delay"];
            UpdatePhaseText();
            chkMute.Text = PanelBase.localization[ "panelOutput.mute"];

            // Invalidate forces a repaint so the new label texts show at once.
            panelDelayAndMute.Invalidate();
            base.UpdateDisplayLanguage();
        }

        private void panelDelayAndMute_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-click on the panel or on the delay label (both are wired to this handler)
            // opens the delay unit menu.
            if (e.Button == MouseButtons.Right)
            {
                this.popMenuChannelDelayUint.Show();
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the popup menu created in the constructor.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the delay/mute group and its four child controls. The last SetChildIndex call
        /// puts that group in front of the mixer and limiter panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkMute = new GARDENIA.UI.gtCheckBox();
            this.sliderDelay = new HSliderParam();
            this.lblDelay = new GARDENIA.UI.gtLabel();
            this.panelDelayAndMute = new GARDENIA.UI.gtPanel();
            this.chkPhase = new GARDENIA.UI.gtCheckBox();
            this.panelDelayAndMute.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkMute
            // 
            this.chkMute.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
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
            this.chkMute.Location = new System.Drawing.Point(89, 114);
            this.chkMute.Margin = new Padding(0);
            this.chkMute.Name = "chkMute";
            this.chkMute.Size = new System.Drawing.Size(96, 30);
            this.chkMute.TabIndex = 30;
            this.chkMute.Text = "静音";
            this.chkMute.userGDIPaint = true;
            // 
            // sliderDelay
            // 
            this.sliderDelay.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.sliderDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderDelay.backgroundDisabled = null;
            this.sliderDelay.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderDelay.ImeMode = ImeMode.Disable;
            this.sliderDelay.Location = new System.Drawing.Point(79, 36);
            this.sliderDelay.Margin = new Padding(0);
            this.sliderDelay.Name = "sliderDelay";
            this.sliderDelay.Size = new System.Drawing.Size(189, 23);
            this.sliderDelay.SliderWidth = 104;
            this.sliderDelay.TabIndex = 29;
            this.sliderDelay.thumbCenterY = 11;
            this.sliderDelay.ThumbEndX = 13+79;
            this.sliderDelay.upperLimit = 100;
            this.sliderDelay.value = 0;
            // 
            // lblDelay
            // 
            this.lblDelay.alignment = gtLabel.AlignMent.Right;
            this.lblDelay.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDelay.Location = new System.Drawing.Point(1, 36);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(76, 23);
            this.lblDelay.TabIndex = 28;
            this.lblDelay.Text = "延时";
            this.lblDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDelayAndMute_MouseUp);
            // 
            // panelDelayAndMute
            // 
            this.panelDelayAndMute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.Controls.Add(this.chkPhase);
            this.panelDelayAndMute.Controls.Add(this.sliderDelay);
            this.panelDelayAndMute.Controls.Add(this.chkMute);
            this.panelDelayAndMute.Controls.Add(this.lblDelay);
            this.panelDelayAndMute.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.ForeColor = System.Drawing.Color.LightGray;
            this.panelDelayAndMute.Location = new System.Drawing.Point(346, 152);
            this.panelDelayAndMute.Name = "panelDelayAndMute";
            this.panelDelayAndMute.Padding = new Padding(0, 8, 0, 0);
            this.panelDelayAndMute.Radius = 0;
            this.panelDelayAndMute.RectColor = System.Drawing.Color.Black;
            this.panelDelayAndMute.ShowRect = false;
            this.panelDelayAndMute.Size = new System.Drawing.Size(274, 148);
            this.panelDelayAndMute.TabIndex = 31;
            this.panelDelayAndMute.title = null;
            this.panelDelayAndMute.titleHeight = 20;
            this.panelDelayAndMute.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDelayAndMute_MouseUp);
            // 
            // chkPhase
            // 
            this.chkPhase.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.chkPhase.BackColor = System.Drawing.Color.Transparent;
            this.chkPhase.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkPhase.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkPhase.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkPhase.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
            this.chkPhase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chkPhase.isAutoCheck = true;
            this.chkPhase.isChecked = false;
            this.chkPhase.isShowCheckedBackWhenDsiabled = true;
            this.chkPhase.isStretch = true;
            this.chkPhase.Location = new System.Drawing.Point(89, 80);
            this.chkPhase.Margin = new Padding(0);
            this.chkPhase.Name = "chkPhase";
            this.chkPhase.Size = new System.Drawing.Size(96, 30);
            this.chkPhase.TabIndex = 31;
            this.chkPhase.Text = "相位 +";
            this.chkPhase.userGDIPaint = true;
            // 
            // KXAuxOutputPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panelDelayAndMute);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "KXAuxOutputPanel";
            this.Controls.SetChildIndex(this.mixerPanel, 0);
            this.Controls.SetChildIndex(this.limiterPanel, 0);
            this.Controls.SetChildIndex(this.panelDelayAndMute, 0);
            this.panelDelayAndMute.ResumeLayout(false);
            this.ResumeLayout(false);
			
        }
    }

    public class KXAux1OutputPanel:KXAuxOutputPanel
    {
        public KXAux1OutputPanel()
        {
            // Set in the constructor, before binding, so the aux1 images are in place from the
            // start.
            mixerSliderBack = Resources.aux1_output_mixer_level_back;
            sliderNormalBack = Resources.aux1_output_slider_back;
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            // The base binding runs first; BindingOutputModule then binds the model's aux1 output
            // and registers with the bus.
            base.BindingController(mController_, eventBus_);
            BindingOutputModule(mController.kxEffectorModel.aux1Output);
        }
    }
    public class KXAux2OutputPanel : KXAuxOutputPanel
    {
        public KXAux2OutputPanel()
        {
            // Same as the aux1 panel but with the aux2 images.
            mixerSliderBack = Resources.aux2_output_mixer_level_back;
            sliderNormalBack = Resources.aux2_output_slider_back;
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            // Binds the aux2 output of the controller's model; everything else is shared with the
            // aux1 panel.
            BindingOutputModule(mController.kxEffectorModel.aux2Output);
        }
    }
}
