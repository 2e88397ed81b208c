/*
 * Lets a user view and edit a compressor's threshold, attack, release and ratio with four sliders,
 * and pick Fast, Medium or Slow mode with three radio buttons. Binding must run first, since it
 * supplies the compressor, the event bus and the threshold helper that the other methods read. The
 * unit button toggles the shared config's threshold unit and posts a LimiterThresholdUnitChanged
 * event. The panel's own bus handler, registered in Binding, answers that event by rebuilding the
 * threshold slider's labels. The property setters push one layout or image value to all four
 * sliders at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GARDENIA.Properties;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Common;
using GARDENIA.Misc;

namespace GARDENIA.UI.MX
{
    public class MXCompressorPanel : gtUserControl
    {
        #region Localization
        /// <summary>
        /// Taken once at construction; UpdateDisplayLanguage looks up every caption in it.
        /// </summary>
        Localization localization = Config.GetInstance().localization;
        #endregion

        #region Other
        /// <summary>
        /// Static, so every panel instance shares this config object, the same one the unit button
        /// toggles.
        /// </summary>
        private static GARDENIA.Misc.Config config = GARDENIA.Misc.Config.GetInstance();
        #endregion

        #region Data
        private MXCompressor compressor;
        private EventBus eventBus;
        private MEffectorThreshold effectorThreshold;
        #endregion

        #region Fields
        private gtLabel lblRatio;
        private gtLabel lblRelease;
        private gtLabel lblAttack;
        private gtLabel lblThreshold;
        #endregion

        private Image _sliderNormalBack;
        /// <summary>
        /// The getter returns the cached field, not a slider's image, so it stays null until this
        /// setter runs, even though the designer gives each slider a background.
        /// </summary>
        public Image sliderNormalBack
        {
            get { return _sliderNormalBack; }
            set
            {
                _sliderNormalBack = value;
                //Update
                this.sliderThreshold.backgroundNormal = value;
                this.sliderAttack.backgroundNormal = value;
                this.sliderRelease.backgroundNormal = value;
                this.sliderRatio.backgroundNormal = value;
            }
        }

        /// <summary>
        /// The getter reads only the threshold slider; this is correct as long as the setter, which
        /// writes all four, is the only writer.
        /// </summary>
        public Image sliderbackgroundDisabled
        {
            get { return this.sliderThreshold.backgroundDisabled; }
            set
            {
                this.sliderThreshold.backgroundDisabled = value;
                this.sliderAttack.backgroundDisabled = value;
                this.sliderRelease.backgroundDisabled = value;
                this.sliderRatio.backgroundDisabled = value;
            }
        }

        private System.ComponentModel.IContainer components;
        
        public MXCompressorPanel()
        {
            InitializeComponent();
            // Styles for owner-drawn, double-buffered painting with transparent backgrounds, so
            // the custom controls redraw without flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            InitFont();

            // All three buttons share one handler, which tells them apart by sender.
            rdoFast.CheckedChanged += rdoFast_CheckedChanged;
            rdoMedium.CheckedChanged += rdoFast_CheckedChanged;
            rdoSlow.CheckedChanged += rdoFast_CheckedChanged;
        }

        private void InitFont()
        {
            lblThreshold.Font = FontHelper.CreateFont10();
            lblAttack.Font = FontHelper.CreateFont10();
            lblRelease.Font = FontHelper.CreateFont10();
            lblRatio.Font = FontHelper.CreateFont10();
            lblMode.Font = FontHelper.CreateFont10();
        }

        #region Interface
        /// <summary>
        /// Each slider gets its parameter plus a label formatter and a text parser. Threshold takes
        /// its pair from effectorThreshold because its text depends on the selected unit; the other
        /// three use fixed helpers.
        /// </summary>
        public void Binding(MXCompressor compressor_, EventBus eventBus_, MEffectorThreshold effectorThreshold_)
        {
            compressor = compressor_;
            eventBus = eventBus_;
            effectorThreshold = effectorThreshold_;

            sliderThreshold.Binding(compressor.threshold, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            sliderAttack.Binding(compressor.attack, ParamGetLabelHelper.GetAttackLabel, ParamGetIndexHelper.CalcAttackIndexFromText);
            sliderRelease.Binding(compressor.release, ParamGetLabelHelper.GetReleaseLabel, ParamGetIndexHelper.CalcReleaseIndexFromText);
            sliderRatio.Binding(compressor.ratio, ParamGetLabelHelper.GetRatioLabel, ParamGetIndexHelper.CalcRatioIndexFromText);

            // Syncs the radio buttons with the stored mode before any user input.
            UpdateCompressorMode();

            // Registered last, after the sliders are bound, so a unit-change event finds the
            // threshold slider ready.
            eventBus.RegisterHandler(this.EventBusHandler);
        }

        /// <summary>
        /// Events of any other type are ignored.
        /// </summary>
        private void EventBusHandler(Object sender, EventBusArgs e)
        {
            if (e.type == EventType.LimiterThresholdUnitChanged)
            {
                LimiterThresholdUnitChangedHandler();
            }
        }

        private void LimiterThresholdUnitChangedHandler()
        {
            UpdateThresholdUI();
        }

        public void UpdateUIFromData()
        {
            // The label functions are passed again before the refresh so the threshold text
            // follows the current unit.
            this.sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            this.sliderThreshold.UpdateUIFromData();
            this.sliderAttack.UpdateUIFromData();
            this.sliderRelease.UpdateUIFromData();
            this.sliderRatio.UpdateUIFromData();
            UpdateCompressorMode();
        }

        /// <summary>
        /// This marks the button matching compressor.mode. A mode other than Fast, Medium or Slow
        /// changes no button.
        /// </summary>
        public void UpdateCompressorMode()
        {
            switch ((CompressorMode)compressor.mode.v)
            {
                case CompressorMode.Fast:
                    rdoFast.isCheckInit = true;
                    break;
                case CompressorMode.Medium:
                    rdoMedium.isCheckInit = true;
                    break;
                case CompressorMode.Slow:
                    rdoSlow.isCheckInit = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A button that is being unchecked returns early, so only the newly checked one writes the
        /// mode. Example: selecting Medium while Fast is checked means Fast returns without writing
        /// and Medium sets mode.v to Medium, in whichever order the two events fire. A sender that
        /// is not a gtRadioButton skips the early return and matches none of the three branches.
        /// </summary>
        private void rdoFast_CheckedChanged(Object sender, EventArgs e)
        {
            gtRadioButton rdo = sender as gtRadioButton;
            if (rdo != null && !rdo.isChecked)
            {
                return;
            }
            if(sender.Equals(this.rdoFast))
            {
                compressor.mode.v = (short)CompressorMode.Fast;
            }
            else if(sender.Equals(this.rdoMedium))
            {
                compressor.mode.v = (short)CompressorMode.Medium;
            }
            else if(sender.Equals(this.rdoSlow))
            {
                compressor.mode.v = (short)CompressorMode.Slow;
            }
        }

        /// <summary>
        /// Does the threshold half of UpdateUIFromData; the bus handler calls it after a unit
        /// switch.
        /// </summary>
        public void UpdateThresholdUI()
        {
            this.sliderThreshold.ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            this.sliderThreshold.UpdateUIFromData();
        }

        /// <summary>
        /// 所有HSliderParam滑动条的长度
        /// </summary>
        public int sliderWidth
        {
            // The getter reads only the threshold slider; the setter keeps all four equal.
            get { return sliderThreshold.SliderWidth; }
            set
            {
                sliderThreshold.SliderWidth = value;
                sliderAttack.SliderWidth = value;
                sliderRelease.SliderWidth = value;
                sliderRatio.SliderWidth = value;
            }
        }

        /// <summary>
        /// 所有HSliderParam的长度
        /// </summary>
        public int SliderParamWidth
        {
            get { return sliderThreshold.Width; }
            set
            {
                sliderThreshold.Width = value;
                sliderAttack.Width = value;
                sliderRelease.Width = value;
                sliderRatio.Width = value;
            }
        }

        /// <summary>
        /// The same read-one, write-all pattern as the two width properties.
        /// </summary>
        public int ThumbEndX
        {
            get { return sliderThreshold.ThumbEndX; }
            set
            {
                sliderThreshold.ThumbEndX = value;
                sliderAttack.ThumbEndX = value;
                sliderRelease.ThumbEndX = value;
                sliderRatio.ThumbEndX = value;
            }
        }

        /// <summary>
        /// The four slider captions share the limiterPanel key prefix, and the mode buttons use
        /// their own top-level keys.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            lblThreshold.Text = localization["limiterPanel.threshold"];
            lblAttack.Text = localization["limiterPanel.attack"];
            lblRelease.Text = localization["limiterPanel.release"];
            lblRatio.Text = localization["limiterPanel.ratio"];
            lblMode.Text = localization["limiterPanel.mode"];
            rdoFast.Text = localization["fastMode"];
            rdoMedium.Text = localization["mediumMode"];
            rdoSlow.Text = localization["slowMode"];
        }

        #endregion

        private void btnSwitchUnit_Click(object sender, EventArgs e)
        {
            // The unit is switched before the event is posted, so handlers that reformat labels
            // read the new unit.
            config.SwitchThresholdUnit();
            eventBus.NotifyObeserver(new LimiterThresholdUnitChangedArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned here and stays null, so only the base class disposes
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds four rows 29 pixels apart, at y 8, 37, 66 and 95, each with a 90-pixel
        /// right-aligned label at x 32 and a 197-pixel slider at x 126. The mode row sits near y
        /// 125. The captions set here are replaced when UpdateDisplayLanguage runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRatio = new GARDENIA.UI.gtLabel();
            this.lblRelease = new GARDENIA.UI.gtLabel();
            this.lblAttack = new GARDENIA.UI.gtLabel();
            this.lblThreshold = new GARDENIA.UI.gtLabel();
            this.lblMode = new GARDENIA.UI.gtLabel();
            this.rdoSlow = new GARDENIA.UI.gtRadioButton();
            this.rdoMedium = new GARDENIA.UI.gtRadioButton();
            this.rdoFast = new GARDENIA.UI.gtRadioButton();
            this.btnSwitchUnit = new GARDENIA.UI.gtButton();
            this.sliderRatio = new HSliderParam();
            this.sliderRelease = new HSliderParam();
            this.sliderAttack = new HSliderParam();
            this.sliderThreshold = new HSliderParam();
            this.SuspendLayout();
            // 
            // lblRatio
            // 
            this.lblRatio.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblRatio.BackColor = System.Drawing.Color.Transparent;
            this.lblRatio.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblRatio.Location = new System.Drawing.Point(32, 95);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(90, 23);
            this.lblRatio.TabIndex = 11;
            this.lblRatio.Text = "压限比例";
            // 
            // lblRelease
            // 
            this.lblRelease.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblRelease.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblRelease.Location = new System.Drawing.Point(32, 66);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new System.Drawing.Size(90, 23);
            this.lblRelease.TabIndex = 12;
            this.lblRelease.Text = "恢复时间";
            // 
            // lblAttack
            // 
            this.lblAttack.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblAttack.BackColor = System.Drawing.Color.Transparent;
            this.lblAttack.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblAttack.Location = new System.Drawing.Point(32, 37);
            this.lblAttack.Name = "lblAttack";
            this.lblAttack.Size = new System.Drawing.Size(90, 23);
            this.lblAttack.TabIndex = 13;
            this.lblAttack.Text = "启动时间";
            // 
            // lblThreshold
            // 
            this.lblThreshold.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblThreshold.BackColor = System.Drawing.Color.Transparent;
            this.lblThreshold.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblThreshold.Location = new System.Drawing.Point(32, 8);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(90, 23);
            this.lblThreshold.TabIndex = 14;
            this.lblThreshold.Text = "启动电平";
            // 
            // lblMode
            // 
            this.lblMode.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMode.BackColor = System.Drawing.Color.Transparent;
            this.lblMode.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblMode.Location = new System.Drawing.Point(32, 127);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(90, 23);
            this.lblMode.TabIndex = 11;
            this.lblMode.Text = "压限模式";
            // 
            // rdoSlow
            // 
            this.rdoSlow.backChecked = GARDENIA.Properties.Resources.rdo_cm_pressed;
            this.rdoSlow.BackColor = System.Drawing.Color.Transparent;
            this.rdoSlow.backDisabled = GARDENIA.Properties.Resources.rdo_cm_disabled;
            this.rdoSlow.backHover = GARDENIA.Properties.Resources.rdo_cm_hover;
            this.rdoSlow.backNormal = GARDENIA.Properties.Resources.rdo_cm_normal;
            this.rdoSlow.isAutoCheck = true;
            this.rdoSlow.isChecked = false;
            this.rdoSlow.isCheckInit = false;
            this.rdoSlow.isShowCheckedBackWhenDsiabled = true;
            this.rdoSlow.isStretch = false;
            this.rdoSlow.Location = new System.Drawing.Point(254, 125);
            this.rdoSlow.Name = "rdoSlow";
            this.rdoSlow.Size = new System.Drawing.Size(53, 27);
            this.rdoSlow.TabIndex = 19;
            this.rdoSlow.Text = "慢速";
            this.rdoSlow.userGDIPaint = false;
            // 
            // rdoMedium
            // 
            this.rdoMedium.backChecked = GARDENIA.Properties.Resources.rdo_cm_pressed;
            this.rdoMedium.BackColor = System.Drawing.Color.Transparent;
            this.rdoMedium.backDisabled = GARDENIA.Properties.Resources.rdo_cm_disabled;
            this.rdoMedium.backHover = GARDENIA.Properties.Resources.rdo_cm_hover;
            this.rdoMedium.backNormal = GARDENIA.Properties.Resources.rdo_cm_normal;
            this.rdoMedium.isAutoCheck = true;
            this.rdoMedium.isChecked = false;
            this.rdoMedium.isCheckInit = false;
            this.rdoMedium.isShowCheckedBackWhenDsiabled = true;
            this.rdoMedium.isStretch = false;
            this.rdoMedium.Location = new System.Drawing.Point(190, 125);
            this.rdoMedium.Name = "rdoMedium";
            this.rdoMedium.Size = new System.Drawing.Size(53, 27);
            this.rdoMedium.TabIndex = 19;
            this.rdoMedium.Text = "中速";
            this.rdoMedium.userGDIPaint = false;
            // 
            // rdoFast
            // 
            this.rdoFast.backChecked = GARDENIA.Properties.Resources.rdo_cm_pressed;
            this.rdoFast.BackColor = System.Drawing.Color.Transparent;
            this.rdoFast.backDisabled = GARDENIA.Properties.Resources.rdo_cm_disabled;
            this.rdoFast.backHover = GARDENIA.Properties.Resources.rdo_cm_hover;
            this.rdoFast.backNormal = GARDENIA.Properties.Resources.rdo_cm_normal;
            this.rdoFast.isAutoCheck = true;
            this.rdoFast.isChecked = false;
            this.rdoFast.isCheckInit = false;
            this.rdoFast.isShowCheckedBackWhenDsiabled = true;
            this.rdoFast.isStretch = false;
            this.rdoFast.Location = new System.Drawing.Point(126, 125);
            this.rdoFast.Name = "rdoFast";
            this.rdoFast.Size = new System.Drawing.Size(53, 27);
            this.rdoFast.TabIndex = 19;
            this.rdoFast.Text = "快速";
            this.rdoFast.userGDIPaint = false;
            // 
            // btnSwitchUnit
            // 
            this.btnSwitchUnit.BackColor = System.Drawing.Color.Transparent;
            this.btnSwitchUnit.backDisabled = GARDENIA.Properties.Resources.switch_unit_disabled;
            this.btnSwitchUnit.backHover = GARDENIA.Properties.Resources.switch_unit_hover;
            this.btnSwitchUnit.backNormal = GARDENIA.Properties.Resources.switch_unit_normal;
            this.btnSwitchUnit.backPressed = GARDENIA.Properties.Resources.switch_unit_pressed;
            this.btnSwitchUnit.ForeColor = System.Drawing.Color.White;
            this.btnSwitchUnit.isStretch = false;
            this.btnSwitchUnit.Location = new System.Drawing.Point(12, 10);
            this.btnSwitchUnit.Name = "btnSwitchUnit";
            this.btnSwitchUnit.Size = new System.Drawing.Size(18, 18);
            this.btnSwitchUnit.TabIndex = 7;
            this.btnSwitchUnit.userGDIPaint = false;
            this.btnSwitchUnit.Click += new System.EventHandler(this.btnSwitchUnit_Click);
            // 
            // sliderRatio
            // 
            this.sliderRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderRatio.BackColor = System.Drawing.Color.Transparent;
            this.sliderRatio.backgroundDisabled = null;
            this.sliderRatio.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderRatio.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderRatio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRatio.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRatio.Location = new System.Drawing.Point(126, 95);
            this.sliderRatio.Margin = new System.Windows.Forms.Padding(0);
            this.sliderRatio.Name = "sliderRatio";
            this.sliderRatio.Size = new System.Drawing.Size(197, 23);
            this.sliderRatio.SliderWidth = 109;
            this.sliderRatio.TabIndex = 15;
            this.sliderRatio.thumbCenterY = 11;
            this.sliderRatio.ThumbEndX = 92;
            this.sliderRatio.upperLimit = 100;
            this.sliderRatio.value = 0;
            // 
            // sliderRelease
            // 
            this.sliderRelease.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderRelease.BackColor = System.Drawing.Color.Transparent;
            this.sliderRelease.backgroundDisabled = null;
            this.sliderRelease.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderRelease.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderRelease.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderRelease.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderRelease.Location = new System.Drawing.Point(126, 66);
            this.sliderRelease.Margin = new System.Windows.Forms.Padding(0);
            this.sliderRelease.Name = "sliderRelease";
            this.sliderRelease.Size = new System.Drawing.Size(197, 23);
            this.sliderRelease.SliderWidth = 109;
            this.sliderRelease.TabIndex = 16;
            this.sliderRelease.thumbCenterY = 11;
            this.sliderRelease.ThumbEndX = 92;
            this.sliderRelease.upperLimit = 100;
            this.sliderRelease.value = 0;
            // 
            // sliderAttack
            // 
            this.sliderAttack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderAttack.BackColor = System.Drawing.Color.Transparent;
            this.sliderAttack.backgroundDisabled = null;
            this.sliderAttack.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderAttack.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderAttack.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderAttack.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderAttack.Location = new System.Drawing.Point(126, 37);
            this.sliderAttack.Margin = new System.Windows.Forms.Padding(0);
            this.sliderAttack.Name = "sliderAttack";
            this.sliderAttack.Size = new System.Drawing.Size(197, 23);
            this.sliderAttack.SliderWidth = 109;
            this.sliderAttack.TabIndex = 17;
            this.sliderAttack.thumbCenterY = 11;
            this.sliderAttack.ThumbEndX = 92;
            this.sliderAttack.upperLimit = 100;
            this.sliderAttack.value = 0;
            // 
            // sliderThreshold
            // 
            this.sliderThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderThreshold.BackColor = System.Drawing.Color.Transparent;
            this.sliderThreshold.backgroundDisabled = null;
            this.sliderThreshold.backgroundNormal = GARDENIA.Properties.Resources.main_output_slider_back;
            this.sliderThreshold.backLeftTop = new System.Drawing.Point(0, 6);
            this.sliderThreshold.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.sliderThreshold.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.sliderThreshold.Location = new System.Drawing.Point(126, 8);
            this.sliderThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.sliderThreshold.Name = "sliderThreshold";
            this.sliderThreshold.Size = new System.Drawing.Size(197, 23);
            this.sliderThreshold.SliderWidth = 109;
            this.sliderThreshold.TabIndex = 18;
            this.sliderThreshold.thumbCenterY = 11;
            this.sliderThreshold.ThumbEndX = 92;
            this.sliderThreshold.upperLimit = 100;
            this.sliderThreshold.value = 0;
            // 
            // MXCompressorPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Controls.Add(this.rdoSlow);
            this.Controls.Add(this.rdoMedium);
            this.Controls.Add(this.rdoFast);
            this.Controls.Add(this.btnSwitchUnit);
            this.Controls.Add(this.sliderRatio);
            this.Controls.Add(this.sliderRelease);
            this.Controls.Add(this.sliderAttack);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.sliderThreshold);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.lblRelease);
            this.Controls.Add(this.lblAttack);
            this.Controls.Add(this.lblThreshold);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MXCompressorPanel";
            this.Size = new System.Drawing.Size(331, 160);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Child controls created in InitializeComponent; they are null until the constructor has
        /// called it.
        /// </summary>
        private HSliderParam sliderRatio;
        private HSliderParam sliderRelease;
        private HSliderParam sliderAttack;
        private HSliderParam sliderThreshold;
        private gtLabel lblMode;
        private gtButton btnSwitchUnit;
        private gtRadioButton rdoFast;
        private gtRadioButton rdoMedium;
        private gtRadioButton rdoSlow;
        #endregion
    }
}
