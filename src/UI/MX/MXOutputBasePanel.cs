/*
 * Builds an output panel that holds a mixer, a compressor, high-pass and low-pass filter controls,
 * an EQ group with reset and bypass, and a work-mode selector, and keeps them in step with one
 * OutputBaseModule. BindingOutputBaseModule must run before any data refresh: it hands sub-modules
 * to the child panels, binds the Q sliders to the filters' q parameters and subscribes to the
 * event bus. User edits go from control handlers to the module through UpdateXPFromControlPanel.
 * Module-side changes come back through XPFChanged, UpdateUIFromData and the work-mode overrides.
 * Programmatic combo-box updates detach the type handler first, so they are not sent back as user
 * edits.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Properties;

#endregion

namespace GARDENIA.UI.MX
{
    public class MXOutputBasePanel : PanelBase
    {
        /// <summary>
        /// Null until BindingOutputBaseModule runs. The Q handlers return early while it is null,
        /// but UpdateUIFromData, the combo handler and the work-mode overrides dereference it
        /// directly.
        /// </summary>
        private OutputBaseModule outputBase;
        /// <summary>
        /// Backing store for sliderNormalBack, holding the last image pushed to the child sliders.
        /// </summary>
        private Image _sliderNormalBack;
        /// <summary>
        /// Designer container, disposed in Dispose when not null.
        /// </summary>
        private IContainer components;
        private EQGroupPanel eqGroupPanel;
        private gtLabel labelLpfFreq;
        private gtLabel labelHpfFreq;
        protected HSliderParam sliderLpfFreq;
        protected HSliderParam sliderHpfFreq;
        protected MXCompressorPanel compressorPanel;
        protected HSliderParam sliderLpfQ;
        private gtLabel labelLpfQ;
        protected HSliderParam sliderHpfQ;
        private gtLabel labelHpfQ;
        private gtLabel labelLpfMode;
        private gtLabel labelHpfMode;
        protected gtComboBox cmbLpfType;
        protected gtComboBox cmbHpfType;
        protected MXMixerPanel mixerPanel;
        protected gtPanel outputPanel;
        protected WorkModePanel workModePanel;
        protected EQResetAndByPassPanel eqResetAndByPassPanel;

        /// <summary>
        /// Write-only: forwards the image to the mixer panel and keeps no copy here.
        /// </summary>
        protected virtual Image mixerSliderBack
        {
            set
            {
                mixerPanel.backgroundNormal = value;
            }
        }

        protected virtual Image sliderNormalBack
        {
            get
            {
                return _sliderNormalBack;
            }
            // Fans one background image out to the compressor panel and all four filter sliders,
            // so they share one look.
            set
            {
                _sliderNormalBack = value;
                compressorPanel.sliderNormalBack = value;
                sliderHpfFreq.backgroundNormal = value;
                sliderHpfQ.backgroundNormal = value;
                sliderLpfFreq.backgroundNormal = value;
                sliderLpfQ.backgroundNormal = value;
            }
        }

        public MXOutputBasePanel()
        {
            InitializeComponent();
            // Only the two frequency sliders go to the shared base setup; the Q sliders are wired
            // to this class's own handlers below.
            InitControl(eqGroupPanel, sliderHpfFreq, sliderLpfFreq);
            sliderHpfQ.Actived += FilterQ_Actived;
            sliderHpfQ.ValueChanged += FilterQ_ValueChanged;
            sliderLpfQ.Actived += FilterQ_Actived;
            sliderLpfQ.ValueChanged += FilterQ_ValueChanged;
            eqResetAndByPassPanel.ResetEQ += ResetEQGroup;
            eqResetAndByPassPanel.EQPassChanged += SwitchEQByPass;
        }

        /// <summary>
        /// Gives each of the six filter labels its own font from FontHelper.CreateFont10; derived
        /// panels can override it.
        /// </summary>
        protected virtual void InitFont()
        {
            labelHpfFreq.Font = FontHelper.CreateFont10();
            labelHpfQ.Font = FontHelper.CreateFont10();
            labelHpfMode.Font = FontHelper.CreateFont10();
            labelLpfFreq.Font = FontHelper.CreateFont10();
            labelLpfQ.Font = FontHelper.CreateFont10();
            labelLpfMode.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Marks the HPF or LPF as the active item when its Q slider is activated. It asks the EQ
        /// graph to redraw only if the active item actually changed, so activating the same slider
        /// again sends no notification.
        /// </summary>
        void FilterQ_Actived(object sender, EventArgs e)
        {
            if (outputBase == null)
            {
                return;
            }
            if (sender.Equals(sliderHpfQ))
            {
                if (outputBase.activeItem != ActiveItem.HPF)
                {
                    outputBase.activeItem = ActiveItem.HPF;
                    outputBase.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
            }
            else if (sender.Equals(sliderLpfQ) && outputBase.activeItem != ActiveItem.LPF)
            {
                outputBase.activeItem = ActiveItem.LPF;
                outputBase.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
        }

        /// <summary>
        /// Refreshes the filter's Q index from its bound parameter, then pushes the Q element for
        /// that filter type to the module.
        /// </summary>
        void FilterQ_ValueChanged(object sender, EventArgs e)
        {
            if (outputBase == null)
            {
                return;
            }
            if (sender.Equals(sliderHpfQ))
            {
                outputBase.hpf.UpdateQIndexFromParam();
                outputBase.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Q);
            }
            else if (sender.Equals(sliderLpfQ))
            {
                outputBase.lpf.UpdateQIndexFromParam();
                outputBase.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Q);
            }
        }

        /// <summary>
        /// Stores the module and binds every child panel to it. The combo indexes are set before
        /// the type handler is registered, so these first assignments do not write back into the
        /// module.
        /// </summary>
        protected void BindingOutputBaseModule(OutputBaseModule outputBase_)
        {
            outputBase = outputBase_;
            BindingModule(outputBase, Effectors.MEffectorFamily.MX);
            mixerPanel.Binding(outputBase);
            compressorPanel.Binding(outputBase.compressor, _eventBus, mController.mEffectorThreshold);
            //滤波器
            sliderHpfQ.Binding(
                outputBase.hpf.qParam,
                GetFilterQLabel,
                CalcFilterQIndexFromText);
            sliderLpfQ.Binding(
                outputBase.lpf.qParam,
                GetFilterQLabel,
                CalcFilterQIndexFromText);
            cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
            cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;
            // Q sliders are disabled for filter types whose Q cannot change.
            sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
            sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;
            // Applies the current work mode to the mixer and to EQ reset and bypass once at bind
            // time; later changes arrive through the handler registered below.
            WrokModeChanged();
            // eq reset
            eqResetAndByPassPanel.Init(outputBase.eqGroup.isBypass, outputBase.themeColor);
            workModePanel.Init(outputBase.music, _eventBus, outputBase.themeColor);
            RegisterCmbSelectedIndexChangedHandler();
            if (_eventBus != null)
            {
                // Subscribes only when a bus exists; without one, later work-mode or selection
                // changes do not reach this panel.
                _eventBus.RegisterHandler(WorkModeOrWorkSelectChanged);
            }
        }

        /// <summary>
        /// Requires a bound module. Rereads every child control from the module, and sets the combo
        /// indexes with the type handler detached so the refresh is not echoed back as a
        /// filter-type edit.
        /// </summary>
        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();
            mixerPanel.UpdateUIFromData();
            compressorPanel.UpdateUIFromData();
            sliderHpfQ.UpdateUIFromData();
            sliderLpfQ.UpdateUIFromData();
            RemoveCmbSelectedIndexChangedHandler();
            cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
            cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;
            RegisterCmbSelectedIndexChangedHandler();
            sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
            sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;
            // The mixer and EQ reset/bypass follow the same manual work-mode rule applied in
            // WrokModeChanged.
            mixerPanel.Enabled = outputBase.music.isManual;
            eqResetAndByPassPanel.Enabled = outputBase.music.isManual;
            eqResetAndByPassPanel.isPass = outputBase.eqGroup.isBypass;
            workModePanel.UpdateUIFromData();
        }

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
        /// Writes the chosen index into the filter's type parameter and sends the type change. It
        /// then re-reads qCanBeChanged, because the new type decides whether Q can be adjusted. The
        /// index is cast straight to the type number, so the order of the combo items must match
        /// the module's type numbering.
        /// </summary>
        void cmbFilterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = sender as gtComboBox;
            if (sender.Equals(cmbHpfType))
            {
                outputBase.hpf.typeIndexParam = (short)control.SelectedIndex;
                outputBase.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Type);
                sliderHpfQ.Enabled = outputBase.hpf.qCanBeChanged;
            }
            else if (sender.Equals(cmbLpfType))
            {
                outputBase.lpf.typeIndexParam = (short)control.SelectedIndex;
                outputBase.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Type);
                sliderLpfQ.Enabled = outputBase.lpf.qCanBeChanged;
            }
        }

        private static string GetFilterQLabel(short index)
        {
            return DataUtils.FilterQIndex2String(index);
        }

        /// <summary>
        /// Converts typed Q text to a filter Q index for the slider. Text equal to Off, ignoring
        /// case and spaces, gives 0. Otherwise the trimmed text is parsed as a double in the
        /// current culture, so " 0.7 " becomes 0.7 and goes through FilterQ2FilterIndex. Text that
        /// cannot be parsed, such as "abc", returns -1.
        /// </summary>
        protected short CalcFilterQIndexFromText(string text)
        {
            if (text.ToLower().Replace(" ", "") == Off.ToLower())
            {
                return 0;
            }

            text = text.Trim();
            var value = 0.0;

            if (double.TryParse(text, out value))
            {
                return DataUtils.FilterQ2FilterIndex(value);
            }

            return -1;
        }

        protected override void WrokModeChanged()
        {
            // The mixer, EQ reset and EQ bypass can only be used in manual work mode.
            mixerPanel.Enabled = outputBase.music.workMode == WorkMode.Manual;
            eqResetAndByPassPanel.Enabled = outputBase.music.isManual;
        }

        /// <summary>
        /// A change of work selection only needs the mixer refreshed.
        /// </summary>
        protected override void WrokSelectChanged()
        {
            mixerPanel.UpdateUIFromData();
        }

        /// <summary>
        /// Handles filter changes reported from the module side. A type change resyncs the combo
        /// with its handler detached and re-evaluates whether Q is enabled; a Q change just redraws
        /// the matching slider. Other elements, such as frequency, are not handled here.
        /// </summary>
        protected override void XPFChanged(XPFilterType filterType, FilterElement filterElement)
        {
            if (filterType == XPFilterType.HighPass)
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
            else if (filterType == XPFilterType.LowPass)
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

        /// <summary>
        /// Relabels the six filter captions from localization keys, then lets each child panel
        /// relabel itself, and repaints.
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
            compressorPanel.UpdateDisplayLanguage();
            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            workModePanel.UpdateDisplayLanguage();
            Invalidate();
        }

        /// <summary>
        /// Releases the components container only on explicit disposal, then disposes the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the mixer and compressor on the left, the filter controls inside outputPanel in
        /// the middle, and the EQ group with reset/bypass and work mode on the right. Both combo
        /// boxes list the same five types, in the order their indexes map to typeIndex.
        /// </summary>
        private void InitializeComponent()
        {
            this.compressorPanel = new GARDENIA.UI.MX.MXCompressorPanel();
            this.eqResetAndByPassPanel = new GARDENIA.UI.EQResetAndByPassPanel();
            this.workModePanel = new GARDENIA.UI.WorkModePanel();
            this.eqGroupPanel = new GARDENIA.UI.EQGroupPanel();
            this.outputPanel = new GARDENIA.UI.gtPanel();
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
            this.mixerPanel = new GARDENIA.UI.MX.MXMixerPanel();
            this.outputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // compressorPanel
            // 
            this.compressorPanel.BackColor = System.Drawing.Color.Transparent;
            this.compressorPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.compressorPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.compressorPanel.ForeColor = System.Drawing.Color.LightGray;
            this.compressorPanel.Location = new System.Drawing.Point(5, 146);
            this.compressorPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.compressorPanel.Name = "compressorPanel";
            this.compressorPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.compressorPanel.Radius = 18;
            this.compressorPanel.RectColor = System.Drawing.Color.Gray;
            this.compressorPanel.Size = new System.Drawing.Size(331, 160);
            this.compressorPanel.sliderbackgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.compressorPanel.sliderNormalBack = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.compressorPanel.SliderParamWidth = 197;
            this.compressorPanel.sliderWidth = 109;
            this.compressorPanel.TabIndex = 4;
            this.compressorPanel.ThumbEndX = 92;
            this.compressorPanel.title = null;
            this.compressorPanel.titleHeight = 20;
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
            // outputPanel
            // 
            this.outputPanel.Controls.Add(this.cmbLpfType);
            this.outputPanel.Controls.Add(this.sliderHpfFreq);
            this.outputPanel.Controls.Add(this.cmbHpfType);
            this.outputPanel.Controls.Add(this.labelHpfFreq);
            this.outputPanel.Controls.Add(this.sliderLpfQ);
            this.outputPanel.Controls.Add(this.labelHpfQ);
            this.outputPanel.Controls.Add(this.labelLpfQ);
            this.outputPanel.Controls.Add(this.labelHpfMode);
            this.outputPanel.Controls.Add(this.sliderLpfFreq);
            this.outputPanel.Controls.Add(this.sliderHpfQ);
            this.outputPanel.Controls.Add(this.labelLpfFreq);
            this.outputPanel.Controls.Add(this.labelLpfMode);
            this.outputPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.outputPanel.ForeColor = System.Drawing.Color.LightGray;
            this.outputPanel.Location = new System.Drawing.Point(342, 8);
            this.outputPanel.Name = "outputPanel";
            this.outputPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.outputPanel.Radius = 18;
            this.outputPanel.RectColor = System.Drawing.Color.Black;
            this.outputPanel.ShowRect = true;
            this.outputPanel.Size = new System.Drawing.Size(284, 298);
            this.outputPanel.TabIndex = 9;
            this.outputPanel.title = null;
            this.outputPanel.titleHeight = 20;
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
            this.cmbLpfType.Location = new System.Drawing.Point(132, 142);
            this.cmbLpfType.Name = "cmbLpfMode";
            this.cmbLpfType.Size = new System.Drawing.Size(140, 27);
            this.cmbLpfType.TabIndex = 25;
            this.cmbLpfType.TabStop = false;
            // 
            // sliderHpfFreq
            // 
            this.sliderHpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.sliderHpfFreq.backgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderHpfFreq.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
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
            this.cmbHpfType.Location = new System.Drawing.Point(132, 60);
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
            this.sliderLpfQ.backgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderLpfQ.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderLpfQ.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderLpfQ.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderLpfQ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderLpfQ.Location = new System.Drawing.Point(74, 116);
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
            this.labelHpfQ.Location = new System.Drawing.Point(16, 34);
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
            this.labelLpfQ.Location = new System.Drawing.Point(16, 116);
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
            this.labelHpfMode.Location = new System.Drawing.Point(16, 61);
            this.labelHpfMode.Name = "labelHpfMode";
            this.labelHpfMode.Size = new System.Drawing.Size(113, 23);
            this.labelHpfMode.TabIndex = 22;
            this.labelHpfMode.Text = "高通滤波器模式";
            // 
            // sliderLpfFreq
            // 
            this.sliderLpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.sliderLpfFreq.backgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderLpfFreq.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderLpfFreq.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderLpfFreq.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderLpfFreq.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderLpfFreq.Location = new System.Drawing.Point(74, 90);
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
            this.sliderHpfQ.backgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.sliderHpfQ.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderHpfQ.backLeftTop = new System.Drawing.Point(0, 5);
            this.sliderHpfQ.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderHpfQ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderHpfQ.Location = new System.Drawing.Point(74, 34);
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
            this.labelLpfFreq.Location = new System.Drawing.Point(34, 90);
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
            this.labelLpfMode.Location = new System.Drawing.Point(16, 143);
            this.labelLpfMode.Name = "labelLpfMode";
            this.labelLpfMode.Size = new System.Drawing.Size(110, 23);
            this.labelLpfMode.TabIndex = 22;
            this.labelLpfMode.Text = "低通滤波器模式";
            // 
            // mixerPanel
            // 
            this.mixerPanel.BackColor = System.Drawing.Color.Transparent;
            this.mixerPanel.backgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.mixerPanel.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_slider_back;
            this.mixerPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mixerPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.mixerPanel.ForeColor = System.Drawing.Color.LightGray;
            this.mixerPanel.Location = new System.Drawing.Point(5, 8);
            this.mixerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mixerPanel.Name = "mixerPanel";
            this.mixerPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.mixerPanel.Radius = 18;
            this.mixerPanel.RectColor = System.Drawing.Color.Gray;
            this.mixerPanel.Size = new System.Drawing.Size(331, 128);
            this.mixerPanel.TabIndex = 10;
            this.mixerPanel.title = null;
            this.mixerPanel.titleHeight = 20;
            // 
            // MXOutputBasePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mixerPanel);
            this.Controls.Add(this.compressorPanel);
            this.Controls.Add(this.eqResetAndByPassPanel);
            this.Controls.Add(this.workModePanel);
            this.Controls.Add(this.eqGroupPanel);
            this.Controls.Add(this.outputPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MXOutputBasePanel";
            this.Size = new System.Drawing.Size(1276, 312);
            this.outputPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
