/*
 * Describes a microphone by brand, model and an optional recommended volume, and builds localized
 * display text from the shared configuration. The volume defaults to zero.
 * RecommendedVolumeIsValid checks a value against the inclusive 0 to 100 range on its own.
 */
using System;
using GARDENIA.Misc;

namespace GARDENIA.AudioProducts
{
    public class Microphone : AudicProductBase
    {
        private const short MinRecommendedVolume = 0;
        private const short MaxRecommendedVolume = 100;

        public short recommendedVolume;

        private Localization localization = Config.GetInstance().localization;

        public Microphone(string brand_, string model_, short recommendedVolume_ = 0)
            : base(brand_, model_)
        {
            recommendedVolume = recommendedVolume_;
        }

        public string label
        {
            get
            {
                string info = string.Format("{0}: {1}, {2}: {3}",
                    localization["panelSystemSelection.brand"],
                    brand,
                    localization["panelSystemSelection.model"],
                    model);

                // A zero or negative volume counts as unset, so the label stays on one line; for
                // example volume 40 adds a second line with the localized caption and 40.
                if (recommendedVolume > 0)
                    info += string.Format("{0}{1}: {2}",
                        System.Environment.NewLine,
                        localization["panelSystemSelection.recommendedVolume"],
                        recommendedVolume);

                return info;
            }
        }

        public override string basicInfo
        {
            get { return string.Format("{0}: {1}", localization["panelSystemSelection.microphone"], base.basicInfo); }
        }

        public static bool RecommendedVolumeIsValid(short recommendedVolume)
        {
            return (recommendedVolume >= MinRecommendedVolume) && (recommendedVolume <= MaxRecommendedVolume);
        }
    }
}
