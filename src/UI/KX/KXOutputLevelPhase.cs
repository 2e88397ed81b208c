/*
 * A level control for outputs that formats and parses values either in dB or as a percentage. It
 * reads the shared config's unit on every call, so a change of unit takes effect at the next label
 * or parse.
 */
namespace GARDENIA.UI.KX
{
    using GARDENIA.Core;
    using GARDENIA.UI;

    public class KXOutputLevelPhase : LevelPhase
    {
        /// <summary>
        /// A static field, fetched once and shared by every instance.
        /// </summary>
        private static GARDENIA.Misc.Config config = GARDENIA.Misc.Config.GetInstance();

        protected override string GetLevelLabel(short index)
        {
            if (config.mixerLevelUnit == GARDENIA.Misc.MixerLevelUnit.IndB)
            {
                return GARDENIA.Core.Level.GetOutputLevelIndBLabel(index);
            }
            return GARDENIA.Core.Level.GetOutputLevelInPercentageLabel(index);
        }

        /// <summary>
        /// Parses with the same unit as GetLevelLabel so that text and index round-trip.
        /// </summary>
        protected override short CalcLevelIndexFromText(string text)
        {
            if (config.mixerLevelUnit == GARDENIA.Misc.MixerLevelUnit.IndB)
            {
                return level.CalcOutputLevelIndBIndexFromText(text);
            }
            return level.CalcOutputLevelInPercentageIndexFromText(text);
        }

        /// <summary>
        /// Refreshes the label's content before redrawing it, for example after the unit changes.
        /// </summary>
        public void UpdateLabel()
        {
            this.paramLabel.UpdateLabel();
            this.paramLabel.UpdateDisplay();
        }
    }
}
