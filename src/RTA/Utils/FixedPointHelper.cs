/*
 * Converts little-endian signed PCM bytes into doubles normalized to [-1, 1) by dividing by the
 * full-scale magnitude. Any enum value other than 24-bit is treated as 16-bit, and trailing bytes
 * that do not fill a whole sample are ignored.
 */
namespace GARDENIA.RTA.Utils
{
    public class FixedPointHelper
    {
        public static double[] FixedPoint2Double(byte[] data, RTA.Core.BitsPerSample bitsPerSample)
        {
            switch (bitsPerSample)
            {
                case Core.BitsPerSample.BitsPerSample_16Bit:
                    return FixedPoint16bit2Double(data);
                case Core.BitsPerSample.BitsPerSample_24Bit:
                    return FixedPoint24bit2Double(data);
                default:
                    return FixedPoint16bit2Double(data);
            }
        }
        public const int MaxMagnitude16Bit = 32768;

        public static double[] FixedPoint16bit2Double(byte[] data)
        {
            int numData = data.Length / 2;
            double[] doubleArray = new double[numData];
            for (int i = 0; i < numData; i++)
            {
                int L = data[i * 2];//低位
                // The sbyte cast sign-extends the high byte: bytes 0x00 0x80 give -32768, or -1.0;
                // 0xFF 0x7F give 32767, or about 0.99997.
                int H = (sbyte)data[i * 2 + 1] << 8;//高位
                doubleArray[i] = L + H;
                doubleArray[i] /= MaxMagnitude16Bit;
            }
            return doubleArray;
        }

        public const int MaxMagnitude24Bit = 8388608;

        public static double[] FixedPoint24bit2Double(byte[] data)
        {
            int numData = data.Length / 3;
            double[] doubleArray = new double[numData];
            for (int i = 0; i < numData; i++)
            {
                int L = data[i * 3];//低位
                int M = data[i * 3 + 1] << 8;//中位
                // Only the top byte is sign-extended: 0x00 0x00 0x80 gives -8388608, which becomes
                // -1.0.
                int H = (sbyte)data[i * 3 + 2] << 16;//高位
                doubleArray[i] = L + M + H;
                doubleArray[i] /= MaxMagnitude24Bit;
            }
            return doubleArray;
        }
    }
}
