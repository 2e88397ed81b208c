/*
 * Averages analysis frames bin by bin and writes the result back into the caller's array,
 * replacing each value with the running average. The FIFO, INF and exponential variants average
 * the squares of real magnitudes and return their square root. ComplexAverager runs the same modes
 * on complex values directly. Each instance keeps state from one Execute call to the next, so one
 * instance must serve one stream and receive its frames in order, and each array must hold at
 * least _length values.
 */
using System;
using GARDENIA.RTA.FFTW;

namespace GARDENIA.RTA.Core
{
    /// <summary>
    /// Root mean square of the last 1..128 frames, bin by bin.
    /// </summary>
    public class FIFORMSAverager : RMSAverager
    {
        /// <summary>
        /// A ring of past squared frames, created slot by slot; count is the number of slots filled
        /// so far.
        /// </summary>
        private readonly double[][] frames;
        private readonly double[] sum;
        private int next;
        private int count;

        public FIFORMSAverager(int length, FIFOMode fifoMode) : base(length)
        {
            // The mode takes the FIFO mode's numeric value, and the ring holds 1 << that value
            // frames.
            mode = (AverageMode)fifoMode;
            frames = new double[1 << (int)fifoMode][];
            sum = new double[length];
        }

        public override void Execute(double[] data)
        {
            double[] old = frames[next];
            // A null slot means the ring has not yet wrapped; the new array is all zeros, so
            // subtracting old does nothing, and count grows to the ring length and then stays
            // there.
            if (old == null)
            {
                old = frames[next] = new double[_length];
                count++;
            }
            for (int i = 0; i < _length; i++)
            {
                double sq = data[i] * data[i];
                // Keeps a running sum by adding the new square and removing the one it overwrites.
                // Rounding can leave the sum slightly below zero, which Math.Max clamps before the
                // square root. For example, inputs 3 and 4 give sum 25 and count 2, so the output
                // is sqrt(12.5) ≈ 3.54.
                sum[i] += sq - old[i];
                old[i] = sq;
                data[i] = Math.Sqrt(Math.Max(sum[i], 0) / count);
            }
            next = (next + 1) % frames.Length;
        }
    }

    /// <summary>
    /// Root mean square of every frame since creation.
    /// </summary>
    public class INFRMSAverager : RMSAverager
    {
        private readonly double[] sum;
        private long count;

        public INFRMSAverager(int length) : base(length)
        {
            mode = AverageMode.INF;
            sum = new double[length];
        }

        public override void Execute(double[] data)
        {
            count++;
            for (int i = 0; i < _length; i++)
            {
                sum[i] += data[i] * data[i];
                // The sums keep growing, so each new frame counts for 1/count of the result.
                data[i] = Math.Sqrt(sum[i] / count);
            }
        }
    }

    /// <summary>
    /// Exponential RMS. A frame arrives every 100 ms (half the capture ring), so the weights of the
    /// newest frame give the 125 ms (FAST) and 1 s (SLOW) time constants of a level meter.
    /// </summary>
    public class EXPRMSAverager : RMSAverager
    {
        /// <summary>
        /// Each weight is 1 - e^(-0.1/τ): about 0.551 for FAST and 0.095 for SLOW.
        /// </summary>
        public static readonly double FastWeight = 1 - Math.Exp(-0.1 / 0.125);
        public static readonly double SlowWeight = 1 - Math.Exp(-0.1 / 1.0);

        private readonly double[] meanSquare;
        private readonly double weight;
        private bool first = true;

        public EXPRMSAverager(int length, EXPMode expMode) : base(length)
        {
            mode = expMode == EXPMode.FAST ? AverageMode.FAST : AverageMode.SLOW;
            weight = expMode == EXPMode.FAST ? FastWeight : SlowWeight;
            meanSquare = new double[length];
        }

        public override void Execute(double[] data)
        {
            for (int i = 0; i < _length; i++)
            {
                double sq = data[i] * data[i];
                // The first frame seeds the mean square directly instead of decaying up from zero.
                // After that, with the FAST weight, a mean square of 0 followed by a frame of 1
                // gives 0.551.
                meanSquare[i] = first ? sq : meanSquare[i] + (sq - meanSquare[i]) * weight;
                data[i] = Math.Sqrt(meanSquare[i]);
            }
            first = false;
        }
    }

    /// <summary>
    /// One RMS averager per channel; only the first length values of each array are averaged.
    /// </summary>
    public class StereoRMSAverager
    {
        private readonly RMSAverager left;
        private readonly RMSAverager right;

        public int length { get; private set; }
        public Averager.AverageMode averageMode { get; private set; }

        public StereoRMSAverager(int length, Averager.AverageMode mode)
        {
            this.length = length;
            averageMode = mode;
            left = RMSAverager.CreateRMSAverager(length, mode);
            right = RMSAverager.CreateRMSAverager(length, mode);
        }

        /// <summary>
        /// Each channel has its own averager, so the left and right data never share state.
        /// </summary>
        public void Excete(double[] leftData, double[] rightData)
        {
            left.Execute(leftData);
            right.Execute(rightData);
        }
    }

    /// <summary>
    /// Vector average of complex spectra: the same modes as the RMS averagers, applied to the
    /// complex values themselves, so phase is kept.
    /// </summary>
    public class ComplexAverager : Averager
    {
        private readonly Complex[][] frames;
        private readonly Complex[] sum;
        private readonly double weight;
        private int next;
        private long count;

        public AverageMode mode { get; private set; }

        public static ComplexAverager CreateComplexAverager(int length, AverageMode mode)
        {
            return new ComplexAverager(length, mode);
        }

        public ComplexAverager(int length, AverageMode averageMode)
        {
            _length = length;
            mode = averageMode;
            sum = new Complex[length];
            // Modes at or below FIFO128 get a ring of 1 << mode frames; INF, FAST and SLOW get
            // none.
            if (mode <= AverageMode.FIFO128)
            {
                frames = new Complex[1 << (int)mode][];
            }
            // The weight is used only by the exponential branch; every mode other than FAST gets
            // the SLOW weight.
            weight = mode == AverageMode.FAST ? EXPRMSAverager.FastWeight : EXPRMSAverager.SlowWeight;
        }

        public void Execute(Complex[] data)
        {
            count++;
            if (frames != null)
            {
                // The divisor is the number of frames held: with an 8-frame ring, the third call
                // divides by 3, and from the eighth call on it divides by 8.
                Complex[] old = frames[next] ?? (frames[next] = new Complex[_length]);
                next = (next + 1) % frames.Length;
                long n = Math.Min(count, frames.Length);
                for (int i = 0; i < _length; i++)
                {
                    // The complex values are summed directly, so parts that differ in phase from
                    // frame to frame partly cancel instead of adding up.
                    sum[i] = sum[i] + data[i] - old[i];
                    old[i] = data[i];
                    data[i] = sum[i] / n;
                }
            }
            else if (mode == AverageMode.INF)
            {
                for (int i = 0; i < _length; i++)
                {
                    sum[i] = sum[i] + data[i];
                    data[i] = sum[i] / count;
                }
            }
            else
            {
                for (int i = 0; i < _length; i++)
                {
                    // As in EXPRMSAverager, the first frame seeds the average and later frames
                    // move it by the weight.
                    sum[i] = count == 1 ? data[i] : sum[i] + (data[i] - sum[i]) * weight;
                    data[i] = sum[i];
                }
            }
        }
    }
}
