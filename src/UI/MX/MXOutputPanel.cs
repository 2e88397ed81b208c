/*
 * Shows and edits one output module's per-channel delay, mute and EQ control mode, on top of the
 * shared output controls of MXOutputBasePanel. Subclasses set images in their constructors and
 * call BindingOutputModule from BindingController; until then output is null, so every handler and
 * update method that reads it would fail. User edits are written to the module or announced on the
 * event bus with source OutputPanel. Changes announced by the monitor panel or the navigator for
 * the same channel are read back into the controls.
 */
using System;
using System.Windows.Forms;
using GARDENIA.Effectors;
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Core;
using GARDENIA.Effectors.MX;
using System.Drawing;
using GARDENIA.Properties;

namespace GARDENIA.UI.MX
{
    public class MXOutputPanel : MXOutputBasePanel
    {
        /// <summary>
        /// The bound module, set by BindingOutputModule and read by every method below.
        /// </summary>
        GARDENIA.Effectors.MX.Modules.OutputModule output;

        public MXOutputPanel()
        {
            InitializeComponent();
            InitFont();
            // Set after InitializeComponent, so it overrides any height the base layout gave
            // outputPanel.
            outputPanel.Height = 262;
            // Handlers are attached only after InitializeComponent, so the designer's initial
            // values do not reach param_ValueChanged, which reads output and _eventBus.
            sliderLeftDelay.ValueChanged += param_ValueChanged;
            sliderRightDelay.ValueChanged += param_ValueChanged;
            chkLeftMute.CheckedChanged += param_ValueChanged;
            chkRightMute.CheckedChanged += param_ValueChanged;

            // All three mode buttons share one handler, which ignores the event from the button
            // that becomes unchecked.
            rdoLinkage.CheckedChanged += eqControlMode_ValueChanged;
            rdoLeftCh.CheckedChanged += eqControlMode_ValueChanged;
            rdoRightCh.CheckedChanged += eqControlMode_ValueChanged;
            
        }

        protected override void InitFont()
        {
            base.InitFont();
            lblLeftDelay.Font = FontHelper.CreateFont10();
            lblRightDelay.Font = FontHelper.CreateFont10();
            chkLeftMute.Font = FontHelper.CreateFont10();
            chkRightMute.Font = FontHelper.CreateFont10();
        }
        

        /// <summary>
        /// output is stored before the base binding and the refreshes below, since
        /// UpdateEQControlMode and the mute lines read it. Both delay sliders receive
        /// OutputBaseModule's shared label and text-to-index delegates.
        /// </summary>
        protected void BindingOutputModule(OutputModule output_)
        {
            output = output_;
            BindingOutputBaseModule(output);
            sliderLeftDelay.Binding(output.leftChDelay, 
                new GetLabelDelegate(OutputBaseModule.GetDelayLabel),
                new CalcIndexFromEditTextDelegate(OutputBaseModule.CalcDelayIndexFromText));
            sliderRightDelay.Binding(output.rightChDelay, 
                new GetLabelDelegate(OutputBaseModule.GetDelayLabel), 
                new CalcIndexFromEditTextDelegate(OutputBaseModule.CalcDelayIndexFromText));
            chkLeftMute.isChecked = output.leftChMute.value;
            chkRightMute.isChecked = output.rightChMute.value;
            UpdateEQControlMode();

            cmbHpfType.DropDownBtnColor = output.themeColor;
            cmbLpfType.DropDownBtnColor = output.themeColor;
            // The handler is registered only if _eventBus is already set when binding runs;
            // otherwise changes from the monitor panel and the navigator are not received.
            if (_eventBus != null)
            {
                _eventBus.RegisterHandler(EventBusHandler);
            }
        }

        /// <summary>
        /// Setter-only hooks for subclasses: only the Linkage button's images differ per subclass,
        /// while the Left and Right images stay as InitializeComponent set them.
        /// </summary>
        protected virtual System.Drawing.Image eqcmLinkageSliderHover
        {
            set
            {
                rdoLinkage.backHover = value;
            }
        }

        protected virtual System.Drawing.Image eqcmLinkageSliderChecked
        {
            set
            {
                rdoLinkage.backChecked = value;
            }
        }
        /// <summary>
        /// Marks the button that matches output.eqMode through isCheckInit rather than isChecked;
        /// any other mode value leaves all three buttons as they are.
        /// </summary>
        public void UpdateEQControlMode()
        {
            switch (output.eqMode)
            {
                case EQControlMode.Linkage:
                    rdoLinkage.isCheckInit = true;
                    break;
                case EQControlMode.Left:
                    rdoLeftCh.isCheckInit = true;
                    break;
                case EQControlMode.Right:
                    rdoRightCh.isCheckInit = true;
                    break;
                default:
                    break;
            }
        }

