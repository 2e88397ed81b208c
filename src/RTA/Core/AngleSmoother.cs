/*
 * Smooths a series of angles in degrees. Each interior value becomes the circular mean of a
 * centred window of 3, 5, 7 or 9 samples, and the samples at each end are kept as they were. The
 * constructor fixes the length and window size and, unless the size is None, allocates one scratch
 * array. Execute picks the matching LinearSmoothN, which reads the caller's array and writes into
 * the scratch array, then copies the result back over the caller's array.
 */
using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;


namespace GARDENIA.RTA.Core
{
    //angle smoother
    public class AngleSmoother : Smoother
    {
        /// <summary>
        /// Scratch output for Execute. Writing here rather than in place keeps every window reading
        /// unsmoothed neighbours. It stays null when smoothPoint is None.
        /// </summary>
        SignalMag buffer;

        //spectrum length
        public IntType length { get; private set; }

        //smoothing controller
        public SmoothPoint smoothPoint { get; private set; }

        //factory
        public static AngleSmoother CreateAngleSmoother(IntType length, SmoothPoint smoothPoint)
        {
            return new AngleSmoother(length, smoothPoint);
        }

        public AngleSmoother(IntType dataLength, SmoothPoint smoothPt)
        {
            length = dataLength;
            smoothPoint = smoothPt;

            if (smoothPoint != SmoothPoint.None)
            {
                buffer = new SignalMag(dataLength);
            }
        }

        //exec smoothing
        public void Execute(RealType[] angles)
        {
            // For None the input is untouched; otherwise angles must hold at least length values.
            switch (smoothPoint)
            {
                case SmoothPoint.None:
                    return;

                case SmoothPoint.Point3:
                    LinearSmooth3(angles, buffer.mags, length);
                    break;

                case SmoothPoint.Point5:
                    LinearSmooth5(angles, buffer.mags, length);
                    break;

                case SmoothPoint.Point7:
                    LinearSmooth7(angles, buffer.mags, length);
                    break;

                case SmoothPoint.Point9:
                    LinearSmooth9(angles, buffer.mags, length);
                    break;
            }

            // Copies length doubles (length * 8 bytes) of smoothed values back over the input.
            Buffer.BlockCopy(buffer.mags, 0, angles, 0, length * sizeof(RealType));
        }

        //for 3-point equilinear smoothing
        static void LinearSmooth3(RealType[] in_data, RealType[] out_data, IntType N)
        {
            // The ends lack a full window and pass through unchanged; the 5-, 7- and 9-point
            // versions keep 2, 3 and 4 samples at each end.
            out_data[0] = in_data[0];

            for (int i = 1; i <= N - 2; ++i)
            {
                out_data[i] = AverageAngle(in_data, i - 1, i + 1);
            }

            out_data[N - 1] = in_data[N - 1];
        }

        //for 5-point equilinear smoothing
        static void LinearSmooth5(RealType[] in_data, RealType[] out_data, IntType N)
        {
            out_data[0] = in_data[0];
            out_data[1] = in_data[1];

            for (int i = 2; i <= N - 3; ++i)
            {
                out_data[i] = AverageAngle(in_data, i - 2, i + 2);
            }

            out_data[N - 2] = in_data[N - 2];
            out_data[N - 1] = in_data[N - 1];
        }

        //for 7-point equilinear smoothing
        static void LinearSmooth7(RealType[] in_data, RealType[] out_data, IntType N)
        {
            out_data[0] = in_data[0];
            out_data[1] = in_data[1];
            out_data[2] = in_data[2];

            for (int i = 3; i <= N - 4; ++i)
            {
                out_data[i] = AverageAngle(in_data, i - 3, i + 3);
            }

            out_data[N - 3] = in_data[N - 3];
            out_data[N - 2] = in_data[N - 2];
            out_data[N - 1] = in_data[N - 1];
        }

        //for 9-point equilinear smoothing
        static void LinearSmooth9(RealType[] in_data, RealType[] out_data, IntType N)
        {
            out_data[0] = in_data[0];
            out_data[1] = in_data[1];
            out_data[2] = in_data[2];
            out_data[3] = in_data[3];

            for (int i = 4; i <= N - 5; ++i)
            {
                out_data[i] = AverageAngle(in_data, i - 4, i + 4);
            }

            out_data[N - 4] = in_data[N - 4];
            out_data[N - 3] = in_data[N - 3];
            out_data[N - 2] = in_data[N - 2];
            out_data[N - 1] = in_data[N - 1];
        }

        /// <summary>
        /// Circular mean of data[startIndex..endIndex] inclusive. acc1 walks the unwrapped angle
        /// step by step and acc2 sums those positions, so acc2 / N is their plain mean. Example
        /// 175, -175, -165: both steps become 10, acc1 goes 185 then 195, acc2 = 555, the mean is
        /// 185 and the result is -175, not the arithmetic -55.
        /// </summary>
        public static RealType AverageAngle(RealType[] data, IntType startIndex, IntType endIndex)
        {
            RealType diffAngle = 0.0;
            RealType acc1 = data[startIndex];    // accumlator for unwrapped angles
            RealType acc2 = data[startIndex];    // accumlator for the sum of unwrapped angles

            for (int i = (startIndex + 1); i <= endIndex; i++)
            {
                diffAngle = data[i] - data[i - 1] + 180.0;	// difference shifted by +180
                // Steps below -180 gain 360 and steps above 180 lose 360. Only one such shift is
                // made, so the reduction holds for steps within ±540.
                if (diffAngle < 0) diffAngle += 180.0;				// difference < -180: wrap by +360
                else if (diffAngle > 360) diffAngle += -540.0;		// difference > 180: wrap by -360
                else diffAngle += -180.0;							// otherwise keep the difference

                acc1 += diffAngle;
                acc2 += acc1;
            }

            IntType N = endIndex - startIndex + 1;
            RealType tmpAverageAngle = acc2 / N;	// intermediate buffer

            // Wraps by whole turns: 190 becomes -170 and -190 becomes 170, while exactly 180 stays
            // 180.
            if (tmpAverageAngle >= 180.0)
                tmpAverageAngle -= Math.Ceiling((tmpAverageAngle - 180.0) / 360.0) * 360.0;
            else if (tmpAverageAngle < -180)
                tmpAverageAngle -= Math.Floor((tmpAverageAngle + 180.0) / 360.0) * 360.0;

            return tmpAverageAngle;
        }
    }
}
