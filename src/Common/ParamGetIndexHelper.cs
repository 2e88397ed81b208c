/*
 * Turns user-entered text for compressor attack, release and ratio back into list indices, using
 * the same unit suffixes that ParamGetLabelHelper appends to its labels. Each method strips the
 * unit, trims, parses the number and lets DataUtils.FindNearestIndexFromOrderedList pick the index
 * in the matching ordered list. Text that does not parse yields -1.
 */
using System;
using GARDENIA.Core;    

namespace GARDENIA.Common
{
    /// <summary>
    /// 效果器中所用的一些参数到Index值的的帮助类
    /// </summary>
    public class ParamGetIndexHelper
    {
        protected const string attackUnit = "ms";
        protected const string releaseUnit = "×";

        public static short CalcAttackIndexFromText(string text)
        {
            // The suffix is removed before trimming, so a label such as "12 ms" becomes "12 " and
            // then "12". Parsing follows the current culture's number format.
            var numText = GARDENIA.Core.Utils.RemoveStringSuffix(text, attackUnit);
            numText = numText.Trim();
            double num;
            if (double.TryParse(numText, out num))
            {
                return DataUtils.FindNearestIndexFromOrderedList(num, DataUtils.compressorAttackList);
            }
            else
            {
                return -1;
            }
        }
        public static short CalcReleaseIndexFromText(string text)
        {
            var numText = GARDENIA.Core.Utils.RemoveStringSuffix(text, releaseUnit);
            numText = numText.Trim();
            // Release is parsed as an integer, so text with a fractional part such as "2.5 ×"
            // returns -1 rather than a nearest index.
            int num;
            if (int.TryParse(numText, out num))
            {
                return DataUtils.FindNearestIndexFromOrderedList(num, DataUtils.compressorReleaseList);
            }
            else
            {
                return -1;
            }
        }
        public static short CalcRatioIndexFromText(string text)
        {
            // Ratio text has no unit to strip; a null text throws here rather than returning -1.
            text = text.Trim();
            double num;
            if (double.TryParse(text, out num))
            {
                return DataUtils.FindNearestIndexFromOrderedList(num, DataUtils.compressorRatioList);
            }
            else
            {
                return -1;
            }
        }
    }
}
