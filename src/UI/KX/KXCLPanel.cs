/*
 * A WinForms panel that shows and edits a limiter's five parameters (threshold, attack, release,
 * clip threshold and clip release) and its auto-mode switch for one output channel. Binding must
 * run before any user input or bus event arrives, because every handler uses limiter, eventBus and
 * effectorThreshold, which stay null until then. User edits are written straight into the limiter
 * and announced on the event bus with MonitorPanel as the source. Incoming bus events with that
 * source are dropped, so the panel never re-applies its own edits, while changes from other
 * sources refresh the matching control. A right click on the panel or any of its child controls
 * opens the threshold-unit popup menu, and a unit-change event rebuilds the threshold control's
 * labels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Effectors;
using GARDENIA.Properties;
using GARDENIA.UI.Common;
using GARDENIA.UI.Controls;

namespace GARDENIA.UI.KX
{
	/// <summary>
	/// 输出：压限面板
	/// </summary>
	public class KXCLPanel : MContainerControl 
	{
		/// <summary>
		/// Static, so every instance of the panel shares one config; localization is read from it
		/// once, when the panel is constructed.
		/// </summary>
		private static Config config = Config.GetInstance();
		private Localization localization = config.localization;
        private OutputBaseModule output = null;
        private Limiter limiter = null;
        private EventBus eventBus = null;
        /// <summary>
        /// Holds SurOutput until Binding replaces it; it is used only to tag the events this panel
        /// sends.
        /// </summary>
        private OutputChannelType outputChannel = OutputChannelType.SurOutput;
        /// <summary>
        /// Supplies the label and text-parsing functions for the threshold control, which is why
        /// the threshold is re-initialised whenever the unit changes.
        /// </summary>
        MEffectorThreshold effectorThreshold = null;
        /// <summary>
        /// Created in the constructor but bound to the event bus only in Binding.
        /// </summary>
        PopMenuThresholdUint popMenuThresholdUint;
        /// <summary>
        /// ui
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private gtLabel lblTtile;
        private gtCheckBox chkAuto;
        private gtLabel lblThreshold;
        private ParamLabel paramThreshold;
        private gtLabel lblAttack;
        private ParamLabel paramAttack;
        private gtLabel lblRelease;
        private ParamLabel paramRelease;
        private gtLabel lblClipThreshold;
        private ParamLabel paramClipThreshold;
        private gtLabel lblClipRelease;
        private ParamLabel paramClipRelease;

        /// <summary>
        /// InitializeComponent must run first because InitFont assigns fonts to labels it creates;
        /// the components container is created afterwards so the popup menu is owned by it and
        /// released in Dispose.
        /// </summary>
        public KXCLPanel()
        {
            // 该调用是 Windows.Forms 设计器所必需的。
            InitializeComponent();
            // 添加初始化代码
            InitFont();
            InitStyle();

            components = new System.ComponentModel.Container();
            this.popMenuThresholdUint = new PopMenuThresholdUint(components);
        }

		/// <summary>
		/// 绘制基本属性
		/// </summary>
		private void InitStyle()
		{
			// User painting with double buffering and transparent back colour support, redrawn on
			// every resize.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

        private void InitFont()
        {
            // Each label gets its own font object from the helper.
            lblTtile.Font = FontHelper.CreateFont10();
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblClipThreshold.Font = FontHelper.CreateFont10();
            lblClipRelease.Font = FontHelper.CreateFont10();
        }

		/// <summary>
		/// 数据变化时更新整个界面
		/// </summary>
        /// <param name="output_">数据源</param>
        public void Binding(OutputBaseModule output_, EventBus eventBus_, OutputChannelType channel_, MEffectorThreshold effectorThreshold_)
		{
            // 绑定效果器
            output = output_;
            // The limiter is the object that every later edit in this panel writes into.
            limiter = output_.limiter;
            eventBus = eventBus_;
            outputChannel = channel_;
            this.effectorThreshold = effectorThreshold_;
            popMenuThresholdUint.BindingEventBus(eventBus);

            // 初始化设置
            paramThreshold.Init(51, limiter.threshold.v, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            // The leading numeric argument differs per parameter; release and clip release both
            // use 30 and the same label and parse functions.
            paramAttack.Init(989, limiter.attack.v, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
			paramRelease.Init(30, limiter.release.v, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);

            paramClipThreshold.Init(10, limiter.clipThreshold.v, Limiter.GetClipThresholdLabel, Limiter.CalcClipThresholdIndexFromText);
            paramClipRelease.Init(30, limiter.clipRelease.v, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);

			// All five controls share one handler, which tells them apart by reference.
			paramThreshold.ValueChanged += param_ValueChanged;	
			paramAttack.ValueChanged += param_ValueChanged;
			paramRelease.ValueChanged += param_ValueChanged;

            paramClipThreshold.ValueChanged += param_ValueChanged;
            paramClipRelease.ValueChanged += param_ValueChanged;

			// Brings the auto checkbox and control enabling in line with the limiter before the
			// panel subscribes to bus events.
			UpdateAutoStatus();
            eventBus.RegisterHandler(EventBusHandler);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Runs after base.OnLoad so that it uses the panel's final Width.
			ReLayout();
		}

        /// <summary>
        /// 重新布局
        /// </summary>
        private void ReLayout()
        {
            // Centres each control horizontally and keeps its designer Y. For example, on a
            // 96-pixel panel a 96-wide label goes to x 0 and an 80-wide parameter box to x (96 -
            // 80) / 2 = 8.
            lblTtile.Location = new Point((Width - lblTtile.Width) / 2, lblTtile.Location.Y);
            chkAuto.Location = new Point((Width - chkAuto.Width) / 2, chkAuto.Location.Y);

            lblThreshold.Location = new Point((Width - lblThreshold.Width) / 2, lblThreshold.Location.Y);
            paramThreshold.Location = new Point((Width - paramThreshold.Width) / 2, paramThreshold.Location.Y);

            lblAttack.Location = new Point((Width - lblAttack.Width) / 2, lblAttack.Location.Y);
            paramAttack.Location = new Point((Width - paramAttack.Width) / 2, paramAttack.Location.Y);

            lblRelease.Location = new Point((Width - lblRelease.Width) / 2, lblRelease.Location.Y);
            paramRelease.Location = new Point((Width - paramRelease.Width) / 2, paramRelease.Location.Y);

            lblClipThreshold.Location = new Point((Width - lblClipThreshold.Width) / 2, lblClipThreshold.Location.Y);
            paramClipThreshold.Location = new Point((Width - paramClipThreshold.Width) / 2, paramClipThreshold.Location.Y);

            lblClipRelease.Location = new Point((Width - lblClipRelease.Width) / 2, lblClipRelease.Location.Y);
            paramClipRelease.Location = new Point((Width - paramClipRelease.Width) / 2, paramClipRelease.Location.Y);
        }
        
		private void UpdateAutoStatus()
		{
			// In auto mode only the threshold stays editable; the other four controls are
			// disabled.
			chkAuto.isChecked = limiter.auto;

            paramAttack.Enabled = !limiter.auto;
			paramRelease.Enabled = !limiter.auto;

            paramClipThreshold.Enabled = !limiter.auto;
            paramClipRelease.Enabled = !limiter.auto;
		}

		/// <summary>
		/// 压限参数变化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void param_ValueChanged(object sender, EventArgs e)
		{
            // If the sender is not one of the five controls, or not a ParamLabel, no limiter value
            // changes and the event still goes out with LimiterParam.All.
            LimiterParam limiterParam = LimiterParam.All;

			ParamLabel pl = sender as ParamLabel;
            if (Object.Equals(pl, paramThreshold))
            {
                limiter.threshold.v = pl.v;
                limiterParam = LimiterParam.Threshold;
            }
            else if (Object.Equals(pl, paramAttack))
            {
                limiter.attack.v = pl.v;
                limiterParam = LimiterParam.Attack;

            }
			else if (object.Equals(pl, paramRelease))
			{
                limiter.release.v = pl.v;
                limiterParam = LimiterParam.Release;
			}
            else if (Object.Equals(pl, paramClipThreshold))
            {
                limiter.clipThreshold.v = pl.v;
                limiterParam = LimiterParam.ClipThreshold;
            }
            else if (object.Equals(pl, paramClipRelease))
            {
                limiter.clipRelease.v = pl.v;
                limiterParam = LimiterParam.ClipRelease;
            }
			// 发送事件
            eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputChannel, OutputParamChangedSource.MonitorPanel, limiterParam));
		}

        private void EventBusHandler(object sender, EventBusArgs e)
        {
            // Any other event type is ignored.
            switch (e.type)
            {
                case EventType.OutputLimiterParamChanged:
                    LimiterParamChangedHandler(e as OutputLimiterParamChangedArgs);
                    break;
                case EventType.LimiterThresholdUnitChanged:
                    LimiterThresholdUnitChangedHandler();
                    break;
                default:
                    break;

            }
        }

        private void LimiterThresholdUnitChangedHandler()
        {
            UpdateThresholdUI();
        }

        /// <summary>
        /// 压限参数变化
        /// </summary>
        /// <param name="olp"></param>
        private void LimiterParamChangedHandler(OutputLimiterParamChangedArgs olp)
        {
            // Skips events this panel raised itself, since their values are already shown.
            if (olp.source == OutputParamChangedSource.MonitorPanel)
            {
                return;
            }
            // set param
            switch (olp.limiterParam)
            {
                case LimiterParam.Threshold:
                    paramThreshold.initV = limiter.threshold.v;
                    break;
                case LimiterParam.Attack:
                    paramAttack.initV = limiter.attack.v;
                    break;
                case LimiterParam.Release:
                    paramRelease.initV = limiter.release.v;
                    break;
                case LimiterParam.ClipThreshold:
                    paramClipThreshold.initV = limiter.clipThreshold.v;
                    break;
                case LimiterParam.ClipRelease:
                    paramClipRelease.initV = limiter.clipRelease.v;
                    break;
                default:
                    break;
            }
        }

		/// <summary>
		/// 更新各控件
		/// </summary>
		public void UpdateUIFromData()
		{
            //重新初始化控
            paramThreshold.Init(51, limiter.threshold.v, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
			//各参数
			if (paramThreshold.v != limiter.threshold.v)        paramThreshold.initV = limiter.threshold.v;
			// The threshold is re-initialised first so that its labels follow the current unit;
			// each remaining control is written only when its value differs from the limiter's.
			if (paramAttack.v != limiter.attack.v)              paramAttack.initV = limiter.attack.v;
			if (paramRelease.v != limiter.release.v)            paramRelease.initV = limiter.release.v;
            if (paramClipThreshold.v != limiter.clipThreshold.v) paramClipThreshold.initV = limiter.clipThreshold.v;
            if (paramClipRelease.v != limiter.clipRelease.v)     paramClipRelease.initV = limiter.clipRelease.v;
			// Enabling is refreshed last so that it matches limiter.auto after auto mode has
			// rewritten the values.
			UpdateAutoStatus();
		}

        public void UpdateThresholdUI()
        {
            //重新初始化控
            paramThreshold.Init(51, limiter.threshold.v, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            // Re-initialising with the stored value and then setting initV redraws the same
            // threshold in the new unit.
            paramThreshold.initV = limiter.threshold.v;
        }

		/// <summary>
		/// 语言改变更新
		/// </summary>
		public void UpdateDisplayLanguage()
		{
			// The keys are looked up again on every call, so a language switch only needs this
			// method; Invalidate then repaints the panel.
			chkAuto.Text = localization["autoMode"];
            lblTtile.Text = localization["limiterPanel"];
            lblThreshold.Text = localization["limiterPanel.threshold"];
            lblAttack.Text = localization["limiterPanel.attack"];
			lblRelease.Text = localization["limiterPanel.release"];
            lblClipThreshold.Text = localization["limiterPanel.clipThreshold"];
            lblClipRelease.Text = localization["limiterPanel.clipRelease"];
			Invalidate();
		}

        /// <summary>
        /// 自动模式开关变化事件
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="e"></param>
        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is copied into the limiter before the branch, so the limiter
            // already holds the new mode when it is handled.
            limiter.auto = chkAuto.isChecked;
			if (limiter.auto)
			{
				// When auto mode is switched on, the limiter recomputes its parameters from the
				// output's high-pass frequency. The whole UI is then reloaded and All is
				// broadcast, because any of the values may have changed.
				limiter.AutoModeChangedHandler(output.hpf.freq);			
				UpdateUIFromData();				
				eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputChannel, OutputParamChangedSource.MonitorPanel, LimiterParam.All));
			}
			else
			{
				// When auto mode is switched off, the values stay as they are, so only control
				// enabling changes and Auto is broadcast.
				UpdateAutoStatus();
				eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputChannel, OutputParamChangedSource.MonitorPanel, LimiterParam.Auto));
			}

        }

        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            // The unit is switched in the shared config, and the bus event lets every subscriber,
            // this panel included, rebuild its threshold display.
            config.SwitchThresholdUnit();
            eventBus.NotifyObeserver(new LimiterThresholdUnitChangedArgs());
        }
        //临时窗体右击菜单
        private void KXCLPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens the unit menu.
            if (e.Button==MouseButtons.Right)
            {
                popMenuThresholdUint.Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the popup menu created in the constructor.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels are stacked 62 pixels apart (Y 72, 134, 196, 258, 320), and each parameter box
        /// sits 26 pixels below its label. The X positions set here are overwritten by ReLayout on
        /// load. Every child control routes its MouseUp to the panel's handler, so a right click
        /// anywhere opens the unit menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblClipRelease = new gtLabel();
            this.lblClipThreshold = new gtLabel();
            this.lblRelease = new gtLabel();
            this.lblAttack = new gtLabel();
            this.lblThreshold = new gtLabel();
            this.lblTtile = new gtLabel();
            this.paramClipRelease = new ParamLabel();
            this.paramClipThreshold = new ParamLabel();
            this.paramRelease = new ParamLabel();
            this.paramAttack = new ParamLabel();
            this.paramThreshold = new ParamLabel();
            this.chkAuto = new gtCheckBox();
            this.SuspendLayout();
            // 
            // lblClipRelease
            // 
            this.lblClipRelease.alignment = gtLabel.AlignMent.Center;
            this.lblClipRelease.BackColor = Color.Transparent;
            this.lblClipRelease.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblClipRelease.Location = new Point(0, 320);
            this.lblClipRelease.Name = "lblClipRelease";
            this.lblClipRelease.Size = new Size(96, 23);
            this.lblClipRelease.TabIndex = 0;
            this.lblClipRelease.Text = "削波恢复时间";
            this.lblClipRelease.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // lblClipThreshold
            // 
            this.lblClipThreshold.alignment = gtLabel.AlignMent.Center;
            this.lblClipThreshold.BackColor = Color.Transparent;
            this.lblClipThreshold.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblClipThreshold.Location = new Point(0, 258);
            this.lblClipThreshold.Name = "lblClipThreshold";
            this.lblClipThreshold.Size = new Size(96, 23);
            this.lblClipThreshold.TabIndex = 0;
            this.lblClipThreshold.Text = "削波启动电平";
            this.lblClipThreshold.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // lblRelease
            // 
            this.lblRelease.alignment = gtLabel.AlignMent.Center;
            this.lblRelease.BackColor = Color.Transparent;
            this.lblRelease.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblRelease.Location = new Point(0, 196);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new Size(96, 23);
            this.lblRelease.TabIndex = 0;
            this.lblRelease.Text = "恢复时间";
            this.lblRelease.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // lblAttack
            // 
            this.lblAttack.alignment = gtLabel.AlignMent.Center;
            this.lblAttack.BackColor = Color.Transparent;
            this.lblAttack.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblAttack.Location = new Point(0, 134);
            this.lblAttack.Name = "lblAttack";
            this.lblAttack.Size = new Size(96, 23);
            this.lblAttack.TabIndex = 0;
            this.lblAttack.Text = "启动时间";
            this.lblAttack.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // lblThreshold
            // 
            this.lblThreshold.alignment = gtLabel.AlignMent.Center;
            this.lblThreshold.BackColor = Color.Transparent;
            this.lblThreshold.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblThreshold.Location = new Point(0, 72);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new Size(96, 23);
            this.lblThreshold.TabIndex = 0;
            this.lblThreshold.Text = "启动电平";
            this.lblThreshold.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // lblTtile
            // 
            this.lblTtile.alignment = gtLabel.AlignMent.Center;
            this.lblTtile.BackColor = Color.Transparent;
            this.lblTtile.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblTtile.Location = new Point(0, 4);
            this.lblTtile.Name = "lblTtile";
            this.lblTtile.Size = new Size(96, 23);
            this.lblTtile.TabIndex = 0;
            this.lblTtile.Text = "压限";
            this.lblTtile.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // paramClipRelease
            // 
            this.paramClipRelease.BackColor = Color.FromArgb(32, 32, 32);
            this.paramClipRelease.disabledBack = Resources.param_label_disabled;
            this.paramClipRelease.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramClipRelease.ForeColor = Color.White;
            this.paramClipRelease.initV = 0;
            this.paramClipRelease.isShowUpdownButton = true;
            this.paramClipRelease.Location = new Point(8, 346);
            this.paramClipRelease.Margin = new Padding(0);
            this.paramClipRelease.Name = "paramClipRelease";
            this.paramClipRelease.normalBack = Resources.param_label_normal;
            this.paramClipRelease.Padding = new Padding(2);
            this.paramClipRelease.Size = new Size(80, 25);
            this.paramClipRelease.TabIndex = 6;
            this.paramClipRelease.upperLimit = 0;
            this.paramClipRelease.userGDIPaint = true;
            this.paramClipRelease.v = 0;
            this.paramClipRelease.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // paramClipThreshold
            // 
            this.paramClipThreshold.BackColor = Color.FromArgb(32, 32, 32);
            this.paramClipThreshold.disabledBack = Resources.param_label_disabled;
            this.paramClipThreshold.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramClipThreshold.ForeColor = Color.White;
            this.paramClipThreshold.initV = 0;
            this.paramClipThreshold.isShowUpdownButton = true;
            this.paramClipThreshold.Location = new Point(8, 284);
            this.paramClipThreshold.Margin = new Padding(0);
            this.paramClipThreshold.Name = "paramClipThreshold";
            this.paramClipThreshold.normalBack = Resources.param_label_normal;
            this.paramClipThreshold.Padding = new Padding(2);
            this.paramClipThreshold.Size = new Size(80, 25);
            this.paramClipThreshold.TabIndex = 6;
            this.paramClipThreshold.upperLimit = 0;
            this.paramClipThreshold.userGDIPaint = true;
            this.paramClipThreshold.v = 0;
            this.paramClipThreshold.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // paramRelease
            // 
            this.paramRelease.BackColor = Color.FromArgb(32, 32, 32);
            this.paramRelease.disabledBack = Resources.param_label_disabled;
            this.paramRelease.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramRelease.ForeColor = Color.White;
            this.paramRelease.initV = 0;
            this.paramRelease.isShowUpdownButton = true;
            this.paramRelease.Location = new Point(8, 222);
            this.paramRelease.Margin = new Padding(0);
            this.paramRelease.Name = "paramRelease";
            this.paramRelease.normalBack = Resources.param_label_normal;
            this.paramRelease.Padding = new Padding(2);
            this.paramRelease.Size = new Size(80, 25);
            this.paramRelease.TabIndex = 6;
            this.paramRelease.upperLimit = 0;
            this.paramRelease.userGDIPaint = true;
            this.paramRelease.v = 0;
            this.paramRelease.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // paramAttack
            // 
            this.paramAttack.BackColor = Color.FromArgb(32, 32, 32);
            this.paramAttack.disabledBack = Resources.param_label_disabled;
            this.paramAttack.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramAttack.ForeColor = Color.White;
            this.paramAttack.initV = 0;
            this.paramAttack.isShowUpdownButton = true;
            this.paramAttack.Location = new Point(8, 160);
            this.paramAttack.Margin = new Padding(0);
            this.paramAttack.Name = "paramAttack";
            this.paramAttack.normalBack = Resources.param_label_normal;
            this.paramAttack.Padding = new Padding(2);
            this.paramAttack.Size = new Size(80, 25);
            this.paramAttack.TabIndex = 6;
            this.paramAttack.upperLimit = 0;
            this.paramAttack.userGDIPaint = true;
            this.paramAttack.v = 0;
            this.paramAttack.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // paramThreshold
            // 
            this.paramThreshold.BackColor = Color.FromArgb(32, 32, 32);
            this.paramThreshold.disabledBack = Resources.param_label_disabled;
            this.paramThreshold.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramThreshold.ForeColor = Color.White;
            this.paramThreshold.initV = 0;
            this.paramThreshold.isShowUpdownButton = true;
            this.paramThreshold.Location = new Point(8, 98);
            this.paramThreshold.Margin = new Padding(0);
            this.paramThreshold.Name = "paramThreshold";
            this.paramThreshold.normalBack = Resources.param_label_normal;
            this.paramThreshold.Padding = new Padding(2);
            this.paramThreshold.Size = new Size(80, 25);
            this.paramThreshold.TabIndex = 6;
            this.paramThreshold.upperLimit = 0;
            this.paramThreshold.userGDIPaint = true;
            this.paramThreshold.v = 0;
            this.paramThreshold.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // chkAuto
            // 
            this.chkAuto.BackColor = Color.Transparent;
            this.chkAuto.backDisabled = Resources.btn_disabled;
            this.chkAuto.backHover = Resources.btn_hover;
            this.chkAuto.backNormal = Resources.btn_normal;
            this.chkAuto.backPressed = Resources.auto_btn_pressed;
            this.chkAuto.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chkAuto.ForeColor = Color.LightGray;
            this.chkAuto.isAutoCheck = true;
            this.chkAuto.isChecked = false;
            this.chkAuto.isShowCheckedBackWhenDsiabled = false;
            this.chkAuto.isStretch = true;
            this.chkAuto.Location = new Point(8, 30);
            this.chkAuto.Margin = new Padding(0);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new Size(80, 30);
            this.chkAuto.TabIndex = 2;
            this.chkAuto.Text = "Auto";
            this.chkAuto.userGDIPaint = true;
            this.chkAuto.CheckedChanged += new EventHandler<EventArgs>(this.chkAuto_CheckedChanged);
            this.chkAuto.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            // 
            // KXCLPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.paramClipRelease);
            this.Controls.Add(this.paramClipThreshold);
            this.Controls.Add(this.paramRelease);
            this.Controls.Add(this.lblClipRelease);
            this.Controls.Add(this.lblClipThreshold);
            this.Controls.Add(this.paramAttack);
            this.Controls.Add(this.lblRelease);
            this.Controls.Add(this.paramThreshold);
            this.Controls.Add(this.lblAttack);
            this.Controls.Add(this.chkAuto);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.lblTtile);
            this.fillColor = Color.FromArgb(32, 32, 32);
            this.Name = "KXCLPanel";
            this.ShowBorder = false;
            this.Size = new Size(96, 390);
            this.MouseUp += new MouseEventHandler(this.KXCLPanel_MouseUp);
            this.ResumeLayout(false);
        }
    } 
}
