/*
 * Shows four output-level sliders (music, mic, echo, reverb) and a button that switches the level
 * unit. Binding must run first: it stores the output module and event bus, hooks each slider to
 * its level parameter and registers for bus events. Clicking the button toggles the unit in the
 * shared config and posts MixerLevelUnitChanged; this panel's handler answers that event by
 * refreshing every slider's label. Right-clicking the panel or any label opens the unit popup
 * menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GARDENIA.Effectors.KX;
using GARDENIA.Misc;
using GARDENIA.UI.Common;

namespace GARDENIA.UI.KX
{
    public partial class KXMixerPanel : GARDENIA.UI.gtUserControl
    {
        /// <summary>
        /// One config instance is shared by all panels; each panel copies its localization
        /// reference when it is constructed.
        /// </summary>
        private static Config config = Config.GetInstance();
        private Localization localization = config.localization;

        private Effectors.KX.Modules.OutputBaseModule output;
        private Core.EventBus eventBus;

        private PopMenuMixerLevelUint popMenuMixerLevelUint;

        public KXMixerPanel()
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

            // The designer code leaves components null, so it is created here, after
            // InitializeComponent. The popup menu is added to it, which lets Dispose release the
            // menu.
            this.components = new System.ComponentModel.Container();

            this.popMenuMixerLevelUint = new PopMenuMixerLevelUint(this.components);
        }

        private void InitFont()
        {
            lblMusicLevel.Font = FontHelper.CreateFont10();
            lblMicLevel.Font = FontHelper.CreateFont10();
            lblEchoLevel.Font = FontHelper.CreateFont10();
            lblReverbLevel.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// The getter reads the music slider only; the setter copies the image to all four sliders,
        /// so they stay in step.
        /// </summary>
        public Image backgroundNormal
        {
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

        /// <summary>
        /// Call this before any click or UpdateUIFromData, because output and eventBus stay null
        /// until it runs.
        /// </summary>
        public void Binding(Effectors.KX.Modules.OutputBaseModule output_,
            Core.EventBus eventBus_)
        {
            this.output = output_;
            this.eventBus = eventBus_;

            this.popMenuMixerLevelUint.BindingEventBus(eventBus_);

            this.levelMusic.Binding(output.musicLevelParam);
            this.levelMic.Binding(output.micLevelParam);
            this.levelEcho.Binding(output.echoLevelParam);
            this.levelReverb.Binding(output.reverbLevelParam);

            this.eventBus.RegisterHandler(new EventHandler<Core.EventBusArgs>(EventHandler));
        }

        //响应eventBus
        private void EventHandler(object sender, Core.EventBusArgs e)
        {
            switch (e.type)
            {
                case Core.EventType.MixerLevelUnitChanged:
                    this.MixerLevelUnitChangedHandler();
                    break;
            }
        }

        // 响应单位切换
        private void MixerLevelUnitChangedHandler()
        {
            levelMusic.UpdateLabel();
            levelMic.UpdateLabel();
            levelEcho.UpdateLabel();
            levelReverb.UpdateLabel();
        }

        /// <summary>
        /// Reads the four level parameters again from the output stored by Binding and rebinds each
        /// slider to them.
        /// </summary>
        public void UpdateUIFromData(GARDENIA.Common.SystemModuleBase system)
        {
            levelMusic.Binding(output.musicLevelParam);
            levelMic.Binding(output.micLevelParam);
            levelEcho.Binding(output.echoLevelParam);
            levelReverb.Binding(output.reverbLevelParam);
        }

        public void UpdateDisplayLanguage()
        {
            // Replaces the designer's default label text with the strings looked up by key for the
            // current language.
            this.lblMusicLevel.Text = localization["mixerPanel.musicLevel"];
            this.lblMicLevel.Text = localization["mixerPanel.micLevel"];
            this.lblEchoLevel.Text = localization["mixerPanel.echoLevel"];
            this.lblReverbLevel.Text = localization["mixerPanel.reverbLevel"];
        }

        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            // The config is switched before the notification goes out, so handlers that update
            // labels read the new unit.
            config.SwitchMixerLevelUnit();
            eventBus.NotifyObeserver(new Core.MixerLevelUnitChangedArgs());
        }

        private void KXMixerPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // The designer also wires this handler to each label's MouseUp, so a right-click on a
            // label opens the menu too.
            if (e.Button == MouseButtons.Right)
            {
                this.popMenuMixerLevelUint.Show();
            }
        }
    }
}
