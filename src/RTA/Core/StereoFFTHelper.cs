/*
 * Turns stereo sample frames into complex spectra, and spectra back into samples, through FFTW
 * plans that are built once for a fixed size N. StereoFFTHelper copies N samples of a channel into
 * a scratch frame and windows it unless told not to. It then hands the frame to the input buffer
 * of a forward complex-to-complex plan and copies all N output bins into stereoResult, left
 * channel first. The frame, buffers and result are reused by every call, so calls on one instance
 * must not overlap. IFFT runs a backward plan and scales the real parts by 1/N.
 */
using System;
using GARDENIA.RTA.FFTW;

namespace GARDENIA.RTA.Core
{
    /// <summary>
    /// Complex spectra of the two channels, all N bins each.
    /// </summary>
    public class StereoSpectrum
    {
        public Complex[] left;
        public Complex[] right;

        public StereoSpectrum(int length)
        {
            left = new Complex[length];
            right = new Complex[length];
        }
    }

    /// <summary>
    /// Windowed forward FFT of a stereo frame through FFTW (complex to complex, so all N bins are
    /// filled).
    /// </summary>
    public class StereoFFTHelper
    {
        private readonly int size;
        private readonly SignalWindow window;
        private readonly double[] frame;
        private readonly fftw_complexarray input;
        private readonly fftw_complexarray output;
        private readonly fftw_plan plan;

        /// <summary>
        /// The same two arrays are overwritten by each DoFFT call, so a caller who keeps them sees
        /// the next frame's bins.
        /// </summary>
        public StereoSpectrum stereoResult { get; private set; }

        public StereoFFTHelper(int fftSize)
        {
            size = fftSize;
            window = SignalWindowFactory.CreateWindowFunction(fftSize);
            frame = new double[fftSize];
            input = new fftw_complexarray(fftSize);
            output = new fftw_complexarray(fftSize);
            // The plan is tied to these two buffers, so Transform only refills input and executes;
            // Estimate chooses a plan without trial runs.
            plan = fftw_plan.dft_1d(fftSize, input, output, fftw_direction.Forward, fftw_flags.Estimate);
            stereoResult = new StereoSpectrum(fftSize);
        }

        public WindowFunction winFunction
        {
            get { return window.wf; }
            set { window.wf = value; }
        }

        public void DoFFT(StereoBuffer buffer)
        {
            DoFFT(buffer.left, buffer.right, 0);
        }

        /// <summary>
        /// Transforms N samples of each channel starting at offset.
        /// </summary>
        public void DoFFT(double[] left, double[] right, int offset)
        {
            // Both channels go through the one frame and plan in turn; the left bins are copied
            // out before the right samples replace the input.
            Transform(left, offset, true, stereoResult.left);
            Transform(right, offset, true, stereoResult.right);
        }

        public void DoFFTNoWindow(double[] left, double[] right)
        {
            Transform(left, 0, false, stereoResult.left);
            Transform(right, 0, false, stereoResult.right);
        }

        private void Transform(double[] signal, int offset, bool windowed, Complex[] result)
        {
            // Array.Copy throws unless signal holds at least offset + N samples; with N = 4096 and
            // offset 1024 it needs 5120.
            Array.Copy(signal, offset, frame, 0, size);
            if (windowed)
            {
                // Windowing acts on the copy, so the caller's samples stay unchanged.
                window.SignalWindowing(frame);
            }
            input.SetData_Real(frame);
            plan.Execute();
            output.GetComplexs(result);
        }
    }

    /// <summary>
    /// Inverse FFT through FFTW, scaled by 1/N so that it undoes the forward transform; returns the
    /// real parts.
    /// </summary>
    public class IFFT
    {
        private readonly int size;
        private readonly fftw_complexarray input;
        private readonly fftw_complexarray output;
        private readonly fftw_plan plan;

        public IFFT(int n)
        {
            size = n;
            input = new fftw_complexarray(n);
            output = new fftw_complexarray(n);
            plan = fftw_plan.dft_1d(n, input, output, fftw_direction.Backward, fftw_flags.Estimate);
        }

        public double[] Execute(Complex[] spectrum)
        {
            input.SetData(spectrum);
            plan.Execute();
            double[] result = output.GetData_Real();
            for (int i = 0; i < size; i++)
            {
                // FFTW's backward transform is unnormalized: a forward then backward pass returns
                // N times the input, e.g. 8x for N = 8, and this division restores x. Imaginary
                // parts are dropped.
                result[i] /= size;
            }
            return result;
        }
    }
}
