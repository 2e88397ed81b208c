using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;


namespace GARDENIA.RTA.Core
{

    //scaling levels
    internal class SignalLevel
    {
        /// <summary>
        /// Smallest nonzero magnitude representable at 16-bit full scale; its dB value is used as
        /// the floor when the peak is exactly zero.
        /// </summary>
        static readonly float ZerosLevel_16Bit = 0.000030517578F;
        static readonly float ZerosLevel_24Bit = 0.000000119209289F;
        public static readonly float MinLevel_16Bit = 20.0F * (float)Math.Log10(ZerosLevel_16Bit);
        public static readonly float MinLevel_24Bit = 20.0F * (float)Math.Log10(ZerosLevel_24Bit);

        //16bit
        public static double CalcdBFS16Bit(RealType[] data)
        {
            // Throws on an empty array, since GetPeakValue reads data[0] unconditionally.
            double peakValue = GetPeakValue(data);
            // avoid taking log of zero
            if (peakValue == 0)
            {
                // Log10(0) is negative infinity, so silence maps to the 16-bit floor instead.
                return MinLevel_16Bit;
            }
            // compute the log level
            return 20.0 * Math.Log10(peakValue);
        }

        //24bit
        public static double CalcdBFS24Bit(RealType[] data)
        {
            double peakValue = GetPeakValue(data);
            // avoid taking log of zero
            if (peakValue == 0)
            {
                // Silence maps to the 24-bit floor, which lies below the 16-bit one because the
                // step size is smaller.
                return MinLevel_24Bit;
            }
            // compute the log level
            return 20.0 * Math.Log10(peakValue);
        }

        //get peak value
        static RealType GetPeakValue(RealType[] data)
        {
            // initialize max value
            RealType max = Math.Abs(data[0]);
            // note that we start at 1, not 0
            for (int index = 1; index < data.Length; index++)
            {
                // Magnitude is used so negative excursions count toward the peak as well as
                // positive ones.
                double cur = Math.Abs(data[index]);
                // check current value against max value
                if (max < cur)
                {
                    max = cur;
                }
            }
            return max;
        }
    };
}
