/*
 * Binds the VX music module and system module to the panel's controls: the EQ group, the high-pass
 * frequency slider, the EQ reset/bypass panel, the work mode panel and two input combo boxes.
 * BindingController must run before UpdateUIFromData, the work-mode callbacks or
 * UpdateDisplayLanguage, because these read music, system and mController. The combo handler
 * writes the selected index straight into the system parameters. Wherever the code sets an index
 * from data, that handler is detached first, so a refresh does not write back. music.isManual
 * decides whether the slider and the reset/bypass panel are enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Common;

namespace GARDENIA.UI.VX
{
    public partial class VXMusicPanel : PanelBase
    {
        MusicModule music;  
        SystemModuleBase system;
       
        public VXMusicPanel()
        {
            InitializeComponent();
            InitFont();
            InitControl(eqGroupPanel, hpfFreqSlider, null);

            eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>(ResetEQGroup);
            eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>(SwitchEQByPass);

            // Fills the port combo at construction so it already has its two entries when
            // BindingController sets its index.
            InitCmb();
        }

        void InitFont()
        {
            panelMusicInput.Font = FontHelper.CreateFont10();
            panelHPF.Font = FontHelper.CreateFont10();
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_,eventBus_);
            
            music = mController.vxEffectorModel.music;
            system = mController.vxEffectorModel.system;
            BindingModule(music, MEffectorFamily.VX);
            eqResetAndByPassPanel.Init(music.eqGroup.isBypass,music.themeColor);

            eqResetAndByPassPanel.Enabled = music.isManual;
            workModePanel.Init(music, _eventBus, music.themeColor);

            hpfFreqSlider.Enabled = music.isManual;

            UpdateMusicGainVisible();

            // These indexes are set while the selection handler is still unattached (it is
            // registered at the end), so loading them does not write back to system. Each combo
            // holds two items, so a stored value outside 0..1 makes the SelectedIndex setter
            // throw.
            cmbMusicInputPort.SelectedIndex = system.musicInputPort.v;
            cmbMusicInputGain.SelectedIndex = system.musicInputGain.v;
            cmbMusicInputGain.Enabled = !system.isLockUserOperation;
              
            if(_eventBus!=null)
            {
                // Keeps the panel in step with work mode changes and with changes of system user,
                // which can lock the gain combo.
                _eventBus.RegisterHandler(WorkModeOrWorkSelectChanged);
                _eventBus.RegisterHandler(SystemUserChanged);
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

            // Detaching around the assignments stops data-driven index changes from being written
            // back into system as if the user had chosen them.
            RemoveCmbSelectedIndexChangedHandler();
            cmbMusicInputPort.SelectedIndex = system.musicInputPort.v;
            cmbMusicInputGain.SelectedIndex = system.musicInputGain.v;
            RegisterCmbSelectedIndexChangedHandler();
            cmbMusicInputGain.Enabled = !system.isLockUserOperation;

            hpfFreqSlider.Enabled = music.isManual;
        }

        private bool MusicGainVisible
        {
            set
            {
                lblMusicInputGain.Visible = value;
                cmbMusicInputGain.Visible = value;
            }
        }

        void UpdateMusicGainVisible()
        {
            // The gain label and combo are shown only for the VHi and M_Audio models and are
            // hidden for every other model.
            MusicGainVisible = mController.mEffectorModel.currModel == DeviceModel.VHi ||
                               mController.mEffectorModel.currModel == DeviceModel.M_Audio;
        }

        protected override void WrokModeChanged()
        {
            eqResetAndByPassPanel.Enabled = music.isManual;
            eqPanel.UpdateEqCanbeChanged();
            hpfFreqSlider.Enabled = music.isManual;

            // Only in manual mode is music.ws.UpdateParam called after the controls are
            // re-enabled.
            if (music.isManual)
            {
                music.ws.UpdateParam();
            }
        }

        protected override void WrokSelectChanged()
        {
            // A new work selection can replace the HPF and EQ data, so the slider is re-bound and
            // the EQ list and response graph are rebuilt.
            hpfFreqSlider.Binding(music.hpf.freqParam, GetHpfFreqLabel, CalcHPFFreqIndexFromText);
            eqResetAndByPassPanel.isPass = music.eqGroup.isBypass;
           
            eqPanel.InitEqAdjusterList();
            music.UpdateFreqRespAndInitGraphic();
        }
 
        void RegisterCmbSelectedIndexChangedHandler()
        {  
            cmbMusicInputPort.SelectedIndexChanged += cmbMusicInput_SelectedIndexChanged;
            cmbMusicInputGain.SelectedIndexChanged += cmbMusicInput_SelectedIndexChanged;
        }

        void RemoveCmbSelectedIndexChangedHandler()
        {
            cmbMusicInputPort.SelectedIndexChanged -= cmbMusicInput_SelectedIndexChanged;
            cmbMusicInputGain.SelectedIndexChanged -= cmbMusicInput_SelectedIndexChanged;
        }

        void cmbMusicInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combos share this handler, and the sender decides which system value receives
            // the index, cast to short.
            if (sender.Equals(cmbMusicInputPort))
            {
                system.musicInputPort.v = (short)cmbMusicInputPort.SelectedIndex;
            }
            else if (sender.Equals(cmbMusicInputGain))
            {
                system.musicInputGain.v = (short)cmbMusicInputGain.SelectedIndex;
            }
        }

        protected void SystemUserChanged(object sender,EventBusArgs e)
        {
            // Events of any other type are ignored.
            if (e.type == EventType.SystemUserChanged)
            {
                cmbMusicInputGain.Enabled = !system.isLockUserOperation;
            }
        }

        void InitCmb()
        {
            // Builds the entries "<localized port> 1" and "<localized port> 2". Both branches
            // leave exactly these two items, so calling this again replaces the list instead of
            // appending to it.
            string[] arrStr = new string[2];
            for (int i = 0; i < arrStr.Length; i++)
            {
                arrStr[i] = string.Format("{0} {1}", localization["panelMusic.port"], (i + 1).ToString());
            }
            if (cmbMusicInputPort.Items.Count == 0)
            {
                cmbMusicInputPort.Items.AddRange(arrStr);
            }
            else
            {
                cmbMusicInputPort.Items.Clear();
                cmbMusicInputPort.Items.AddRange(arrStr);
            }
        }

        public override void UpdateDisplayLanguage()
        {
            // Clearing and refilling the port list drops its selection. The handlers are detached
            // while the list is rebuilt, and the stored port index is applied again afterwards.
            // The gain combo keeps its fixed dB items.
            RemoveCmbSelectedIndexChangedHandler();
            InitCmb();
            cmbMusicInputPort.SelectedIndex = system.musicInputPort.v;
            RegisterCmbSelectedIndexChangedHandler();

            panelMusicInput.title = localization["panelMusic.musicInput"];
            lblMusicInputPort.Text = localization["panelMusic.musicInputPort"];
            lblMusicInputGain.Text = localization["panelMusic.musicInputPort3Gain"];
            panelHPF.title = localization["panelMusic.musicHpf"];

            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            workModePanel.UpdateDisplayLanguage();
            this.Invalidate();
        }

    }
}
