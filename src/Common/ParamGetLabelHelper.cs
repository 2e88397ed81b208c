/*
 * Formats raw parameter indices as display strings for effector settings: volume, feedback and
 * noise-gate values, compressor attack, release and ratio, echo and reverb timings, a table-based
 * timbre value and a limiter threshold in dB. Most methods are plain arithmetic on the index. The
 * compressor and timbre labels first limit the index to the last table position and then look the
 * value up. Several parameters show index 0 as Off. The CyleLin pair converts in both directions
 * between an index and a dB scale that starts at -120 dB and rises in 0.5 dB steps.
 */
using System;
using GARDENIA.Core;
using GARDENIA.Comm;

namespace GARDENIA.Common
{
    /// <summary>
    /// 效果器中所用的一些参数到标签值的帮助类
    /// </summary>
    public class ParamGetLabelHelper
    {
        #region
        protected const string attackUnit = "ms";
        protected const string releaseUnit = "×";

        public static readonly double reverbDelayStep = 62.5;

        public const string Off = "Off";

        /// <summary>
        /// Highest valid table positions, computed from the DataUtils list lengths when the class
        /// is first used; they are the ConstrainMax limits applied before each table lookup.
        /// </summary>
        public readonly static short MaxAttack = (short)(DataUtils.compressorAttackList.Length - 1);
        public readonly static short MaxRelease = (short)(DataUtils.compressorReleaseList.Length - 1);
        public readonly static short MaxRatio = (short)(DataUtils.compressorRatioList.Length - 1);

        /// <summary>
        /// With a -120 dB floor and 0.5 dB steps, the top index is 120 / 0.5 = 240, which maps to 0
        /// dB.
        /// </summary>
        public const double cylelinVolumeStep = 0.5;
        public const double cylelinVolumeMin = -120;//-120dB
        public const string cylelinVolumeUint = "dB";
        #endregion
        
        public static string GetVolumeLabel(short index)
        {
            return index.ToString();
        }
        public static string ClassicalMicFbeGetLabel(short index)
        {
            if (index == 0)
            {
                return Off;
            }
            else
            {
                // The classical variant shows index + 1, so index 1 reads "2 Hz"; the professional
                // variant below shows the index itself.
                return string.Format("{0} Hz", index + 1);
            }
        }
        public static string ProfessinalMicFbeGetLabel(short index)
        {
            if (index == 0)
            {
                return Off;
            }
            else
            {
                return string.Format("{0} Hz", index);
            }
        }
        public static string MicNoiseGateGetLabel(short index)
        {
            if (index == 0)
            {
                return Off;
            }
            else
            {
                return string.Format("{0}", index);
            }
        }
        public static string GetAttackLabel(short index)
        {
            index = Utils.ConstrainMax(index, MaxAttack);
            var num = DataUtils.compressorAttackList[index];
            // Values up to 8 keep one decimal, so 2.5 shows as "2.5 ms", while 20 shows as "20
            // ms".
            if (num <= 8)
            {
                return string.Format("{0:f1} {1}", num, attackUnit);
            }
            else
            {
                return string.Format("{0:f0} {1}", num, attackUnit);
            }
        }
        public static string GetReleaseLabel(short index)
        {
            index = Utils.ConstrainMax(index, MaxRelease);
            int num = DataUtils.compressorReleaseList[index];

            return string.Format("{0} {1}", num, releaseUnit);
        }
        public static string GetRatioLabel(short index)
        {
            index = Utils.ConstrainMax(index, MaxRatio);
            double num = DataUtils.compressorRatioList[index];

            // Ratios below 12 always show one decimal, so 4 becomes "4.0"; from 12 up the default
            // formatting is used.
            if (num < 12)
            {
                return string.Format("{0:0.0}", num);
            }
            else
            {
                return string.Format("{0}", num);
            }
        }

