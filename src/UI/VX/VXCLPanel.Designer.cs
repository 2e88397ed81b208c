using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;

namespace GARDENIA.UI.VX
{
    public partial class VXCLPanel : UserControl
    {
        private GARDENIA.Effectors.VX.Modules.OutputBaseModule output;
        private Limiter limiter;
        private EventBus eventBus;
        private OutputChannelType outputChannel;
        private GARDENIA.Effectors.MEffectorThreshold effectorThreshold;
        private Misc.Localization localization = Misc.Config.GetInstance().localization;
        private static Misc.Config config = Misc.Config.GetInstance();

        public VXCLPanel()
        {
            InitializeComponent();
            InitFont();
            Init();
        }

        private void Init()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        private void InitFont()
        {
            lblTtile.Font = FontHelper.CreateFont10();
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblClipThreshold.Font = FontHelper.CreateFont10();
            lblClipRelease.Font = FontHelper.CreateFont10();
        }

        public void Binding(GARDENIA.Effectors.VX.Modules.OutputBaseModule output_, EventBus eventBus_, OutputChannelType channel_, GARDENIA.Effectors.MEffectorThreshold effectorThreshold_)
        {
            output = output_;
            limiter = output_.limiter;
            eventBus = eventBus_;
            outputChannel = channel_;
            effectorThreshold = effectorThreshold_;


            paramThreshold.Init(51, limiter.threshold.v, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            paramAttack.Init(989, limiter.attack.v, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
            paramRelease.Init(30, limiter.release.v, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);
            paramClipThreshold.Init(10, limiter.clipThreshold.v, Limiter.GetClipThresholdLabel, Limiter.CalcClipThresholdIndexFromText);
            paramClipRelease.Init(30, limiter.clipRelease.v, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);

            paramThreshold.ValueChanged += param_ValueChanged;
            paramAttack.ValueChanged += param_ValueChanged;
            paramRelease.ValueChanged += param_ValueChanged;
            paramClipThreshold.ValueChanged += param_ValueChanged;
            paramClipRelease.ValueChanged += param_ValueChanged;


            UpdateAutoStatus();

            eventBus.RegisterHandler(EventBusHandler);
        }

        private void UpdateAutoStatus()
        {
            chkAuto.isChecked = limiter.auto;
            paramAttack.Enabled = !limiter.auto;
            paramRelease.Enabled = !limiter.auto;
            paramClipThreshold.Enabled = !limiter.auto;
            paramClipRelease.Enabled = !limiter.auto;
        }

        private void param_ValueChanged(object sender, EventArgs e)
        {

            var p = LimiterParam.All;
            var label = sender as ParamLabel;
            if (Object.Equals(label, paramThreshold))
            {
                limiter.threshold.v = label.v;
                p = LimiterParam.Threshold;
            }
            else if (Object.Equals(label, paramAttack))
            {
                limiter.attack.v = label.v;
                p = LimiterParam.Attack;

            }
            else if (Object.Equals(label, paramRelease))
            {
                limiter.release.v = label.v;
                p = LimiterParam.Release;
            }
            else if (Object.Equals(label, paramClipThreshold))
            {
                limiter.clipThreshold.v = label.v;
                p = LimiterParam.ClipThreshold;
            }
            else if (Object.Equals(label, paramClipRelease))
            {
                limiter.clipRelease.v = label.v;
                p = LimiterParam.ClipRelease;
            }
            eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputChannel, OutputParamChangedSource.MonitorPanel, p));
        }

        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.OutputLimiterParamChanged:
                    {
                        LimiterParamChangedHandler(e as OutputLimiterParamChangedArgs);
                        break;
                    }
                case EventType.LimiterThresholdUnitChanged:
                    {
                        LimiterThresholdUnitChangedHandler();
                        break;
                    }
            }
        }

        private void LimiterThresholdUnitChangedHandler()
        {
            UpdateThresholdUI();
        }
        private void LimiterParamChangedHandler(OutputLimiterParamChangedArgs olp)
        {
            if (olp.source == OutputParamChangedSource.MonitorPanel)
            {
                return;
            }

            switch (olp.limiterParam)
            {
                case LimiterParam.Threshold:
                    {
                        paramThreshold.initV = limiter.threshold.v;
                        break;
                    }
                case LimiterParam.Attack:
                    {
                        paramAttack.initV = limiter.attack.v;
                        break;
                    }
                case LimiterParam.Release:
                    {
                        paramRelease.initV = limiter.release.v;
                        break;
                    }
                case LimiterParam.ClipThreshold:
                    {
                        paramClipThreshold.initV = limiter.clipThreshold.v;
                        break;
                    }
                case LimiterParam.ClipRelease:
                    {
                        paramClipRelease.initV = limiter.clipRelease.v;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public void UpdateUIFromData()
        {
            paramThreshold.Init(51, limiter.threshold.v, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            if (paramThreshold.v != limiter.threshold.v)
            {
                paramThreshold.initV = limiter.threshold.v;
            }
            if (paramAttack.v != limiter.attack.v)
            {
                paramAttack.initV = limiter.attack.v;
            }
            if (paramRelease.v != limiter.release.v)
            {
                paramRelease.initV = limiter.release.v;
            }
            if (paramClipThreshold.v != limiter.clipThreshold.v)
            {
                paramClipThreshold.initV = limiter.clipThreshold.v;
            }
            if (paramClipRelease.v != limiter.clipRelease.v)
            {
                paramClipRelease.initV = limiter.clipRelease.v;
            }
            UpdateAutoStatus();
        }

        public void UpdateThresholdUI()
        {
            paramThreshold.Init(51, limiter.threshold.v, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            paramThreshold.initV = limiter.threshold.v;
        }

        public void UpdateDisplayLanguage()
        {
            chkAuto.Text = localization["autoMode"];
            lblTtile.Text = localization["limiterPanel"];
            lblThreshold.Text = localization["limiterPanel.threshold"];
            lblAttack.Text = localization["limiterPanel.attack"];
            lblRelease.Text = localization["limiterPanel.release"];
            lblClipThreshold.Text = localization["limiterPanel.clipThreshold"];
            lblClipRelease.Text = localization["limiterPanel.clipRelease"];
            this.Invalidate();
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            limiter.auto = chkAuto.isChecked;
            if (limiter.auto)
            {
                limiter.AutoModeChangedHandler(output.hpf.freq);
                UpdateUIFromData();
                eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputChannel, OutputParamChangedSource.MonitorPanel, LimiterParam.All));
            }
            else
            {
                UpdateAutoStatus();
                eventBus.NotifyObeserver(new OutputLimiterParamChangedArgs(outputChannel, OutputParamChangedSource.MonitorPanel, LimiterParam.Auto));
            }
        }

        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            config.SwitchThresholdUnit();
            eventBus.NotifyObeserver(new LimiterThresholdUnitChangedArgs());
        }
    }
}
