/*
 * Panel with four labelled sliders for a compressor's threshold, attack, release and ratio.
 * Binding attaches each slider to a compressor parameter, along with a function that formats its
 * label and one that parses typed text back into an index. The threshold's two functions come from
 * the effector threshold object, which is stored so later refreshes can install them again.
 * UpdateUIFromData and UpdateEffectorModel read that stored object, so Binding must run first or
 * they throw a NullReferenceException. The layout properties push one value to all four sliders
 * and read it back from the threshold slider.
 */
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Common;
using System.Drawing;
using GARDENIA.Effectors;

namespace GARDENIA.UI.KX
{
    public partial class KXCompressorPanel : gtUserControl
    {
        /// <summary>
        /// Reads the localization from the config singleton once, when the panel is constructed;
        /// UpdateDisplayLanguage looks up its texts here.
        /// </summary>
        private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

        /// <summary>
        /// Null until Binding is called.
        /// </summary>
        private MEffectorThreshold effectorThreshold;

        public KXCompressorPanel()
        {
            // InitFont below sets fonts on labels that only exist once InitializeComponent has
            // created them.
            InitializeComponent();

            // Turns on owner painting with double buffering, a redraw on every resize, and support
            // for a transparent BackColor.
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
            // Replaces the 12-pixel Segoe UI font the designer gave each label.
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblRatio.Font = FontHelper.CreateFont10();
        }

        public void Binding(Compressor compressor, MEffectorThreshold effectorThreshold_)
        {
            this.effectorThreshold = effectorThreshold_;

            // The threshold's formatter and parser are instance methods of the effector threshold,
            // while the other three sliders use static helpers.
            sliderThreshold.Binding(compressor.threshold, effectorThreshold.GetThresholdLabelIndB, effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderAttack.Binding(compressor.attack, CLBase.GetAttackLabel, CLBase.CalcAttackIndexFromText);
            sliderRelease.Binding(compressor.release, CLBase.GetReleaseLabel, CLBase.CalcReleaseIndexFromText);
            sliderRatio.Binding(compressor.ratio, ParamGetLabelHelper.GetRatioLabel, ParamGetIndexHelper.CalcRatioIndexFromText);
        }

        public void UpdateUIFromData()
        {
            // Installs the threshold functions again before the refresh, so the slider redraws
            // with the ones the stored object provides now.
            sliderThreshold.ReInitParamLabel(this.effectorThreshold.GetThresholdLabelIndB,
                                                    this.effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderThreshold.UpdateUIFromData();

            sliderAttack.UpdateUIFromData();
            sliderRelease.UpdateUIFromData();
            sliderRatio.UpdateUIFromData();
        }

        /// <summary>
        /// Refreshes only the threshold slider and leaves attack, release and ratio unchanged.
        /// </summary>
        public void UpdateEffectorModel()
        {
            sliderThreshold.ReInitParamLabel(this.effectorThreshold.GetThresholdLabelIndB,
                                                    this.effectorThreshold.CalcThresholdIndexFromTextIndB);
            sliderThreshold.UpdateUIFromData();
        }

        /// <summary>
        /// The getter reports only the threshold slider, so it matches the others only while all
        /// four are set through this setter.
        /// </summary>
        public Image sliderback
        {
            get
            {
                return sliderThreshold.backgroundNormal;
            }
            set
            {
                sliderThreshold.backgroundNormal = value;
                sliderAttack.backgroundNormal = value;
                sliderRelease.backgroundNormal = value;
                sliderRatio.backgroundNormal = value;
            }
        }

        public int sliderWidth
        {
            get
            {
                return sliderThreshold.SliderWidth;
            }
            set
            {
                sliderThreshold.SliderWidth = value;
                sliderAttack.SliderWidth = value;
                sliderRelease.SliderWidth = value;
                sliderRatio.SliderWidth = value;
            }
        }
        public int SliderParamWidth
        {
            get
            {
                return sliderThreshold.Width;
            }
            set
            {
                sliderThreshold.Width = value;
                sliderAttack.Width = value;
                sliderRelease.Width = value;
                sliderRatio.Width = value;
            }
        }

        public int ThumbEndX
        {
            get
            {
                return sliderThreshold.ThumbEndX;
            }
            set
            {
                sliderThreshold.ThumbEndX = value;
                sliderAttack.ThumbEndX = value;
                sliderRelease.ThumbEndX = value;
                sliderRatio.ThumbEndX = value;
            }
        }

        /// <summary>
        /// Overwrites the fixed texts set in the designer with strings looked up by key.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            this.lblThreshold.Text = localization["compressorPanel.threshold"];
            this.lblAttack.Text = localization["compressorPanel.attack"];
            this.lblRelease.Text = localization["compressorPanel.release"];
            this.lblRatio.Text = localization["compressorPanel.ratio"];
        }
    }
}
