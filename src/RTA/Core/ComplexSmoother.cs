/*
 * Smooths a complex spectrum in place with a moving average over 3, 5, 7 or 9 points, chosen at
 * construction. Execute picks one of four static routines, each of which reads the caller's array
 * and writes into a private buffer. Execute then copies that buffer back over the caller's array.
 * Interior points get a plain window average, while points near each end, where a centred window
 * would run off the array, get fixed weighted sums. The buffer is the state shared between calls,
 * so concurrent calls on one instance share it.
 */
using System;
using GARDENIA.RTA.FFTW;
//============================================================
using RealType = System.Double;
using ComplexType = GARDENIA.RTA.FFTW.Complex;
using IntType = System.Int32;


namespace GARDENIA.RTA.Core
{
    //smoother for complex
    public class ComplexSmoother : Smoother
    {
        /// <summary>
        /// Scratch output for the smoothing routines. It stays null when smoothPoint is None, which
        /// works only because Execute returns before reading it in that case.
        /// </summary>
        FreqDomainSignal buffer;

        //spectrum length
        public IntType length { get; private set; }

        //smoothing controller
        public SmoothPoint smoothPoint { get; private set; }

        //factory
        public static ComplexSmoother CreateComplexSmoother(IntType length, SmoothPoint smoothPoint)
        {
            return new ComplexSmoother(length, smoothPoint);
        }

        /// <summary>
        /// dataLength is the count smoothed and copied back on each Execute, so arrays passed later
        /// must hold at least that many entries.
        /// </summary>
        public ComplexSmoother(IntType dataLength, SmoothPoint smoothPt)
        {
            //length
            length = dataLength;

            //smoothing configuration
            smoothPoint = smoothPt;

            //smoothing buffer
            if (smoothPoint != SmoothPoint.None)
            {
                buffer = new FreqDomainSignal(dataLength);
            }
        }

        //exec smoothing
        public void Execute(ComplexType[] signals)
        {
            // Results go to the buffer, not into signals, because each window reads neighbours on
            // both sides; writing in place would feed already-smoothed values into later windows.
            switch (smoothPoint)
            {
                // Leaves signals untouched and skips the copy-back, since no buffer exists.
                case SmoothPoint.None:
                    return;

                case SmoothPoint.Point3:
                    LinearSmooth3(signals, buffer.signals, length);
                    break;

                case SmoothPoint.Point5:
                    LinearSmooth5(signals, buffer.signals, length);
                    break;

                case SmoothPoint.Point7:
                    LinearSmooth7(signals, buffer.signals, length);
                    break;

                case SmoothPoint.Point9:
                    LinearSmooth9(signals, buffer.signals, length);
                    break;
            }

            Array.Copy(buffer.signals, signals, length);
        }

        //for 3-point equilinear smoothing
        static void LinearSmooth3(ComplexType[] in_data, ComplexType[] out_data, IntType N)
        {
            // End weights sum to one and follow a straight line, so a ramp 0,1,2 gives
            // (5*0+2*1-2)/6 = 0 and passes through unchanged.
            out_data[0] = (5 * in_data[0] + 2 * in_data[1] - in_data[2]) / 6;

            for (int i = 1; i <= N - 2; ++i)
            {
                out_data[i] = ((in_data[i - 1] + in_data[i] + in_data[i + 1]) / 3);
            }

            // Mirrors the front formula from the last element; reading in_data[N - 3] needs N of
            // at least 3.
            out_data[N - 1] = (5 * in_data[N - 1] + 2 * in_data[N - 2] - in_data[N - 3]) / 6;
        }

        //for 5-point equilinear smoothing
        static void LinearSmooth5(ComplexType[] in_data, ComplexType[] out_data, IntType N)
        {
            // On a ramp 0..4 these give (0+2+2-4)/5 = 0 and (0+3+4+3)/10 = 1, reproducing the
            // input.
            out_data[0] = (3 * in_data[0] + 2 * in_data[1] + in_data[2] - in_data[4]) / 5;
            out_data[1] = (4 * in_data[0] + 3 * in_data[1] + 2 * in_data[2] + in_data[3]) / 10;

            for (int i = 2; i <= N - 3; ++i)
            {
                out_data[i] = (in_data[i - 2] + in_data[i - 1] + in_data[i] + in_data[i + 1] + in_data[i + 2]) / 5;
            }

            out_data[N - 2] = (4 * in_data[N - 1] + 3 * in_data[N - 2] + 2 * in_data[N - 3] + in_data[N - 4]) / 10;
            // Reading in_data[N - 5] needs N of at least 5.
            out_data[N - 1] = (3 * in_data[N - 1] + 2 * in_data[N - 2] + in_data[N - 3] - in_data[N - 5]) / 5;
        }

