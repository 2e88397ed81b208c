/*
 * A user control with four MXOutputLevelPhase sliders and their labels for the music, mic, echo
 * and reverb levels of an output module. Binding stores the module and binds each slider to the
 * matching level parameter. UpdateUIFromData repeats those same binding calls against the stored
 * module, so Binding must run first. The two image properties write to all four sliders and read
 * back from the music slider.
 */
using System.Windows.Forms;
using System.Drawing;
using GARDENIA.Effectors.MX;
using GARDENIA.Properties;
using GARDENIA.Core;
using GARDENIA.Misc;

namespace GARDENIA.UI.MX
{
    public class MXMixerPanel : gtUserControl
    {
        #region Localization
        /// <summary>
        /// Taken from the Config singleton when the panel is built; used only by
        /// UpdateDisplayLanguage.
        /// </summary>
        Localization localization = Config.GetInstance().localization;
        #endregion

        #region Data
        /// <summary>
        /// Stays null until Binding; UpdateUIFromData dereferences it.
        /// </summary>
        private GARDENIA.Effectors.MX.Modules.OutputBaseModule output;
        #endregion Data

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets the same custom double-buffered, transparent-capable painting styles as the other
        /// panels, then overrides the label fonts.
        /// </summary>
        public MXMixerPanel()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            InitFont();
        }
        
        /// <summary>
        /// Replaces the designer fonts on all four labels with FontHelper.CreateFont10.
        /// </summary>
        private void InitFont()
        {
            lblMusicLevel.Font = FontHelper.CreateFont10();
            lblMicLevel.Font = FontHelper.CreateFont10();
            lblEchoLevel.Font = FontHelper.CreateFont10();
            lblReverbLevel.Font = FontHelper.CreateFont10();
        }

        #region Interface
        /// <summary>
        /// The getter returns the music slider's image, and the setter copies one image to all four
        /// sliders.
        /// </summary>
        public Image backgroundNormal
        {
            get { return levelMusic.backgroundNormal; }
            set
            {
                this.levelMusic.backgroundNormal = value;
                this.levelMic.backgroundNormal = value;
                this.levelEcho.backgroundNormal = value;
                this.levelReverb.backgroundNormal = value;
            }
        }

        public Image backgroundDisabled
        {
            get { return levelMusic.backgroundDisabled; }
            set
            {
                this.levelMusic.backgroundDisabled = value;
                this.levelMic.backgroundDisabled = value;
                this.levelEcho.backgroundDisabled = value;
                this.levelReverb.backgroundDisabled = value;
            }
        }

        /// <summary>
        /// The module reference is kept so UpdateUIFromData can bind to its parameters again later.
        /// </summary>
        public void Binding(GARDENIA.Effectors.MX.Modules.OutputBaseModule output_)
        {
            output = output_;
            levelMusic.Binding(output.musicLevelParam);
            levelMic.Binding(output.micLevelParam);
            levelEcho.Binding(output.echoLevelParam);
            levelReverb.Binding(output.reverbLevelParam);
        }

        /// <summary>
        /// Refreshes by calling Binding on each slider again rather than through a separate update
        /// call; the parameters are read from the module as it stands at call time.
        /// </summary>
        public void UpdateUIFromData()
        {
            this.levelMusic.Binding(output.musicLevelParam);
            this.levelMic.Binding(output.micLevelParam);
            this.levelEcho.Binding(output.echoLevelParam);
            this.levelReverb.Binding(output.reverbLevelParam);
        }

