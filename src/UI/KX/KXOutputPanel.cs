/*
 * Shows and edits the delay, phase and mute of the left and right channels of one stereo output
 * module, beside the controls inherited from the base panel. A subclass calls BindingOutputModule
 * once, after binding the controller. That call stores the module, binds the delay sliders, loads
 * the checkboxes from the model and registers on the event bus. User edits pass through
 * param_ValueChanged, which writes phase and mute into the module and broadcasts
 * OutputParamChangedArgs tagged OutputPanel. Changes from the monitor panel or the navigator for
 * the same channel come back through EventBusHandler, which refreshes only the affected controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Properties;
using GARDENIA.UI.Common;

namespace GARDENIA.UI.KX
{
    /// <summary>
    /// KX输出面板。
    /// </summary>
    public class KXOutputPanel : KXOutputBasePanel
    {
        /// <summary>
        /// This is null until BindingOutputModule runs. The handlers and update methods below
        /// dereference it without a check.
        /// </summary>
        private StereoOutputModule output;

        /// <summary>
        /// Right-click menu for the channel delay unit. It is created in the constructor with
        /// components and given the event bus in BindingOutputModule.
        /// </summary>
        private PopMenuChannelDelayUint popMenuChannelDelayUint;
        #region VS Designer
        
        private System.ComponentModel.IContainer components = null;
        protected HSliderParam sliderLeftDelay;
        private gtLabel lblLeftDelay;
        private gtLabel lblRightDelay;
        protected HSliderParam sliderRightDelay;
        private gtCheckBox chkLeftMute;
        private gtCheckBox chkRightMute;
        private gtPanel panelDelayAndMute;
        private gtCheckBox chkRightPhase;
        private gtCheckBox chkLeftPhase;
        
        #endregion

        /// <summary>
        /// Handlers are attached after InitializeComponent. Because of that, the designer's initial
        /// slider and checkbox values raise no change notifications.
        /// </summary>
        public KXOutputPanel()
        {
            InitializeComponent();
            InitFont();
            this.sliderLeftDelay.ValueChanged += this.param_ValueChanged;
            this.sliderRightDelay.ValueChanged += this.param_ValueChanged;
            this.chkLeftPhase.CheckedChanged += this.param_ValueChanged;
            this.chkRightPhase.CheckedChanged += this.param_ValueChanged;
            this.chkLeftMute.CheckedChanged += this.param_ValueChanged;
            this.chkRightMute.CheckedChanged += this.param_ValueChanged;
            // components is created here, not in InitializeComponent. It is passed to the popup
            // menu and disposed in Dispose.
            components = new System.ComponentModel.Container();    // 右键菜单

            this.popMenuChannelDelayUint = new PopMenuChannelDelayUint(components);
        }

        protected override void InitFont()
        {
            base.InitFont();
            lblLeftDelay.Font = FontHelper.CreateFont10();
            lblRightDelay.Font = FontHelper.CreateFont10();
            chkLeftPhase.Font = FontHelper.CreateFont10();
            chkRightPhase.Font = FontHelper.CreateFont10();
            chkLeftMute.Font = FontHelper.CreateFont10();
            chkRightMute.Font = FontHelper.CreateFont10();
        }
        /// <summary>
        /// Stores the module, then binds the inherited controls before the delay sliders. Each
        /// delay slider receives the module's delay parameter together with the label provider's
        /// formatter and its text-to-index function.
        /// </summary>
        protected void BindingOutputModule(StereoOutputModule output_)
        {
            this.output = output_;
            BindingOutputBaseModule(output);
            sliderLeftDelay.Binding(output.leftChannel.delay, OutputBaseModule.channelDelayParamLabelProvider.GetDelayLabel, OutputBaseModule.channelDelayParamLabelProvider.CalcDelayIndexFromText);
            sliderRightDelay.Binding(output.rightChannel.delay, OutputBaseModule.channelDelayParamLabelProvider.GetDelayLabel, OutputBaseModule.channelDelayParamLabelProvider.CalcDelayIndexFromText);
            // The phase checkboxes show the inverse of the stored flag: phase.value true leaves a
            // box unchecked and false checks it. param_ValueChanged writes back the same
            // inversion.
            chkLeftPhase.isChecked = !output.leftChannel.phase.value;
            chkRightPhase.isChecked = !output.rightChannel.phase.value;
            chkLeftMute.isChecked = output.leftChannel.mute.value;
            chkRightMute.isChecked = output.rightChannel.mute.value;
            UpdateLeftChPhaseText();
            UpdateRightChPhaseText();
            // update current diagram's theme color
            cmbHpfType.DropDownBtnColor = output.themeColor;
            cmbLpfType.DropDownBtnColor = output.themeColor;
            this.popMenuChannelDelayUint.BindingEventBus(_eventBus);
            // With no bus set, registration is skipped, so bus events will not refresh this panel.
            if (_eventBus != null)
            {
                _eventBus.RegisterHandler(EventBusHandler);
            }
        }

        /// <summary>
        /// Only events for this panel's output channel are handled. A parameter change must also
        /// come from MonitorPanel, so the events this panel sends itself with source OutputPanel
        /// are not applied back to it.
        /// </summary>
        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputParamChanged:
                    // If the args object does not match the event type, the event is ignored
                    // rather than thrown.
                    var outputParamChangedArgs = e as OutputParamChangedArgs;
                    if (outputParamChangedArgs == null)
                    {
                        break;
                    }
                    if (outputParamChangedArgs.channel == output.outputChannelType &&
                        outputParamChangedArgs.source == OutputParamChangedSource.MonitorPanel)
                    {
                        UpdateOutputParamUI(outputParamChangedArgs.param);
                    }
                    break;
                case EventType.OutputMuteChangedFromNavigator:
                    var outputMuteChangedFromNavigatorArgs = e as OutputMuteChangedFromNavigatorArgs;
                    if (outputMuteChangedFromNavigatorArgs == null)
                    {
                        break;
                    }
                    // The navigator event does not say which side changed, so both mute buttons
                    // are reread from the model.
                    if (outputMuteChangedFromNavigatorArgs.channel == output.outputChannelType)
                    {
                        UpdateMuteBtns();
                    }
                    break;
                // A delay unit change carries no channel, so every panel redraws both of its delay
                // sliders.
                case EventType.ChannelDelayUnitChanged:
                    sliderLeftDelay.UpdateUIFromData();
                    sliderRightDelay.UpdateUIFromData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Refreshes only the control named by param from the current model value. The phase cases
        /// also rebuild the label text, because that text shows the phase.
        /// </summary>
        private void UpdateOutputParamUI(OutputParam param)
        {
            switch (param)
            {
                case OutputParam.LeftChDelay:
                    sliderLeftDelay.UpdateUIFromData();
                    break;
                case OutputParam.RightChDelay:
                    sliderRightDelay.UpdateUIFromData();
                    break;
                case OutputParam.LeftChMute:
                    chkLeftMute.isChecked = output.leftChannel.mute.value;
                    break;
                case OutputParam.RightChMute:
                    chkRightMute.isChecked = output.rightChannel.mute.value;
                    break;
                case OutputParam.LeftChPhase:
                    chkLeftPhase.isChecked = !output.leftChannel.phase.value;
                    UpdateLeftChPhaseText();
                    break;
                case OutputParam.RightChPhase:
                    chkRightPhase.isChecked = !output.rightChannel.phase.value;
                    UpdateRightChPhaseText();
                    break;
                default:
                    break;
            }
        }

        private void UpdateMuteBtns()
        {
            chkLeftMute.isChecked = output.leftChannel.mute.value;
            chkRightMute.isChecked = output.rightChannel.mute.value;
        }
        /// <summary>
        /// 从数据模型中更新UI状态，例如加载新配置档案
        /// </summary>
        public override void UpdateUIFromData()
        {
            // Full resync after the model changes as a whole. The base controls go first, then the
            // delay sliders, then the mute boxes, then the phase boxes with the same inversion
            // used in binding.
            base.UpdateUIFromData();
            sliderLeftDelay.UpdateUIFromData();
            sliderRightDelay.UpdateUIFromData();
            chkLeftMute.isChecked = output.leftChannel.mute.value;
            chkRightMute.isChecked = output.rightChannel.mute.value;
            chkLeftPhase.isChecked = !output.leftChannel.phase.value;
            chkRightPhase.isChecked = !output.rightChannel.phase.value;
            UpdateLeftChPhaseText();
            UpdateRightChPhaseText();
        }

        /// <summary>
        /// One handler for all six controls, dispatched by sender. For the delay sliders it only
        /// broadcasts; it writes nothing into the model. For phase and mute it writes the model
        /// first and then notifies, so listeners read the new value.
        /// </summary>
        private void param_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(sliderLeftDelay))
            {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.LeftChDelay));
                return;
            }
            if (sender.Equals(sliderRightDelay))
            {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.RightChDelay));
                return;
            }
            if (sender.Equals(chkLeftPhase))
            {
                // Example: checking the left phase box sets phase.value to false. The text is
                // rebuilt from that new value before the event goes out.
                output.leftChannel.phase.value = !chkLeftPhase.isChecked;
                UpdateLeftChPhaseText();
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.LeftChPhase));
                return;
            }
            if (sender.Equals(chkRightPhase))
            {
                output.rightChannel.phase.value = !chkRightPhase.isChecked;
                UpdateRightChPhaseText();
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.RightChPhase));
                return;
            }
            if (sender.Equals(chkLeftMute))
            {
                output.leftChannel.mute.value = chkLeftMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.LeftChMute));
                // Mute changes send a second event, OutputMuteChangedFromPanelArgs, after the
                // generic parameter event.
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.outputChannelType));
                return;
            }
            if (sender.Equals(chkRightMute))
            {
                output.rightChannel.mute.value = chkRightMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.OutputPanel, OutputParam.RightChMute));
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.outputChannelType));
                return;
            }
        }

        #region 样式
        /// <summary>样式属性 - 混音电平滑块底座背景图片。
        /// 样式属性必须同时具有LocalizableAttribute特性和ReadonlyAttribute特性。
        /// </summary>
        [LocalizableAttribute(true)]
        [ReadOnly(true)]
        protected override Image sliderNormalBack
        {
            get
            {
                return base.sliderNormalBack;
            }
            // Setting the image here also pushes it to both delay sliders. The subclass
            // constructors rely on this to replace the designer's default slider background.
            set
            {
                base.sliderNormalBack = value;
                sliderLeftDelay.backgroundNormal = value;
                sliderRightDelay.backgroundNormal = value;
            }
        }

        #endregion

        #region 语言
        /// <summary>
        /// The label is the localized prefix followed by Utils.PhaseToStr of the stored flag, and
        /// then UpdateDisplay is called on the checkbox.
        /// </summary>
        private void UpdateLeftChPhaseText()
        {
            chkLeftPhase.Text = string.Format("{0} {1}", localization["panelOutput.leftChPhase"], Utils.PhaseToStr(output.leftChannel.phase.value));
            chkLeftPhase.UpdateDisplay();
        }
        private void UpdateRightChPhaseText()  {
            chkRightPhase.Text = string.Format("{0} {1}", localization["panelOutput.rightChPhase"], Utils.PhaseToStr(output.rightChannel.phase.value));
            chkRightPhase.UpdateDisplay();
        }
        
        /// <summary>
        /// 界面语言改变时调用此方法。
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            // The phase texts are rebuilt here rather than looked up, because they join the
            // translated prefix to the current phase. The group panel is invalidated so it
            // repaints, and the base call runs last.
            this.lblLeftDelay.Text = localization["panelOutput.leftChDelay"];
            this.lblRightDelay.Text = localization["panelOutput.rightChDelay"];
            this.chkLeftMute.Text = localization["panelOutput.leftChMute"];
            this.chkRightMute.Text = localization["panelOutput.rightChMute"];

            UpdateLeftChPhaseText();
            UpdateRightChPhaseText();
            this.panelDelayAndMute.Invalidate();
            base.UpdateDisplayLanguage();

        }
        #endregion

        /// <summary>
        /// InitializeComponent wires this to the group panel, both delay labels and both delay
        /// sliders, but not to the checkboxes. Right-clicking any of the wired controls opens the
        /// delay unit menu.
        /// </summary>
        private void panelDelayAndMute_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.popMenuChannelDelayUint.Show();
            }
        }
        #region 释放资源
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes components, the container passed to the popup menu, and then runs the base
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }            
            base.Dispose(disposing);
        }
        #endregion

        #region VS Designer generated code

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
            this.chkRightPhase = new GARDENIA.UI.gtCheckBox();
            this.chkLeftPhase = new GARDENIA.UI.gtCheckBox();
            this.panelDelayAndMute.SuspendLayout();
            this.SuspendLayout();
            // 
            // sliderLeftDelay
            // 
            this.sliderLeftDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderLeftDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderLeftDelay.backgroundDisabled = null;
            this.sliderLeftDelay.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderLeftDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderLeftDelay.Font = new Font(new System.Drawing.FontFamily("Segoe UI"), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderLeftDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderLeftDelay.Location = new System.Drawing.Point(79, 16);
            this.sliderLeftDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderLeftDelay.Name = "sliderLeftDelay";
            this.sliderLeftDelay.Size = new System.Drawing.Size(189, 23);
            this.sliderLeftDelay.SliderWidth = 104;
            this.sliderLeftDelay.TabIndex = 26;
            this.sliderLeftDelay.thumbCenterY = 11;
            this.sliderLeftDelay.ThumbEndX = 92;
            this.sliderLeftDelay.upperLimit = 100;
            this.sliderLeftDelay.value = 0;
            sliderLeftDelay.MouseUp += panelDelayAndMute_MouseUp;
            // 
            // lblLeftDelay
            // 
            this.lblLeftDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblLeftDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLeftDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblLeftDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblLeftDelay.Location = new System.Drawing.Point(1, 16);
            this.lblLeftDelay.Name = "lblLeftDelay";
            this.lblLeftDelay.Size = new System.Drawing.Size(76, 23);
            this.lblLeftDelay.TabIndex = 25;
            this.lblLeftDelay.Text = "左通道延时";
            this.lblLeftDelay.MouseUp += panelDelayAndMute_MouseUp;
            // 
            // lblRightDelay
            // 
            this.lblRightDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblRightDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRightDelay.BackColor = System.Drawing.Color.Transparent;
            this.lblRightDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblRightDelay.Location = new System.Drawing.Point(1, 45);
            this.lblRightDelay.Name = "lblRightDelay";
            this.lblRightDelay.Size = new System.Drawing.Size(76, 23);
            this.lblRightDelay.TabIndex = 25;
            this.lblRightDelay.Text = "右通道延时";
            this.lblRightDelay.MouseUp += panelDelayAndMute_MouseUp;
            // 
            // sliderRightDelay
            // 
            this.sliderRightDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderRightDelay.BackColor = System.Drawing.Color.Transparent;
            this.sliderRightDelay.backgroundDisabled = null;
            this.sliderRightDelay.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderRightDelay.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderRightDelay.Font = new Font(new System.Drawing.FontFamily("Segoe UI"), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRightDelay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRightDelay.Location = new System.Drawing.Point(79, 45);
            this.sliderRightDelay.Margin = new System.Windows.Forms.Padding(0);
            this.sliderRightDelay.Name = "sliderRightDelay";
            this.sliderRightDelay.Size = new System.Drawing.Size(189, 23);
            this.sliderRightDelay.SliderWidth = 104;
            this.sliderRightDelay.TabIndex = 26;
            this.sliderRightDelay.thumbCenterY = 11;
            this.sliderRightDelay.ThumbEndX = 92;
            this.sliderRightDelay.upperLimit = 100;
            this.sliderRightDelay.value = 0;
            sliderRightDelay.MouseUp += panelDelayAndMute_MouseUp;
            // 
            // chkLeftMute
            // 
            this.chkLeftMute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.chkLeftMute.Location = new System.Drawing.Point(37, 114);
            this.chkLeftMute.Margin = new System.Windows.Forms.Padding(0);
            this.chkLeftMute.Name = "chkLeftMute";
            this.chkLeftMute.Size = new System.Drawing.Size(96, 30);
            this.chkLeftMute.TabIndex = 27;
            this.chkLeftMute.Text = "左通道静音";
            this.chkLeftMute.userGDIPaint = true;
            // 
            // chkRightMute
            // 
            this.chkRightMute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.chkRightMute.Location = new System.Drawing.Point(143, 114);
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
            this.panelDelayAndMute.Controls.Add(this.chkRightPhase);
            this.panelDelayAndMute.Controls.Add(this.chkLeftPhase);
            this.panelDelayAndMute.Controls.Add(this.sliderLeftDelay);
            this.panelDelayAndMute.Controls.Add(this.chkRightMute);
            this.panelDelayAndMute.Controls.Add(this.lblLeftDelay);
            this.panelDelayAndMute.Controls.Add(this.chkLeftMute);
            this.panelDelayAndMute.Controls.Add(this.lblRightDelay);
            this.panelDelayAndMute.Controls.Add(this.sliderRightDelay);
            this.panelDelayAndMute.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDelayAndMute.ForeColor = System.Drawing.Color.LightGray;
            this.panelDelayAndMute.Location = new System.Drawing.Point(346, 152);
            this.panelDelayAndMute.Name = "panelDelayAndMute";
            this.panelDelayAndMute.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDelayAndMute.Radius = 0;
            this.panelDelayAndMute.RectColor = System.Drawing.Color.Black;
            this.panelDelayAndMute.ShowRect = false;
            this.panelDelayAndMute.Size = new System.Drawing.Size(274, 148);
            this.panelDelayAndMute.TabIndex = 28;
            this.panelDelayAndMute.title = null;
            this.panelDelayAndMute.titleHeight = 20;
            this.panelDelayAndMute.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDelayAndMute_MouseUp);
            // 
            // chkRightPhase
            // 
            this.chkRightPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRightPhase.BackColor = System.Drawing.Color.Transparent;
            this.chkRightPhase.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkRightPhase.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkRightPhase.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkRightPhase.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
            this.chkRightPhase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chkRightPhase.isAutoCheck = true;
            this.chkRightPhase.isChecked = false;
            this.chkRightPhase.isShowCheckedBackWhenDsiabled = true;
            this.chkRightPhase.isStretch = true;
            this.chkRightPhase.Location = new System.Drawing.Point(143, 80);
            this.chkRightPhase.Margin = new System.Windows.Forms.Padding(0);
            this.chkRightPhase.Name = "chkRightPhase";
            this.chkRightPhase.Size = new System.Drawing.Size(96, 30);
            this.chkRightPhase.TabIndex = 28;
            this.chkRightPhase.Text = "右通道相位 -";
            this.chkRightPhase.userGDIPaint = true;
            // 
            // chkLeftPhase
            // 
            this.chkLeftPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLeftPhase.BackColor = System.Drawing.Color.Transparent;
            this.chkLeftPhase.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
            this.chkLeftPhase.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
            this.chkLeftPhase.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
            this.chkLeftPhase.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
            this.chkLeftPhase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chkLeftPhase.isAutoCheck = true;
            this.chkLeftPhase.isChecked = false;
            this.chkLeftPhase.isShowCheckedBackWhenDsiabled = true;
            this.chkLeftPhase.isStretch = true;
            this.chkLeftPhase.Location = new System.Drawing.Point(37, 80);
            this.chkLeftPhase.Margin = new System.Windows.Forms.Padding(0);
            this.chkLeftPhase.Name = "chkLeftPhase";
            this.chkLeftPhase.Size = new System.Drawing.Size(96, 30);
            this.chkLeftPhase.TabIndex = 29;
            this.chkLeftPhase.Text = "左通道相位 +";
            this.chkLeftPhase.userGDIPaint = true;
            // 
            // KXOutputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelDelayAndMute);
            this.Name = "KXOutputPanel";
            this.Controls.SetChildIndex(this.mixerPanel, 0);
            this.Controls.SetChildIndex(this.limiterPanel, 0);
            this.Controls.SetChildIndex(this.panelDelayAndMute, 0);
            this.panelDelayAndMute.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }

}