        //for 7-point equilinear smoothing
        static void LinearSmooth7(ComplexType[] in_data, ComplexType[] out_data, IntType N)
        {
            // Three end points per side, each reproducing a linear input: a ramp 0..6 gives 0,
            // 14/14 = 1 and 56/28 = 2.
            out_data[0] = (13 * in_data[0] + 10 * in_data[1] + 7 * in_data[2] + 4 * in_data[3] + in_data[4] - 2 * in_data[5] - 5 * in_data[6]) / 28;
            out_data[1] = (5 * in_data[0] + 4 * in_data[1] + 3 * in_data[2] + 2 * in_data[3] + in_data[4] - in_data[6]) / 14;
            out_data[2] = (7 * in_data[0] + 6 * in_data[1] + 5 * in_data[2] + 4 * in_data[3] + 3 * in_data[4] + 2 * in_data[5] + in_data[6]) / 28;

            for (int i = 3; i <= N - 4; ++i)
            {
                out_data[i] = (in_data[i - 3] + in_data[i - 2] + in_data[i - 1] + in_data[i] + in_data[i + 1] + in_data[i + 2] + in_data[i + 3]) / 7;
            }

            out_data[N - 3] = (7 * in_data[N - 1] + 6 * in_data[N - 2] + 5 * in_data[N - 3] + 4 * in_data[N - 4] + 3 * in_data[N - 5] + 2 * in_data[N - 6] + in_data[N - 7]) / 28;
            out_data[N - 2] = (5 * in_data[N - 1] + 4 * in_data[N - 2] + 3 * in_data[N - 3] + 2 * in_data[N - 4] + in_data[N - 5] - in_data[N - 7]) / 14;
            // The mirrored formulas reach in_data[N - 7], so N must be at least 7.
            out_data[N - 1] = (13 * in_data[N - 1] + 10 * in_data[N - 2] + 7 * in_data[N - 3] + 4 * in_data[N - 4] + in_data[N - 5] - 2 * in_data[N - 6] - 5 * in_data[N - 7]) / 28;
        }

        //for 9-point equilinear smoothing
        static void LinearSmooth9(ComplexType[] in_data, ComplexType[] out_data, IntType N)
        {
            // Four end points per side; on a ramp 0..8, out_data[3] is 540/180 = 3, and the others
            // likewise return their own index.
            out_data[0] = (17 * in_data[0] + 14 * in_data[1] + 11 * in_data[2] + 8 * in_data[3] + 5 * in_data[4] + 2 * in_data[5] - in_data[6] - 4 * in_data[7] - 7 * in_data[8]) / 45;
            out_data[1] = (56 * in_data[0] + 47 * in_data[1] + 38 * in_data[2] + 29 * in_data[3] + 20 * in_data[4] + 11 * in_data[5] + 2 * in_data[6] - 7 * in_data[7] - 16 * in_data[8]) / 180;
            out_data[2] = (22 * in_data[0] + 19 * in_data[1] + 16 * in_data[2] + 13 * in_data[3] + 10 * in_data[4] + 7 * in_data[5] + 4 * in_data[6] + in_data[7] - 2 * in_data[8]) / 90;
            out_data[3] = (32 * in_data[0] + 29 * in_data[1] + 26 * in_data[2] + 23 * in_data[3] + 20 * in_data[4] + 17 * in_data[5] + 14 * in_data[6] + 11 * in_data[7] + 8 * in_data[8]) / 180;

            // With N = 9 only index 4 gets the plain nine-point average.
            for (int i = 4; i <= N - 5; ++i)
            {
                out_data[i] = (in_data[i - 4] + in_data[i - 3] + in_data[i - 2] + in_data[i - 1] + in_data[i] + in_data[i + 1] + in_data[i + 2] + in_data[i + 3] + in_data[i + 4]) / 9;
            }

            out_data[N - 4] = (32 * in_data[N - 1] + 29 * in_data[N - 2] + 26 * in_data[N - 3] + 23 * in_data[N - 4] + 20 * in_data[N - 5] + 17 * in_data[N - 6] + 14 * in_data[N - 7] + 11 * in_data[N - 8] + 8 * in_data[N - 9]) / 180;
            out_data[N - 3] = (22 * in_data[N - 1] + 19 * in_data[N - 2] + 16 * in_data[N - 3] + 13 * in_data[N - 4] + 10 * in_data[N - 5] + 7 * in_data[N - 6] + 4 * in_data[N - 7] + in_data[N - 8] - 2 * in_data[N - 9]) / 90;
            out_data[N - 2] = (56 * in_data[N - 1] + 47 * in_data[N - 2] + 38 * in_data[N - 3] + 29 * in_data[N - 4] + 20 * in_data[N - 5] + 11 * in_data[N - 6] + 2 * in_data[N - 7] - 7 * in_data[N - 8] - 16 * in_data[N - 9]) / 180;
            // Reading in_data[N - 9] needs N of at least 9, or the index falls outside the array.
            out_data[N - 1] = (17 * in_data[N - 1] + 14 * in_data[N - 2] + 11 * in_data[N - 3] + 8 * in_data[N - 4] + 5 * in_data[N - 5] + 2 * in_data[N - 6] - in_data[N - 7] - 4 * in_data[N - 8] - 7 * in_data[N - 9]) / 45;
        }
    }
}
