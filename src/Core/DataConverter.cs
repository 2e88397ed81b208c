/*
 * Decodes the short codes exchanged with the device into booleans and enums, and encodes booleans
 * back into shorts. Each decoder maps its listed codes to fixed values. Any other code gets a
 * default value instead of an error.
 */
namespace GARDENIA.Core
{
    public class DataConverter
    {
        #region 共用数据类型转换
        public static bool Short2Bool(short value)
        {
            // Any nonzero code, such as 2 or -1, reads as true. Bool2Short only ever produces 0 or
            // 1.
            return value != 0;
        }

        public static short Bool2Short(bool value)
        {
            return (value ? (short)1 : (short)0);
        }

        public static EQType Short2EQType(short value)
        {
            switch (value)
            {
                case 0:
                    return EQType.Peaking;

                case 1:
                    return EQType.LowShelf;

                case 2:
                    return EQType.HighShelf;

                // Unknown codes fall back to Peaking, the same result as code 0.
                default:
                    return EQType.Peaking;
            }
        }

        public static DEQControlMode Short2DEQControlMode(short value)
        {
            switch (value)
            {
                case 0:
                    return DEQControlMode.Off;
                case 1:
                    return DEQControlMode.Below;
                case 2:
                    return DEQControlMode.Above;
                default:
                    // Unknown codes give Off, the same result as code 0.
                    return DEQControlMode.Off;
            }
        }

        public static CompressorMode Short2CompressorMode(short value)
        {
            switch (value)
            {
                case 0:
                    return CompressorMode.Fast;
                case 1:
                    return CompressorMode.Medium;
                case 2:
                    return CompressorMode.Slow;
                // Unknown codes give Fast, the same result as code 0.
                default:
                    return CompressorMode.Fast;
            }
        }

        public static EQControlMode Short2EQControlMode(short value)
        {
            switch (value)
            {
                case 0:
                    return EQControlMode.Linkage;

                case 1:
                    return EQControlMode.Left;

                case 2:
                    return EQControlMode.Right;

                // Unknown codes give Linkage, the same result as code 0.
                default:
                    return EQControlMode.Linkage;
            }
        }

        public static WorkMode Short2WorkMode(short workMode)
        {
            // Only 0 means Auto. Every other value, including negative ones, gives Manual.
            return (workMode == 0) ? WorkMode.Auto : WorkMode.Manual;
        }

        public static WorkSelect Short2WorkSelect(short workSelect)
        {
            // Only 0 means Sing. Every other value gives Disco.
            return (workSelect == 0) ? WorkSelect.Sing : WorkSelect.Disco;
        }

        public static FilterType Short2FilterType(short filterMode)
        {
            // Codes 0 to 16 start with first order, go through the Bessel, Butterworth and
            // Linkwitz-Riley types in order of rising slope, and end with the two user types.
            switch (filterMode)
            {
                case 0:
                    return FilterType.FirstOrder;

                case 1:
                    return FilterType.Bessel12dB;

                case 2:
                    return FilterType.Butterworth12dB;

                case 3:
                    return FilterType.LinkwitzRiley12dB;

                case 4:
                    return FilterType.Bessel18dB;

                case 5:
                    return FilterType.Butterworth18dB;

                case 6:
                    return FilterType.Bessel24dB;

                case 7:
                    return FilterType.Butterworth24dB;

                case 8:
                    return FilterType.LinkwitzRiley24dB;

                case 9:
                    return FilterType.Bessel36dB;

                case 10:
                    return FilterType.Butterworth36dB;

                case 11:
                    return FilterType.LinkwitzRiley36dB;

                case 12:
                    return FilterType.Bessel48dB;

                case 13:
                    return FilterType.Butterworth48dB;

                case 14:
                    return FilterType.LinkwitzRiley48dB;

                case 15:
                    return FilterType.User12dB;

                case 16:
                    return FilterType.User24dB;

                // An out-of-range code such as 17 becomes Butterworth12dB. After decoding it
                // cannot be told apart from code 2.
                default:
                    return FilterType.Butterworth12dB;
            }
        }
        #endregion
    }
}
