using System;
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.UI.Controls;

namespace GARDENIA.UI
{
    /// <summary>
    /// Toolbar strip with the music, mic and effect volumes of the current system module and, for
    /// KX, its timbre.
    /// </summary>
    public class SystemParamControlPanel : MContainerControl
    {
        private static readonly Misc.Localization localization = Misc.Config.GetInstance().localization;

        private MController mController;
        private EventBus mainEventBus;
        private SystemModuleBase system;

        private readonly VolumePanel panelMusic = new VolumePanel();
        private readonly VolumePanel panelMic = new VolumePanel();
        private readonly VolumePanel panelEffect = new VolumePanel();
        private readonly TimbrePnael panelTimbre = new TimbrePnael();

        public SystemParamControlPanel()
        {
            VolumePanel[] panels = { panelMusic, panelMic, panelEffect };
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].Location = new Point(i * 178, 3);
                panels[i].MuteChanged += Volume_MuteChanged;
                Controls.Add(panels[i]);
            }
            panelTimbre.Location = new Point(534, 3);
            Controls.Add(panelTimbre);
        }

        public bool showTimbre
        {
            get { return panelTimbre.Visible; }
            set { panelTimbre.Visible = value; }
        }

        public void Binding(MController mController_, EventBus eventBus_)
        {
            mController = mController_;
            if (mainEventBus != null)
            {
                mainEventBus.RemoveHandler(EventBusHandler);
            }
            mainEventBus = eventBus_;
            mainEventBus.RegisterHandler(EventBusHandler);
            ReBindingSystem();
        }

        /// <summary>
        /// Binds the controls again to the current model's system module, which changes with the
        /// device family and after data is loaded.
        /// </summary>
        public void ReBindingSystem()
        {
            system = mController.currEffectorModel.system;
            panelMusic.Binding(system.musicVolume, system.musicMute);
            panelMic.Binding(system.micVolume, system.micMute);
            panelEffect.Binding(system.effectVolume, system.effectMute);
            panelTimbre.Binding(system.timbreControl);
            panelMusic.upperLimit = system.musicMaxVolume.v;
            panelMic.upperLimit = system.micMaxVolume.v;
            panelEffect.upperLimit = system.effectMaxVolume.v;
        }

        private void EventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.MusicVolumeChanged:
                    panelMusic.UpdateUIFromData();
                    break;
                case EventType.MicVolumeChanged:
                    panelMic.UpdateUIFromData();
                    break;
                case EventType.EffectVolumeChanged:
                    panelEffect.UpdateUIFromData();
                    break;
                case EventType.MusicMaxVolumeChanged:
                    panelMusic.upperLimit = system.musicMaxVolume.v;
                    break;
                case EventType.MicMaxVolumeChanged:
                    panelMic.upperLimit = system.micMaxVolume.v;
                    break;
                case EventType.EffectMaxVolumeChanged:
                    panelEffect.upperLimit = system.effectMaxVolume.v;
                    break;
            }
        }

        private void Volume_MuteChanged(object sender, EventArgs e)
        {
            if (mainEventBus == null)
            {
                return;
            }
            if (sender.Equals(panelMusic))
            {
                mainEventBus.NotifyObeserver(new OutputMuteChangedArgs(MuteSource.Music, system.musicMute.value));
            }
            else if (sender.Equals(panelMic))
            {
                mainEventBus.NotifyObeserver(new OutputMuteChangedArgs(MuteSource.Mic, system.micMute.value));
            }
            else if (sender.Equals(panelEffect))
            {
                mainEventBus.NotifyObeserver(new OutputMuteChangedArgs(MuteSource.Echo, system.effectMute.value));
            }
        }

        public void UpdateDisplayLanguage()
        {
            panelMusic.tag = localization["musicVol"];
            panelMic.tag = localization["micVol"];
            panelEffect.tag = localization["effectVol"];
            panelTimbre.Text = localization["timbre"];
            panelTimbre.Invalidate();
        }
    }
}
