/*
 * Hosts the editing controls for one VX output channel and keeps them in step with an
 * OutputBaseModule, in both directions. BindingOutputBaseModule must run first: it stores the
 * module, binds the mixer, limiter, Q sliders, combo boxes and work-mode subpanels to it and to
 * the shared event bus, and only then attaches the combo-box handlers. User edits are written into
 * the module's hpf/lpf parameters and sent on through UpdateXPFromControlPanel. Changes coming
 * from the module arrive through XPFChanged and UpdateUIFromData, which detach the combo handlers
 * while they set indices so the refresh is not written back.
 */
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.VX
{
    public class VXOutputBasePanel : PanelBase
    {
        #region variables

        /// <summary>
        /// Stays null until BindingOutputBaseModule runs; the Q slider handlers return early while
        /// it is null.
        /// </summary>
        OutputBaseModule outputBase;
        Image _sliderNormalBack;

        #endregion

        #region components

        System.ComponentModel.IContainer components;
        EQGroupPanel eqGroupPanel;
        gtLabel labelLpfFreq;
        gtLabel labelHpfFreq;
        protected HSliderParam sliderLpfFreq;
        protected HSliderParam sliderHpfFreq;
        protected VXLimiterPanel limiterPanel;
        protected HSliderParam sliderLpfQ;
        gtLabel labelLpfQ;
        protected HSliderParam sliderHpfQ;
        gtLabel labelHpfQ;
        gtLabel labelLpfMode;
        gtLabel labelHpfMode;
        WorkModePanel workModePanel;
        EQResetAndByPassPanel eqResetAndByPassPanel;
        protected gtComboBox cmbLpfType;
        protected gtComboBox cmbHpfType;
        gtPanel gtPanel1;

        protected VXMixerPanel mixerPanel;

        #endregion

        #region properties
        protected virtual Image mixerSliderBack { set { mixerPanel.backgroundNormal = value; } }
        /// <summary>
        /// The setter pushes one image to the limiter and all four filter sliders; the getter
        /// returns only the stored copy, not what the controls currently hold.
        /// </summary>
        protected virtual Image sliderNormalBack
        {
            get { return _sliderNormalBack; }
            set { _sliderNormalBack = value; limiterPanel.sliderNormalBack = value; sliderHpfFreq.backgroundNormal = value; sliderHpfQ.backgroundNormal = value; sliderLpfFreq.backgroundNormal = value; sliderLpfQ.backgroundNormal = value; }
        }
        #endregion

        public VXOutputBasePanel()
        {
            InitializeComponent();

            // The frequency sliders go to the base-class setup, while the Q sliders get their
            // event wiring just below.
            InitControl(eqGroupPanel, sliderHpfFreq, sliderLpfFreq);

            sliderHpfQ.Actived += FilterQ_Actived;
            sliderHpfQ.ValueChanged += FilterQ_ValueChanged;
            sliderLpfQ.Actived += FilterQ_Actived;
            sliderLpfQ.ValueChanged += FilterQ_ValueChanged;

            eqResetAndByPassPanel.ResetEQ += ResetEQGroup;
            eqResetAndByPassPanel.EQPassChanged += SwitchEQByPass;
        }

        protected virtual void InitFont()
        {
            labelHpfFreq.Font = FontHelper.CreateFont10();
            labelHpfQ.Font = FontHelper.CreateFont10();
            labelHpfMode.Font = FontHelper.CreateFont10();
            labelLpfFreq.Font = FontHelper.CreateFont10();
            labelLpfQ.Font = FontHelper.CreateFont10();
            labelLpfMode.Font = FontHelper.CreateFont10();
        }

        #region InitControl
        /// <summary>
        /// Records which filter's Q slider was activated; the graphic update is posted only when
        /// the active item actually changes, so repeated activations stay quiet.
        /// </summary>
        void FilterQ_Actived(object sender, EventArgs e)
        {
            if (outputBase == null) { return; }

            if (sender.Equals(sliderHpfQ))
            {
                if (outputBase.activeItem != ActiveItem.HPF)
                {
                    outputBase.activeItem = ActiveItem.HPF;
                    outputBase.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
            }
            else if (sender.Equals(sliderLpfQ))
            {
                if (outputBase.activeItem != ActiveItem.LPF)
                {
                    outputBase.activeItem = ActiveItem.LPF;
                    outputBase.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
            }
        }

        /// <summary>
        /// The module recomputes its Q index from the slider parameter before the change is sent
        /// on, so the update carries the new index.
        /// </summary>
        void FilterQ_ValueChanged(object sender, EventArgs e)
        {
            if (outputBase == null) { return; }

            if (sender.Equals(sliderHpfQ))
            {
                outputBase.hpf.UpdateQIndexFromParam();
                outputBase.UpdateXPFromControlPanel(GARDENIA.Core.XPFilterType.HighPass, FilterElement.Q);
            }
            else if (sender.Equals(sliderLpfQ))
            {
                outputBase.lpf.UpdateQIndexFromParam();
                outputBase.UpdateXPFromControlPanel(GARDENIA.Core.XPFilterType.LowPass, FilterElement.Q);
            }
        }

        /// <summary>
        /// Order matters here: the field is assigned first because every later step reads it. Combo
        /// indices are set before the handlers are registered, so this initial assignment does not
        /// write back into the module.
        /// </summary>
        protected void BindingOutputBaseModule(OutputBaseModule outputBase_)
        {
            outputBase = outputBase_;
            BindingModule(outputBase, MEffectorFamily.VX);

            mixerPanel.Binding(outputBase, _eventBus);

            limiterPanel.Binding(outputBase.limiter, _eventBus, outputBase.channel, mController.mEffectorThreshold);

            sliderHpfQ.Binding(outputBase.hpf.qParam, GetFilterQLabel, CalcFilterQIndexFromText);
            sliderLpfQ.Binding(outputBase.lpf.qParam, GetFilterQLabel, CalcFilterQIndexFromText);

            // The filter type index is used directly as the combo position, so the module's type
            // order must match the five items listed in InitializeComponent.
            cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
            cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;

            sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
            sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;

            // Applies the current work mode to the mixer and EQ reset panel's enabled state.
            WrokModeChanged();
            eqResetAndByPassPanel.Init(outputBase.eqGroup.isBypass, outputBase.themeColor);

            workModePanel.Init(outputBase.music, _eventBus, outputBase.themeColor);

            RegisterCmbSelectedIndexChangedHandler();

            if (_eventBus != null)
            {
                // The subscription is skipped when no event bus is present, so work mode changes
                // then reach this panel only through direct refreshes.
                _eventBus.RegisterHandler(new EventHandler<EventBusArgs>(WorkModeOrWorkSelectChanged));
            }
        }
        /// <summary>
        /// Refreshes every control from the module; outputBase must already be bound or this
        /// throws.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();

            mixerPanel.UpdateUIFromData(mController.vxEffectorModel.system);
            limiterPanel.UpdateUIFromData();

            sliderHpfQ.UpdateUIFromData();
            sliderLpfQ.UpdateUIFromData();

            // Handlers are detached around the index assignment so that setting SelectedIndex does
            // not trigger a write into the module.
            RemoveCmbSelectedIndexChangedHandler();
            cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
            cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;
            RegisterCmbSelectedIndexChangedHandler();

            sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
            sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;

            eqResetAndByPassPanel.isPass = outputBase.eqGroup.isBypass;
            // Mixer and EQ reset/bypass controls are editable only in manual mode.
            mixerPanel.Enabled = outputBase.music.isManual;
            eqResetAndByPassPanel.Enabled = outputBase.music.isManual;
            workModePanel.UpdateUIFromData();
        }

        /// <summary>
        /// Must stay paired with RemoveCmbSelectedIndexChangedHandler; every removal in this class
        /// is followed by a re-registration.
        /// </summary>
        private void RegisterCmbSelectedIndexChangedHandler()
        {
            cmbHpfType.SelectedIndexChanged += cmbFilterMode_SelectedIndexChanged;
            cmbLpfType.SelectedIndexChanged += cmbFilterMode_SelectedIndexChanged;
        }
        private void RemoveCmbSelectedIndexChangedHandler()
        {
            cmbHpfType.SelectedIndexChanged -= cmbFilterMode_SelectedIndexChanged;
            cmbLpfType.SelectedIndexChanged -= cmbFilterMode_SelectedIndexChanged;
        }

        /// <summary>
        /// Writes the chosen position into the filter's type parameter, propagates it, then
        /// re-reads qCanBeChanged because the new type decides whether Q is editable. For example,
        /// picking "User 12dB" stores typeIndexParam = 3.
        /// </summary>
        private void cmbFilterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            gtComboBox cmb = sender as gtComboBox;
            if (sender.Equals(cmbHpfType))
            {
                outputBase.hpf.typeIndexParam = (short)(cmb.SelectedIndex);
                outputBase.UpdateXPFromControlPanel(GARDENIA.Core.XPFilterType.HighPass, FilterElement.Type);

                sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
            }
            else if (sender.Equals(cmbLpfType))
            {
                outputBase.lpf.typeIndexParam = (short)(cmb.SelectedIndex);
                outputBase.UpdateXPFromControlPanel(GARDENIA.Core.XPFilterType.LowPass, FilterElement.Type);

                sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;
            }
        }

        private static String GetFilterQLabel(short index)
        {
            return DataUtils.FilterQIndex2String(index);
        }

        /// <summary>
        /// Converts typed slider text to a Q index. Text equal to Off, compared case-insensitively
        /// with all spaces removed ("o FF" counts), gives 0. Otherwise the trimmed text is parsed
        /// as a double in the current culture and mapped by FilterQ2FilterIndex; unparsable text
        /// such as "abc" returns -1.
        /// </summary>
        protected short CalcFilterQIndexFromText(string text)
        {
            if (text.ToLower().Replace(" ", "") == Off.ToLower())
            {
                return 0;
            }

            text = text.Trim();

            double value;
            if (double.TryParse(text, out value))
            {
                return GARDENIA.Core.DataUtils.FilterQ2FilterIndex(value);
            }
            return -1;
        }

        /// <summary>
        /// The mixer tests workMode against Manual directly, while the reset/bypass panel uses
        /// isManual.
        /// </summary>
        protected override void WrokModeChanged()
        {
            mixerPanel.Enabled = outputBase.music.workMode == WorkMode.Manual;
            eqResetAndByPassPanel.Enabled = outputBase.music.isManual;
        }
        /// <summary>
        /// Unlike UpdateUIFromData, which passes the system model, this refresh passes null to the
        /// mixer.
        /// </summary>
        protected override void WrokSelectChanged()
        {
            mixerPanel.UpdateUIFromData(null);
        }


        /// <summary>
        /// Reacts to filter changes coming from the module. A type change resyncs the combo with
        /// its handler detached and re-evaluates Q enablement; a Q change refreshes the slider.
        /// Other elements, such as frequency, are not handled here.
        /// </summary>
        protected override void XPFChanged(GARDENIA.Core.XPFilterType filterType, FilterElement filterElement)
        {
            if (filterType == GARDENIA.Core.XPFilterType.HighPass)
            {
                if (filterElement == FilterElement.Type)
                {
                    RemoveCmbSelectedIndexChangedHandler();
                    cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
                    RegisterCmbSelectedIndexChangedHandler();

                    sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
                }
                else if (filterElement == FilterElement.Q)
                {
                    sliderHpfQ.UpdateUIFromData();
                }
            }
            else if (filterType == GARDENIA.Core.XPFilterType.LowPass)
            {
                if (filterElement == FilterElement.Type)
                {
                    RemoveCmbSelectedIndexChangedHandler();
                    cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;
                    RegisterCmbSelectedIndexChangedHandler();

                    sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;
                }
                else if (filterElement == FilterElement.Q)
                {
                    sliderLpfQ.UpdateUIFromData();
                }
            }

        }

        #endregion

        #region UpdateDisplayLan

        /// <summary>
        /// Sets the six filter captions from localization, lets each subpanel relabel itself, then
        /// repaints.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            labelHpfFreq.Text = localization["panelOutput.hpfFreq"];
            labelHpfQ.Text = localization["panelOutput.hpfQ"];
            labelHpfMode.Text = localization["panelOutput.hpfMode"];
            labelLpfFreq.Text = localization["panelOutput.lpfFreq"];
            labelLpfQ.Text = localization["panelOutput.lpfQ"];
            labelLpfMode.Text = localization["panelOutput.lpfMode"];

            mixerPanel.UpdateDisplayLanguage();
            limiterPanel.UpdateDisplayLanguage();
            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            workModePanel.UpdateDisplayLanguage();

            this.Invalidate();
        }

        /// <summary>
        /// Only the limiter threshold display depends on the effector model here.
        /// </summary>
        public override void UpdateEffectorModel()
        {
            limiterPanel.UpdateThresholdUI();
        }

        #endregion

        /// <summary>
        /// A high-pass frequency change is announced as a limiter parameter event for this channel,
        /// tagged with the Attack parameter.
        /// </summary>
        protected override void HpfFreqChangedCallback()
        {
            _eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputBase.channel, OutputParamChangedSource.HpfFreqChanged, GARDENIA.Core.LimiterParam.Attack));
        }

        /// <summary>
        /// Releases the designer's component container before the base class disposes the controls.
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
        /// Builds the fixed layout: mixer and limiter stacked on the left, the filter controls
        /// grouped in gtPanel1 in the middle, and the EQ group with its reset/bypass and work-mode
        /// strips on the right. Both combo boxes list the same five types in the same order, and
        /// that order is what the typeIndex casts rely on.
        /// </summary>
        void InitializeComponent()
        {
            this.mixerPanel = new GARDENIA.UI.VX.VXMixerPanel();
            this.limiterPanel = new GARDENIA.UI.VX.VXLimiterPanel();
            this.eqResetAndByPassPanel = new GARDENIA.UI.EQResetAndByPassPanel();
            this.workModePanel = new GARDENIA.UI.WorkModePanel();
            this.eqGroupPanel = new GARDENIA.UI.EQGroupPanel();
            this.gtPanel1 = new gtPanel();
            this.cmbLpfType = new GARDENIA.UI.gtComboBox();
            this.sliderHpfFreq = new GARDENIA.UI.HSliderParam();
            this.cmbHpfType = new GARDENIA.UI.gtComboBox();
            this.labelHpfFreq = new GARDENIA.UI.gtLabel();
            this.sliderLpfQ = new GARDENIA.UI.HSliderParam();
            this.labelHpfQ = new GARDENIA.UI.gtLabel();
            this.labelLpfQ = new GARDENIA.UI.gtLabel();
            this.labelHpfMode = new GARDENIA.UI.gtLabel();
            this.sliderLpfFreq = new GARDENIA.UI.HSliderParam();
            this.sliderHpfQ = new GARDENIA.UI.HSliderParam();
            this.labelLpfFreq = new GARDENIA.UI.gtLabel();
            this.labelLpfMode = new GARDENIA.UI.gtLabel();
            this.gtPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mixerPanel
            // 
            this.mixerPanel.BackColor = System.Drawing.Color.Transparent;
            this.mixerPanel.backgroundDisabled = GARDENIA.Properties.Resources.output_mixer_level_disabled;
            this.mixerPanel.backgroundNormal = GARDENIA.Properties.Resources.main_output_mixer_level_back;
            this.mixerPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mixerPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.mixerPanel.ForeColor = System.Drawing.Color.LightGray;
            this.mixerPanel.Location = new System.Drawing.Point(5, 8);
            this.mixerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mixerPanel.Name = "mixerPanel";
            this.mixerPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.mixerPanel.Radius = 18;
            this.mixerPanel.RectColor = System.Drawing.Color.Gray;
            this.mixerPanel.Size = new System.Drawing.Size(331, 136);
            this.mixerPanel.TabIndex = 10;
            this.mixerPanel.title = null;
            this.mixerPanel.titleHeight = 20;
            // 
            // limiterPanel
            // 
            this.limiterPanel.BackColor = System.Drawing.Color.Transparent;
            this.limiterPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.limiterPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.limiterPanel.ForeColor = System.Drawing.Color.LightGray;
            this.limiterPanel.Location = new System.Drawing.Point(5, 152);
            this.limiterPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.limiterPanel.Name = "limiterPanel";
            this.limiterPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.limiterPanel.Radius = 18;
            this.limiterPanel.RectColor = System.Drawing.Color.Gray;
            this.limiterPanel.Size = new System.Drawing.Size(331, 154);
            this.limiterPanel.sliderbackgroundDisabled = GARDENIA.Properties.Resources.output_slider_disabled;
            this.limiterPanel.sliderNormalBack = GARDENIA.Properties.Resources.main_output_slider_back;
            this.limiterPanel.SliderParamWidth = 197;
            this.limiterPanel.sliderWidth = 109;
            this.limiterPanel.TabIndex = 4;
            this.limiterPanel.ThumbEndX = 92;
            this.limiterPanel.title = null;
            this.limiterPanel.titleHeight = 20;
            // 
            // eqResetAndByPassPanel
            // 
            this.eqResetAndByPassPanel.BackColor = System.Drawing.Color.Transparent;
            this.eqResetAndByPassPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eqResetAndByPassPanel.isPass = false;
            this.eqResetAndByPassPanel.Location = new System.Drawing.Point(632, 275);
            this.eqResetAndByPassPanel.Name = "eqResetAndByPassPanel";
            this.eqResetAndByPassPanel.Size = new System.Drawing.Size(168, 33);
            this.eqResetAndByPassPanel.TabIndex = 6;
            // 
            // workModePanel
            // 
            this.workModePanel.BackColor = System.Drawing.Color.Transparent;
            this.workModePanel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.workModePanel.ForeColor = System.Drawing.Color.LightGray;
            this.workModePanel.Location = new System.Drawing.Point(823, 275);
            this.workModePanel.Margin = new System.Windows.Forms.Padding(0);
            this.workModePanel.Name = "workModePanel";
            this.workModePanel.Size = new System.Drawing.Size(336, 32);
            this.workModePanel.TabIndex = 5;
            // 
            // eqGroupPanel
            // 
            this.eqGroupPanel.BackColor = System.Drawing.Color.Transparent;
            this.eqGroupPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.eqGroupPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.eqGroupPanel.Location = new System.Drawing.Point(632, 8);
            this.eqGroupPanel.Name = "eqGroupPanel";
            this.eqGroupPanel.Size = new System.Drawing.Size(638, 258);
            this.eqGroupPanel.TabIndex = 1;
            // 
            // gtPanel1
            // 
            this.gtPanel1.Controls.Add(this.cmbLpfType);
            this.gtPanel1.Controls.Add(this.sliderHpfFreq);
            this.gtPanel1.Controls.Add(this.cmbHpfType);
            this.gtPanel1.Controls.Add(this.labelHpfFreq);
            this.gtPanel1.Controls.Add(this.sliderLpfQ);
            this.gtPanel1.Controls.Add(this.labelHpfQ);
            this.gtPanel1.Controls.Add(this.labelLpfQ);
            this.gtPanel1.Controls.Add(this.labelHpfMode);
            this.gtPanel1.Controls.Add(this.sliderLpfFreq);
            this.gtPanel1.Controls.Add(this.sliderHpfQ);
            this.gtPanel1.Controls.Add(this.labelLpfFreq);
            this.gtPanel1.Controls.Add(this.labelLpfMode);
            this.gtPanel1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.gtPanel1.ForeColor = System.Drawing.Color.LightGray;
            this.gtPanel1.Location = new System.Drawing.Point(342, 8);
            this.gtPanel1.Name = "gtPanel1";
            this.gtPanel1.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.gtPanel1.Radius = 18;
            this.gtPanel1.RectColor = System.Drawing.Color.Black;
            this.gtPanel1.ShowRect = true;
            this.gtPanel1.Size = new System.Drawing.Size(284, 298);
            this.gtPanel1.TabIndex = 9;
            this.gtPanel1.title = null;
            this.gtPanel1.titleHeight = 20;
            // 
            // cmbLpfType
            // 
            this.cmbLpfType.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cmbLpfType.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbLpfType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLpfType.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLpfType.ForeColor = System.Drawing.Color.Black;
            this.cmbLpfType.FormattingEnabled = true;
            this.cmbLpfType.Items.AddRange(new object[] {
            "Bessel 24dB",
            "Butterworth 24dB",
            "Link Riley 24dB",
            "User 12dB",
            "User 24dB"});
            this.cmbLpfType.Location = new System.Drawing.Point(132, 161);
            this.cmbLpfType.Name = "cmbLpfMode";
            this.cmbLpfType.Size = new System.Drawing.Size(140, 27);
            this.cmbLpfType.TabIndex = 25;
            this.cmbLpfType.TabStop = false;
            // 
            // sliderHpfFreq
            // 
            this.sliderHpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.sliderHpfFreq.backgroundDisabled = GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderHpfFreq.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderHpfFreq.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderHpfFreq.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderHpfFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderHpfFreq.Location = new System.Drawing.Point(74, 8);
            this.sliderHpfFreq.Margin = new System.Windows.Forms.Padding(0);
            this.sliderHpfFreq.Name = "sliderHpfFreq";
            this.sliderHpfFreq.Size = new System.Drawing.Size(198, 23);
            this.sliderHpfFreq.SliderWidth = 108;
            this.sliderHpfFreq.TabIndex = 24;
            this.sliderHpfFreq.thumbCenterY = 11;
            this.sliderHpfFreq.ThumbEndX = 92;
            this.sliderHpfFreq.upperLimit = 100;
            this.sliderHpfFreq.value = 0;
            // 
            // cmbHpfType
            // 
            this.cmbHpfType.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cmbHpfType.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbHpfType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHpfType.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbHpfType.ForeColor = System.Drawing.Color.Black;
            this.cmbHpfType.FormattingEnabled = true;
            this.cmbHpfType.Items.AddRange(new object[] {
            "Bessel 24dB",
            "Butterworth 24dB",
            "Link Riley 24dB",
            "User 12dB",
            "User 24dB"});
            this.cmbHpfType.Location = new System.Drawing.Point(132, 68);
            this.cmbHpfType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbHpfType.Name = "cmbHpfMode";
            this.cmbHpfType.Size = new System.Drawing.Size(140, 27);
            this.cmbHpfType.TabIndex = 25;
            this.cmbHpfType.TabStop = false;
            // 
            // labelHpfFreq
            // 
            this.labelHpfFreq.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelHpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.labelHpfFreq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelHpfFreq.Location = new System.Drawing.Point(34, 8);
            this.labelHpfFreq.Name = "labelHpfFreq";
            this.labelHpfFreq.Size = new System.Drawing.Size(37, 23);
            this.labelHpfFreq.TabIndex = 22;
            this.labelHpfFreq.Text = "高通";
            // 
            // sliderLpfQ
            // 
            this.sliderLpfQ.BackColor = System.Drawing.Color.Transparent;
            this.sliderLpfQ.backgroundDisabled = GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderLpfQ.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderLpfQ.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderLpfQ.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderLpfQ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderLpfQ.Location = new System.Drawing.Point(74, 131);
            this.sliderLpfQ.Margin = new System.Windows.Forms.Padding(0);
            this.sliderLpfQ.Name = "sliderLpfQ";
            this.sliderLpfQ.Size = new System.Drawing.Size(198, 23);
            this.sliderLpfQ.SliderWidth = 108;
            this.sliderLpfQ.TabIndex = 23;
            this.sliderLpfQ.thumbCenterY = 11;
            this.sliderLpfQ.ThumbEndX = 92;
            this.sliderLpfQ.upperLimit = 100;
            this.sliderLpfQ.value = 0;
            // 
            // labelHpfQ
            // 
            this.labelHpfQ.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelHpfQ.BackColor = System.Drawing.Color.Transparent;
            this.labelHpfQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelHpfQ.Location = new System.Drawing.Point(16, 39);
            this.labelHpfQ.Name = "labelHpfQ";
            this.labelHpfQ.Size = new System.Drawing.Size(55, 23);
            this.labelHpfQ.TabIndex = 22;
            this.labelHpfQ.Text = "高通Q值";
            // 
            // labelLpfQ
            // 
            this.labelLpfQ.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelLpfQ.BackColor = System.Drawing.Color.Transparent;
            this.labelLpfQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelLpfQ.Location = new System.Drawing.Point(16, 131);
            this.labelLpfQ.Name = "labelLpfQ";
            this.labelLpfQ.Size = new System.Drawing.Size(55, 23);
            this.labelLpfQ.TabIndex = 21;
            this.labelLpfQ.Text = "低通Q值";
            // 
            // labelHpfMode
            // 
            this.labelHpfMode.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelHpfMode.BackColor = System.Drawing.Color.Transparent;
            this.labelHpfMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelHpfMode.Location = new System.Drawing.Point(16, 69);
            this.labelHpfMode.Name = "labelHpfMode";
            this.labelHpfMode.Size = new System.Drawing.Size(113, 23);
            this.labelHpfMode.TabIndex = 22;
            this.labelHpfMode.Text = "高通滤波器模式";
            // 
            // sliderLpfFreq
            // 
            this.sliderLpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.sliderLpfFreq.backgroundDisabled = GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderLpfFreq.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderLpfFreq.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderLpfFreq.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderLpfFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderLpfFreq.Location = new System.Drawing.Point(74, 101);
            this.sliderLpfFreq.Margin = new System.Windows.Forms.Padding(0);
            this.sliderLpfFreq.Name = "sliderLpfFreq";
            this.sliderLpfFreq.Size = new System.Drawing.Size(198, 23);
            this.sliderLpfFreq.SliderWidth = 108;
            this.sliderLpfFreq.TabIndex = 23;
            this.sliderLpfFreq.thumbCenterY = 11;
            this.sliderLpfFreq.ThumbEndX = 92;
            this.sliderLpfFreq.upperLimit = 100;
            this.sliderLpfFreq.value = 0;
            // 
            // sliderHpfQ
            // 
            this.sliderHpfQ.BackColor = System.Drawing.Color.Transparent;
            this.sliderHpfQ.backgroundDisabled = GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderHpfQ.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderHpfQ.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderHpfQ.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderHpfQ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderHpfQ.Location = new System.Drawing.Point(74, 39);
            this.sliderHpfQ.Margin = new System.Windows.Forms.Padding(0);
            this.sliderHpfQ.Name = "sliderHpfQ";
            this.sliderHpfQ.Size = new System.Drawing.Size(198, 23);
            this.sliderHpfQ.SliderWidth = 108;
            this.sliderHpfQ.TabIndex = 24;
            this.sliderHpfQ.thumbCenterY = 11;
            this.sliderHpfQ.ThumbEndX = 92;
            this.sliderHpfQ.upperLimit = 100;
            this.sliderHpfQ.value = 0;
            // 
            // labelLpfFreq
            // 
            this.labelLpfFreq.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelLpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.labelLpfFreq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelLpfFreq.Location = new System.Drawing.Point(34, 101);
            this.labelLpfFreq.Name = "labelLpfFreq";
            this.labelLpfFreq.Size = new System.Drawing.Size(37, 23);
            this.labelLpfFreq.TabIndex = 21;
            this.labelLpfFreq.Text = "低通";
            // 
            // labelLpfMode
            // 
            this.labelLpfMode.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelLpfMode.BackColor = System.Drawing.Color.Transparent;
            this.labelLpfMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelLpfMode.Location = new System.Drawing.Point(16, 164);
            this.labelLpfMode.Name = "labelLpfMode";
            this.labelLpfMode.Size = new System.Drawing.Size(110, 23);
            this.labelLpfMode.TabIndex = 22;
            this.labelLpfMode.Text = "低通滤波器模式";
            // 
            // VXOutputBasePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mixerPanel);
            this.Controls.Add(this.limiterPanel);
            this.Controls.Add(this.eqResetAndByPassPanel);
            this.Controls.Add(this.workModePanel);
            this.Controls.Add(this.eqGroupPanel);
            this.Controls.Add(this.gtPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "VXOutputBasePanel";
            this.Size = new System.Drawing.Size(1276, 312);
            this.gtPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
