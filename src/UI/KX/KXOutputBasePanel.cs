/*
 * Shows and edits one KX output channel. It groups a mixer, a limiter, an EQ group, high-pass and
 * low-pass frequency sliders with filter-type combo boxes, an EQ reset/bypass strip and a
 * work-mode selector. After construction, BindingOutputBaseModule must attach an OutputBaseModule,
 * because most later members read outputBase. User picks in the combo boxes write into the module.
 * Module-driven refreshes set the combo indexes with the change handler detached, so they are not
 * echoed back. Whether the work mode is manual decides if the mixer and the EQ reset/bypass strip
 * are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Properties;

namespace GARDENIA.UI.KX
{
	public class KXOutputBasePanel : PanelBase
	{
		/// <summary>
		/// Null until BindingOutputBaseModule assigns it. Handlers and refresh methods dereference
		/// it without a check.
		/// </summary>
		private GARDENIA.Effectors.KX.Modules.OutputBaseModule outputBase;
		/// <summary>
		/// Only remembers the last image given to sliderNormalBack. The getter returns this cached
		/// value, not what the child controls currently hold.
		/// </summary>
		private Image _sliderNormalBack;

		#region UI
		private IContainer components;
        private EQGroupPanel eqGroupPanel;
        private gtLabel labelLpfFreq;
        private gtLabel labelHpfFreq;
        protected HSliderParam sliderLpfFreq;
        protected HSliderParam sliderHpfFreq;
        protected KXLimiterPanel limiterPanel;
        private gtLabel labelLpfMode;
        private gtLabel labelHpfMode;
        private WorkModePanel workModePanel;
        private EQResetAndByPassPanel eqResetAndByPassPanel;
        #endregion
        #region UI

        /// <summary>
        /// 组件
        /// </summary>
        protected gtComboBox cmbLpfType;
        protected gtComboBox cmbHpfType;
        private gtPanel gtPanel1;
        protected KXMixerPanel mixerPanel;
        #endregion

        #region 背景
        /// <summary>
        /// Write-only, and only forwards the image to the mixer's normal background.
        /// </summary>
        virtual protected Image mixerSliderBack
        {
            set
            {
                mixerPanel.backgroundNormal = value;
            }
        }

		/// <summary>
		/// The setter copies one image to the limiter and to both filter-frequency sliders, so they
		/// share a single normal background.
		/// </summary>
		protected virtual Image sliderNormalBack
		{
			get { return this._sliderNormalBack; }
			set 
			{
				_sliderNormalBack = value;
				limiterPanel.sliderNormalBack = value;
				sliderHpfFreq.backgroundNormal = value;
				sliderLpfFreq.backgroundNormal = value;
			}
		}
		#endregion

        #region 构造函数
        public KXOutputBasePanel()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, since the EQ group and both sliders are only
            // created there.
            base.InitControl(eqGroupPanel, sliderHpfFreq, sliderLpfFreq);
            this.eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>(ResetEQGroup);
            this.eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>(SwitchEQByPass);
        }
		#endregion

		#region 字号初始化
		/// <summary>
		/// Gives the four filter labels fonts from FontHelper.CreateFont10. Subclasses may override
		/// it.
		/// </summary>
		protected virtual void InitFont()
		{
			labelHpfFreq.Font = FontHelper.CreateFont10();
			labelHpfMode.Font = FontHelper.CreateFont10();
			labelLpfFreq.Font = FontHelper.CreateFont10();
			labelLpfMode.Font = FontHelper.CreateFont10();
		}
		#endregion

		#region Module绑定
		protected void BindingOutputBaseModule(OutputBaseModule outputBase_)
		{
			this.outputBase = outputBase_;

			BindingModule(outputBase, MEffectorFamily.KX);

			//Mixer
			mixerPanel.Binding(outputBase, this._eventBus);
			//限制器 通道类型， 阈值
			limiterPanel.Binding(outputBase.limiter, this._eventBus, outputBase.outputChannelType, mController.mEffectorThreshold);

			// The combo indexes are set before the change handlers are registered below, so this
			// initial selection is not written back to the module.
			cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
			cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;

			// Applies the mixer and EQ reset/bypass enable state for the module's current work
			// mode.
			WrokModeChanged();

			eqResetAndByPassPanel.Init(outputBase.eqGroup.isBypass, this.outputBase.themeColor);
			//工作模式面板
			workModePanel.Init(outputBase.music, this._eventBus, this.outputBase.themeColor);

            RegisterCmbSelectedIndexChangedHandler();
			
			// Without an event bus, WorkModeOrWorkSelectChanged is never registered, so this panel
			// gets no work-mode or selection notifications.
			if(this._eventBus != null)
			{
                this._eventBus.RegisterHandler(new EventHandler<EventBusArgs>(WorkModeOrWorkSelectChanged));
			}
		}
		#endregion

		#region UpdateUI
		public override void UpdateUIFromData()
		{
			base.UpdateUIFromData();

			// Unlike WrokSelectChanged, this passes the current effector's system model to the
			// mixer.
			mixerPanel.UpdateUIFromData(mController.currEffector.effectorModel.system);
			limiterPanel.UpdateUIFromData();

			// The handlers are detached while the indexes are set from the module. Otherwise each
			// set would fire cmbFilterType_SelectedIndexChanged and push the same value back.
			RemoveCmbSelectedIndexChangedHandler();

            cmbHpfType.SelectedIndex = (int)outputBase.hpf.typeIndex;
            cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;

            RegisterCmbSelectedIndexChangedHandler();

            eqResetAndByPassPanel.isPass = outputBase.eqGroup.isBypass;
            mixerPanel.Enabled = outputBase.music.isManual;
            eqResetAndByPassPanel.Enabled = outputBase.music.isManual;

			workModePanel.UpdateUIFromData();
		}
		#endregion    

        #region 滤波器模式
        /// <summary>
        /// Must stay paired with RemoveCmbSelectedIndexChangedHandler. Registering twice in a row
        /// subscribes the handler twice, and each change is then sent to the module twice.
        /// </summary>
        void RegisterCmbSelectedIndexChangedHandler()
        {
            cmbHpfType.SelectedIndexChanged += new EventHandler(cmbFilterType_SelectedIndexChanged);
            cmbLpfType.SelectedIndexChanged += new EventHandler(cmbFilterType_SelectedIndexChanged);
        }

        void RemoveCmbSelectedIndexChangedHandler()
        {
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal.
            cmbHpfType.SelectedIndexChanged -= new EventHandler(cmbFilterType_SelectedIndexChanged);
            cmbLpfType.SelectedIndexChanged -= new EventHandler(cmbFilterType_SelectedIndexChanged);
        }

        /// <summary>
        /// Shared by both combo boxes. The sender decides which filter of outputBase gets the new
        /// type.
        /// </summary>
        void cmbFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            gtComboBox gt = sender as gtComboBox;

            if (sender.Equals(this.cmbHpfType))
            {
                // The type parameter is stored first, then UpdateXPFromControlPanel is told that
                // the high-pass Type element changed.
                outputBase.hpf.typeIndexParam = (short)gt.SelectedIndex;
                outputBase.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Type);
            }
            else if (sender.Equals(this.cmbLpfType))
            {
                outputBase.lpf.typeIndexParam = (short)gt.SelectedIndex;
                outputBase.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Type);
            }
        }

        private static string GetFilterQLabel(short index)
        {
            return DataUtils.FilterQIndex2String(index);
        }

        /// <summary>
        /// Turns typed Q text into a filter Q index. Text matching Off, ignoring case and spaces,
        /// gives 0; for example, "O FF" becomes "off" and returns 0. Any other text is trimmed and
        /// parsed with the current culture's number format, and "2.5" goes to
        /// FilterQ2FilterIndex(2.5). Text that fails to parse, such as "abc", returns -1.
        /// </summary>
        protected short CalcFilterQIndexFromText(string text)
        {
            if (text.ToLower().Replace(" ", "") == Off.ToLower())
            {
                return (short)0;
            }

            text = text.Trim();
            double result;

            if (double.TryParse(text, out result))
            {
                return DataUtils.FilterQ2FilterIndex(result);
            }

            return -1;
        }
        #endregion

        #region 工作模式改变和通道选择状态改变
        protected override void WrokModeChanged()
        {
            // The mixer, EQ reset and EQ bypass can be used only in Manual work mode.
            mixerPanel.Enabled = outputBase.music.workMode == WorkMode.Manual;
            eqResetAndByPassPanel.Enabled = outputBase.music.isManual;
        }

        /// <summary>
        /// Passes null to the mixer's UpdateUIFromData rather than a system model.
        /// </summary>
        protected override void WrokSelectChanged()
        {
            mixerPanel.UpdateUIFromData(null);
         }
        #endregion

        #region XPFilter改变
        /// <summary>
        /// Reacts only to FilterElement.Type for either filter. Other elements, and other filter
        /// types, leave the combo boxes unchanged here.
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
                }
            }
            else if (filterType == XPFilterType.LowPass)
            {
                if (filterElement == FilterElement.Type)
                {
                    RemoveCmbSelectedIndexChangedHandler();

                    cmbLpfType.SelectedIndex = (int)outputBase.lpf.typeIndex;

                    RegisterCmbSelectedIndexChangedHandler();
                }
            }
    }
        #endregion

        #region 语言更改
        /// <summary>
        /// Reloads the four label texts from localization, then each child panel's texts.
        /// Invalidate repaints the panel with the new strings.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            labelHpfFreq.Text = localization["panelOutput.hpfFreq"];//高通
            labelHpfMode.Text = localization["panelOutput.hpfMode"];//高通模式
            labelLpfFreq.Text = localization["panelOutput.lpfFreq"];//低通
            labelLpfMode.Text = localization["panelOutput.lpfMode"];//低通模式
        
            mixerPanel.UpdateDisplayLanguage();
            limiterPanel.UpdateDisplayLanguage();
            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            workModePanel.UpdateDisplayLanguage();
            this.Invalidate();
        }
        #endregion

        #region 满负载能量 效果器模型类型改变的时候
        /// <summary>
        /// 满负载能量 效果器模型类型改变的时候
        /// </summary>
        public override void UpdateEffectorModel()
        {
            // A change of effector model only refreshes the limiter's threshold display.
            limiterPanel.UpdateThresholdUI();
        }
        #endregion

        #region 交叉点频率改变
        override protected void HpfFreqChangedCallback()
        {
            // Reports a high-pass frequency change on the event bus as a limiter parameter change
            // for this output channel type.
            _eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(this.outputBase.outputChannelType, OutputParamChangedSource.HpfFreqChanged, LimiterParam.Attack));
        }
		#endregion

		#region 析构函数
		/// <summary>
		/// Disposes the designer container only when disposing is true, then lets the base class
		/// finish.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mixerPanel = new GARDENIA.UI.KX.KXMixerPanel();
            this.limiterPanel = new GARDENIA.UI.KX.KXLimiterPanel();
            this.eqResetAndByPassPanel = new GARDENIA.UI.EQResetAndByPassPanel();
            this.workModePanel = new GARDENIA.UI.WorkModePanel();
            this.eqGroupPanel = new GARDENIA.UI.EQGroupPanel();
            this.gtPanel1 = new GARDENIA.UI.gtPanel();
            this.cmbLpfType = new GARDENIA.UI.gtComboBox();
            this.sliderHpfFreq = new GARDENIA.UI.HSliderParam();
            this.cmbHpfType = new GARDENIA.UI.gtComboBox();
            this.labelHpfFreq = new GARDENIA.UI.gtLabel();
            this.labelHpfMode = new GARDENIA.UI.gtLabel();
            this.sliderLpfFreq = new GARDENIA.UI.HSliderParam();
            this.labelLpfFreq = new GARDENIA.UI.gtLabel();
            this.labelLpfMode = new GARDENIA.UI.gtLabel();
            this.gtPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mixerPanel
            // 
            this.mixerPanel.BackColor = System.Drawing.Color.Transparent;
            this.mixerPanel.backgroundDisabled = global::GARDENIA.Properties.Resources.output_mixer_level_disabled;
            this.mixerPanel.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_mixer_level_back;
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
            this.limiterPanel.sliderbackgroundDisabled = global::GARDENIA.Properties.Resources.output_slider_disabled;
            this.limiterPanel.sliderNormalBack = global::GARDENIA.Properties.Resources.main_output_slider_back;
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
            this.eqGroupPanel.Size = new System.Drawing.Size(638, 264);
            this.eqGroupPanel.TabIndex = 1;
            // 
            // gtPanel1
            // 
            this.gtPanel1.Controls.Add(this.cmbLpfType);
            this.gtPanel1.Controls.Add(this.sliderHpfFreq);
            this.gtPanel1.Controls.Add(this.cmbHpfType);
            this.gtPanel1.Controls.Add(this.labelHpfFreq);
            this.gtPanel1.Controls.Add(this.labelHpfMode);
            this.gtPanel1.Controls.Add(this.sliderLpfFreq);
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
            "6dB First Order",
            "12dB Bessel",
            "12dB Butterworth",
            "12dB Linkwitz-Riley",
            "18dB Bessel",
            "18dB Butterworth",
            "24dB Bessel",
            "24dB Butterworth",
            "24dB Linkwitz-Riley",
            "36dB Bessel",
            "36dB Butterworth",
            "36dB Linkwitz-Riley",
            "48dB Bessel",
            "48dB Butterworth",
            "48dB Linkwitz-Riley"});
            this.cmbLpfType.Location = new System.Drawing.Point(124, 109);
            this.cmbLpfType.Name = "cmbLpfType";
            this.cmbLpfType.Size = new System.Drawing.Size(148, 27);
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
            "6dB First Order",
            "12dB Bessel",
            "12dB Butterworth",
            "12dB Linkwitz-Riley",
            "18dB Bessel",
            "18dB Butterworth",
            "24dB Bessel",
            "24dB Butterworth",
            "24dB Linkwitz-Riley",
            "36dB Bessel",
            "36dB Butterworth",
            "36dB Linkwitz-Riley",
            "48dB Bessel",
            "48dB Butterworth",
            "48dB Linkwitz-Riley"});
            this.cmbHpfType.Location = new System.Drawing.Point(124, 39);
            this.cmbHpfType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbHpfType.Name = "cmbHpfType";
            this.cmbHpfType.Size = new System.Drawing.Size(148, 27);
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
            // labelHpfMode
            // 
            this.labelHpfMode.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelHpfMode.BackColor = System.Drawing.Color.Transparent;
            this.labelHpfMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelHpfMode.Location = new System.Drawing.Point(8, 42);
            this.labelHpfMode.Name = "labelHpfMode";
            this.labelHpfMode.Size = new System.Drawing.Size(108, 23);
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
            this.sliderLpfFreq.Location = new System.Drawing.Point(74, 78);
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
            // labelLpfFreq
            // 
            this.labelLpfFreq.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.labelLpfFreq.BackColor = System.Drawing.Color.Transparent;
            this.labelLpfFreq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelLpfFreq.Location = new System.Drawing.Point(34, 78);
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
            this.labelLpfMode.Location = new System.Drawing.Point(8, 112);
            this.labelLpfMode.Name = "labelLpfMode";
            this.labelLpfMode.Size = new System.Drawing.Size(108, 23);
            this.labelLpfMode.TabIndex = 22;
            this.labelLpfMode.Text = "低通滤波器模式";
            // 
            // KXOutputBasePanel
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
            this.Name = "KXOutputBasePanel";
            this.Size = new System.Drawing.Size(1276, 312);
            this.gtPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