        void EventBusHandler(Object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputParamChanged:
                    OutputParamChangedArgs params_ = e as OutputParamChangedArgs;
                    if (params_ == null) return;
                    // Only monitor-panel changes for this channel are applied; notices this panel
                    // publishes carry source OutputPanel and are skipped here.
                    if (params_.channel != output.channel || params_.source != OutputParamChangedSource.MonitorPanel)
                    {
                        break;
                    }
                    UpdateOutputParamUI(params_.param);
                    break;
                case EventType.OutputMuteChangedFromNavigator:
                    OutputMuteChangedFromNavigatorArgs muteChanged = e as OutputMuteChangedFromNavigatorArgs;
                    if (muteChanged == null) return;
                    if (muteChanged.channel != output.channel) break;
                    UpdateMuteBtns();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Refreshes only the control for the named parameter; Delay and any other value change
        /// nothing.
        /// </summary>
        void UpdateOutputParamUI(OutputParam param)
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
                    chkLeftMute.isChecked = output.leftChMute.value;
                    break;
                case OutputParam.RightChMute:
                    chkRightMute.isChecked = output.rightChMute.value;
                    break;
                case OutputParam.Delay:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Both buttons are reread from the model because the navigator event is matched by channel
        /// only.
        /// </summary>
        void UpdateMuteBtns()
        {
            chkLeftMute.isChecked = output.leftChMute.value;
            chkRightMute.isChecked = output.rightChMute.value;
        }


        /// <summary>
        /// The base refresh runs first, then the controls this class adds, ending with the mode
        /// buttons synced to output.eqMode.
        /// </summary>
        public override void UpdateUIFromData()
        {

            base.UpdateUIFromData();
            sliderLeftDelay.UpdateUIFromData();
            sliderRightDelay.UpdateUIFromData();
            chkLeftMute.isChecked = output.leftChMute.value;
            chkRightMute.isChecked = output.rightChMute.value;
            UpdateEQControlMode();
        }

        /// <summary>
        /// The mode is stored on output first, and the bypass indicator, EQ adjuster list and
        /// frequency-response graph are refreshed afterwards. For example, checking rdoLeftCh sets
        /// eqMode to Left, copies eqGroup.isBypass to the indicator, then reinitialises the
        /// adjusters and the graph.
        /// </summary>
        private void eqControlMode_ValueChanged(object sender, EventArgs e)
        {
            gtRadioButton rdo = sender as gtRadioButton;
            if (!rdo.isChecked) return;
            if (rdo.Equals(rdoLinkage))
            {
                output.eqMode = EQControlMode.Linkage;
            }
            else if(rdo.Equals(rdoLeftCh))
            {
                output.eqMode = EQControlMode.Left;
            }
            else if (rdo.Equals(rdoRightCh))
            {
                output.eqMode = EQControlMode.Right;
            }
            eqResetAndByPassPanel.isPass = output.eqGroup.isBypass;

            eqPanel.InitEqAdjusterList();
            output.UpdateFreqRespAndInitGraphic();
        }

        /// <summary>
        /// Delay sliders only publish a notice here; the mute buttons first copy their state into
        /// the module. Each mute toggle sends two notices: OutputParamChanged with source
        /// OutputPanel, then OutputMuteChangedFromPanel for the channel.
        /// </summary>
        void param_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(sliderLeftDelay))
            {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.LeftChDelay));
            }
            else if (sender.Equals(sliderRightDelay))
            {
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.RightChDelay));
            }
            if (sender.Equals(chkLeftMute))
            {
                output.leftChMute.value = chkLeftMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.LeftChMute));
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.channel));
            }
            else if (sender.Equals(chkRightMute))
            {
                output.rightChMute.value = chkRightMute.isChecked;
                _eventBus.NotifyObeserver(new OutputParamChangedArgs(output.channel, OutputParamChangedSource.OutputPanel, OutputParam.RightChMute));
                _eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.channel));
            }
        }

        /// <summary>
        /// Setting the normal background also reskins both delay sliders, which subclasses do from
        /// their constructors.
        /// </summary>
        protected override System.Drawing.Image sliderNormalBack
        {
            get
            {
                return base.sliderNormalBack;
            }
            set
            {
                base.sliderNormalBack = value;
                sliderLeftDelay.backgroundNormal = value;
                sliderRightDelay.backgroundNormal = value;
            }
        }


        /// <summary>
        /// panelDelayAndMute is invalidated so it repaints after the label texts change; the base
        /// panel then updates its own labels.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            lblLeftDelay.Text = PanelBase.localization["panelOutput.leftChDelay"];
            lblRightDelay.Text = PanelBase.localization["panelOutput.rightChDelay"];
            chkLeftMute.Text = PanelBase.localization["panelOutput.leftChMute"];
            chkRightMute.Text = PanelBase.localization["panelOutput.rightChMute"];
            rdoLinkage.Text = PanelBase.localization["panelOutput.linkage"];
            rdoLeftCh.Text = PanelBase.localization["panelOutput.leftCh"];
            rdoRightCh.Text = PanelBase.localization["panelOutput.rightCh"];
            panelDelayAndMute.Invalidate();

            base.UpdateDisplayLanguage();
        }

        /// <summary>
        /// Disposes the designer components only on explicit disposal, then lets the base release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.rdoLinkage = new GARDENIA.UI.gtRadioButton();
            this.rdoRightCh = new GARDENIA.UI.gtRadioButton();
            this.rdoLeftCh = new GARDENIA.UI.gtRadioButton();
            this.outputPanel.SuspendLayout();
            this.panelDelayAndMute.SuspendLayout();
            this.SuspendLayout();
            // 
            // mixerPanel
            // 
            this.mixerPanel.Size = new System.Drawing.Size(331, 130);
            // 
            // outputPanel
            // 
            this.outputPanel.Controls.Add(this.panelDelayAndMute);
            this.outputPanel.Controls.SetChildIndex(this.sliderHpfQ, 0);
            this.outputPanel.Controls.SetChildIndex(this.sliderLpfFreq, 0);
            this.outputPanel.Controls.SetChildIndex(this.sliderLpfQ, 0);
            this.outputPanel.Controls.SetChildIndex(this.panelDelayAndMute, 0);
            this.outputPanel.Controls.SetChildIndex(this.cmbHpfType, 0);
            this.outputPanel.Controls.SetChildIndex(this.sliderHpfFreq, 0);
            this.outputPanel.Controls.SetChildIndex(this.cmbLpfType, 0);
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
            this.lblRightDelay.Location = new System.Drawing.Point(0, 26);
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
            this.sliderRightDelay.Location = new System.Drawing.Point(87, 26);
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
            this.chkLeftMute.Location = new System.Drawing.Point(37, 52);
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
            this.chkRightMute.Location = new System.Drawing.Point(143, 52);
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
            this.panelDelayAndMute.Location = new System.Drawing.Point(5, 172);
            this.panelDelayAndMute.Name = "panelDelayAndMute";
            this.panelDelayAndMute.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDelayAndMute.Radius = 0;
            this.panelDelayAndMute.RectColor = System.Drawing.Color.Black;
            this.panelDelayAndMute.ShowRect = false;
            this.panelDelayAndMute.Size = new System.Drawing.Size(274, 85);
            this.panelDelayAndMute.TabIndex = 28;
            this.panelDelayAndMute.title = null;
            this.panelDelayAndMute.titleHeight = 20;
            // 
            // rdoLinkage
            // 
            this.rdoLinkage.backChecked = global::GARDENIA.Properties.Resources.rdo_main_output_eqcm_linkage_pressed;
            this.rdoLinkage.BackColor = System.Drawing.Color.Transparent;
            this.rdoLinkage.backDisabled = global::GARDENIA.Properties.Resources.rdo_output_eqcm_normal;
            this.rdoLinkage.backHover = global::GARDENIA.Properties.Resources.rdo_main_output_eqcm_linkage_hover;
            this.rdoLinkage.backNormal = global::GARDENIA.Properties.Resources.rdo_output_eqcm_normal;
            this.rdoLinkage.ForeColor = System.Drawing.Color.LightGray;
            this.rdoLinkage.isAutoCheck = true;
            this.rdoLinkage.isChecked = false;
            this.rdoLinkage.isCheckInit = false;
            this.rdoLinkage.isShowCheckedBackWhenDsiabled = true;
            this.rdoLinkage.isStretch = false;
            this.rdoLinkage.Location = new System.Drawing.Point(522, 276);
            this.rdoLinkage.Name = "rdoLinkage";
            this.rdoLinkage.Size = new System.Drawing.Size(53, 27);
            this.rdoLinkage.TabIndex = 29;
            this.rdoLinkage.Text = "联调";
            this.rdoLinkage.userGDIPaint = false;
            // 
            // rdoRightCh
            // 
            this.rdoRightCh.backChecked = global::GARDENIA.Properties.Resources.rdo_output_eqcm_right_pressed;
            this.rdoRightCh.BackColor = System.Drawing.Color.Transparent;
            this.rdoRightCh.backDisabled = global::GARDENIA.Properties.Resources.rdo_output_eqcm_normal;
            this.rdoRightCh.backHover = global::GARDENIA.Properties.Resources.rdo_output_eqcm_right_hover;
            this.rdoRightCh.backNormal = global::GARDENIA.Properties.Resources.rdo_output_eqcm_normal;
            this.rdoRightCh.ForeColor = System.Drawing.Color.LightGray;
            this.rdoRightCh.isAutoCheck = true;
            this.rdoRightCh.isChecked = false;
            this.rdoRightCh.isCheckInit = false;
            this.rdoRightCh.isShowCheckedBackWhenDsiabled = true;
            this.rdoRightCh.isStretch = false;
            this.rdoRightCh.Location = new System.Drawing.Point(457, 276);
            this.rdoRightCh.Name = "rdoRightCh";
            this.rdoRightCh.Size = new System.Drawing.Size(53, 27);
            this.rdoRightCh.TabIndex = 30;
            this.rdoRightCh.Text = "右";
            this.rdoRightCh.userGDIPaint = false;
            // 
            // rdoLeftCh
            // 
            this.rdoLeftCh.backChecked = global::GARDENIA.Properties.Resources.rdo_output_eqcm_left_pressed;
            this.rdoLeftCh.BackColor = System.Drawing.Color.Transparent;
            this.rdoLeftCh.backDisabled = global::GARDENIA.Properties.Resources.rdo_output_eqcm_normal;
            this.rdoLeftCh.backHover = global::GARDENIA.Properties.Resources.rdo_output_eqcm_left_hover;
            this.rdoLeftCh.backNormal = global::GARDENIA.Properties.Resources.rdo_output_eqcm_normal;
            this.rdoLeftCh.ForeColor = System.Drawing.Color.LightGray;
            this.rdoLeftCh.isAutoCheck = true;
            this.rdoLeftCh.isChecked = false;
            this.rdoLeftCh.isCheckInit = false;
            this.rdoLeftCh.isShowCheckedBackWhenDsiabled = true;
            this.rdoLeftCh.isStretch = false;
            this.rdoLeftCh.Location = new System.Drawing.Point(392, 276);
            this.rdoLeftCh.Name = "rdoLeftCh";
            this.rdoLeftCh.Size = new System.Drawing.Size(53, 27);
            this.rdoLeftCh.TabIndex = 31;
            this.rdoLeftCh.Text = "左";
            this.rdoLeftCh.userGDIPaint = false;
            // 
            // MXOutputPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rdoLinkage);
            this.Controls.Add(this.rdoRightCh);
            this.Controls.Add(this.rdoLeftCh);
            this.Name = "MXOutputPanel";
            this.Controls.SetChildIndex(this.workModePanel, 0);
            this.Controls.SetChildIndex(this.eqResetAndByPassPanel, 0);
            this.Controls.SetChildIndex(this.outputPanel, 0);
            this.Controls.SetChildIndex(this.mixerPanel, 0);
            this.Controls.SetChildIndex(this.compressorPanel, 0);
            this.Controls.SetChildIndex(this.rdoLeftCh, 0);
            this.Controls.SetChildIndex(this.rdoRightCh, 0);
            this.Controls.SetChildIndex(this.rdoLinkage, 0);
            this.outputPanel.ResumeLayout(false);
            this.panelDelayAndMute.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Protected so subclasses can reach them; BindingOutputModule binds them to the module's
        /// leftChDelay and rightChDelay.
        /// </summary>
        protected GARDENIA.UI.HSliderParam sliderLeftDelay;
        private GARDENIA.UI.gtLabel lblLeftDelay;
        private GARDENIA.UI.gtLabel lblRightDelay;
        protected GARDENIA.UI.HSliderParam sliderRightDelay;
        private GARDENIA.UI.gtCheckBox chkLeftMute;
        private GARDENIA.UI.gtCheckBox chkRightMute;
        private System.ComponentModel.IContainer components;
        private GARDENIA.UI.gtPanel panelDelayAndMute;
        private GARDENIA.UI.gtRadioButton rdoRightCh;
        private GARDENIA.UI.gtRadioButton rdoLeftCh;
        private GARDENIA.UI.gtRadioButton rdoLinkage;
    }
}
