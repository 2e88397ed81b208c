/*
 * Smooths a real magnitude spectrum in place with a 3-, 5-, 7- or 9-point moving average. The edge
 * samples, which have no centred window, take the value of a least-squares straight line fitted to
 * the first or last window of samples. Setting smoothPoint to None skips both the work and the
 * scratch allocation. Otherwise Execute fills the scratch array from the input and block-copies it
 * back over the input, so the caller's array holds the result.
 */
using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;


namespace GARDENIA.RTA.Core
{
    //magnitude smoother
    public class MagSmoother : Smoother
    {
        /// <summary>
        /// Scratch output, so each average reads unsmoothed neighbours; null when smoothPoint is
        /// None.
        /// </summary>
        SignalMag buffer;

        //spectrum length
        public IntType length { get; private set; }

        //smoothing controller
        public SmoothPoint smoothPoint { get; private set; }

        //factory
        public static MagSmoother CreateMagSmoother(IntType length, SmoothPoint smoothPoint)
        {
            return new MagSmoother(length, smoothPoint);
        }

        public MagSmoother(IntType dataLength, SmoothPoint smoothPt)
        {
            length = dataLength;
            smoothPoint = smoothPt;

            if (smoothPoint != SmoothPoint.None)
            {
                buffer = new SignalMag(dataLength);
            }
        }

        //exec smoothing
        public void Execute(RealType[] mags)
        {
            // Unless None, mags must hold at least length values, and length must be at least the
            // point count, since the edge rows read that many samples.
            switch (smoothPoint)
            {
                case SmoothPoint.None:
                    return;

                case SmoothPoint.Point3:
                    LinearSmooth3(mags, buffer.mags, length);
                    break;

                case SmoothPoint.Point5:
                    LinearSmooth5(mags, buffer.mags, length);
                    break;

                case SmoothPoint.Point7:
                    LinearSmooth7(mags, buffer.mags, length);
                    break;

                case SmoothPoint.Point9:
                    LinearSmooth9(mags, buffer.mags, length);
                    break;
            }

            // Copies length * 8 bytes, one double per sample.
            Buffer.BlockCopy(buffer.mags, 0, mags, 0, length * sizeof(RealType));
        }

        //for 3-point equilinear smoothing
        static void LinearSmooth3(RealType[] in_data, RealType[] out_data, IntType N)
        {
            // Line fit through the first three samples: inputs 3, 5, 7 give 3 and inputs 6, 0, 0
            // give 5.
            out_data[0] = ((5 * in_data[0] + 2 * in_data[1] - in_data[2]) / 6);

            for (int i = 1; i <= N - 2; ++i)
            {
                // Plain mean of three neighbours: 2, 8, 2 gives 4.
                out_data[i] = ((in_data[i - 1] + in_data[i] + in_data[i + 1]) / 3);
            }

            out_data[N - 1] = ((5 * in_data[N - 1] + 2 * in_data[N - 2] - in_data[N - 3]) / 6);
        }

        //for 5-point equilinear smoothing
        static void LinearSmooth5(RealType[] in_data, RealType[] out_data, IntType N)
        {
            // in_data[3] is absent because its weight works out to zero: it sits one step right of
            // the fitted line's centre, and the slope term cancels the mean term there.
            out_data[0] = ((3 * in_data[0] + 2 * in_data[1] + in_data[2] - in_data[4]) / 5);
            out_data[1] = ((4 * in_data[0] + 3 * in_data[1] + 2 * in_data[2] + in_data[3]) / 10);

            for (int i = 2; i <= N - 3; ++i)
            {
                out_data[i] = ((in_data[i - 2] + in_data[i - 1] + in_data[i] + in_data[i + 1] + in_data[i + 2]) / 5);
            }

            out_data[N - 2] = ((4 * in_data[N - 1] + 3 * in_data[N - 2] + 2 * in_data[N - 3] + in_data[N - 4]) / 10);
            out_data[N - 1] = ((3 * in_data[N - 1] + 2 * in_data[N - 2] + in_data[N - 3] - in_data[N - 5]) / 5);
        }

