/*
 * A LevelPhase variant whose label shows the level index doubled as a percent and reads typed text
 * back by halving it. For example, index 25 shows "50 %", and "51 %" gives 25.
 */
using GARDENIA.Core;

namespace GARDENIA.UI.MX
{
    public class MXOutputLevelPhase : LevelPhase
    {
        protected override string GetLevelLabel(short index) {
            return string.Format("{0} {1}", index * 2, Precent);
        }

        protected override short CalcLevelIndexFromText(string text) {
            string numPattern = Utils.RemoveStringSuffix(text, Precent);
            short t;
            if (short.TryParse(numPattern, out t)) {
                return (short)(t / 2);
            }
            return -1;
        }
    }
}