        /// <summary>
        /// Replaces the design-time label texts with the ones from the mixerPanel.* keys.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            lblMusicLevel.Text = localization["mixerPanel.musicLevel"];
            lblMicLevel.Text = localization["mixerPanel.micLevel"];
            lblEchoLevel.Text = localization["mixerPanel.echoLevel"];
            lblReverbLevel.Text = localization["mixerPanel.reverbLevel"];
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: labels 88 px wide at x 21, level sliders at x 113, in rows 29 px apart
        /// starting at y 9.
        /// </summary>
        private void InitializeComponent()
        {
            this.levelReverb = new MXOutputLevelPhase();
            this.levelEcho = new MXOutputLevelPhase();
            this.levelMic = new MXOutputLevelPhase();
            this.levelMusic = new MXOutputLevelPhase();
            this.lblReverbLevel = new gtLabel();
            this.lblEchoLevel = new gtLabel();
            this.lblMicLevel = new gtLabel();
            this.lblMusicLevel = new gtLabel();
            this.SuspendLayout();
            // 
            // levelReverb
            // 
            this.levelReverb.BackColor = System.Drawing.Color.Transparent;
            this.levelReverb.backgroundDisabled = null;
            this.levelReverb.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.levelReverb.backLeftTop = new System.Drawing.Point(0, 5);
            this.levelReverb.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelReverb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelReverb.Location = new System.Drawing.Point(113, 96);
            this.levelReverb.Name = "levelReverb";
            this.levelReverb.Size = new System.Drawing.Size(210, 23);
            this.levelReverb.SliderWidth = 106;
            this.levelReverb.TabIndex = 25;
            this.levelReverb.thumbCenterY = 11;
            this.levelReverb.ThumbEndX = 92;
            // 
            // levelEcho
            // 
            this.levelEcho.BackColor = System.Drawing.Color.Transparent;
            this.levelEcho.backgroundDisabled = null;
            this.levelEcho.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.levelEcho.backLeftTop = new System.Drawing.Point(0, 5);
            this.levelEcho.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelEcho.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelEcho.Location = new System.Drawing.Point(113, 67);
            this.levelEcho.Name = "levelEcho";
            this.levelEcho.Size = new System.Drawing.Size(210, 23);
            this.levelEcho.SliderWidth = 106;
            this.levelEcho.TabIndex = 25;
            this.levelEcho.thumbCenterY = 11;
            this.levelEcho.ThumbEndX = 92;
            // 
            // levelMic
            // 
            this.levelMic.BackColor = System.Drawing.Color.Transparent;
            this.levelMic.backgroundDisabled = null;
            this.levelMic.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.levelMic.backLeftTop = new System.Drawing.Point(0, 5);
            this.levelMic.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelMic.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelMic.Location = new System.Drawing.Point(113, 38);
            this.levelMic.Name = "levelMic";
            this.levelMic.Size = new System.Drawing.Size(210, 23);
            this.levelMic.SliderWidth = 106;
            this.levelMic.TabIndex = 25;
            this.levelMic.thumbCenterY = 11;
            this.levelMic.ThumbEndX = 92;
            // 
            // levelMusic
            // 
            this.levelMusic.BackColor = System.Drawing.Color.Transparent;
            this.levelMusic.backgroundDisabled = null;
            this.levelMusic.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.levelMusic.backLeftTop = new System.Drawing.Point(0, 5);
            this.levelMusic.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelMusic.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelMusic.Location = new System.Drawing.Point(113, 9);
            this.levelMusic.Name = "levelMusic";
            this.levelMusic.Size = new System.Drawing.Size(210, 23);
            this.levelMusic.SliderWidth = 106;
            this.levelMusic.TabIndex = 25;
            this.levelMusic.thumbCenterY = 11;
            this.levelMusic.ThumbEndX = 92;
            // 
            // lblReverbLevel
            // 
            this.lblReverbLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbLevel.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblReverbLevel.Location = new System.Drawing.Point(21, 96);
            this.lblReverbLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblReverbLevel.Name = "lblReverbLevel";
            this.lblReverbLevel.Size = new System.Drawing.Size(88, 23);
            this.lblReverbLevel.TabIndex = 19;
            this.lblReverbLevel.Text = "混响电平";
            // 
            // lblEchoLevel
            // 
            this.lblEchoLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoLevel.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblEchoLevel.Location = new System.Drawing.Point(21, 67);
            this.lblEchoLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblEchoLevel.Name = "lblEchoLevel";
            this.lblEchoLevel.Size = new System.Drawing.Size(88, 23);
            this.lblEchoLevel.TabIndex = 20;
            this.lblEchoLevel.Text = "回声电平";
            // 
            // lblMicLevel
            // 
            this.lblMicLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMicLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblMicLevel.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblMicLevel.Location = new System.Drawing.Point(21, 38);
            this.lblMicLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblMicLevel.Name = "lblMicLevel";
            this.lblMicLevel.Size = new System.Drawing.Size(88, 23);
            this.lblMicLevel.TabIndex = 21;
            this.lblMicLevel.Text = "麦克风电平";
            // 
            // lblMusicLevel
            // 
            this.lblMusicLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMusicLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblMusicLevel.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblMusicLevel.Location = new System.Drawing.Point(21, 9);
            this.lblMusicLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblMusicLevel.Name = "lblMusicLevel";
            this.lblMusicLevel.Size = new System.Drawing.Size(88, 23);
            this.lblMusicLevel.TabIndex = 22;
            this.lblMusicLevel.Text = "音乐电平";
            // 
            // MXMixerPanel
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.levelReverb);
            this.Controls.Add(this.levelEcho);
            this.Controls.Add(this.levelMic);
            this.Controls.Add(this.levelMusic);
            this.Controls.Add(this.lblReverbLevel);
            this.Controls.Add(this.lblEchoLevel);
            this.Controls.Add(this.lblMicLevel);
            this.Controls.Add(this.lblMusicLevel);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MXMixerPanel";
            this.Size = new System.Drawing.Size(331, 128);
            this.ResumeLayout(false);

        }

        private gtLabel lblReverbLevel;
        private gtLabel lblEchoLevel;
        private gtLabel lblMicLevel;
        private gtLabel lblMusicLevel;
        private MXOutputLevelPhase levelMusic;
        private MXOutputLevelPhase levelMic;
        private MXOutputLevelPhase levelEcho;
        private MXOutputLevelPhase levelReverb;
        #endregion
    }
}
