/*
 * Provides the single-precision counterparts. fftwf_array holds float samples in memory from
 * fftwf.malloc that its finalizer frees, and fftwf_plan builds and runs fftwf transforms, guarding
 * plan creation and destruction with its own static mutex.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GARDENIA.RTA.FFTW
{
    /// <summary>
    /// Wrapper class for a single-precision real array allocated by fftw
    /// </summary>
    public class fftwf_array
    {
        private IntPtr handle;
        private int length;
        public IntPtr Handle
        {
            get { return handle; }
        }
        public int Length
        {
            get { return length; }
        }
        public fftwf_array(int length)
        {
            this.length = length;
            // Four bytes per float, so 1024 samples take 4096 bytes.
            handle = fftwf.malloc(this.length * 4);
        }
        public fftwf_array(float[] data)
        {
            length = data.Length;
            handle = fftwf.malloc(length * 4);
            SetData(data);
        }
        public void SetData(float[] data)
        {
            if (data.Length != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            Marshal.Copy(data, 0, handle, length);
        }
        public void SetData(double[] data)
        {
            if (data.Length != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            // Narrows each double to float, rounding values to single precision before the copy.
            float[] zongshu = new float[data.Length];
            for (int i = 0; i < zongshu.Length; i++)
            {
                zongshu[i] = (float)data[i];
            }
            Marshal.Copy(zongshu, 0, handle, length);
        }
        ~fftwf_array()
        {
            fftwf.free(handle);
        }
    }
    public class fftwf_plan
    {
        protected IntPtr handle;
        public IntPtr Handle
        {
            get { return handle; }
        }
        /// <summary>
        /// This mutex is separate from the one in fftw_plan, so creation and destruction of fftwf
        /// plans are serialised only against each other.
        /// </summary>
        private static Mutex FFTW_Lock = new Mutex();
        public void Execute()
        {
            fftwf.execute(handle);
        }
        ~fftwf_plan()
        {
            // Destruction runs on the finalizer thread, so it takes the same lock as plan
            // creation.
            FFTW_Lock.WaitOne();
            try
            {
                fftwf.destroy_plan(handle);
            }
            finally
            {
                FFTW_Lock.ReleaseMutex();
            }
        }
        public static fftwf_plan dft_1d(int n,fftwf_complexarray input,fftwf_complexarray output,fftw_direction direction,fftw_flags flags )
        {
            FFTW_Lock.WaitOne();
            fftwf_plan plan = new fftwf_plan();
            plan.handle = fftwf.dft_1d(n, input.Handle, output.Handle, direction, flags );
            FFTW_Lock.ReleaseMutex();
            return plan;
        }
        /// <summary>
        /// The output buffer needs n/2+1 complex elements for n real samples; e.g. n = 8 gives 5.
        /// </summary>
        public static fftwf_plan dft_r2c_1d(int n, fftwf_array input, fftwf_complexarray output, fftw_flags flags)
        {
            FFTW_Lock.WaitOne();
            fftwf_plan plan = new fftwf_plan();
            plan.handle = fftwf.dft_r2c_1d(n, input.Handle, output.Handle, flags);
            FFTW_Lock.ReleaseMutex();
            return plan;
        }
    }

}
