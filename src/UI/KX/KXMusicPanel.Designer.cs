using System;
using System.Windows.Forms;

namespace GARDENIA.UI.KX
{
    public partial class KXMusicPanel : PanelBase
    {
        private GARDENIA.Effectors.KX.Modules.MusicModule music;

        private GARDENIA.Common.SystemModuleBase system;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public KXMusicPanel()
        {
            InitializeComponent();
            InitFont();
            InitControl(eqGroupPanel, hpfFreqSlider, null);

            eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>( ResetEQGroup );
            eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>( SwitchEQByPass );

            InitCmb();
        }

        private void InitFont()
        {
            panelMusicInput.Font = FontHelper.CreateFont10();
            panelHPF.Font = FontHelper.CreateFont10();
        }

        public override void BindingController(MController mController_, GARDENIA.Core.EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);
            music = mController.kxEffectorModel.music;
            system = mController.kxEffectorModel.system;

            BindingModule(music, GARDENIA.Effectors.MEffectorFamily.KX);

            eqResetAndByPassPanel.Init(music.eqGroup.isBypass, music.themeColor);
            eqResetAndByPassPanel.Enabled = music.isManual;

            workModePanel.Init(music, _eventBus, music.themeColor);

            hpfFreqSlider.Enabled = music.isManual;

            UpdateMusicGainVisible();

            cmbMusicInputPort.SelectedIndex = system.musicInputPort.v;
            cmbMusicInputGain.SelectedIndex = system.musicInputGain.v;
            cmbMusicInputGain.Enabled = !system.isLockUserOperation;

            if (_eventBus != null)
            {
                _eventBus.RegisterHandler(new EventHandler<GARDENIA.Core.EventBusArgs>(WorkModeOrWorkSelectChanged));
                _eventBus.RegisterHandler(new EventHandler<GARDENIA.Core.EventBusArgs>(SystemUserChanged));
            }

            RegisterCmbSelectedIndexChangedHandler();
        }

        public override void UpdateUIFromData()
        {
            if (eqPanel != null)
            {
                eqPanel.InitEqAdjusterList();
            }

            hpfFreqSlider.Binding(music.hpf.freqParam, GetHpfFreqLabel, CalcHPFFreqIndexFromText);
            eqResetAndByPassPanel.isPass = music.eqGroup.isBypass;
            eqResetAndByPassPanel.Enabled = music.isManual;

            workModePanel.UpdateUIFromData();

            UpdateMusicGainVisible();

            RemoveCmbSelectedIndexChangedHandler();
            cmbMusicInputPort.SelectedIndex = system.musicInputPort.v;
            cmbMusicInputGain.SelectedIndex = system.musicInputGain.v;
            RegisterCmbSelectedIndexChangedHandler();

            cmbMusicInputGain.Enabled = !system.isLockUserOperation;
            hpfFreqSlider.Enabled = music.isManual;
        }

        bool MusicGainVisible
        {
            set
            {
                lblMusicInputGain.Visible = value;
                cmbMusicInputGain.Visible = value;
            }
        }

        void UpdateMusicGainVisible()
        {
            this.MusicGainVisible = mController.mEffectorModel.currModel == GARDENIA.Effectors.DeviceModel.VHi
                || mController.mEffectorModel.currModel == GARDENIA.Effectors.DeviceModel.M_Audio;
        }

        protected override void WrokModeChanged()
        {
            eqResetAndByPassPanel.Enabled = music.isManual;
            eqPanel.UpdateEqCanbeChanged();

            hpfFreqSlider.Enabled = music.isManual;

            //设置auto为manual
            if (music.isManual)
            {
                music.ws.UpdateParam();
            }
        }

        protected override void WrokSelectChanged()
        {
            hpfFreqSlider.Binding(music.hpf.freqParam, GetHpfFreqLabel, CalcHPFFreqIndexFromText);
            eqResetAndByPassPanel.isPass = music.eqGroup.isBypass;
            eqPanel.InitEqAdjusterList();

            music.UpdateFreqRespAndInitGraphic();
        }

        private void RegisterCmbSelectedIndexChangedHandler()
        {
            cmbMusicInputPort.SelectedIndexChanged += new EventHandler(cmbMusicInput_SelectedIndexChanged);
            cmbMusicInputGain.SelectedIndexChanged += new EventHandler(cmbMusicInput_SelectedIndexChanged);
        }

        private void RemoveCmbSelectedIndexChangedHandler()
        {
            cmbMusicInputPort.SelectedIndexChanged -= new EventHandler(cmbMusicInput_SelectedIndexChanged);
            cmbMusicInputGain.SelectedIndexChanged -= new EventHandler(cmbMusicInput_SelectedIndexChanged);
        }

        private void cmbMusicInput_SelectedIndexChanged(object  sender, EventArgs e)
        {
            if (sender.Equals(cmbMusicInputPort))
            {
                system.musicInputPort.v = (short)cmbMusicInputPort.SelectedIndex;
            }
            else if (sender.Equals(cmbMusicInputGain))
            {
                system.musicInputGain.v = (short)cmbMusicInputGain.SelectedIndex;
            }
        }

        protected void SystemUserChanged(object sender, GARDENIA.Core.EventBusArgs e)
        {
            if (e.type == GARDENIA.Core.EventType.SystemUserChanged)
            {
                cmbMusicInputGain.Enabled = !system.isLockUserOperation;
            }
        }

        private void InitCmb()
        {
            string[] cmbItem = new string[2];
            for (int loop = 0; loop < cmbItem.Length; ++loop)
            {
                cmbItem[loop] = string.Format("{0} {1}", localization["panelMusic.port"], (loop + 1).ToString());
            }

            if (cmbMusicInputPort.Items.Count == 0)
            {
                cmbMusicInputPort.Items.AddRange(cmbItem);
            }
            else
            {
                cmbMusicInputPort.Items.Clear();
                cmbMusicInputPort.Items.AddRange(cmbItem);
            }
        }

        public override void UpdateDisplayLanguage()
        {
            RemoveCmbSelectedIndexChangedHandler();

            InitCmb();
            cmbMusicInputPort.SelectedIndex = system.musicInputPort.v;

            RegisterCmbSelectedIndexChangedHandler();

            panelMusicInput.title = localization["panelMusic.musicInput"];
            lblMusicInputPort.Text = localization["panelMusic.musicInputPort"];
            lblMusicInputGain.Text = localization["panelMusic.musicInputGain"];
            panelHPF.title = localization["panelMusic.musicHpf"];

            this.eqGroupPanel.UpdateDisplayLanguage();
            this.eqResetAndByPassPanel.UpdateDisplayLanguage();
            this.workModePanel.UpdateDisplayLanguage();

            this.Invalidate();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
