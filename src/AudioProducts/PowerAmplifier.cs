/*
 * Describes a power amplifier by brand, model, power, impedance and input sensitivity, and formats
 * them with localized captions from the shared configuration. Values are stored as given. The
 * static validators check each one against inclusive limits: power 100 to 2000 W, impedance 1 to
 * 100 ohms and sensitivity 0.01 to 5 V.
 */
using System;
using GARDENIA.Misc;

namespace GARDENIA.AudioProducts
{
    public class PowerAmplifier : AudicProductBase
    {
        public short power;
        public short impedance;
        public float sensitivity;

        private const float MinSensitivity = 0.01f;
        private const float MaxSensitivity = 5.0f;
        private const short MinPower = 100;
        private const short MaxPower = 2000;
        private const short MinImpedance = 1;
        private const short MaxImpedance = 100;

        private Localization localization = Config.GetInstance().localization;

        public PowerAmplifier(string brand_, string model_, short power_, short impedance_, float sensitivity_)
            : base(brand_, model_)
        {
            power = power_;
            impedance = impedance_;
            sensitivity = sensitivity_;
        }

        public string label
        {
            get
            {
                // Produces three lines: brand and model; then power and impedance together; then
                // sensitivity in volts.
                return string.Format("{0}: {1}, {2}: {3}{4}{5}: {6} W {7}: {8} ohms{9}{10}: {11} V",
                    localization["panelSystemSelection.brand"],
                    brand,
                    localization["panelSystemSelection.model"],
                    model,
                    System.Environment.NewLine,
                    localization["panelSystemSelection.power"],
                    power,
                    localization["panelSystemSelection.impedance"],
                    impedance,
                    System.Environment.NewLine,
                    localization["panelSystemSelection.sensitivity"],
                    sensitivity);
            }
        }

        public override string basicInfo
        {
            get
            {
                return string.Format("{0}: {1}",
                    localization["panelSystemSelection.powerAmplifier"],
                    base.basicInfo);
            }
        }

        public string powerLabel
        {
            get { return string.Format("{0} W", power); }
        }

        public string sensitivityLabel
        {
            // string.Format without a format provider uses the current culture, so the decimal
            // separator follows the user's locale.
            get { return string.Format("{0} V", sensitivity); }
        }

        public string impedanceLabel
        {
            get { return string.Format("{0} ohms", impedance); }
        }

        public static bool PowerIsValid(short power)
        {
            return (power >= MinPower) && (power <= MaxPower);
        }

        /// <summary>
        /// Float comparison against inclusive bounds, so exactly 0.01f and 5.0f pass while 0 fails.
        /// </summary>
        public static bool SensitivityIsValid(float sensitivity)
        {
            return (sensitivity >= MinSensitivity) && (sensitivity <= MaxSensitivity);
        }

        public static bool ImpedanceIsValid(short impedance)
        {
            return (impedance >= MinImpedance) && (impedance <= MaxImpedance);
        }
    }
}
