/*
 * Lets the user pick a loudspeaker, power amplifier and microphone by brand and model, and edit
 * their specs, then builds product objects from the choices. Brand combos are filled from the
 * shared product catalogue, and a brand change refills that brand's model list. A model change
 * looks up the catalogued product, loads its specs into the ParamLabel editors and locks them for
 * built-in products. Each ParamLabel stores a zero-based index that the label and parse delegates
 * given in InitParam map to and from unit text. UpdateCmb pushes a selection in from outside with
 * the text handlers detached, and the Create methods check the fields before building products.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    public partial class SelectAudioSystemPanel : gtUserControl
    {
        /// <summary>
        /// Product catalogue shared by every lookup here: brand lists, model lists per brand,
        /// product lookups and built-in checks.
        /// </summary>
        private AudioProducts.AudioProductManagement apm = AudioProducts.AudioProductManagement.GetInstance();
        /// <summary>
        /// String table read with keys for message texts and by UpdateDisplayLanguage; no lookup
        /// here falls back on a missing key.
        /// </summary>
        private Misc.Localization localization = Misc.Config.GetInstance().localization;

        /// <summary>
        /// Upper bound for the recommended volume editor and for parsed volume text.
        /// </summary>
        private const short maxVolume = 100;

        /// <summary>
        /// Loudspeaker power is stored as an index: watts = index * LSPowerStep + minLSPower, so
        /// index 0 is 100 W, the default 8 is 500 W and the maximum 38 is 2000 W.
        /// </summary>
        private const short maxLSPowerIndex = 38;
        private const short defaultLSPowerIndex = 8;
        private const short LSPowerStep = 50;
        private const short minLSPower = 100;

        /// <summary>
        /// Size index maps as index + minLSSize, so 0 is 5”, the default 7 is 12” and the maximum
        /// 15 is 20”.
        /// </summary>
        private const short maxLSSizeIndex = 15;
        private const short defaultLSSizeIndex = 7;
        private const short minLSSize = 5;

        /// <summary>
        /// Impedance index maps as index + minImpedance for both loudspeaker and amplifier, so the
        /// default 7 is 8 ohms and the maximum 99 is 100 ohms.
        /// </summary>
        private const short maxImpedanceIndex = 99;
        private const short defaultImpedanceIndex = 7;
        private const short minImpedance = 1;

        /// <summary>
        /// Amplifier power uses the same step and offset as the loudspeaker, but a wider range: the
        /// default 18 is 1000 W and the maximum 78 is 4000 W.
        /// </summary>
        private const short maxPAPowerIndex = 78;
        private const short defaultPAPowerIndex = 18;
        private const short PAPowerStep = 50;
        private const short minPAPower = 100;

        /// <summary>
        /// Unit suffixes are appended by the label functions and removed again by the parse
        /// functions, so each pair must use the same string.
        /// </summary>
        private const string PowerUnit = "W";
        private const string ImpedanceUnit = "ohms";
        private const string SizeUnit = "”";
        private const string SensitivityUnit = "V";

        /// <summary>
        /// The controls must exist before InitCmb fills and attaches to the combos, and before
        /// InitParam configures the editors.
        /// </summary>
        public SelectAudioSystemPanel()
        {
            InitializeComponent();
            InitCmb();
            InitParam();
            rdoWireless.isCheckInit = true;
        }

        /// <summary>
        /// Starting value handed to the recommended volume editor in InitParam.
        /// </summary>
        private short currVolume = 0;

        /// <summary>
        /// Turns an index into display text, e.g. index 8 gives "500 W". Each Calc…FromText method
        /// below reverses one of these label functions.
        /// </summary>
        private string GetLSPowerLabel(short index)
        {
            return $"{(index * LSPowerStep + minLSPower)} {PowerUnit}";
        }

        private string GetLSSizeLabel(short index)
        {
            return $"{(index + minLSSize)} {SizeUnit}";
        }

        private string GetLSImpedanceLabel(short index)
        {
            return $"{(index + minImpedance)} {ImpedanceUnit}";
        }

        private string GetPAPowerLabel(short index)
        {
            return $"{(index * PAPowerStep + minPAPower)} {PowerUnit}";
        }

        private string GetImpedanceLabel(short index)
        {
            return $"{index + maxImpedanceIndex} {ImpedanceUnit}";
        }

        /// <summary>
        /// Parses power text back to an index with rounding to the nearest step. For "525 W": 525 -
        /// 100 = 425, 425 / 50 = 8.5, and Math.Round rounds halves to even, so the result is 8.
        /// Text that fails to parse as a short gives -1.
        /// </summary>
        private short CalcLSPowerIndexFromText(string text)
        {
            string content = Core.Utils.RemoveStringSuffix(text, PowerUnit);
            short v;
            if (short.TryParse(content, out v))
            {
                return (short)Math.Round((v - minLSPower) / (float)LSPowerStep);
            }
            return -1;
        }

        /// <summary>
        /// Size is in whole units, so the index is just the value minus minLSSize; "12”" gives 7.
        /// Text that does not parse gives -1.
        /// </summary>
        private short CalcLSSizeIndexFromText(string text)
        {
            string content = Core.Utils.RemoveStringSuffix(text, SizeUnit);
            short v;
            if (short.TryParse(content, out v))
            {
                return (short)Math.Round((float)(v - minLSSize));
            }
            return -1;
        }

        /// <summary>
        /// Also serves the amplifier impedance editor. For example "8 ohms" gives index 7.
        /// </summary>
        private short CalcLSImpedanceIndexFromText(string text)
        {
            string content = Core.Utils.RemoveStringSuffix(text, ImpedanceUnit);
            short v;
            if (short.TryParse(content, out v))
            {
                return (short)Math.Round((float)(v - minImpedance));
            }
            return -1;
        }

        /// <summary>
        /// Same rounding as the loudspeaker power parser, with the amplifier's step and minimum.
        /// </summary>
        private short CalcPAPowerIndexFromText(string text)
        {
            string content = Core.Utils.RemoveStringSuffix(text, PowerUnit);
            short v;
            if (short.TryParse(content, out v))
            {
                return (short)Math.Round((v - minPAPower) / (float)PAPowerStep);
            }
            return -1;
        }

        /// <summary>
        /// Volume text carries no unit. Parsed values go through Core.Utils.ConstrainMax with
        /// maxVolume, and text that does not parse gives -1.
        /// </summary>
        private short CalcVolumeIndexFromText(string text)
        {
            short volume;
            if (short.TryParse(text, out volume))
            {
                return Core.Utils.ConstrainMax(volume, maxVolume);
            }
            return -1;
        }

        /// <summary>
        /// The brand items are added before the text handlers are attached. The designer hides all
        /// combos, so they are shown only after they are filled and wired.
        /// </summary>
        private void InitCmb()
        {
            cmbLSBrand.Items.AddRange(apm.LSBrands);
            cmbPABrand.Items.AddRange(apm.PABrands);
            cmbMicBrand.Items.AddRange(apm.MicBrands);
            RegisterCmbTextChanged();

            cmbLSBrand.Visible = cmbLSModel.Visible = cmbPABrand.Visible = cmbPAModel.Visible = cmbSensitivity.Visible
                = cmbMicBrand.Visible = cmbMicModel.Visible = true;
        }

        /// <summary>
        /// Every brand and model combo routes TextChanged to one dispatcher, so typed text and list
        /// picks both trigger updates. The sensitivity combo is not attached and is read only when
        /// an amplifier is created.
        /// </summary>
        private void RegisterCmbTextChanged()
        {
            cmbLSBrand.TextChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbLSModel.TextChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbPABrand.TextChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbPAModel.TextChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbMicBrand.TextChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbMicModel.TextChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
        }

        /// <summary>
        /// Used by UpdateCmb so that setting combo text from code does not start the brand and
        /// model cascade in cmb_SelectedIndexChanged.
        /// </summary>
        private void RemoveCmbTextChanged()
        {
            cmbLSBrand.TextChanged -= new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbLSModel.TextChanged -= new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbPABrand.TextChanged -= new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbPAModel.TextChanged -= new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbMicBrand.TextChanged -= new System.EventHandler(this.cmb_SelectedIndexChanged);
            cmbMicModel.TextChanged -= new System.EventHandler(this.cmb_SelectedIndexChanged);
        }

        /// <summary>
        /// Each editor gets its highest index, its starting index and a pair of functions that
        /// convert between index and text. The amplifier impedance editor reuses the loudspeaker
        /// impedance pair because the impedance scale is the same.
        /// </summary>
        private void InitParam()
        {
            paramLSPower.Init(maxLSPowerIndex, defaultLSPowerIndex, GetLSPowerLabel, CalcLSPowerIndexFromText);
            paramLSSize.Init(maxLSSizeIndex, defaultLSSizeIndex, GetLSSizeLabel, CalcLSSizeIndexFromText);
            paramLSImpedance.Init(maxImpedanceIndex, defaultImpedanceIndex, GetLSImpedanceLabel, CalcLSImpedanceIndexFromText);
            paramPAPower.Init(maxPAPowerIndex, defaultPAPowerIndex, GetPAPowerLabel, CalcPAPowerIndexFromText);
            paramPAImpedance.Init(maxImpedanceIndex, defaultImpedanceIndex, GetLSImpedanceLabel, CalcLSImpedanceIndexFromText);
            paramLabelRecommendedVolume.Init(maxVolume, currVolume, (index) => { return index.ToString(); }, CalcVolumeIndexFromText);
        }

        /// <summary>
        /// Brand changes rebuild the matching model list. Model changes refresh the spec editors or
        /// the microphone wiring.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (sender.Equals(cmbLSBrand))
            {
                // The model list is cleared first, so an empty or unknown brand leaves no stale
                // models behind.
                cmbLSModel.Items.Clear();

                string brand = cmbLSBrand.Text.Trim();
                if (!string.IsNullOrEmpty(brand))
                {
                    cmbLSModel.Items.AddRange(apm.GetLSModels(brand));
                }
                // Clearing the model text raises the model combo's TextChanged if it held text.
                // That runs UpdateLSSpecs with an empty model, which re-enables the spec editors.
                // The PA and microphone branches below work the same way.
                cmbLSModel.Text = string.Empty;
            }
            else if (sender.Equals(cmbLSModel))
            {
                UpdateLSSpecs();
            }
            else if (sender.Equals(cmbPABrand))
            {
                cmbPAModel.Items.Clear();
                string brand = cmbPABrand.Text.Trim();
                if (!string.IsNullOrEmpty(brand))
                {
                    cmbPAModel.Items.AddRange(apm.GetPAModels(brand));
                }
                cmbPAModel.Text = string.Empty;
            }
            else if (sender.Equals(cmbPAModel))
            {
                UpdatePASpecs();
            }
            else if (sender.Equals(cmbMicBrand))
            {
                cmbMicModel.Items.Clear();
                string brand = cmbMicBrand.Text.Trim();
                if (!string.IsNullOrEmpty(brand))
                {
                    cmbMicModel.Items.AddRange(apm.GetMicModels(brand));
                }
                cmbMicModel.Text = string.Empty;
            }
            else if (sender.Equals(cmbMicModel))
            {
                UpdateMicSpecs();
            }
        }

        /// <summary>
        /// Loads the catalogued loudspeaker's specs into the editors as indices. Built-in products
        /// lock the editors, and user-defined ones leave them editable.
        /// </summary>
        private void UpdateLSSpecs()
        {
            string brand = cmbLSBrand.Text.Trim();
            string model = cmbLSModel.Text.Trim();
            if (!string.IsNullOrEmpty(brand) && !string.IsNullOrEmpty(model))
            {
                AudioProducts.Loudspeaker ls = apm.GetLoudSpeaker(brand, model);
                if (ls != null)
                {
                    // Integer division truncates where the text parser rounds. A 225 W speaker
                    // gives (225 - 100) / 50 = 2, which is shown as 200 W.
                    short powerIndex = (short)((ls.power - minLSPower) / LSPowerStep);
                    short sizeIndex = (short)(ls.size - minLSSize);
                    short impedanceIndex = (short)(ls.impedance - minImpedance);

                    paramLSPower.initV = powerIndex;
                    paramLSSize.initV = sizeIndex;
                    paramLSImpedance.initV = impedanceIndex;

                    bool isBuildInLs = apm.LoudspeakerIsBuildIn(ls);
                    paramLSPower.Enabled = !isBuildInLs;
                    paramLSSize.Enabled = !isBuildInLs;
                    paramLSImpedance.Enabled = !isBuildInLs;

                    // Returns early so the fallback below does not override the built-in lock.
                    return;
                }
                
            }

            // Reached when brand or model is empty or the product is not in the catalogue, so the
            // user can enter specs by hand.
            paramLSPower.Enabled = true;
            paramLSSize.Enabled = true;
            paramLSImpedance.Enabled = true;
        }

        /// <summary>
        /// Works like UpdateLSSpecs, but for the amplifier's power and impedance.
        /// </summary>
        private void UpdatePASpecs()
        {
            string brand = cmbPABrand.Text.Trim();
            string model = cmbPAModel.Text.Trim();
            if (!string.IsNullOrEmpty(brand) && !string.IsNullOrEmpty(model))
            {
                AudioProducts.PowerAmplifier pa = apm.GetPowerAmplifier(brand, model);
                if (pa != null)
                {
                    // Same truncating conversion as for loudspeaker power, with the amplifier's
                    // step and minimum.
                    short powerIndex = (short)((pa.power - minPAPower) / PAPowerStep);
                    short impedanceIndex = (short)(pa.impedance - minImpedance);

                    paramPAPower.initV = powerIndex;
                    paramPAImpedance.initV = impedanceIndex;

                    bool isbuildInPa = apm.PowerAmplifierIsBuildIn(pa);
                    paramPAPower.Enabled = !isbuildInPa;
                    paramPAImpedance.Enabled = !isbuildInPa;

                    return;
                }

            }

            paramPAPower.Enabled = true;
            paramPAImpedance.Enabled = true;
        }

        /// <summary>
        /// A recommended volume of 0 marks a catalogued microphone as wired. A non-zero value
        /// selects wireless and preloads the volume editor.
        /// </summary>
        private void UpdateMicSpecs()
        {
            string brand = cmbMicBrand.Text.Trim();
            string model = cmbMicModel.Text.Trim();
            if (!string.IsNullOrEmpty(brand) && !string.IsNullOrEmpty(model))
            {
                AudioProducts.Microphone mic = apm.GetMicrophone(brand, model);
                if (mic != null)
                {
                    micIsWired = (mic.recommendedVolume == 0);
                    if (mic.recommendedVolume == 0)
                    {
                        rdoWired.isChecked = true;
                    }
                    else
                    {                        
                        rdoWireless.isChecked = true;
                        paramLabelRecommendedVolume.initV = mic.recommendedVolume;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(brand))
            {
                AudioProducts.MicWiringMode mode = AudioProducts.AudioProductManagement.GetMicWiringMode(brand);
                if (mode == AudioProducts.MicWiringMode.Wired)
                {
                    rdoWired.isChecked = true;
                }
                else if (mode == AudioProducts.MicWiringMode.Wireless)
                {
                    rdoWireless.isChecked = true;
                }
            }
        }
        
        /// <summary>
        /// Shows an existing selection, so ls, pa and mic must not be null. Brands are set before
        /// models, and the handlers are detached so a brand change does not clear the model text
        /// just set. The spec editors are not refreshed here, since UpdateXSpecs runs only from the
        /// handlers.
        /// </summary>
        public void UpdateCmb(AudioProducts.Loudspeaker ls, AudioProducts.PowerAmplifier pa, AudioProducts.Microphone mic)
        {
            RemoveCmbTextChanged();
            if (cmbLSBrand.Text != ls.brand)
            {
                cmbLSBrand.Text = ls.brand;
            }
            if (cmbPABrand.Text != pa.brand)
            {
                cmbPABrand.Text = pa.brand;
            }
            if (cmbMicBrand.Text != mic.brand)
            {
                cmbMicBrand.Text = mic.brand;
            }
            if (cmbLSModel.Text != ls.model)
            {
                cmbLSModel.Text = ls.model;
            }
            if (cmbPAModel.Text != pa.model)
            {
                cmbPAModel.Text = pa.model;
            }
            if (cmbMicModel.Text != mic.model)
            {
                cmbMicModel.Text = mic.model;
            }

            // The brand lists are reloaded from the catalogue, which picks up brands added since
            // InitCmb.
            cmbLSBrand.Items.Clear();
            cmbLSBrand.Items.AddRange(apm.LSBrands);
            cmbPABrand.Items.Clear();
            cmbPABrand.Items.AddRange(apm.PABrands);
            cmbMicBrand.Items.Clear();
            cmbMicBrand.Items.AddRange(apm.MicBrands);

            // The model lists are rebuilt for the given brands, because the detached handlers did
            // not rebuild them.
            cmbLSModel.Items.Clear();
            string[] lsModels = apm.GetLSModels(ls.brand);
            if (lsModels.Length > 0)
            {
                cmbLSModel.Items.AddRange(lsModels);
            } 
            cmbPAModel.Items.Clear();
            string[] paModels = apm.GetPAModels(pa.brand);
            if (paModels.Length > 0)
            {
                cmbPAModel.Items.AddRange(paModels);
            }
            cmbMicModel.Items.Clear();
            string[] micModels = apm.GetMicModels(mic.brand);
            if (micModels.Length > 0)
            {
                cmbMicModel.Items.AddRange(micModels);
            }
            // Reattached only after all text and items are set, so later user edits trigger the
            // cascade again.
            RegisterCmbTextChanged();
        }

        /// <summary>
        /// Returns null after showing a message if brand or model is empty. Otherwise the specs are
        /// rebuilt from the editors' current indices, e.g. power index 8 gives 8 * 50 + 100 = 500
        /// W.
        /// </summary>
        public AudioProducts.Loudspeaker CreateLoudspeaker()
        {
            if (string.IsNullOrEmpty(cmbLSBrand.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.loudspeakerBrand"] + localization["formExportPresetModeData.cannotBeEmpty"],
                    "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
            if (string.IsNullOrEmpty(cmbLSModel.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.loudspeakerModel"] + localization["formExportPresetModeData.cannotBeEmpty"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;

            }
            short power = (short)(paramLSPower.v * LSPowerStep + minLSPower);
            short size = (short)(paramLSSize.v + minLSSize);
            short impedance = (short)(paramLSImpedance.v + minImpedance);
            return new AudioProducts.Loudspeaker(cmbLSBrand.Text, cmbLSModel.Text, power, size, impedance);
        }

        /// <summary>
        /// The checks run in order (brand, model, sensitivity text, then parsed sensitivity), and
        /// only the first failure is reported. Callers get null on any failure.
        /// </summary>
        public AudioProducts.PowerAmplifier CreatePowerAmplifier()
        {
            if (string.IsNullOrEmpty(cmbPABrand.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.powerAmplifierBrand"] + localization["formExportPresetModeData.cannotBeEmpty"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;

            }
            if (string.IsNullOrEmpty(cmbPAModel.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.powerAmplifierModel"] + localization["formExportPresetModeData.cannotBeEmpty"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
            if (string.IsNullOrEmpty(cmbSensitivity.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.powerAmplifierSensitivity"] + localization["formExportPresetModeData.cannotBeEmpty"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
            // CalcPASensitivityFromText returns 0 for text it cannot parse, so the <= 0 test
            // catches both bad text and non-positive values.
            float sensitivity = CalcPASensitivityFromText(cmbSensitivity.Text);
            if (sensitivity <= 0)
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.powerAmplifierSensitivityInputError"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }

            short power = (short)(paramPAPower.v * PAPowerStep + minPAPower);
            short impedance = (short)(paramPAImpedance.v + minImpedance);

            return new AudioProducts.PowerAmplifier(cmbPABrand.Text, cmbPAModel.Text, power, impedance, sensitivity);
        }

        /// <summary>
        /// Wired microphones are stored with recommended volume 0. This is the same rule
        /// UpdateMicSpecs uses to pick wired, so a wireless microphone must have a non-zero volume
        /// or it would read back as wired.
        /// </summary>
        public AudioProducts.Microphone CreateMicrophone()
        {
            if (string.IsNullOrEmpty(cmbMicBrand.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.microphoneBrand"] + localization["formExportPresetModeData.cannotBeEmpty"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;

            }
            if (string.IsNullOrEmpty(cmbMicModel.Text))
            {
                gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.microphoneModel"] + localization["formExportPresetModeData.cannotBeEmpty"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
            short recommendedVolume = 0;
            if (rdoWireless.isChecked)
            {
                if (paramLabelRecommendedVolume.v == 0)
                {
                    gtMessageBox.ShowMessage(this.FindForm(), localization["formExportPresetModeData.wirelessMicrophoneRecommendedVolumeCannotBeZero"],
                     "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return null;
                }
                recommendedVolume = paramLabelRecommendedVolume.v;
            }
            return new AudioProducts.Microphone(cmbMicBrand.Text, cmbMicModel.Text, recommendedVolume);
        }

        /// <summary>
        /// Text like "0.775 V" becomes 0.775 after the unit is removed. float.TryParse uses the
        /// current culture's number format, and a failure gives 0.
        /// </summary>
        private float CalcPASensitivityFromText(string text)
        {
            string content = Core.Utils.RemoveStringSuffix(text, SensitivityUnit);
            float v;
            if (float.TryParse(content, out v))
            {
                return v;
            }
            return 0f;
        }

        /// <summary>
        /// Unchecking a button also raises this event, so only the button that became checked sets
        /// the wiring state.
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            gtRadioButton rdoSender = sender as gtRadioButton;
            if (!rdoSender.isChecked)
            {
                return;
            }
            if (rdoSender.Equals(rdoWired))
            {
                micIsWired = true;
            }
            else if (rdoSender.Equals(rdoWireless))
            {
                micIsWired = false;
            }
        }

        /// <summary>
        /// Write-only switch: wired hides the recommended volume label and editor, and wireless
        /// shows them.
        /// </summary>
        private bool micIsWired
        {
            set
            {
                lblRecommendedVolume.Visible = !value;
                paramLabelRecommendedVolume.Visible = !value;
            }
        }

        /// <summary>
        /// Labels that share one meaning across the three device rows receive the same localized
        /// string.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            title = localization["panelSystemSelection"];
            lblSL.Text = localization["panelSystemSelection.loudspeaker"];            
            lblPA.Text = localization["panelSystemSelection.powerAmplifier"];
            lblMic.Text = localization["panelSystemSelection.microphone"];
            lblLSBrand.Text = lblPABrand.Text = lblMicBrand.Text = localization["panelSystemSelection.brand"];
            lblLSModel.Text = lblPAModel.Text = lblMicModel.Text = localization["panelSystemSelection.model"];
            lblLSPower.Text = lblPAPower.Text = localization["panelSystemSelection.power"];
            lblLSSize.Text = localization["panelSystemSelection.size"];
            lblLSImpedance.Text = lblPAImpedance.Text = localization["panelSystemSelection.impedance"];
            lblSensitivity.Text = localization["panelSystemSelection.sensitivity"];
            rdoWired.Text = localization["panelSystemSelection.wired"];
            rdoWireless.Text = localization["panelSystemSelection.wireless"];
            lblRecommendedVolume.Text = localization["panelSystemSelection.recommendedVolume"];
        }
    }
}
