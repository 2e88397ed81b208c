/*
 * Shows the left, right and limiter meters for a stereo output module and lets the user edit each
 * channel's delay, mute and phase. Binding attaches the panel to a StereoOutputModule and an
 * EventBus. After that, control edits pass through param_ValueChanged, which writes the module and
 * then broadcasts with source MonitorPanel. EventBusHandler refreshes the controls only for
 * changes to the same output channel that came from another source. The meters are drawn as DUI
 * controls created in OnInitDuiControls, and UpdateStatus and DoLevelFreeFall repaint only the
 * meter area that changed. Binding must run before any edit, bus event or UpdateUIFromData,
 * because those read output.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Misc;
using GARDENIA.UI.Common;


namespace GARDENIA.UI.KX
{
	/// <summary>
	/// 关于监音输出左右通道的窗口面板
	/// </summary>
	public class KXMonitorStereoOutputControlPanel : KXMonitorModulePanelBase
	{
		#region 布局相关常量

		private const int LayoutLeftLevelMeterX = 48;
		/// <summary>
		/// The right meter sits 150 px right of the left meter, at X = 48 + 150 = 198.
		/// </summary>
		private const int LayoutRightLevelMeterX = LayoutLeftLevelMeterX + 150;
		private const int LayoutLeftTicksX = 6;
		/// <summary>
		/// The right tick strip sits 18 px past the right meter, at X = 198 + 18 = 216. The limiter
		/// ticks reuse this column.
		/// </summary>
		private const int LayoutRightTicksX = LayoutRightLevelMeterX + 18;

		#endregion

		/// <summary>
		/// 绑定的数据模块
		/// </summary>
		private GARDENIA.Effectors.KX.Modules.StereoOutputModule output;

		/// <summary>
		/// 数据中心
		/// </summary>
		private GARDENIA.Core.EventBus eventBus;

		/// <summary>
		/// 外部设置当前面板是否是打开的
		/// </summary>
		public override bool monitorIsON
		{
			// Setter only. The null checks are needed because the meters are created lazily in
			// OnInitDuiControls, which may not have run yet. The indicators are field-initialised,
			// so they can be cleared without a check.
			set
			{
				if (leftChannelLevelMeter != null)
				{
					leftChannelLevelMeter.isOn = value;
				}
				if (rightChannelLevelMeter != null)
				{
					rightChannelLevelMeter.isOn = value;
				}
				if (limiterMeter != null)
				{
					limiterMeter.isOn = value;
				}
				// Only switching off clears the indicators; switching on leaves their state as it
				// was. Either way, the whole panel is repainted.
				if (!value)
				{
					dualLinearLevelIndicator.Clear();
					limiterIndicator.Clear();
				}
				Invalidate();
			}
		}

		/// <summary>
		/// The dual indicator returns the rectangle that needs repainting for the two channel
		/// meters, or an empty one when nothing changed. The limiter indicator only reports whether
		/// its meter changed.
		/// </summary>
		private DualLinearLevelIndicator dualLinearLevelIndicator = new DualLinearLevelIndicator();
		private DynamicValueIndicator limiterIndicator = new DynamicValueIndicator();

		/// <summary>
		/// 容纳组件的容器
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 静态文字标签
		/// </summary>
		private gtLabel lblLeftDelay;
		private gtLabel lblRightDelay;

		/// <summary>
		/// 带UpDown按钮的数值标签
		/// </summary>
		private ParamLabel paramLeftChDelay;
		private ParamLabel paramRightChDelay;

		/// <summary>
		/// 静音复选框
		/// </summary>
		private gtCheckBox chkRightMute;

		/// <summary>
		/// 静音复选框
		/// </summary>
		private gtCheckBox chkLeftMute;

		/// <summary>
		/// 延时面板
		/// </summary>
		private gtPanel panelDelay;

		/// <summary>
		/// 相位复选框
		/// </summary>
		private gtCheckBox chkLeftPhase;
		private gtCheckBox chkRightPhase;

		/// <summary>
		/// 门限面板
		/// </summary>
		private KXCLPanel panelCL;

		/// <summary>
		/// 标签文字相关
		/// </summary>
		GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

		/// <summary>
		/// 电平条与限幅显示相关
		/// </summary>
		private GARDENIA.UI.Controls.DUILabel labelLimiter;
		/// <summary>
		/// These stay null until OnInitDuiControls creates them. That is why monitorIsON and
		/// DoLevelFreeFall test for null before using them.
		/// </summary>
		private GARDENIA.UI.Controls.DUILevelMeter leftChannelLevelMeter;
		private GARDENIA.UI.Controls.DUILevelMeter rightChannelLevelMeter;
		private GARDENIA.UI.Controls.DUILevelMeter limiterMeter;
		private GARDENIA.UI.Controls.DUIPicture levelMeterLeftTicks;
		private GARDENIA.UI.Controls.DUIPicture levelMeterRightTicks;
		private GARDENIA.UI.Controls.DUIPicture limiterTicks;

		/// <summary>
		/// 延时单位弹出菜单
		/// </summary>
		private GARDENIA.UI.Common.PopMenuChannelDelayUint popMenuChannelDelayUint;

		/// <summary>
		/// 构造函数
		/// </summary>
		public KXMonitorStereoOutputControlPanel()
		{
			// InitializeComponent must come first, because Init styles the panel and InitFont sets
			// fonts on controls it creates.
			InitializeComponent();
			Init();
			InitFont();

			// All six controls share one handler that dispatches on sender. The handlers are
			// attached only after InitializeComponent has set the designer values, and are meant
			// to fire once Binding has supplied output and eventBus.
			paramLeftChDelay.ValueChanged += new EventHandler<EventArgs>(param_ValueChanged);
			paramRightChDelay.ValueChanged += new EventHandler<EventArgs>(param_ValueChanged);
			chkLeftMute.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);
			chkRightMute.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);
			chkLeftPhase.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);
			chkRightPhase.CheckedChanged += new EventHandler<EventArgs>(param_ValueChanged);

			// 创建一个新的IContainer来容纳弹出菜单
			this.components = new global::System.ComponentModel.Container();
			// 初始化延时单位弹出菜单
			this.popMenuChannelDelayUint = new GARDENIA.UI.Common.PopMenuChannelDelayUint(this.components);
		}

		/// <summary>
		/// 初始化UI绘制相关的元素
		/// </summary>
		protected override void OnInitDuiControls()
		{
			// Each DUI element below is built only when its field is null, so a later call reuses
			// the existing objects and only re-adds them.
			base.OnInitDuiControls();

			if (labelLimiter == null)
			{
				labelLimiter = new GARDENIA.UI.Controls.DUILabel();
				labelLimiter.Location = new Point(LayoutRightLevelMeterX, LayoutLimiterY);
				labelLimiter.Size = new Size(64, 16);
				labelLimiter.Font = this.Font;
				labelLimiter.Text = LimiterLabel;
				labelLimiter.ForeColor = this.ForeColor;
				labelLimiter.Alignment = ContentAlignment.MiddleLeft;
				labelLimiter.ShowBackground = false;
				labelLimiter.ShowBorder = false;
				labelLimiter.BorderColor = Color.Transparent;
				labelLimiter.FillColor = Color.Transparent;
				labelLimiter.Visible = true;
			}

			if (leftChannelLevelMeter == null)
			{
				// The meter takes its size from the background image, so it always matches the
				// artwork it draws on.
				leftChannelLevelMeter = new DUIMaxLevelMeter(0);
				leftChannelLevelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
				leftChannelLevelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
				leftChannelLevelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
				leftChannelLevelMeter.Size = leftChannelLevelMeter.levelBackground.Size;
				leftChannelLevelMeter.Location = new Point(LayoutLeftLevelMeterX, 101);
				leftChannelLevelMeter.Visible = true;
			}

			if (rightChannelLevelMeter == null)
			{
				rightChannelLevelMeter = new DUIMaxLevelMeter(0);
				rightChannelLevelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
				rightChannelLevelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
				rightChannelLevelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
				rightChannelLevelMeter.Size = rightChannelLevelMeter.levelBackground.Size;
				rightChannelLevelMeter.Location = new Point(LayoutRightLevelMeterX, 101);
				rightChannelLevelMeter.Visible = true;
			}

			if (limiterMeter == null)
			{
				// The limiter meter shares the right meter's X column and sits lower, at Y = 525.
				limiterMeter = new DUILevelMeter0_12dB();
				limiterMeter.ledLightImageModel = KXLevelMeterImageProvider.limiterLEDLightImageModel;
				limiterMeter.levelBackground = KXLevelMeterImageProvider.GetLimiterMeterBackground();
				limiterMeter.levelForeground = KXLevelMeterImageProvider.GetLimiterMeterForeground();
				limiterMeter.Size = limiterMeter.levelBackground.Size;
				limiterMeter.Location = new Point(LayoutRightLevelMeterX, 525);
				limiterMeter.Visible = true;
			}

			if (levelMeterLeftTicks == null)
			{
				levelMeterLeftTicks = new GARDENIA.UI.Controls.DUIPicture();
				// The tick images depend on the threshold's maxLevel. UpdateEffectorModel rebuilds
				// them with the same calls when thresholds change.
				levelMeterLeftTicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
				levelMeterLeftTicks.Size = levelMeterLeftTicks.background.Size;
				levelMeterLeftTicks.Location = new Point(LayoutLeftTicksX, 96);
				levelMeterLeftTicks.Visible = true;
			}

			if (levelMeterRightTicks == null)
			{
				levelMeterRightTicks = new GARDENIA.UI.Controls.DUIPicture();
				levelMeterRightTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
				levelMeterRightTicks.Size = levelMeterRightTicks.background.Size;
				levelMeterRightTicks.Location = new Point(LayoutRightTicksX, 96);
				levelMeterRightTicks.Visible = true;
			}

			if (limiterTicks == null)
			{
				limiterTicks = new GARDENIA.UI.Controls.DUIPicture();
				limiterTicks.background = KXLevelMeterImageProvider.GetLimiterMeterTicks();
				limiterTicks.Size = limiterTicks.background.Size;
				limiterTicks.Location = new Point(LayoutRightTicksX, LayoutLimiterTicksY);
				limiterTicks.Visible = true;
			}

			// The label, the three meters and the three tick strips are registered here with the
			// base, which paints them.
			AddDuiControl(labelLimiter);
			AddDuiControl(leftChannelLevelMeter);
			AddDuiControl(rightChannelLevelMeter);
			AddDuiControl(limiterMeter);
			AddDuiControl(levelMeterLeftTicks);
			AddDuiControl(levelMeterRightTicks);
			AddDuiControl(limiterTicks);
		}

		/// <summary>
		/// 控件的初始化指定样式
		/// </summary>
		private void Init()
		{
			// Double buffering plus AllPaintingInWmPaint lets the meters repaint often without the
			// background being erased between frames.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// 初始化控件的字体
		/// </summary>
		private void InitFont()
		{
			// Each control gets its own font object from CreateFont10 rather than sharing a single
			// instance.
			lblLeftDelay.Font = FontHelper.CreateFont10();
			lblRightDelay.Font = FontHelper.CreateFont10();
			chkLeftMute.Font = FontHelper.CreateFont10();
			chkRightMute.Font = FontHelper.CreateFont10();
			chkLeftPhase.Font = FontHelper.CreateFont10();
			chkRightPhase.Font = FontHelper.CreateFont10();
		}

		/// <summary>
		/// 更新输出电平与限幅显示。由外部持续绑定调用。
		/// </summary>
		/// <param name="leftChannelOutputLevel">数值范围[0.0,1.0]，会限制在此范围内</param>
		/// <param name="rightChannelOutputLevel">数值范围[0.0,1.0]，会限制在此范围内</param>
		/// <param name="limiterLevel">数值范围[0.0,1.0]，会限制在此范围内</param>
		public void UpdateStatus(double leftChannelOutputLevel, double rightChannelOutputLevel, double limiterLevel)
		{
			// The level arguments are used as given; any limit to [0.0,1.0] is left to the
			// indicators. An empty rectangle from the dual indicator means neither channel meter
			// needs a redraw.
			Rectangle levelMeterArea = dualLinearLevelIndicator.UpdateStatus(leftChannelLevelMeter, leftChannelOutputLevel, rightChannelLevelMeter, rightChannelOutputLevel);
			// When only the limiter changed, the area becomes just the limiter meter's rectangle.
			// When both changed, it becomes the smallest rectangle covering both.
			if (limiterIndicator.UpdateStatus(limiterMeter, limiterLevel))
			{
				if (levelMeterArea.IsEmpty)
				{
					levelMeterArea = limiterMeter.ClientRectangle;
				}
				else
				{
					levelMeterArea = Rectangle.Union(levelMeterArea, limiterMeter.ClientRectangle);
				}
			}
			// Nothing is invalidated when no meter changed. Otherwise, Update paints the area at
			// once instead of waiting for the message queue.
			if (!levelMeterArea.IsEmpty)
			{
				Invalidate(levelMeterArea);
				Update();
			}
		}

		/// <summary>
		/// 执行快速下降（好像自由落体运动）更新界面
		/// </summary>
		public override void DoLevelFreeFall()
		{
			// Unlike UpdateStatus, this returns early when any meter is still missing, since the
			// free-fall calls need all three.
			if (leftChannelLevelMeter == null || rightChannelLevelMeter == null || limiterMeter == null)
			{
				return;
			}
			// The indicators lower the meters by one step. The same union logic as UpdateStatus
			// then picks the area to repaint.
			Rectangle levelMeterArea = dualLinearLevelIndicator.DoLevelFreeFall(leftChannelLevelMeter, rightChannelLevelMeter);
			if (limiterIndicator.DoValueFreeFall(limiterMeter))
			{
				if (levelMeterArea.IsEmpty)
				{
					levelMeterArea = limiterMeter.ClientRectangle;
				}
				else
				{
					levelMeterArea = Rectangle.Union(levelMeterArea, limiterMeter.ClientRectangle);
				}
			}
			if (!levelMeterArea.IsEmpty)
			{
				Invalidate(levelMeterArea);
				Update();
			}
		}

		/// <summary>
		/// 绑定数据层和UI层的时候使用该方法、而不是构造函数
		/// </summary>
		/// <param name="output_"></param>
		/// <param name="eventBus_"></param>
		/// <param name="effectorThreshold_"></param>
		public void Binding(GARDENIA.Effectors.KX.Modules.StereoOutputModule output_, GARDENIA.Core.EventBus eventBus_, GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
		{
			// The base receives the module and threshold first; the fields are assigned next, and
			// everything below reads output.
			BindingModule(output_, effectorThreshold_);
			this.output = output_;
			this.eventBus = eventBus_;

			this.popMenuChannelDelayUint.BindingEventBus(eventBus_);

			panelCL.Binding(output, eventBus, output.outputChannelType, effectorThreshold_);

			// Each delay label is seeded with the module's current delay, plus a pair of functions
			// that format the value as text and parse text back. A unit change therefore only
			// needs UpdateLabelDisplay, not a new value.
			paramLeftChDelay.Init(OutputBaseModule.MaxDelayIndex, output.leftChannel.delay.v, OutputBaseModule.channelDelayParamLabelProvider.GetDelayLabel, OutputBaseModule.channelDelayParamLabelProvider.CalcDelayIndexFromText);
			paramRightChDelay.Init(OutputBaseModule.MaxDelayIndex, output.rightChannel.delay.v, OutputBaseModule.channelDelayParamLabelProvider.GetDelayLabel, OutputBaseModule.channelDelayParamLabelProvider.CalcDelayIndexFromText);

			chkLeftMute.isChecked = output.leftChannel.mute.value;
			chkRightMute.isChecked = output.rightChannel.mute.value;
			// The phase checkbox is the inverse of phase.value: a true phase shows unchecked. The
			// same inversion is used in UpdateOutputParamUI, UpdateUIFromData and
			// param_ValueChanged.
			chkLeftPhase.isChecked = !output.leftChannel.phase.value;
			chkRightPhase.isChecked = !output.rightChannel.phase.value;
			// The phase captions include the phase state, so they are rebuilt after the check
			// state is set.
			UpdateLeftChPhaseText();
			UpdateRightChPhaseText();

			// The bus handler is registered only when a bus was given; in that case,
			// EventBusHandler never runs.
			if (eventBus != null)
			{
				// 向数据中心注册自己，以监听数据模块的状态变更
				eventBus.RegisterHandler(EventBusHandler);
			}
		}

		/// <summary>
		/// 响应数据中心对状态更改的事件通知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EventBusHandler(object sender, GARDENIA.Core.EventBusArgs e)
		{
			switch (e.type)
			{
				case EventType.OutputParamChanged:
					{
						GARDENIA.Core.OutputParamChangedArgs args = e as GARDENIA.Core.OutputParamChangedArgs;
						if (args == null)
						{
							break;
						}
						// Events for other output channels are ignored, so several panels can
						// share the same bus.
						if (args.channel != output.outputChannelType)
						{
							break;
						}
						// Changes this panel raised itself are skipped, so the control the user
						// just changed is not written to again from the module.
						if (args.source != OutputParamChangedSource.MonitorPanel)
						{
							UpdateOutputParamUI(args.param);
						}
						break;
					}
				case EventType.OutputMuteChangedFromNavigator:
					{
						GARDENIA.Core.OutputMuteChangedFromNavigatorArgs args = e as GARDENIA.Core.OutputMuteChangedFromNavigatorArgs;
						if (args == null)
						{
							break;
						}
						if (args.channel != output.outputChannelType)
						{
							break;
						}
						// 直接来自【输出监音导航器面板】的互斥、且需要和当前面板进行同步时
						UpdateMuteBtns();
						break;
					}
				case EventType.ChannelDelayUnitChanged:
					{
						// 在菜单中确定了新的延时单位
						// 需要更新界面上的延时显示
						paramLeftChDelay.UpdateLabelDisplay();
						paramRightChDelay.UpdateLabelDisplay();
						break;
					}
			}
		}

		/// <summary>
		/// 响应数据模块的状态变更、更新UI
		/// </summary>
		/// <param name="param"></param>
		private void UpdateOutputParamUI(OutputParam param)
		{
			switch (param)
			{
				case OutputParam.LeftChDelay:
					// Delay is pushed back through initV, the same property Binding's Init path
					// and UpdateUIFromData use for external values. Any value not listed in this
					// switch is ignored.
					paramLeftChDelay.initV = output.leftChannel.delay.v;
					break;
				case OutputParam.RightChDelay:
					paramRightChDelay.initV = output.rightChannel.delay.v;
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
				case OutputParam.Delay:
				case OutputParam.Mute:
					// 暂时用不到
					break;
			}
		}

		/// <summary>
		/// 更新所有静音按钮
		/// </summary>
		private void UpdateMuteBtns()
		{
			// Reads the module as the source of truth, overwriting whatever the boxes currently
			// show.
			chkLeftMute.isChecked = output.leftChannel.mute.value;
			chkRightMute.isChecked = output.rightChannel.mute.value;
		}

		/// <summary>
		/// 主控件的数据变更监听
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void param_ValueChanged(object sender, EventArgs e)
		{
			// 及时分发事件并更新数据模块
			if (sender.Equals(paramLeftChDelay))
			{
				// The module is written before the notification, so any listener that reads the
				// module sees the new value. MonitorPanel as the source makes this panel's own
				// handler skip the event.
				output.leftChannel.delay.v = paramLeftChDelay.v;
				eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.MonitorPanel, OutputParam.LeftChDelay));
			}
			else if (sender.Equals(paramRightChDelay))
			{
				output.rightChannel.delay.v = paramRightChDelay.v;
				eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.MonitorPanel, OutputParam.RightChDelay));
			}
			// This starts a second chain, but the senders are all different, so at most one branch
			// runs per event.
			if (sender.Equals(chkLeftMute))
			{
				// A mute change also sends OutputMuteChangedFromPanelArgs, a second notification
				// that tells the navigator about the change.
				output.leftChannel.mute.value = chkLeftMute.isChecked;
				eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.MonitorPanel, OutputParam.LeftChMute));
				eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.outputChannelType));
			}
			else if (sender.Equals(chkRightMute))
			{
				output.rightChannel.mute.value = chkRightMute.isChecked;
				eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.MonitorPanel, OutputParam.RightChMute));
				eventBus.NotifyObeserver(new OutputMuteChangedFromPanelArgs(output.outputChannelType));
			}
			else if (sender.Equals(chkLeftPhase))
			{
				// The inverse of the checkbox is stored. For example, checking the box sets
				// phase.value to false, and the caption then shows that state.
				output.leftChannel.phase.value = !chkLeftPhase.isChecked;
				eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.MonitorPanel, OutputParam.LeftChPhase));
				UpdateLeftChPhaseText();
			}
			else if (sender.Equals(chkRightPhase))
			{
				output.rightChannel.phase.value = !chkRightPhase.isChecked;
				eventBus.NotifyObeserver(new OutputParamChangedArgs(output.outputChannelType, OutputParamChangedSource.MonitorPanel, OutputParam.RightChPhase));
				UpdateRightChPhaseText();
			}
		}

		/// <summary>
		/// 更新显示的左相位值
		/// </summary>
		private void UpdateLeftChPhaseText()
		{
			// The caption is the localised channel text, followed by the phase string for the
			// module's current value. UpdateDisplay repaints the box with the new text.
			chkLeftPhase.Text = string.Format("{0} {1}", localization["panelOutput.leftChPhase"], Core.Utils.PhaseToStr(output.leftChannel.phase.value));
			chkLeftPhase.UpdateDisplay();
		}

		/// <summary>
		/// 更新显示的右相位值
		/// </summary>
		private void UpdateRightChPhaseText()
		{
			chkRightPhase.Text = string.Format("{0} {1}", localization["panelOutput.rightChPhase"], Core.Utils.PhaseToStr(output.rightChannel.phase.value));
			chkRightPhase.UpdateDisplay();
		}

		/// <summary>
		/// 用数据模块刷新所有界面元素
		/// </summary>
		public override void UpdateUIFromData()
		{
			// The CL panel is refreshed first, then every control is reloaded from the module, and
			// the base refresh runs last.
			panelCL.UpdateUIFromData();
			paramLeftChDelay.initV = output.leftChannel.delay.v;
			paramRightChDelay.initV = output.rightChannel.delay.v;
			chkLeftMute.isChecked = output.leftChannel.mute.value;
			chkRightMute.isChecked = output.rightChannel.mute.value;
			chkLeftPhase.isChecked = !output.leftChannel.phase.value;
			chkRightPhase.isChecked = !output.rightChannel.phase.value;
			UpdateLeftChPhaseText();
			UpdateRightChPhaseText();

			base.UpdateUIFromData();
		}

		/// <summary>
		/// Thresholds changed, update the display.
		/// </summary>
		public override void UpdateEffectorModel()
		{
			// The CL panel's thresholds are always refreshed. Only the tick images need
			// effectorThreshold, so the method returns early when it is missing.
			panelCL.UpdateThresholdUI();
			if (effectorThreshold == null)
			{
				return;
			}
			// The tick strips may not exist yet if OnInitDuiControls has not run; in that case,
			// the images are built when they are created.
			if (levelMeterLeftTicks != null)
			{
				levelMeterLeftTicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
			}
			if (levelMeterRightTicks != null)
			{
				levelMeterRightTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
			}
		}

		/// <summary>
		/// 更新界面的显示语言
		/// </summary>
		public void UpdateDisplayLanguage()
		{
			// The phase captions are rebuilt through their helpers because they combine localised
			// text with the current phase state.
			lblLeftDelay.Text = localization["panelOutput.leftChDelay"];
			lblRightDelay.Text = localization["panelOutput.rightChDelay"];
			chkLeftMute.Text = localization["panelOutput.leftChMute"];
			chkRightMute.Text = localization["panelOutput.rightChMute"];
			UpdateLeftChPhaseText();
			UpdateRightChPhaseText();

			panelCL.UpdateDisplayLanguage();

			// The delay panel is invalidated separately so its labels repaint along with the panel
			// itself.
			panelDelay.Invalidate();
			Invalidate();
		}

		/// <summary>
		/// 右键点击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panelDelay_MouseUp(object sender, MouseEventArgs e)
		{
			// The delay panel, both delay labels and both delay values are all wired to this
			// handler, so a right click anywhere in the delay area opens the unit menu.
			if (e.Button == MouseButtons.Right)
			{
				// 显示弹出菜单
				this.popMenuChannelDelayUint.Show();
			}
		}

		/// <summary>
		/// 释放资源窗体对象
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components owns the delay-unit popup menu, so disposing the panel also disposes the
			// menu.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		/// <summary>
		/// 初始化组件
		/// </summary>
		private void InitializeComponent()
		{
			this.panelCL = new KXCLPanel();
			this.panelDelay = new gtPanel();
			this.lblLeftDelay = new gtLabel();
			this.lblRightDelay = new gtLabel();
			this.paramLeftChDelay = new ParamLabel();
			this.paramRightChDelay = new ParamLabel();
			this.chkRightPhase = new gtCheckBox();
			this.chkLeftPhase = new gtCheckBox();
			this.chkRightMute = new gtCheckBox();
			this.chkLeftMute = new gtCheckBox();
			this.panelDelay.SuspendLayout();
			this.SuspendLayout();

			// eqThumbnail
			this.eqThumbnail.Location = new System.Drawing.Point(82, LayoutLeftLevelMeterX);

			// panelCL
			this.panelCL.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.panelCL.BorderColor = System.Drawing.Color.FromArgb(47, 100, 189);
			this.panelCL.BorderWidth = 1F;
			this.panelCL.fillColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.panelCL.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelCL.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.panelCL.Location = new System.Drawing.Point(68, 100);
			this.panelCL.Name = "panelCL";
			this.panelCL.Radius = 16;
			this.panelCL.ShowBorder = false;
			this.panelCL.ShowText = true;
			this.panelCL.Size = new System.Drawing.Size(126, 386);
			this.panelCL.TabIndex = 0;
			this.panelCL.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.panelCL.TextPadding = new System.Windows.Forms.Padding(0, 2, 0, 0);

			// panelDelay
			this.panelDelay.Controls.Add(this.lblLeftDelay);
			this.panelDelay.Controls.Add(this.lblRightDelay);
			this.panelDelay.Controls.Add(this.paramLeftChDelay);
			this.panelDelay.Controls.Add(this.paramRightChDelay);
			this.panelDelay.FillColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.panelDelay.ForeColor = System.Drawing.Color.LightGray;
			this.panelDelay.Location = new System.Drawing.Point(6, 492);
			this.panelDelay.Name = "panelDelay";
			this.panelDelay.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.panelDelay.Radius = 18;
			this.panelDelay.RectColor = System.Drawing.Color.Black;
			this.panelDelay.ShowRect = false;
			this.panelDelay.Size = new System.Drawing.Size(188, 64);
			this.panelDelay.TabIndex = 30;
			this.panelDelay.title = null;
			this.panelDelay.titleHeight = 20;
			this.panelDelay.MouseUp += new MouseEventHandler(panelDelay_MouseUp);

			// lblLeftDelay
			this.lblLeftDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
			this.lblLeftDelay.BackColor = System.Drawing.Color.Transparent;
			this.lblLeftDelay.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.lblLeftDelay.Location = new System.Drawing.Point(4, 4);
			this.lblLeftDelay.Name = "lblLeftDelay";
			this.lblLeftDelay.Size = new System.Drawing.Size(88, 23);
			this.lblLeftDelay.TabIndex = 1;
			this.lblLeftDelay.Text = "左通道延时";
			this.lblLeftDelay.MouseUp += new MouseEventHandler(panelDelay_MouseUp);

			// lblRightDelay
			this.lblRightDelay.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
			this.lblRightDelay.BackColor = System.Drawing.Color.Transparent;
			this.lblRightDelay.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.lblRightDelay.Location = new System.Drawing.Point(96, 4);
			this.lblRightDelay.Name = "lblRightDelay";
			this.lblRightDelay.Size = new System.Drawing.Size(88, 23);
			this.lblRightDelay.TabIndex = 1;
			this.lblRightDelay.Text = "右通道延时";
			this.lblRightDelay.MouseUp += new MouseEventHandler(panelDelay_MouseUp);

			// paramLeftChDelay
			this.paramLeftChDelay.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.paramLeftChDelay.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
			this.paramLeftChDelay.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.paramLeftChDelay.ForeColor = System.Drawing.Color.White;
			this.paramLeftChDelay.initV = 0;
			this.paramLeftChDelay.isShowUpdownButton = true;
			this.paramLeftChDelay.Location = new System.Drawing.Point(4, 30);
			this.paramLeftChDelay.Margin = new System.Windows.Forms.Padding(0);
			this.paramLeftChDelay.Name = "paramLeftChDelay";
			this.paramLeftChDelay.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
			this.paramLeftChDelay.Padding = new System.Windows.Forms.Padding(2);
			this.paramLeftChDelay.Size = new System.Drawing.Size(88, 25);
			this.paramLeftChDelay.TabIndex = 7;
			this.paramLeftChDelay.upperLimit = 0;
			this.paramLeftChDelay.userGDIPaint = true;
			this.paramLeftChDelay.v = 0;
			this.paramLeftChDelay.MouseUp += new MouseEventHandler(panelDelay_MouseUp);

			// paramRightChDelay
			this.paramRightChDelay.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.paramRightChDelay.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
			this.paramRightChDelay.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.paramRightChDelay.ForeColor = System.Drawing.Color.White;
			this.paramRightChDelay.initV = 0;
			this.paramRightChDelay.isShowUpdownButton = true;
			this.paramRightChDelay.Location = new System.Drawing.Point(96, 30);
			this.paramRightChDelay.Margin = new System.Windows.Forms.Padding(0);
			this.paramRightChDelay.Name = "paramRightChDelay";
			this.paramRightChDelay.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
			this.paramRightChDelay.Padding = new System.Windows.Forms.Padding(2);
			this.paramRightChDelay.Size = new System.Drawing.Size(88, 25);
			this.paramRightChDelay.TabIndex = 7;
			this.paramRightChDelay.upperLimit = 0;
			this.paramRightChDelay.userGDIPaint = true;
			this.paramRightChDelay.v = 0;
			this.paramRightChDelay.MouseUp += new MouseEventHandler(panelDelay_MouseUp);

			// chkRightPhase
			this.chkRightPhase.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
			| System.Windows.Forms.AnchorStyles.Right;
			this.chkRightPhase.BackColor = System.Drawing.Color.Transparent;
			this.chkRightPhase.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
			this.chkRightPhase.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
			this.chkRightPhase.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
			this.chkRightPhase.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
			this.chkRightPhase.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkRightPhase.isAutoCheck = true;
			this.chkRightPhase.isChecked = false;
			this.chkRightPhase.isShowCheckedBackWhenDsiabled = true;
			this.chkRightPhase.isStretch = true;
			this.chkRightPhase.Location = new System.Drawing.Point(102, 560);
			this.chkRightPhase.Margin = new System.Windows.Forms.Padding(0);
			this.chkRightPhase.Name = "chkRightPhase";
			this.chkRightPhase.Size = new System.Drawing.Size(92, 30);
			this.chkRightPhase.TabIndex = 31;
			this.chkRightPhase.Text = "右通道相位 +";
			this.chkRightPhase.userGDIPaint = true;

			// chkLeftPhase
			this.chkLeftPhase.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
			| System.Windows.Forms.AnchorStyles.Right;
			this.chkLeftPhase.BackColor = System.Drawing.Color.Transparent;
			this.chkLeftPhase.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
			this.chkLeftPhase.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
			this.chkLeftPhase.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
			this.chkLeftPhase.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
			this.chkLeftPhase.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkLeftPhase.isAutoCheck = true;
			this.chkLeftPhase.isChecked = false;
			this.chkLeftPhase.isShowCheckedBackWhenDsiabled = true;
			this.chkLeftPhase.isStretch = true;
			this.chkLeftPhase.Location = new System.Drawing.Point(6, 560);
			this.chkLeftPhase.Margin = new System.Windows.Forms.Padding(0);
			this.chkLeftPhase.Name = "chkLeftPhase";
			this.chkLeftPhase.Size = new System.Drawing.Size(92, 30);
			this.chkLeftPhase.TabIndex = 30;
			this.chkLeftPhase.Text = "左通道相位 +";
			this.chkLeftPhase.userGDIPaint = true;

			// chkRightMute
			this.chkRightMute.BackColor = System.Drawing.Color.Transparent;
			this.chkRightMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
			this.chkRightMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
			this.chkRightMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
			this.chkRightMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
			this.chkRightMute.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkRightMute.isAutoCheck = true;
			this.chkRightMute.isChecked = false;
			this.chkRightMute.isShowCheckedBackWhenDsiabled = true;
			this.chkRightMute.isStretch = true;
			this.chkRightMute.Location = new System.Drawing.Point(102, 592);
			this.chkRightMute.Margin = new System.Windows.Forms.Padding(0);
			this.chkRightMute.Name = "chkRightMute";
			this.chkRightMute.Size = new System.Drawing.Size(92, 30);
			this.chkRightMute.TabIndex = 28;
			this.chkRightMute.Text = "右通道静音";
			this.chkRightMute.userGDIPaint = true;

			// chkLeftMute
			this.chkLeftMute.BackColor = System.Drawing.Color.Transparent;
			this.chkLeftMute.backDisabled = global::GARDENIA.Properties.Resources.btn_mute_disabled;
			this.chkLeftMute.backHover = global::GARDENIA.Properties.Resources.btn_mute_hover;
			this.chkLeftMute.backNormal = global::GARDENIA.Properties.Resources.btn_mute_normal;
			this.chkLeftMute.backPressed = global::GARDENIA.Properties.Resources.btn_mute_pressed;
			this.chkLeftMute.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkLeftMute.isAutoCheck = true;
			this.chkLeftMute.isChecked = false;
			this.chkLeftMute.isShowCheckedBackWhenDsiabled = true;
			this.chkLeftMute.isStretch = true;
			this.chkLeftMute.Location = new System.Drawing.Point(6, 592);
			this.chkLeftMute.Margin = new System.Windows.Forms.Padding(0);
			this.chkLeftMute.Name = "chkLeftMute";
			this.chkLeftMute.Size = new System.Drawing.Size(92, 30);
			this.chkLeftMute.TabIndex = 29;
			this.chkLeftMute.Text = "左通道静音";
			this.chkLeftMute.userGDIPaint = true;

			// KXMonitorStereoOutputControlPanel
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.Controls.Add(this.chkRightPhase);
			this.Controls.Add(this.panelCL);
			this.Controls.Add(this.chkLeftPhase);
			this.Controls.Add(this.panelDelay);
			this.Controls.Add(this.chkRightMute);
			this.Controls.Add(this.chkLeftMute);
			this.Name = "KXMonitorStereoOutputControlPanel";
			this.ShowBorder = false;
			this.Size = new System.Drawing.Size(260, 636);
			this.Controls.SetChildIndex(this.eqThumbnail, 0);
			this.Controls.SetChildIndex(this.chkLeftMute, 0);
			this.Controls.SetChildIndex(this.chkRightMute, 0);
			this.Controls.SetChildIndex(this.panelDelay, 0);
			this.Controls.SetChildIndex(this.chkLeftPhase, 0);
			this.Controls.SetChildIndex(this.panelCL, 0);
			this.Controls.SetChildIndex(this.chkRightPhase, 0);
			this.panelDelay.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
