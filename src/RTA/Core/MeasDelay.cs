/*
 * Estimates the inter-channel delay of a captured stereo buffer and reports it through registered
 * event handlers. MeasDelayHandler takes an AudioBuffer, stores its MeasDelayAudioDataBuffer and
 * calls ExecuteOnce. Run resizes the transform objects if the buffer's fftSize changed, then
 * cross-correlates left and right for each repeat window and reports the smallest peak lag.
 * Entrance builds the FFT, inverse FFT and product buffer at the default size.
 */
using System;
using GARDENIA.RTA.Utils;
using GARDENIA.RTA.FFTW;

namespace GARDENIA.RTA.Core
{


    public class MeasDelay : ThreadBase
    {
        #region ######## 标量乘法（Scalar Product）#######
        /// <summary>
        /// Transform length; Prepare replaces it with the data buffer's fftSize and rebuilds
        /// everything sized from it.
        /// </summary>
        private int fftSize = 32768;

        private MeasDelayAudioDataBuffer dataBuffer = null;
        /// <summary>
        /// Largest reportable lag; with 32768 points it is 32767, which still fits the short handed
        /// to listeners.
        /// </summary>
        private int maxDelayOffset;        
        private StereoFFTHelper stereoFFTHelper = null;
        private IFFT ifft = null;

        /// <summary>
        /// Reused cross-spectrum buffer, one entry per FFT bin, overwritten for every window.
        /// </summary>
        private Complex[] products = null;

        private EventHandler MeasDelayCompletedHandler = null;

        public MeasDelay()
        {
        }

        public void RegisterMeasDelayCompletedHandler(EventHandler handler)
        {
            this.MeasDelayCompletedHandler += handler;
        }

        public void RemoveMeasDelayCompletedHandler(EventHandler handler)
        {
            this.MeasDelayCompletedHandler -= handler;
        }

        /// <summary>
        /// Must run again whenever fftSize changes, since the IFFT, helper and products are all
        /// sized from it.
        /// </summary>
        private void Init()
        {
            this.maxDelayOffset = this.fftSize - 1;
            this.ifft = new IFFT(this.fftSize);
            this.stereoFFTHelper = new StereoFFTHelper(this.fftSize);
            this.products = new Complex[this.fftSize];
        }

        protected override void Entrance()
        {
            this.Init();
        }

        /// <summary>
        /// Does nothing until a data buffer has been supplied.
        /// </summary>
        protected override void Run()
        {
            if(dataBuffer == null)
            {
                return;
            }

            this.Prepare();
            int delay = this.CalcDelay();
            // The result is boxed and passed as the handler's sender argument, so subscribers must
            // unbox it as short.
            short result = (delay < this.maxDelayOffset) ? (short)delay : (short)this.maxDelayOffset;
            if(MeasDelayCompletedHandler != null)
            {
                MeasDelayCompletedHandler(result, EventArgs.Empty);
            }
        }

        private void Prepare()
        {
            if (this.dataBuffer.fftSize != this.fftSize)
            {
                this.fftSize = this.dataBuffer.fftSize;
                this.Init();
            }
        }

        private int CalcDelay()
        {
            // Starts at the largest lag and keeps the smallest peak index over all windows; peaks
            // at 120, 118, 500 and 119 give 118.
            int min_index = this.fftSize - 1;

            for (int i = 0; i < this.dataBuffer.repeatTimes; i++)
            {
                double[] leftData = this.dataBuffer.GetMonoData(i, AudioChannel.LeftCh);
                double[] rightData = this.dataBuffer.GetMonoData(i, AudioChannel.RightCh);

                double[] data = XCorr(leftData, rightData);

                int abs_max_index = GetAbsMaxIndex(data);

                if (abs_max_index < min_index)
                {
                    min_index = abs_max_index;
                }                
            }

            return min_index;
        }

       private int GetAbsMaxIndex(double[] data)
        {
            // Ties keep the first index because the comparison is strict; an empty array throws on
            // the first read.
            int maxIndex = 0;
            double max = Math.Abs(data[maxIndex]);

            for (int i = maxIndex + 1; i < data.Length; i++)
            {
                double current = Math.Abs(data[i]);

                if (current > max)
                {
                    maxIndex = i;
                    max = current;
                }
            }

            return maxIndex;
        }

        private int GetMaxIndex(double[] data)
        {
            int maxIndex = 0;
            double max = data[maxIndex];

            for (int i = maxIndex + 1; i < data.Length; i++)
            {
                double current = data[i];

                if (current > max)
                {
                    maxIndex = i;
                    max = current;
                }
            }

            return maxIndex;
        }

        private int GetMinIndex(double[] data)
        {
            int minIndex = 0;
            double min = data[minIndex];

            for (int i = minIndex + 1; i < data.Length; i++)
            {
                double current = data[i];

                if (current < min)
                {
                    minIndex = i;
                    min = current;
                }
            }

            return minIndex;
        }

        /// <summary>
        /// The inverse transform of X times conj(Y) is the circular cross-correlation. A peak at
        /// index k means the left channel lags the right by k samples; a right-channel lag of d
        /// appears at fftSize − d.
        /// </summary>
        private double[] XCorr(double[] x, double[] y)
        {
            this.stereoFFTHelper.DoFFTNoWindow(x, y);
            this.CalcProducts();

            for (int i = 0; i < this.products.Length; i++)
            {
                double magn = this.products[i].Magnitude;
                // Divides each bin by its magnitude plus 0.1, keeping its phase while flattening
                // its weight so that the correlation peak is sharp. The 0.1 prevents division by
                // zero in empty bins.
                this.products[i] = this.products[i] / (magn + 0.1);
            }

            double[] tmp = this.ifft.Execute(this.products);
            double[] xcorr = new double[tmp.Length];
            // Returns an array of its own, independent of the one ifft.Execute returned.
            Array.Copy(tmp, xcorr, tmp.Length);
            return xcorr;
        }

        /// <summary>
        /// Forms left times the conjugate of right for every bin: real part xR·yR + xI·yI,
        /// imaginary part xI·yR − xR·yI.
        /// </summary>
        private void CalcProducts()
        {
            for( int i = 0; i < this.fftSize; i++)
            {
                double rxR = this.stereoFFTHelper.stereoResult.left[i].Real;
                double rxI = this.stereoFFTHelper.stereoResult.left[i].Imaginary;
                double ryR = this.stereoFFTHelper.stereoResult.right[i].Real;
                double ryI = this.stereoFFTHelper.stereoResult.right[i].Imaginary;
                this.products[i].Real = rxR * ryR + rxI * ryI;
                this.products[i].Imaginary = rxI * ryR - rxR * ryI;
            }
        }
        #endregion

        /// <summary>
        /// Stores the buffer before ExecuteOnce so that Run finds it set.
        /// </summary>
        private void InputData(MeasDelayAudioDataBuffer delayBuffer)
        {
            this.dataBuffer = delayBuffer;
            this.ExecuteOnce();
        }

        public void MeasDelayHandler(object sender, EventArgs e)
        {
            // The sender must be an AudioBuffer; otherwise buf is null and the next line throws.
            AudioBuffer buf = sender as AudioBuffer;
            this.InputData(buf.measDelayAudioDataBuffer);
        }
    }
}
