/*
 * Shows an output channel's left and right delay sliders and left and right mute toggles on top of
 * the shared output base panel, and keeps them in step with an OutputModule through the event bus.
 * After BindingOutputModule stores the module and binds the sliders, user edits are broadcast as
 * OutputParamChanged with source OutputPanel. Changes arriving from the monitor panel or the
 * navigator refresh the matching controls. The handlers and UpdateUIFromData read `output`, so
 * binding must happen before any of them run. The two subclasses choose the main or surround
 * module and their slider backgrounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GARDENIA.Effectors.VX.Modules;

namespace GARDENIA.UI.VX
{
    public class VXOutputPanel : VXOutputBasePanel
    {
        /// <summary>
        /// Set only by BindingOutputModule and null until then; every handler reads its channel and
        /// its mute and delay parameters.
        /// </summary>
        OutputModule output;

        private System.ComponentModel.IContainer components;

        protected HSliderParam sliderLeftDelay;
        private gtLabel lblLeftDelay;

        private gtLabel lblRightDelay;
        protected HSliderParam sliderRightDelay;

        private gtCheckBox chkLeftMute;
        private gtCheckBox chkRightMute;
        private gtPanel panelDelayAndMute;

        public VXOutputPanel()
            : base()
        {
            InitializeComponent();

            InitFont();

            // All four controls share one handler, which tells them apart by comparing the sender.
            sliderLeftDelay.ValueChanged += param_ValueChanged;
            sliderRightDelay.ValueChanged += param_ValueChanged;
            chkLeftMute.CheckedChanged += param_ValueChanged;
            chkRightMute.CheckedChanged += param_ValueChanged;
        }

        protected override void InitFont()
        {
            base.InitFont();

            lblLeftDelay.Font = FontHelper.CreateFont10();
            lblRightDelay.Font = FontHelper.CreateFont10();

            chkLeftMute.Font = FontHelper.CreateFont10();
            chkRightMute.Font = FontHelper.CreateFont10();
        }

        protected void BindingOutputModule(OutputModule output_)
        {
            output = output_;

            BindingOutputBaseModule(output);

            // The delay formatter and text parser are passed in so the slider can turn its value
            // into a delay label and typed text back into a value.
            sliderLeftDelay.Binding(output.leftChDelay,
                OutputModule.GetDelayLabel,
                OutputModule.CalcDelayIndexFromText);
            sliderRightDelay.Binding(output.rightChDelay,
                OutputModule.GetDelayLabel,
                OutputModule.CalcDelayIndexFromText);

            // The mute boxes are not bound like the sliders: their state is copied from the module
            // here and again by UpdateMuteBtns and UpdateUIFromData.
            chkLeftMute.isChecked = output.leftChMute.value;
            chkRightMute.isChecked = output.rightChMute.value;

            //按钮颜色在此设置
            cmbHpfType.DropDownBtnColor = output.themeColor;
            cmbLpfType.DropDownBtnColor = output.themeColor;

            // Without an event bus no handler is registered, and the panel does not follow changes
            // made elsewhere.
            if (_eventBus != null)
            {
                _eventBus.RegisterHandler(EventBusHandler);
            }
        }

        void EventBusHandler(object sender, Core.EventBusArgs e)
        {
            switch (e.type)
            {
                case Core.EventType.OutputParamChanged:
                    Core.OutputParamChangedArgs paramArgs = e as Core.OutputParamChangedArgs;
                    if (paramArgs == null) break;

                    // Only changes for this panel's channel that come from the monitor panel are
                    // applied. Events this panel publishes carry source OutputPanel, so they are
                    // not echoed back into it.
                    if (paramArgs.channel == output.channel && paramArgs.source == Core.OutputParamChangedSource.MonitorPanel)
                    {
                        UpdateOutputParamUI(paramArgs.param);
                    }
                    break;
                case Core.EventType.OutputMuteChangedFromNavigator:
                    Core.OutputMuteChangedFromNavigatorArgs muteArgs = e as Core.OutputMuteChangedFromNavigatorArgs;
                    if (muteArgs == null) break;
                    // A navigator mute change can affect either side, so both boxes are reloaded.
                    if (muteArgs.channel == output.channel)
                        UpdateMuteBtns();
                    break;
            }
        }

        /// <summary>
        /// Delay and Mute need no work in this panel and are left as no-ops.
        /// </summary>
        void UpdateOutputParamUI(Core.OutputParam param)
        {
            // Each per-side parameter refreshes only its own control; the Delay and Mute cases
            // fall through with no effect.
            switch (param)
            {
                case Core.OutputParam.LeftChDelay:
                    sliderLeftDelay.UpdateUIFromData();
                    break;
                case Core.OutputParam.RightChDelay:
                    sliderRightDelay.UpdateUIFromData();
                    break;
                case Core.OutputParam.LeftChMute:
                    chkLeftMute.isChecked = output.leftChMute.value;
                    break;
                case Core.OutputParam.RightChMute:
                    chkRightMute.isChecked = output.rightChMute.value;
                    break;
                case Core.OutputParam.Delay:
                    break;
                case Core.OutputParam.Mute:
                    break;
            }
        }

        void UpdateMuteBtns()
        {
            chkLeftMute.isChecked = output.leftChMute.value;
            chkRightMute.isChecked = output.rightChMute.value;
        }

        /// <summary>
        /// The base refresh runs first, then both sliders and both mute boxes are reloaded from the
        /// module.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();

            sliderLeftDelay.UpdateUIFromData();
            sliderRightDelay.UpdateUIFromData();

            //mute button
            chkLeftMute.isChecked = output.leftChMute.value;
            chkRightMute.isChecked = output.rightChMute.value;
        }

        void param_ValueChanged(object sender, EventArgs e)
        {
            // For the delay sliders nothing is written to the module here; only a LeftChDelay or
            // RightChDelay notification is sent.
            if (sender.Equals(sliderLeftDelay))
            {
                _eventBus.NotifyObeserver(new Core.OutputParamChangedArgs(
                    output.channel,
                    Core.OutputParamChangedSource.OutputPanel,
                    Core.OutputParam.LeftChDelay));
            }
            else if (sender.Equals(sliderRightDelay))
            {
                _eventBus.NotifyObeserver(new Core.OutputParamChangedArgs(
                    output.channel,
                    Core.OutputParamChangedSource.OutputPanel,
                    Core.OutputParam.RightChDelay));
            }

            //静音
            if (sender.Equals(chkLeftMute))
            {
                // The module is updated before notifying, so listeners that read the mute value
                // see the new state. A second event then lets the overall mute button recompute
                // from the panel.
                output.leftChMute.value = chkLeftMute.isChecked;
                _eventBus.NotifyObeserver(new Core.OutputParamChangedArgs(
                    output.channel,
                    Core.OutputParamChangedSource.OutputPanel,
                    Core.OutputParam.LeftChMute));

                //更新总静音按钮状态
                _eventBus.NotifyObeserver(new Core.OutputMuteChangedFromPanelArgs(output.channel));
            }
            else if (sender.Equals(chkRightMute))
            {
                output.rightChMute.value = chkRightMute.isChecked;
                _eventBus.NotifyObeserver(new Core.OutputParamChangedArgs(
                    output.channel,
                    Core.OutputParamChangedSource.OutputPanel,
                    Core.OutputParam.RightChMute));
                //更新总静音按钮状态
                _eventBus.NotifyObeserver(new Core.OutputMuteChangedFromPanelArgs(output.channel));
            }

        }

        protected override Image sliderNormalBack
        {
            get
            {
                // Reading returns the base value unchanged.
                return base.sliderNormalBack;
            }
            set
            {
                // Besides the base, the image goes to both delay sliders; subclass constructors
                // set it after InitializeComponent has created them.
                base.sliderNormalBack = value;
                sliderLeftDelay.backgroundNormal = value;
                sliderRightDelay.backgroundNormal = value;
            }
        }

        public override void UpdateDisplayLanguage()
        {
            // The texts come from localization keys and replace the designer-set captions.
            lblLeftDelay.Text = localization["panelOutput.leftChDelay"];
            lblRightDelay.Text = localization["panelOutput.rightChDelay"];

            chkLeftMute.Text = localization["panelOutput.leftChMute"];
            chkRightMute.Text = localization["panelOutput.rightChMute"];

            // Repaints the sub-panel so the new texts are drawn.
            panelDelayAndMute.Invalidate();

            base.UpdateDisplayLanguage();
        }

        #region BitWindow_Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here; the rest is left to the
            // base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderLeftDelay = new GARDENIA.UI.HSliderParam();
            this.lblLeftDelay = new GARDENIA.UI.gtLabel();
            this.lblRightDelay = new GARDENIA.UI.gtLabel();
            this.sliderRightDelay = new GARDENIA.UI.HSliderParam();
            this.chkLeftMute = new GARDENIA.UI.gtCheckBox();
            this.chkRightMute = new GARDENIA.UI.gtCheckBox();
            this.panelDelayAndMute = new GARDENIA.UI.gtPanel();
            this.panelDelayAndMute.SuspendLayout();
            this.SuspendLayout();
            // 
            // sliderLeftDelay
            // 
            this.sliderLeftDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderLeftDelay.backgroundDisabled = null;
            this.sliderLeftDelay.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderLeftDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderLeftDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderLeftDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderLeftDelay.Location = new System.Drawing.Point(87, 0);
            this.sliderLeftDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderLeftDelay.Name = "sliderLeftDelay";
            this.sliderLeftDelay.Size = new System.Drawing.Size(181, 23);
            this.sliderLeftDelay.SliderWidth = 104;
            this.sliderLeftDelay.TabIndex = 26;
            this.sliderLeftDelay.thumbCenterY = 11;
            this.sliderLeftDelay.ThumbEndX = 92;
            this.sliderLeftDelay.upperLimit = 100;
            this.sliderLeftDelay.value = 0;
            // 
            // lblLeftDelay
            // 
            this.lblLeftDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblLeftDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblLeftDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblLeftDelay.Location = new System.Drawing.Point(0, 0);
            this.lblLeftDelay.Name = "lblLeftDelay";
            this.lblLeftDelay.Size = new System.Drawing.Size(84, 23);
            this.lblLeftDelay.TabIndex = 25;
            this.lblLeftDelay.Text = "左通道延时";
            // 
            // lblRightDelay
            // 
            this.lblRightDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblRightDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblRightDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblRightDelay.Location = new System.Drawing.Point(0, 29);
            this.lblRightDelay.Name = "lblRightDelay";
            this.lblRightDelay.Size = new System.Drawing.Size(84, 23);
            this.lblRightDelay.TabIndex = 25;
            this.lblRightDelay.Text = "右通道延时";
            // 
            // sliderRightDelay
            // 
            this.sliderRightDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderRightDelay.backgroundDisabled = null;
            this.sliderRightDelay.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderRightDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderRightDelay.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRightDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRightDelay.Location = new System.Drawing.Point(87, 29);
            this.sliderRightDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderRightDelay.Name = "sliderRightDelay";
            this.sliderRightDelay.Size = new System.Drawing.Size(181, 23);
            this.sliderRightDelay.SliderWidth = 104;
            this.sliderRightDelay.TabIndex = 26;
            this.sliderRightDelay.thumbCenterY = 11;
            this.sliderRightDelay.ThumbEndX = 92;
            this.sliderRightDelay.upperLimit = 100;
            this.sliderRightDelay.value = 0;
            // 
            // chkLeftMute
            // 
            this.chkLeftMute.BackColor = System.Drawing.Color.Transparent;
            this.chkLeftMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkLeftMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkLeftMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkLeftMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
            this.chkLeftMute.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chkLeftMute.isAutoCheck = true;
            this.chkLeftMute.isChecked = false;
            this.chkLeftMute.isShowCheckedBackWhenDsiabled = true;
            this.chkLeftMute.isStretch = false;
            this.chkLeftMute.Location = new System.Drawing.Point(37, 62);
            this.chkLeftMute.Margin = new System.Windows.Forms.Padding(0);
            this.chkLeftMute.Name = "chkLeftMute";
            this.chkLeftMute.Size = new System.Drawing.Size(96, 30);
            this.chkLeftMute.TabIndex = 27;
            this.chkLeftMute.Text = "左通道静音";
            this.chkLeftMute.userGDIPaint = true;
            // 
            // chkRightMute
            // 
            this.chkRightMute.BackColor = System.Drawing.Color.Transparent;
            this.chkRightMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkRightMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkRightMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkRightMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
            this.chkRightMute.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chkRightMute.isAutoCheck = true;
            this.chkRightMute.isChecked = false;
            this.chkRightMute.isShowCheckedBackWhenDsiabled = true;
            this.chkRightMute.isStretch = true;
            this.chkRightMute.Location = new System.Drawing.Point(143, 62);
            this.chkRightMute.Margin = new System.Windows.Forms.Padding(0);
            this.chkRightMute.Name = "chkRightMute";
            this.chkRightMute.Size = new System.Drawing.Size(96, 30);
            this.chkRightMute.TabIndex = 27;
            this.chkRightMute.Text = "右通道静音";
            this.chkRightMute.userGDIPaint = true;
            // 
            // panelDelayAndMute
            // 
            this.panelDelayAndMute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.Controls.Add(this.sliderLeftDelay);
            this.panelDelayAndMute.Controls.Add(this.chkRightMute);
            this.panelDelayAndMute.Controls.Add(this.lblLeftDelay);
            this.panelDelayAndMute.Controls.Add(this.chkLeftMute);
            this.panelDelayAndMute.Controls.Add(this.lblRightDelay);
            this.panelDelayAndMute.Controls.Add(this.sliderRightDelay);
            this.panelDelayAndMute.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.ForeColor = System.Drawing.Color.LightGray;
            this.panelDelayAndMute.Location = new System.Drawing.Point(346, 204);
            this.panelDelayAndMute.Name = "panelDelayAndMute";
            this.panelDelayAndMute.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDelayAndMute.Radius = 0;
            this.panelDelayAndMute.RectColor = System.Drawing.Color.Black;
            this.panelDelayAndMute.ShowRect = false;
            this.panelDelayAndMute.Size = new System.Drawing.Size(274, 96);
            this.panelDelayAndMute.TabIndex = 28;
            this.panelDelayAndMute.title = null;
            this.panelDelayAndMute.titleHeight = 20;
            // 
            // VXOutputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelDelayAndMute);
            this.Name = "VXOutputPanel";
            this.Controls.SetChildIndex(this.mixerPanel, 0);
            this.Controls.SetChildIndex(this.limiterPanel, 0);
            this.Controls.SetChildIndex(this.panelDelayAndMute, 0);
            this.panelDelayAndMute.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Main-output variant that uses the main-output mixer and slider images and binds to the
    /// model's mainOutput.
    /// </summary>
    public class VXMainOutputPanel : VXOutputPanel
    {
        public VXMainOutputPanel()
        {
            mixerSliderBack = Properties.Resources.main_output_mixer_level_back;
            sliderNormalBack = Properties.Resources.main_output_slider_back;
        }

        public override void BindingController(MController mController_, Core.EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            // Runs after the base binding, because it reads mController.vxEffectorModel.
            BindingOutputModule(mController.vxEffectorModel.mainOutput);
        }
    }

    /// <summary>
    /// Surround-output variant: same panel with surround images, bound to surOutput.
    /// </summary>
    public class VXSurOutputPanel : VXOutputPanel
    {
        public VXSurOutputPanel()
        {
            mixerSliderBack = Properties.Resources.sur_output_mixer_level_back;
            sliderNormalBack = Properties.Resources.sur_output_slider_back;
        }

        public override void BindingController(MController mController_, Core.EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            // As in the main variant, the module can be read only after the base binding has run.
            BindingOutputModule(mController.vxEffectorModel.surOutput);
        }
    }
}