        //for 7-point equilinear smoothing
        static void LinearSmooth7(RealType[] in_data, RealType[] out_data, IntType N)
        {
            // Rows 0..2 evaluate the line fitted to samples 0..6 at their own positions, and each
            // row's weights sum to 1.
            out_data[0] = ((13 * in_data[0] + 10 * in_data[1] + 7 * in_data[2] + 4 * in_data[3] + in_data[4] - 2 * in_data[5] - 5 * in_data[6]) / 28);
            out_data[1] = ((5 * in_data[0] + 4 * in_data[1] + 3 * in_data[2] + 2 * in_data[3] + in_data[4] - in_data[6]) / 14);
            out_data[2] = ((7 * in_data[0] + 6 * in_data[1] + 5 * in_data[2] + 4 * in_data[3] + 3 * in_data[4] + 2 * in_data[5] + in_data[6]) / 28);

            for (int i = 3; i <= N - 4; ++i)
            {
                out_data[i] = ((in_data[i - 3] + in_data[i - 2] + in_data[i - 1] + in_data[i] + in_data[i + 1] + in_data[i + 2] + in_data[i + 3]) / 7);
            }

            // Mirror of the head rows, with indices counted back from N-1.
            out_data[N - 3] = ((7 * in_data[N - 1] + 6 * in_data[N - 2] + 5 * in_data[N - 3] + 4 * in_data[N - 4] + 3 * in_data[N - 5] + 2 * in_data[N - 6] + in_data[N - 7]) / 28);
            out_data[N - 2] = ((5 * in_data[N - 1] + 4 * in_data[N - 2] + 3 * in_data[N - 3] + 2 * in_data[N - 4] + in_data[N - 5] - in_data[N - 7]) / 14);
            out_data[N - 1] = ((13 * in_data[N - 1] + 10 * in_data[N - 2] + 7 * in_data[N - 3] + 4 * in_data[N - 4] + in_data[N - 5] - 2 * in_data[N - 6] - 5 * in_data[N - 7]) / 28);
        }

        //for 9-point equilinear smoothing
        static void LinearSmooth9(RealType[] in_data, RealType[] out_data, IntType N)
        {
            // Row k weights sample j by 1/9 + (k-4)(j-4)/60; for row 0 that gives (17-3j)/45, from
            // 17 down to -7.
            out_data[0] = ((17 * in_data[0] + 14 * in_data[1] + 11 * in_data[2] + 8 * in_data[3] + 5 * in_data[4] + 2 * in_data[5] - in_data[6] - 4 * in_data[7] - 7 * in_data[8]) / 45);
            out_data[1] = ((56 * in_data[0] + 47 * in_data[1] + 38 * in_data[2] + 29 * in_data[3] + 20 * in_data[4] + 11 * in_data[5] + 2 * in_data[6] - 7 * in_data[7] - 16 * in_data[8]) / 180);
            out_data[2] = ((22 * in_data[0] + 19 * in_data[1] + 16 * in_data[2] + 13 * in_data[3] + 10 * in_data[4] + 7 * in_data[5] + 4 * in_data[6] + in_data[7] - 2 * in_data[8]) / 90);
            out_data[3] = ((32 * in_data[0] + 29 * in_data[1] + 26 * in_data[2] + 23 * in_data[3] + 20 * in_data[4] + 17 * in_data[5] + 14 * in_data[6] + 11 * in_data[7] + 8 * in_data[8]) / 180);

            for (int i = 4; i <= N - 5; ++i)
            {
                out_data[i] = ((in_data[i - 4] + in_data[i - 3] + in_data[i - 2] + in_data[i - 1] + in_data[i] + in_data[i + 1] + in_data[i + 2] + in_data[i + 3] + in_data[i + 4]) / 9);
            }

            // The last four rows mirror the first four.
            out_data[N - 4] = ((8 * in_data[N - 1] + 11 * in_data[N - 2] + 14 * in_data[N - 3] + 17 * in_data[N - 4] + 20 * in_data[N - 5] + 23 * in_data[N - 6] + 26 * in_data[N - 7] + 29 * in_data[N - 8] + 32 * in_data[N - 9]) / 180);
            out_data[N - 3] = ((-2 * in_data[N - 1] + in_data[N - 2] + 4 * in_data[N - 3] + 7 * in_data[N - 4] + 10 * in_data[N - 5] + 13 * in_data[N - 6] + 16 * in_data[N - 7] + 19 * in_data[N - 8] + 22 * in_data[N - 9]) / 90);
            out_data[N - 2] = ((-16 * in_data[N - 1] - 7 * in_data[N - 2] + 2 * in_data[N - 3] + 11 * in_data[N - 4] + 20 * in_data[N - 5] + 29 * in_data[N - 6] + 38 * in_data[N - 7] + 47 * in_data[N - 8] + 56 * in_data[N - 9]) / 180);
            out_data[N - 1] = ((-7 * in_data[N - 1] - 4 * in_data[N - 2] - in_data[N - 3] + 2 * in_data[N - 4] + 5 * in_data[N - 5] + 8 * in_data[N - 6] + 11 * in_data[N - 7] + 14 * in_data[N - 8] + 17 * in_data[N - 9]) / 45);
        }
    }
}
