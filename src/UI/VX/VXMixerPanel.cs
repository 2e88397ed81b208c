/*
 * A panel of four level controls, for music, mic, echo and reverb, each bound to a level parameter
 * of an OutputBaseModule. Binding stores the module and event bus and must run before
 * UpdateUIFromData or the unit button, since both use these fields. Events from the bus disable a
 * level control while its source is muted, or refresh all four labels after the display unit
 * changes. The unit button switches the unit in the shared config and then announces the change on
 * the bus.
 */
using GARDENIA.Core;
using GARDENIA.Common;
using GARDENIA.Effectors.VX.Modules;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.VX
{
    public partial class VXMixerPanel : gtUserControl
    {
        public VXMixerPanel()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitFont();
        }

        private void InitFont()
        {
            // Each label gets its own font object from the helper.
            lblMusicLevel.Font = FontHelper.CreateFont10();
            lblMicLevel.Font = FontHelper.CreateFont10();
            lblEchoLevel.Font = FontHelper.CreateFont10();
            lblReverbLevel.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// The config is static, so the mixer level unit is shared by every panel instance.
        /// </summary>
        static Misc.Config config = Misc.Config.GetInstance();

        public Image backgroundNormal
        {
            // Reads only the music control, because the setter keeps all four controls on the same
            // image.
            get { return levelMusic.backgroundNormal; }
            set
            {
                levelMusic.backgroundNormal = value;
                levelMic.backgroundNormal = value;
                levelEcho.backgroundNormal = value;
                levelReverb.backgroundNormal = value;
            }
        }
        public Image backgroundDisabled
        {
            get { return levelMusic.backgroundDisabled; }
            set
            {
                levelMusic.backgroundDisabled = value;
                levelMic.backgroundDisabled = value;
                levelEcho.backgroundDisabled = value;
                levelReverb.backgroundDisabled = value;
            }
        }

        OutputBaseModule output = null;
        EventBus eventBus = null;
        /// <summary>
        /// The localization is captured when the panel is created, and UpdateDisplayLanguage reads
        /// label text from it.
        /// </summary>
        Misc.Localization localization = Misc.Config.GetInstance().localization;

        public void Binding(OutputBaseModule output_, EventBus eventBus_)
        {
            this.output = output_;
            this.eventBus = eventBus_;
            levelMusic.Binding(output.musicLevelParam);
            levelMic.Binding(output.micLevelParam);
            levelEcho.Binding(output.echoLevelParam);
            levelReverb.Binding(output.reverbLevelParam);

            // After this call the panel reacts to mute and unit events sent through this bus.
            eventBus.RegisterHandler(EventHandler);

        }

        private void EventHandler(object sender, EventBusArgs e)
        {
            if (e.type == EventType.OutputMuteChanged)
            {
                // Only the Music and Mic mute sources are handled here; a muted source disables
                // its level control, and any other source is ignored.
                var ee = e as OutputMuteChangedArgs;
                if (ee.source == MuteSource.Music)
                {
                    levelMusic.Enabled = !ee.mute;
                }
                else if (ee.source == MuteSource.Mic)
                {
                    levelMic.Enabled = !ee.mute;
                }
            }
            else if (e.type == EventType.MixerLevelUnitChanged)
            {
                // After the unit switches, each control rebuilds its label text with the new unit.
                MixerLevelUnitChangedHandler();
            }
        }

        private void MixerLevelUnitChangedHandler()
        {
            levelMusic.UpdateLabel();
            levelMic.UpdateLabel();
            levelEcho.UpdateLabel();
            levelReverb.UpdateLabel();
        }

        public void UpdateUIFromData(SystemModuleBase system)
        {
            // Rebinding each control to the module's current parameters reloads their values;
            // output must already be set by Binding.
            levelMusic.Binding(output.musicLevelParam);
            levelMic.Binding(output.micLevelParam);
            levelEcho.Binding(output.echoLevelParam);
            levelReverb.Binding(output.reverbLevelParam);

            // With a null system the enabled states stay as they are, and only the values are
            // reloaded.
            if (system != null)
            {
                levelMusic.Enabled = !system.musicMute.value;
                levelMic.Enabled = !system.micMute.value;
            }
        }

        /// <summary>
        /// 更新显示语言
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            lblMusicLevel.Text = localization["mixerPanel.musicLevel"];
            lblMicLevel.Text = localization["mixerPanel.micLevel"];
            lblEchoLevel.Text = localization["mixerPanel.echoLevel"];
            lblReverbLevel.Text = localization["mixerPanel.reverbLevel"];
        }

        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            // The unit is switched in the config first, so handlers that receive the event and
            // call UpdateLabel read the new unit.
            config.SwitchMixerLevelUnit();
            eventBus.NotifyObeserver(new MixerLevelUnitChangedArgs());
        }
    }
}
