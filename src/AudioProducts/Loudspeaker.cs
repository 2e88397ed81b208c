/*
 * Describes a loudspeaker by brand, model, power, size and impedance, and formats these for
 * display with localized captions from the shared configuration. The constructor stores the values
 * as given, without range checks. The static PowerIsValid, SizeIsValid and ImpedanceIsValid
 * methods test a single value against inclusive bounds on their own.
 */
using System;
using GARDENIA.Misc;

namespace GARDENIA.AudioProducts
{
    public class Loudspeaker : AudicProductBase
    {
        public short size;
        public short power;
        public short impedance;

        private const short MinPower = 100;
        private const short MaxPower = 2000;
        private const short MinSize = 5;
        private const short MaxSize = 20;
        private const short MinImpedance = 1;
        private const short MaxImpedance = 100;

        /// <summary>
        /// Captions are looked up in the Config singleton's localization, fetched when each
        /// instance is created; every caption below indexes it by key.
        /// </summary>
        private Localization localization = Config.GetInstance().localization;

        public Loudspeaker(string brand_, string model_, short power_, short size_, short impedance_)
            : base(brand_, model_)
        {
            power = power_;
            size = size_;
            impedance = impedance_;
        }

        public string label
        {
            get
            {
                // Produces two lines: brand and model first, then, after Environment.NewLine,
                // power in W, size in inches and impedance in ohms, each with its localized
                // caption.
                return string.Format("{0}: {1}, {2}: {3}{4}{5}: {6}W, {7}: {8}″, {9}: {10} ohms",
                    localization["panelSystemSelection.brand"],
                    brand,
                    localization["panelSystemSelection.model"],
                    model,
                    System.Environment.NewLine,
                    localization["panelSystemSelection.power"],
                    power,
                    localization["panelSystemSelection.size"],
                    size,
                    localization["panelSystemSelection.impedance"],
                    impedance);
            }
        }

        public override string basicInfo
        {
            // Prefixes the base description with the localized loudspeaker caption.
            get { return string.Format("{0}: {1}", localization["panelSystemSelection.loudspeaker"], base.basicInfo); }
        }

        public string powerLabel
        {
            get { return string.Format("{0} W", power); }
        }

        public string sizeLabel
        {
            get { return string.Format("{0} ″", size); }
        }

        public string impedanceLabel
        {
            get { return string.Format("{0} ohms", impedance); }
        }

        /// <summary>
        /// Bounds are inclusive: for example 100 and 2000 pass, while 99 and 2001 fail.
        /// </summary>
        public static bool PowerIsValid(short power)
        {
            return (power >= MinPower) && (power <= MaxPower);
        }

        public static bool SizeIsValid(short size)
        {
            return (size >= MinSize) && (size <= MaxSize);
        }

        public static bool ImpedanceIsValid(short impedance)
        {
            return (impedance >= MinImpedance) && (impedance <= MaxImpedance);
        }

    }
}