        public static string EchoPreDelayGetLabel(short index)
        {
            return string.Format("{0} ms", index);
        }
        public static string EchoDelayGetLabel(short index)
        {
            // Each step is 2 ms, so index 150 shows "300 ms".
            return string.Format("{0} ms", index * 2);
        }
        public static string EchoRepeatGetLabel(short index)
        {
            return string.Format("{0} %", index);
        }
        public static string EchoRChPreDelayGetLabel(short index)
        {
            return string.Format("{0} %", index);
        }
        public static string EchoRChDelayGetLabel(short index)
        {
            // Centred on 50: index 0 shows "-50 %", index 50 shows "0 %" and index 100 shows "50
            // %".
            return string.Format("{0} %", index - 50);
        }
        public static string ReverbPreDelayGetLabel(short index)
        {
            return string.Format("{0} ms", index);
        }
        public static string ReverbDelayGetLabel(short index)
        {
            // Each step is 62.5 ms, rounded half away from zero: index 3 gives 187.5, which is
            // shown as "188 ms".
            return string.Format("{0:0} ms", Math.Round(reverbDelayStep * index, 0, MidpointRounding.AwayFromZero));
        }
        public static string ReverbGetDampLabel(short index)
        {
            if (index == 0)
            {
                return Off;
            }
            else
            {
                // A non-zero damping value is shown negated, so index 3 reads "-3".
                return (-index).ToString();
            }
        }
        static int[] dsp_level_meter_uart_baud_rate_table = new int[]{
		  4950,   5180,   5430,   5690,   5950,	  6240,	  6530,	      6840,	   7160,   7500,
		  7860,   8230,   8620,   9030,   9450,    9900,   10400,    10900,   11400,   11900,
		  12500,  13100,  13700,  14300,  15000,   15700,  16500,    17200,   18100,   18900,
		  19800,  20700,  21700,  22700,  23800,   24900,  26100,    27400,   28700,   30000,
		  31400,  32900,  34500,  36100,  37800,   39600,  41500,    43400,   45500,   47600,
		  49900,  52200,  54700,  57300,  60000,   62800,  65800,    68900,   72200,   75600,
		  79200,  82900,  86800,  91000,  95300,   99800,  104000,   109000,  115000,  120000,
		  126000, 132000, 138000, 144000, 151000,  158000, 166000,   174000,  182000,  191000,
		  200000, 209000, 219000, 229000, 240000,  251000, 263000,   276000,  289000,  302000,
		  317000, 332000, 347000, 364000, 381000,  399000, 418000,   438000,  458000,  480000};
        public static string GetTimbreLabel(short index)
        {
            // The index is limited to the table's last position before the lookup, and integer
            // division by ten drops any remainder of the entry.
            index = Utils.ConstrainMax(index, (short)(dsp_level_meter_uart_baud_rate_table.Length-1));
            return (dsp_level_meter_uart_baud_rate_table[index]/10).ToString();
        }
        #region CyleLin
        /// <summary>
        /// CyleLin 限幅器threshold显示dB值
        /// </summary>
        /// <param name="index">0-240</param>
        /// <returns></returns>
        public static string CyleLinGetVolumeLabel(short index)
        {
            index = Utils.ConstrainMax(index, (short)(-cylelinVolumeMin / cylelinVolumeStep));
            // Index 100 gives -120 + 100 × 0.5 = -70, which is shown as "-70.0 dB".
            return string.Format("{0} {1}", (cylelinVolumeMin + (index) * cylelinVolumeStep).ToString("0.0"), cylelinVolumeUint);
        }

        public static short CyleLinCalcThresholdIndexFromText(string text)
        {
            var numText = GARDENIA.Core.Utils.RemoveStringSuffix(text, cylelinVolumeUint);
            float num;
            if (float.TryParse(numText, out num))
            {
                // Rounding to one decimal and then casting to short truncates: "-60.3 dB" gives
                // (-60.3 + 120) / 0.5 = 119.4, which becomes 119.
                var index = (short)Math.Round((num - cylelinVolumeMin) / cylelinVolumeStep, 1, MidpointRounding.AwayFromZero);
                return Utils.ConstrainMax(index, (short)(-cylelinVolumeMin / cylelinVolumeStep));
            }
            else
            {
                return -1;
            }
        }
        #endregion
    }
}
