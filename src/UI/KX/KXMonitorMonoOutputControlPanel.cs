/*
 * A monitor panel for one mono output module. It shows an output level meter and a limiter meter,
 * each with a tick scale, plus a delay value, a mute button and a phase button. Binding connects
 * the panel to the module and the event bus. Edits made here are written to the module and then
 * announced on the bus. Bus events from other sources refresh the matching controls. UpdateStatus
 * and DoLevelFreeFall drive the meters and repaint only the meters whose display changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Properties;

namespace GARDENIA.UI.KX
{
	public class KXMonitorMonoOutputControlPanel : KXMonitorModulePanelBase
	{
		/// <summary>
		/// X positions in panel pixels: the meters sit in a column at 106, and their tick images
		/// sit just to the right at 124.
		/// </summary>
		private const int LayoutLevelMeterX = 106;
		private const int LayoutTicksX = 124;

		private GARDENIA.Effectors.KX.Modules.MonoOutputModule output;
		private GARDENIA.Core.EventBus eventBus;

		/// <summary>
		/// Setter only. Both indicators always exist because they are created inline, but the
		/// meters need a null check because OnInitDuiControls creates them. Turning the monitor off
		/// clears the indicators so stale levels are not drawn, and then the whole panel is
		/// repainted.
		/// </summary>
		public override bool monitorIsON
		{
			set
			{
				if (levelMeter != null)
				{
					levelMeter.isOn = value;
				}
				if (limiterMeter != null)
				{
					limiterMeter.isOn = value;
				}

				if (!value)
				{
					levelIndicator.Clear();
					limiterIndicator.Clear();
				}

				this.Invalidate();
			}
		}

		private GARDENIA.UI.Controls.DUILevelMeter levelMeter;
		private GARDENIA.UI.Controls.DUIPicture levelMeterTicks;

		private GARDENIA.UI.Controls.DUILevelMeter limiterMeter;
		private GARDENIA.UI.Controls.DUIPicture limiterTicks;

		/// <summary>
		/// These hold the level currently shown on each meter. Their update calls return true only
		/// when the meter needs redrawing.
		/// </summary>
		private LinearLevelIndicator levelIndicator = new LinearLevelIndicator();
		private DynamicValueIndicator limiterIndicator = new DynamicValueIndicator();

		private GARDENIA.UI.Common.PopMenuChannelDelayUint popMenuChannelDelayUint;

		/// <summary>
		/// Read once when the panel is built. UpdateDisplayLanguage reads its strings again each
		/// time it runs.
		/// </summary>
		private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

		public KXMonitorMonoOutputControlPanel()
		{
			InitializeComponent();
			Init();
			InitFont();

			// All three controls share one handler, which tells them apart by sender.
			this.paramDelay.ValueChanged += new EventHandler<EventArgs>(param_ValueChanged);
			this.chkMute.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);
			this.chkPhase.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);

			// Created after InitializeComponent so the popup menu built on the next line belongs
			// to this container and is disposed with it.
			this.components = new Container();

			popMenuChannelDelayUint = new GARDENIA.UI.Common.PopMenuChannelDelayUint(this.components);
		}

		/// <summary>
		/// Each meter and tick picture is built only while its field is null, so later calls reuse
		/// the same objects. The four AddDuiControl calls run on every call. The level meter sits
		/// at y 101 and the limiter meter lower, at y 525.
		/// </summary>
		protected override void OnInitDuiControls()
		{
			base.OnInitDuiControls();

			if (this.levelMeter == null)
			{
				levelMeter = new DUIMaxLevelMeter(0);
				levelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
				levelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
				levelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
				levelMeter.Size = levelMeter.levelBackground.Size;
				levelMeter.Location = new Point(LayoutLevelMeterX, 101);
				levelMeter.Visible = true;
			}

			if (this.limiterMeter == null)
			{
				limiterMeter = new DUILevelMeter0_12dB();
				limiterMeter.ledLightImageModel = KXLevelMeterImageProvider.limiterLEDLightImageModel;
				limiterMeter.levelBackground = KXLevelMeterImageProvider.GetLimiterMeterBackground();
				limiterMeter.levelForeground = KXLevelMeterImageProvider.GetLimiterMeterForeground();
				limiterMeter.Size = limiterMeter.levelBackground.Size;
				limiterMeter.Location = new Point(LayoutLevelMeterX, 525);
				limiterMeter.Visible = true;
			}

			if (this.levelMeterTicks == null)
			{
				levelMeterTicks = new GARDENIA.UI.Controls.DUIPicture();
				// The level tick scale is drawn for the threshold's maxLevel. UpdateEffectorModel
				// rebuilds this image when the model changes.
				levelMeterTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
				levelMeterTicks.Size = levelMeterTicks.background.Size;
				levelMeterTicks.Location = new Point(LayoutTicksX, 96);
				levelMeterTicks.Visible = true;
			}

			if (this.limiterTicks == null)
			{
				limiterTicks = new GARDENIA.UI.Controls.DUIPicture();
				limiterTicks.background = KXLevelMeterImageProvider.GetLimiterMeterTicks();
				limiterTicks.Size = limiterTicks.background.Size;
				limiterTicks.Location = new Point(LayoutTicksX, LayoutLimiterTicksY);
				limiterTicks.Visible = true;
			}

			AddDuiControl(levelMeter);
			AddDuiControl(levelMeterTicks);
			AddDuiControl(limiterMeter);
			AddDuiControl(limiterTicks);
		}

		private void Init()
		{
			// User painting with double buffering lets the DUI meters draw without flicker.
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
			this.lblDelay.Font = FontHelper.CreateFont10();
			this.chkMute.Font = FontHelper.CreateFont10();
		}

		/// <summary>
		/// BindingModule runs first so the base class holds the module and threshold before
		/// anything else is set up. The phase button is checked when the module's phase value is
		/// false. The same inversion appears in every place phase is read or written. The bus
		/// handler is registered only when a bus is given.
		/// </summary>
		public void Binding(GARDENIA.Effectors.KX.Modules.MonoOutputModule output_, GARDENIA.Core.EventBus eventBus_, GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
		{
			BindingModule(output_, effectorThreshold_);
			output = output_;
			eventBus = eventBus_;
			popMenuChannelDelayUint.BindingEventBus(eventBus_);
			panelCL.Binding(output, eventBus_, output.outputChannelType, effectorThreshold_);
			// Sets up the delay control with the largest delay index, the current value, a
			// formatter that turns an index into label text, and a parser that turns typed text
			// back into an index.
			this.paramDelay.Init(GARDENIA.Effectors.KX.Modules.OutputBaseModule.MaxDelayIndex, output.monoChannel.delay.v, GARDENIA.Effectors.KX.Modules.OutputBaseModule.channelDelayParamLabelProvider.GetDelayLabel, GARDENIA.Effectors.KX.Modules.OutputBaseModule.channelDelayParamLabelProvider.CalcDelayIndexFromText);
			this.chkMute.isChecked = output.monoChannel.mute.value;
			this.chkPhase.isChecked = !output.monoChannel.phase.value;
			UpdatePhaseText();
			if (eventBus != null)
			{
				eventBus.RegisterHandler(new EventHandler<GARDENIA.Core.EventBusArgs>(EventBusHandler));
			}
		}

		/// <summary>
		/// Each indicator compares the new level with what its meter shows. The dirty area is
		/// either the one meter that changed or the union of both. For example, if only the limiter
		/// changed, only the limiter rectangle is repainted. If neither changed, nothing is
		/// repainted. Update() paints the area right away instead of waiting for the message queue.
		/// </summary>
		public void UpdateStatus(double outputLevel, double limiterLevel)
		{
			Rectangle invalidateArea = Rectangle.Empty;

			if (levelIndicator.UpdateStatus(levelMeter, outputLevel))
			{
				invalidateArea = levelMeter.ClientRectangle;
			}

			if (limiterIndicator.UpdateStatus(limiterMeter, limiterLevel))
			{
				if (invalidateArea.IsEmpty)
				{
					invalidateArea = limiterMeter.ClientRectangle;
				}
				else
				{
					invalidateArea = Rectangle.Union(invalidateArea, limiterMeter.ClientRectangle);
				}
			}

			if (!invalidateArea.IsEmpty)
			{
				Invalidate(invalidateArea);
				Update();
			}
		}

		/// <summary>
		/// Lowers the shown levels a step, with the same dirty-area merging as UpdateStatus. It
		/// returns early until OnInitDuiControls has created both meters.
		/// </summary>
		public override void DoLevelFreeFall()
		{
			if (levelMeter == null || limiterMeter == null)
			{
				return;
			}

			Rectangle invalidateArea = Rectangle.Empty;

			if (levelIndicator.DoLevelFreeFall(levelMeter))
			{
				invalidateArea = levelMeter.ClientRectangle;
			}

			if (limiterIndicator.DoValueFreeFall(limiterMeter))
			{
				if (invalidateArea.IsEmpty)
				{
					invalidateArea = limiterMeter.ClientRectangle;
				}
				else
				{
					invalidateArea = Rectangle.Union(invalidateArea, limiterMeter.ClientRectangle);
				}
			}

			if (!invalidateArea.IsEmpty)
			{
				Invalidate(invalidateArea);
				Update();
			}
		}

		#region Dispaly

		/// <summary>
		/// Mute events from the navigator and parameter events apply only when their channel
		/// matches this panel's channel. A delay unit change applies to every channel, so only the
		/// delay label text is refreshed.
		/// </summary>
		private void EventBusHandler(object sender, GARDENIA.Core.EventBusArgs e)
		{
			switch (e.type)
			{
				case GARDENIA.Core.EventType.OutputParamChanged:
					GARDENIA.Core.OutputParamChangedArgs chArgs = e as GARDENIA.Core.OutputParamChangedArgs;
					if (chArgs == null)
					{
						return;
					}
					if (chArgs.channel != output.outputChannelType)
					{
						return;
					}
					// This panel's own notifications carry MonitorPanel, so they are not applied
					// a second time.
					if (chArgs.source != GARDENIA.Core.OutputParamChangedSource.MonitorPanel)
					{
						UpdateOutputParamUI(chArgs.param);
					}
					break;

				case GARDENIA.Core.EventType.OutputMuteChangedFromNavigator:
					GARDENIA.Core.OutputMuteChangedFromNavigatorArgs chMuteArgs = e as GARDENIA.Core.OutputMuteChangedFromNavigatorArgs;
					if (chMuteArgs == null)
					{
						return;
					}
					if (chMuteArgs.channel != output.outputChannelType)
					{
						return;
					}
					UpdateMuteBtn();
					break;

				case GARDENIA.Core.EventType.ChannelDelayUnitChanged:
					paramDelay.UpdateLabelDisplay();
					break;
			}
		}

		public void UpdateDisplayLanguage()
		{
			this.lblDelay.Text = localization["panelOutput.delay"];
			this.chkMute.Text = localization["panelOutput.mute"];
			UpdatePhaseText();
			this.panelCL.UpdateDisplayLanguage();

			this.panelDelay.Invalidate();

			this.Invalidate();
		}

		/// <summary>
		/// Pulls the one changed value back from the module. Parameters not listed here leave the
		/// panel unchanged.
		/// </summary>
		private void UpdateOutputParamUI(GARDENIA.Core.OutputParam param)
		{
			switch (param)
			{
				case (GARDENIA.Core.OutputParam.Delay):
					this.paramDelay.initV = this.output.monoChannel.delay.v;
					break;
				case (GARDENIA.Core.OutputParam.Mute):
					this.chkMute.isChecked = this.output.monoChannel.mute.value;
					break;
				case (GARDENIA.Core.OutputParam.Phase):
					this.chkPhase.isChecked = !this.output.monoChannel.phase.value;
					UpdatePhaseText();
					break;
			}
		}

		private void UpdateMuteBtn()
		{
			this.chkMute.isChecked = this.output.monoChannel.mute.value;
		}

		/// <summary>
		/// Writes the control's value into the module, then announces it with source MonitorPanel
		/// so this panel's own handler skips it. A mute change also sends a separate panel-mute
		/// event, alongside the general parameter event.
		/// </summary>
		private void param_ValueChanged(object sender, EventArgs e)
		{
			if (sender.Equals(this.paramDelay))
			{
				this.output.monoChannel.delay.v = this.paramDelay.v;
				this.eventBus.NotifyObeserver(new GARDENIA.Core.OutputParamChangedArgs(this.output.outputChannelType, GARDENIA.Core.OutputParamChangedSource.MonitorPanel, GARDENIA.Core.OutputParam.Delay));
			}
			else if (sender.Equals(this.chkPhase))
			{
				// Checked means the phase value is false, the reverse of the mute mapping.
				this.output.monoChannel.phase.value = !this.chkPhase.isChecked;
				UpdatePhaseText();
				this.eventBus.NotifyObeserver(new GARDENIA.Core.OutputParamChangedArgs(this.output.outputChannelType, GARDENIA.Core.OutputParamChangedSource.MonitorPanel, GARDENIA.Core.OutputParam.Phase));
			}
			else if (sender.Equals(this.chkMute))
			{
				this.output.monoChannel.mute.value = this.chkMute.isChecked;
				this.eventBus.NotifyObeserver(new GARDENIA.Core.OutputParamChangedArgs(this.output.outputChannelType, GARDENIA.Core.OutputParamChangedSource.MonitorPanel, GARDENIA.Core.OutputParam.Mute));
				this.eventBus.NotifyObeserver(new GARDENIA.Core.OutputMuteChangedFromPanelArgs(this.output.outputChannelType));
			}
		}

		private void UpdatePhaseText()
		{
			// The label joins the localized word with the text that PhaseToStr gives for the
			// current phase value.
			this.chkPhase.Text = string.Format("{0} {1}", this.localization["panelOutput.phase"], GARDENIA.Core.Utils.PhaseToStr(this.output.monoChannel.phase.value));
			this.chkPhase.UpdateDisplay();
		}

		/// <summary>
		/// Refreshes the child panel first, then this panel's controls from the module, and calls
		/// the base last.
		/// </summary>
		public override void UpdateUIFromData()
		{
			this.panelCL.UpdateUIFromData();
			this.paramDelay.initV = this.output.monoChannel.delay.v;
			this.chkMute.isChecked = this.output.monoChannel.mute.value;
			this.chkPhase.isChecked = !this.output.monoChannel.phase.value;

			UpdatePhaseText();
			base.UpdateUIFromData();            
		}

		/// <summary>
		/// The child panel's threshold display is refreshed even when no threshold is set. Only the
		/// tick image needs one.
		/// </summary>
		public override void UpdateEffectorModel()
		{ 
			this.panelCL.UpdateThresholdUI();

			if (this.effectorThreshold == null)
			{
				return;
			}

			if (this.levelMeterTicks != null)
			{
				this.levelMeterTicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
			}
		}
		#endregion

		/// <summary>
		/// This handler is attached to the delay panel, its label and the delay value, so a
		/// right-click on any of them opens the delay unit menu.
		/// </summary>
		private void panelDelay_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				popMenuChannelDelayUint.Show();
			}
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposing components also disposes the popup menu created in the constructor.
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
		/// Layout and look of the child controls. The SetChildIndex calls move each control to the
		/// front in turn, so chkPhase, called last, ends up frontmost.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelCL = new GARDENIA.UI.KX.KXCLPanel();
            this.panelDelay = new GARDENIA.UI.gtPanel();
            this.lblDelay = new GARDENIA.UI.gtLabel();
            this.paramDelay = new GARDENIA.UI.ParamLabel();
            this.chkMute = new GARDENIA.UI.gtCheckBox();
            this.chkPhase = new GARDENIA.UI.gtCheckBox();
			this.panelDelay.SuspendLayout();
			this.SuspendLayout();
			// 
			// eqThumbnail
			// 
			this.eqThumbnail.Location = new System.Drawing.Point(37, 48);
			// 
			// panelCL
			// 
			this.panelCL.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.panelCL.BorderColor = System.Drawing.Color.FromArgb(47, 100, 189);
			this.panelCL.BorderWidth = 1F;
			this.panelCL.fillColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.panelCL.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelCL.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.panelCL.Location = new System.Drawing.Point(6, 100);
			this.panelCL.Name = "panelCL";
			this.panelCL.Radius = 16;
			this.panelCL.ShowBorder = false;
			this.panelCL.ShowText = true;
			this.panelCL.Size = new System.Drawing.Size(96, 386);
			this.panelCL.TabIndex = 0;
			this.panelCL.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.panelCL.TextPadding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			// 
			// panelDelay
			// 
			this.panelDelay.Controls.Add(this.lblDelay);
			this.panelDelay.Controls.Add(this.paramDelay);
			this.panelDelay.FillColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.panelDelay.ForeColor = System.Drawing.Color.LightGray;
			this.panelDelay.Location = new System.Drawing.Point(6, 492);
			this.panelDelay.Name = "panelDelay";
			this.panelDelay.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.panelDelay.Radius = 18;
			this.panelDelay.RectColor = System.Drawing.Color.Black;
			this.panelDelay.ShowRect = false;
			this.panelDelay.Size = new System.Drawing.Size(96, 64);
			this.panelDelay.TabIndex = 32;
			this.panelDelay.title = null;
			this.panelDelay.titleHeight = 20;
			this.panelDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDelay_MouseUp);
			// 
			// lblDelay
			// 
			this.lblDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
			this.lblDelay.BackColor = System.Drawing.Color.Transparent;
			this.lblDelay.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.lblDelay.Location = new System.Drawing.Point(4, 4);
			this.lblDelay.Name = "lblDelay";
			this.lblDelay.Size = new System.Drawing.Size(88, 23);
			this.lblDelay.TabIndex = 1;
			this.lblDelay.Text = "延时";
			this.lblDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDelay_MouseUp);
			// 
			// paramDelay
			// 
			this.paramDelay.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.paramDelay.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
			this.paramDelay.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.paramDelay.ForeColor = System.Drawing.Color.White;
			this.paramDelay.initV = 0;
			this.paramDelay.isShowUpdownButton = true;
			this.paramDelay.Location = new System.Drawing.Point(4, 30);
			this.paramDelay.Margin = new System.Windows.Forms.Padding(0);
			this.paramDelay.Name = "paramDelay";
			this.paramDelay.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
			this.paramDelay.Padding = new System.Windows.Forms.Padding(2);
			this.paramDelay.Size = new System.Drawing.Size(88, 25);
			this.paramDelay.TabIndex = 7;
			this.paramDelay.upperLimit = 0;
			this.paramDelay.userGDIPaint = true;
			this.paramDelay.v = 0;
			this.paramDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDelay_MouseUp);
			// 
			// chkMute
			// 
			this.chkMute.BackColor = System.Drawing.Color.Transparent;
			this.chkMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
			this.chkMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
			this.chkMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
			this.chkMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
			this.chkMute.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkMute.isAutoCheck = true;
			this.chkMute.isChecked = false;
			this.chkMute.isShowCheckedBackWhenDsiabled = true;
			this.chkMute.isStretch = true;
			this.chkMute.Location = new System.Drawing.Point(6, 592);
			this.chkMute.Margin = new System.Windows.Forms.Padding(0);
			this.chkMute.Name = "chkMute";
			this.chkMute.Size = new System.Drawing.Size(96, 30);
			this.chkMute.TabIndex = 31;
			this.chkMute.Text = "静音";
			this.chkMute.userGDIPaint = true;
			// 
			// chkPhase
			// 
			this.chkPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.chkPhase.BackColor = System.Drawing.Color.Transparent;
			this.chkPhase.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
			this.chkPhase.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
			this.chkPhase.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
			this.chkPhase.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
			this.chkPhase.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkPhase.isAutoCheck = true;
			this.chkPhase.isChecked = false;
			this.chkPhase.isShowCheckedBackWhenDsiabled = true;
			this.chkPhase.isStretch = true;
			this.chkPhase.Location = new System.Drawing.Point(6, 560);
			this.chkPhase.Margin = new System.Windows.Forms.Padding(0);
			this.chkPhase.Name = "chkPhase";
			this.chkPhase.Size = new System.Drawing.Size(96, 30);
			this.chkPhase.TabIndex = 33;
			this.chkPhase.Text = "相位 +";
			this.chkPhase.userGDIPaint = true;
			// 
			// KXMonitorMonoOutputControlPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.Controls.Add(this.chkPhase);
			this.Controls.Add(this.panelCL);
			this.Controls.Add(this.panelDelay);
			this.Controls.Add(this.chkMute);
			this.Name = "KXMonitorMonoOutputControlPanel";
			this.Size = new System.Drawing.Size(170, 636);
			this.Controls.SetChildIndex(this.chkMute, 0);
			this.Controls.SetChildIndex(this.panelDelay, 0);
			this.Controls.SetChildIndex(this.panelCL, 0);
			this.Controls.SetChildIndex(this.eqThumbnail, 0);
			this.Controls.SetChildIndex(this.chkPhase, 0);
			this.panelDelay.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Child panel, bound to the same module, channel and threshold in Binding.
		/// </summary>
		private GARDENIA.UI.KX.KXCLPanel panelCL;
		private GARDENIA.UI.gtLabel lblDelay;
		private GARDENIA.UI.ParamLabel paramDelay;
		private GARDENIA.UI.gtCheckBox chkMute;
		private GARDENIA.UI.gtPanel panelDelay;
		private GARDENIA.UI.gtCheckBox chkPhase;
	}
}
