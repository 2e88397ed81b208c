/*
 * Holds native FFTW buffers and plans for double-precision transforms. fftw_array keeps real
 * samples and fftw_complexarray keeps interleaved real/imaginary pairs, each in memory from
 * fftw.malloc that its finalizer returns with fftw.free. Callers copy managed data in with
 * SetData, build a plan over two buffers' Handles with dft_1d or dft_r2c_1d, call Execute, and
 * read results back with the GetData methods. Plan creation and destruction share one static
 * mutex, because the FFTW planner must not run on two threads at once and finalizers run on their
 * own thread.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;

namespace GARDENIA.RTA.FFTW
{
    /// <summary>
    /// Wrapper class for a double-precision real array allocated by fftw
    /// </summary>
    public class fftw_array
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
        public fftw_array(int length)
        {
            this.length = length;
            // Allocates length*8 bytes, one double per sample; e.g. 1024 samples take 8192 bytes.
            // Contents stay uninitialised until SetData is called.
            handle = fftw.malloc(this.length *8);
        }
        public fftw_array(double[] data)
        {
            length = data.Length;
            handle = fftw.malloc(length *8);
            SetData(data);
        }
        public void SetData(double[] data)
        {
            // The length must match exactly because Marshal.Copy writes exactly length values into
            // the fixed-size native block.
            if (data.Length != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            Marshal.Copy(data, 0, handle, length);
        }
        public void SetData(float[] data)
        {
            if (data.Length != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            // Widens each float to double first, since the native block holds doubles and
            // Marshal.Copy does not convert element types.
            double[] zongshu = new double[data.Length];
            for (int i = 0; i < zongshu.Length;i++ )
            {
                zongshu[i] = data[i];
            }
            Marshal.Copy(zongshu, 0, handle, length);
        }
        ~fftw_array()
        {
            // The native block is freed only when the garbage collector finalizes this wrapper, so
            // a plan built over Handle must not be executed after that.
            fftw.free(handle);
        }
    }
    /// <summary>
    /// Wrapper class for fftw_complex, a pointer to the list of values
    /// </summary>
    public class fftw_complexarray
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
        public fftw_complexarray(int length)
        {
            this.length = length;
            // Each element is two doubles (real, imaginary), 16 bytes in all; length 512 takes
            // 8192 bytes.
            handle = fftw.malloc(this.length * 8 * 2);
        }
        public fftw_complexarray(double[] data)
        {
            // Input is interleaved real/imaginary pairs, so 8 doubles give 4 complex elements;
            // with an odd count the integer division drops the last double.
            length = data.Length / 2;
            handle = fftw.malloc(length * 8 * 2);
            SetData(data);
        }
        public void SetData(double[] data)
        {
            // Compares pair counts with integer division, so an array of 2*length+1 values also
            // passes and only its first 2*length values are copied.
            if (data.Length/2 != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            Marshal.Copy(data, 0, handle, length * 2);
        }
        public void SetData_Real(double[] data)
        {
            if (data.Length!=length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            // Imaginary parts stay at the new array's default zeros; e.g. {1, 2} is written as 1,
            // 0, 2, 0.
            var zhenshu = new double[length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                zhenshu[2*i] = data[i] ;
            }
            Marshal.Copy(zhenshu, 0, handle, length * 2); 
        }
        public void SetData_Real(float[] data)
        {
            if (data.Length != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            var zhenshu = new double[length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                zhenshu[2 * i] = data[i];
            }
            Marshal.Copy(zhenshu, 0, handle, length * 2); 
        }
        public void SetData(Complex[] data)
        {
            if (data.Length != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            // Flattens each Complex into consecutive Real and Imaginary doubles, the layout the
            // native buffer uses.
            double[] dataArray = new double[length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                dataArray[2 * i] = data[i].Real;
                dataArray[2 * i + 1] = data[i].Imaginary;
            }
            Marshal.Copy(dataArray, 0, handle, length * 2);
        }
        public void SetZeroData()
        {
            // A fresh managed array is all zeros, so copying it clears both parts of every
            // element.
            double[] data = new double[Length * 2];
            Marshal.Copy(data, 0, handle, length * 2);
        }
        /// <summary>
        /// Fetch only real points
        /// </summary>
        /// <returns></returns>
        public double[] GetData_Real()
        {
            // Copies out the whole interleaved block, then keeps the even indices, which hold the
            // real parts.
            double[] dataArray = new double[length * 2];
            Marshal.Copy(handle, dataArray, 0, length * 2);
            double[] realArray = new double[length];
            for (int i = 0; i < length; i++)
            {
                realArray[i] = dataArray[2 * i];
            }
            return realArray;
        }
        /// <summary>
        /// Fills the caller's array in place without a length check, so it must hold at least
        /// Length values.
        /// </summary>
        public void GetData_Real(double [] data)
        {
            double[] dataArray = new double[length * 2];
            Marshal.Copy(handle, dataArray, 0, length * 2);
            for (int i = 0; i < length; i++)
            {
                data[i] = dataArray[2 * i];
            }
        }
        /// <summary>
        /// Fetch both real points and imaginary points
        /// </summary>
        /// <returns></returns>
        public double[] GetData_Float()
        {
            // Returns the raw interleaved block of 2*Length doubles, with real parts at even
            // indices and imaginary parts at odd ones.
            double[] dataArray = new double[length * 2];
            Marshal.Copy(handle, dataArray, 0, length * 2);
            return dataArray;
        }
        public Complex[] GetData_Complex()
        {
            double[] dataArray = new double[length * 2];
            Marshal.Copy(handle, dataArray, 0, length * 2);
            Complex[] data = new Complex[length];
            for (int i = 0; i < length; i++)
            {
                data[i] = new Complex(dataArray[2 * i], dataArray[2 * i + 1]);
            }
            return data;
        }
        /// <summary>
        /// Works like GetData_Complex but writes into a caller-supplied array of at least Length
        /// elements instead of allocating one.
        /// </summary>
        public void GetComplexs(Complex[] data)
        {
            double[] dataArray = new double[length * 2];
            Marshal.Copy(handle, dataArray, 0, length * 2);
            for (int i = 0; i < length; i++)
            {
                data[i] = new Complex(dataArray[2 * i], dataArray[2 * i + 1]);
            }
        }
        ~fftw_complexarray()
        {
            fftw.free(handle);
        }
    }
    /// <summary>
    /// Wrapper class for fftw_plan
    /// </summary>
    public class fftw_plan
    {
        protected IntPtr handle;
        public IntPtr Handle
        {
            get { return handle; }
        }
        /// <summary>
        /// Shared by every plan of this class; it serialises planner calls and plan destruction,
        /// while Execute runs without it.
        /// </summary>
        private static Mutex FFTW_Lock = new Mutex();
        public void Execute()
        {
            fftw.execute(handle);
        }
        ~fftw_plan()
        {
            // The finalizer thread may destroy a plan while another thread is creating one, so
            // destruction takes the same lock.
            FFTW_Lock.WaitOne();
            try
            {
                fftw.destroy_plan(handle);
            }
            finally
            {
                FFTW_Lock.ReleaseMutex();
            }
        }
        /// <summary>
        /// n is the transform size in complex elements. The native pointers are fixed when the plan
        /// is made, so Execute always reads and writes those same two buffers.
        /// </summary>
        public static fftw_plan dft_1d(int n, fftw_complexarray input, fftw_complexarray output, fftw_direction direction, fftw_flags flags)
        {
            FFTW_Lock.WaitOne();
            fftw_plan plan = new fftw_plan();
            plan.handle = fftw.dft_1d(n, input.Handle, output.Handle, direction, flags);
            FFTW_Lock.ReleaseMutex();
            return plan;
        }
        /// <summary>
        /// For n real samples the output needs n/2+1 complex elements; e.g. 1024 samples give 513
        /// bins.
        /// </summary>
        public static fftw_plan dft_r2c_1d(int n, fftw_array input, fftw_complexarray output, fftw_flags flags)
        {
            FFTW_Lock.WaitOne();
            fftw_plan plan = new fftw_plan();
            plan.handle = fftw.dft_r2c_1d(n, input.Handle, output.Handle, flags);
            FFTW_Lock.ReleaseMutex();
            return plan;
        }
    }

}
