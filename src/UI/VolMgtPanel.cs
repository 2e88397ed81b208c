/*
 * Lets the user edit three pairs of volume settings (music, microphone, effect), each pair being a
 * start volume and a maximum volume held in a SystemModuleBase and shown by an HSliderParam.
 * BindingSystemModule must run first: it ties the sliders to the module's values and attaches the
 * panel to an EventBus. Slider changes are published on the bus with the slider as sender, and
 * events from other senders refresh the matching slider. In both directions the panel keeps each
 * start volume at or below its maximum by setting the start slider's upperLimit to the maximum and
 * lowering the stored start value when it is higher. Close detaches the panel from the bus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GARDENIA.Properties;
using GARDENIA.Common;
using GARDENIA.Misc;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    public partial class VolMgtPanel : gtUserControl
    {
        /// <summary>
        /// Offset added to each current volume by the quick-settings button to derive a new maximum
        /// volume before it is passed to the cap.
        /// </summary>
        public const short DefStartToMaxDelta = 6;

        private GARDENIA.Common.SystemModuleBase systemModule = null;  // 仅引用，不需要delete
        /// <summary>
        /// Null until BindingSystemModule runs; while it is null, slider changes are not published.
        /// </summary>
        private GARDENIA.Core.EventBus mainEventBus = null;
        /// <summary>
        /// Taken from the configuration singleton when the panel is created, and read by
        /// UpdateDisplayLanguage.
        /// </summary>
        private GARDENIA.Misc.Localization localization = Config.GetInstance().localization;

        /// <summary>
        /// All six sliders share one ValueChanged handler, which tells them apart by sender. The
        /// title set here stays until UpdateDisplayLanguage replaces it with localized text.
        /// </summary>
        public VolMgtPanel()
        {
            InitializeComponent();
            InitFont();

            title = "音量控制";

            sliderMusicStartVol.ValueChanged += new EventHandler<EventArgs>(Vol_ValueChanged);
            sliderMicStartVol.ValueChanged += new EventHandler<EventArgs>(Vol_ValueChanged);
            sliderEffectStartVol.ValueChanged += new EventHandler<EventArgs>(Vol_ValueChanged);

            sliderMusicLimitVol.ValueChanged += new EventHandler<EventArgs>(Vol_ValueChanged);
            sliderMicLimitVol.ValueChanged += new EventHandler<EventArgs>(Vol_ValueChanged);
            sliderEffectLimitVol.ValueChanged += new EventHandler<EventArgs>(Vol_ValueChanged);
        }

        /// <summary>
        /// Each label gets its own font instance from its own CreateFont10 call, and the panel's
        /// Font is set as well.
        /// </summary>
        private void InitFont()
        {
            Font = FontHelper.CreateFont10();
            lblMusicStartVol.Font = FontHelper.CreateFont10();
            lblMusicLimitVol.Font = FontHelper.CreateFont10();
            lblMicStartVol.Font = FontHelper.CreateFont10();
            lblMicLimitVol.Font = FontHelper.CreateFont10();
            lblEffectStartVol.Font = FontHelper.CreateFont10();
            lblEffectLimitVol.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Can be called again with another module or bus. The handler is removed from the old bus
        /// before the new one is stored, so it is not left registered on the old bus.
        /// GetVolumeLabel is the formatter each slider uses for its shown text.
        /// </summary>
        public void BindingSystemModule(GARDENIA.Common.SystemModuleBase systemModule_, GARDENIA.Core.EventBus eventBus_)
        {
            systemModule = systemModule_;
            // Must come before the assignment, because RemoveEventBus reads mainEventBus to find
            // the old bus.
            RemoveEventBus();
            mainEventBus = eventBus_;
            RegisterEventBus();

            sliderMusicStartVol.Binding(systemModule.musicStartVolume, ParamGetLabelHelper.GetVolumeLabel);
            sliderMusicLimitVol.Binding(systemModule.musicMaxVolume, ParamGetLabelHelper.GetVolumeLabel);

            sliderMicStartVol.Binding(systemModule.micStartVolume, ParamGetLabelHelper.GetVolumeLabel);
            sliderMicLimitVol.Binding(systemModule.micMaxVolume, ParamGetLabelHelper.GetVolumeLabel);

            sliderEffectStartVol.Binding(systemModule.effectStartVolume, ParamGetLabelHelper.GetVolumeLabel);
            sliderEffectLimitVol.Binding(systemModule.effectMaxVolume, ParamGetLabelHelper.GetVolumeLabel);

            // Replaces the designer's upperLimit of 100 so a start slider cannot go past its
            // current maximum.
            sliderMusicStartVol.upperLimit = systemModule.musicMaxVolume.v;
            sliderMicStartVol.upperLimit = systemModule.micMaxVolume.v;
            sliderEffectStartVol.upperLimit = systemModule.effectMaxVolume.v;
        }

        /// <summary>
        /// Re-reads every value from the bound module, so it needs BindingSystemModule to have run.
        /// The upper limits are set before the sliders redraw, so each start slider is drawn
        /// against the current maximum.
        /// </summary>
        public void UpdateUIFromData()
        {
            sliderMusicStartVol.upperLimit = systemModule.musicMaxVolume.v;
            sliderMicStartVol.upperLimit = systemModule.micMaxVolume.v;
            sliderEffectStartVol.upperLimit = systemModule.effectMaxVolume.v;

            sliderMusicStartVol.UpdateUIFromData();
            sliderMusicLimitVol.UpdateUIFromData();
            sliderMicStartVol.UpdateUIFromData();
            sliderMicLimitVol.UpdateUIFromData();
            sliderEffectStartVol.UpdateUIFromData();
            sliderEffectLimitVol.UpdateUIFromData();
        }

        /// <summary>
        /// Unregisters the handler but keeps the bus reference.
        /// </summary>
        public void Close()
        {
            RemoveEventBus();
        }

        void RegisterEventBus()
        {
            if (mainEventBus != null)
                mainEventBus.RegisterHandler(EventBusHandler);
        }

        void RemoveEventBus()
        {
            if (mainEventBus != null)
                mainEventBus.RemoveHandler(EventBusHandler);
        }

        /// <summary>
        /// Receives every event on the bus, including the ones this panel publishes. Events whose
        /// sender is the slider that matches the event type are ignored, because that slider
        /// already shows the value.
        /// </summary>
        public void EventBusHandler(object sender, EventBusArgs e)
        {
            // Used only as a lookup set of the six volume event types; its values are never read.
            var typeList = new Dictionary<EventType, object>() {
            { EventType.MusicStartVolumeChanged, null },
            { EventType.MicStartVolumeChanged, null },
            { EventType.EffectStartVolumeChanged, null},
            { EventType.MusicMaxVolumeChanged, null},
            { EventType.MicMaxVolumeChanged, null},
            { EventType.EffectMaxVolumeChanged, null} };

            if (!typeList.ContainsKey(e.type))
                return;

            // Volume events carry the slider that raised them as sender, and that sender is
            // compared with this panel's sliders below.
            VolumeChangedArgs finalE = e as VolumeChangedArgs;
            if (finalE.sender == null)
            {
                // A null sender is treated as a programming error: it asserts in debug builds and
                // returns without doing anything.
                System.Diagnostics.Debug.Assert(false);
                return;
            }

            switch (e.type)
            {
                case EventType.MusicStartVolumeChanged:
                    if (finalE.sender != sliderMusicStartVol)
                    {
                        sliderMusicStartVol.UpdateUIFromData();
                    }
                    break;

                case EventType.MicStartVolumeChanged:
                    if (finalE.sender != sliderMicStartVol)
                    {
                        sliderMicStartVol.UpdateUIFromData();
                    }
                    break;

                case EventType.EffectStartVolumeChanged:
                    if (finalE.sender != sliderEffectStartVol)
                    {
                        sliderEffectStartVol.UpdateUIFromData();
                    }
                    break;

                // A maximum changed elsewhere refreshes the maximum slider, raises or lowers the
                // start slider's limit, and clamps the stored start value. For example, if the
                // maximum drops to 40 while the start volume is 50, the start volume is stored as
                // 40.
                case EventType.MusicMaxVolumeChanged:
                    if (finalE.sender != sliderMusicLimitVol)
                    {
                        sliderMusicLimitVol.UpdateUIFromData();
                        sliderMusicStartVol.upperLimit = systemModule.musicMaxVolume.v;

                        if (systemModule.musicStartVolume.v > systemModule.musicMaxVolume.v)
                            systemModule.musicStartVolume.v = systemModule.musicMaxVolume.v;
                    }
                    break;

                case EventType.MicMaxVolumeChanged:
                    if (finalE.sender != sliderMicLimitVol)
                    {
                        sliderMicLimitVol.UpdateUIFromData();
                        sliderMicStartVol.upperLimit = systemModule.micMaxVolume.v;

                        if (systemModule.micStartVolume.v > systemModule.micMaxVolume.v)
                            systemModule.micStartVolume.v = systemModule.micMaxVolume.v;
                    }
                    break;

                case EventType.EffectMaxVolumeChanged:
                    if (finalE.sender != sliderEffectLimitVol)
                    {
                        sliderEffectLimitVol.UpdateUIFromData();
                        sliderEffectStartVol.upperLimit = systemModule.effectMaxVolume.v;

                        if (systemModule.effectStartVolume.v > systemModule.effectMaxVolume.v)
                            systemModule.effectStartVolume.v = systemModule.effectMaxVolume.v;
                    }
                    break;
            }
        }

        /// <summary>
        /// Start sliders only publish their event. Limit sliders first update the matching start
        /// slider's upperLimit and clamp the stored start value, then publish, so listeners never
        /// see a start volume above the new maximum.
        /// </summary>
        void Vol_ValueChanged(object sender, EventArgs e)
        {
            if (mainEventBus != null)
            {
                if (sender.Equals(sliderMusicStartVol))
                {
                    mainEventBus.NotifyObeserver(new MusciStartVolumeChangedArgs(sliderMusicStartVol));
                }
                else if (sender.Equals(sliderMicStartVol))
                {
                    mainEventBus.NotifyObeserver(new MicStartVolumeChangedArgs(sliderMicStartVol));
                }
                else if (sender.Equals(sliderEffectStartVol))
                {
                    mainEventBus.NotifyObeserver(new EffectStartVolumeChangedArgs(sliderEffectStartVol));
                }
                else if (sender.Equals(sliderMusicLimitVol))
                {
                    // For example, moving the music maximum to 30 while the start volume is 45
                    // sets upperLimit to 30 and stores 30 as the start volume.
                    sliderMusicStartVol.upperLimit = systemModule.musicMaxVolume.v;

                    if (systemModule.musicStartVolume.v > systemModule.musicMaxVolume.v)
                        systemModule.musicStartVolume.v = systemModule.musicMaxVolume.v;

                    mainEventBus.NotifyObeserver(new MuiscMaxVolumeChangedArgs(sliderMusicLimitVol));
                }
                else if (sender.Equals(sliderMicLimitVol))
                {
                    sliderMicStartVol.upperLimit = systemModule.micMaxVolume.v;

                    if (systemModule.micStartVolume.v > systemModule.micMaxVolume.v)
                        systemModule.micStartVolume.v = systemModule.micMaxVolume.v;

                    mainEventBus.NotifyObeserver(new MicMaxVolumeChangedArgs(sliderMicLimitVol));
                }
                else if (sender.Equals(sliderEffectLimitVol))
                {
                    sliderEffectStartVol.upperLimit = systemModule.effectMaxVolume.v;

                    if (systemModule.effectStartVolume.v > systemModule.effectMaxVolume.v)
                        systemModule.effectStartVolume.v = systemModule.effectMaxVolume.v;

                    mainEventBus.NotifyObeserver(new EffectMaxVolumeChangedArgs(sliderEffectLimitVol));
                }
            }
        }

        /// <summary>
        /// Handles btnQuickSettings.Click, which is wired in the designer file. The button copies
        /// the current music, microphone and effect volumes into the start volumes, refreshes those
        /// sliders and publishes the changes. It then derives new maximum volumes from the same
        /// current volumes. The method does nothing until a module is bound.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (systemModule == null)
                return;

            //根据音量设置更改启动音量
            systemModule.musicStartVolume.v = systemModule.musicVolume.v;
            systemModule.micStartVolume.v = systemModule.micVolume.v;
            systemModule.effectStartVolume.v = systemModule.effectVolume.v;

            sliderMusicStartVol.UpdateUIFromData();
            sliderMicStartVol.UpdateUIFromData();
            sliderEffectStartVol.UpdateUIFromData();

            mainEventBus.NotifyObeserver(new MusciStartVolumeChangedArgs(sliderMusicStartVol));
            mainEventBus.NotifyObeserver(new MicStartVolumeChangedArgs(sliderMicStartVol));
            mainEventBus.NotifyObeserver(new EffectStartVolumeChangedArgs(sliderEffectStartVol));

            // The sum is computed as an int and cast to short. Utils.ConstrainMax then receives it
            // with 82 for music and microphone and 70 for effect. For example, a music volume of
            // 50 gives a value of 56.
            short musicMaxDelta = Utils.ConstrainMax((short)(systemModule.musicVolume.v + DefStartToMaxDelta), (short)82);
            short micMaxDelta = Utils.ConstrainMax((short)(systemModule.micVolume.v + DefStartToMaxDelta), (short)82);
            short effectMaxDelta = Utils.ConstrainMax((short)(systemModule.effectVolume.v + DefStartToMaxDelta), (short)70);

            //根据音量设置更改最大音量
            if (musicMaxDelta != systemModule.musicMaxVolume.v)
            {
                systemModule.musicMaxVolume.v = musicMaxDelta;
                sliderMusicLimitVol.UpdateUIFromData();
                // Keeps the start slider's range in step with the newly written maximum.
                sliderMusicStartVol.upperLimit = systemModule.musicMaxVolume.v;

                if (mainEventBus != null)
                    mainEventBus.NotifyObeserver(new MuiscMaxVolumeChangedArgs(sliderMusicLimitVol));
            }

            if (micMaxDelta != systemModule.micMaxVolume.v)
            {
                systemModule.micMaxVolume.v = micMaxDelta;
                sliderMicLimitVol.UpdateUIFromData();
                sliderMicStartVol.upperLimit = systemModule.micMaxVolume.v;

                if (mainEventBus != null)
                    mainEventBus.NotifyObeserver(new MicMaxVolumeChangedArgs(sliderMicLimitVol));
            }

            if (effectMaxDelta != systemModule.effectMaxVolume.v)
            {
                systemModule.effectMaxVolume.v = effectMaxDelta;
                sliderEffectLimitVol.UpdateUIFromData();
                sliderEffectStartVol.upperLimit = systemModule.effectMaxVolume.v;

                if (mainEventBus != null)
                    mainEventBus.NotifyObeserver(new EffectMaxVolumeChangedArgs(sliderEffectLimitVol));
            }
        }

        /// <summary>
        /// Looks up each text by key and overwrites the fixed texts set in the designer and
        /// constructor. Invalidate requests a repaint so the new title and labels are shown.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            title = localization["panelSystem.volMgt"];

            lblMusicStartVol.Text = localization["panelSystem.volMgt.musicStartVolume"];
            lblMusicLimitVol.Text = localization["panelSystem.volMgt.musicMaxVolume"];

            lblMicStartVol.Text = localization["panelSystem.volMgt.micStartVolume"];
            lblMicLimitVol.Text = localization["panelSystem.volMgt.micMaxVolume"];

            lblEffectStartVol.Text = localization["panelSystem.volMgt.effectStartVolume"];
            lblEffectLimitVol.Text = localization["panelSystem.volMgt.effectMaxVolume"];

            btnQuickSettings.Text = localization["panelSystem.volMgt.quickSettings"];

            Invalidate();
        }
    }
}
