/*
 * Binds the C functions of FFTW's double-precision (fftw) and single-precision (fftwf) libraries
 * through P/Invoke with the cdecl convention, and wraps one natively allocated single-precision
 * complex buffer. A transform takes four steps with these calls: allocate input and output memory,
 * create a plan bound to those pointers, execute it as often as needed, then destroy the plan and
 * free the memory. fftwf_complexarray owns its block, fills and reads it as interleaved float
 * pairs, and frees it in its finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace GARDENIA.RTA.FFTW
{
    /// <summary>
    /// Double-precision FFTW entry points. "libfftw3-3" is the Windows DLL name; App.config maps it
    /// to libfftw3.so.3 under Mono.
    /// </summary>
    public static class fftw
    {
        private const string Lib = "libfftw3-3";

        [DllImport(Lib, EntryPoint = "fftw_malloc", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr fftw_malloc(IntPtr size);

        public static IntPtr malloc(int size)
        {
            // fftw_malloc takes a size_t byte count, so the int is widened through IntPtr to the
            // native pointer width.
            return fftw_malloc(new IntPtr(size));
        }

        [DllImport(Lib, EntryPoint = "fftw_free", CallingConvention = CallingConvention.Cdecl)]
        public static extern void free(IntPtr mem);

        /// <summary>
        /// A plan transforms the arrays it was created with; new data has to be written into those
        /// arrays before calling execute.
        /// </summary>
        [DllImport(Lib, EntryPoint = "fftw_execute", CallingConvention = CallingConvention.Cdecl)]
        public static extern void execute(IntPtr plan);

        [DllImport(Lib, EntryPoint = "fftw_destroy_plan", CallingConvention = CallingConvention.Cdecl)]
        public static extern void destroy_plan(IntPtr plan);

        [DllImport(Lib, EntryPoint = "fftw_cleanup", CallingConvention = CallingConvention.Cdecl)]
        public static extern void cleanup();

        [DllImport(Lib, EntryPoint = "fftw_plan_dft_1d", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr dft_1d(int n, IntPtr input, IntPtr output, fftw_direction direction, fftw_flags flags);

        /// <summary>
        /// The real-to-complex plan takes n reals and writes n/2 + 1 complex values, since the rest
        /// follow by conjugate symmetry.
        /// </summary>
        [DllImport(Lib, EntryPoint = "fftw_plan_dft_r2c_1d", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr dft_r2c_1d(int n, IntPtr input, IntPtr output, fftw_flags flags);
    }

    /// <summary>
    /// Single-precision twin of fftw ("libfftw3f-3", mapped to libfftw3f.so.3 under Mono).
    /// </summary>
    public static class fftwf
    {
        private const string Lib = "libfftw3f-3";

        [DllImport(Lib, EntryPoint = "fftwf_malloc", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr fftwf_malloc(IntPtr size);

        public static IntPtr malloc(int size)
        {
            return fftwf_malloc(new IntPtr(size));
        }

        [DllImport(Lib, EntryPoint = "fftwf_free", CallingConvention = CallingConvention.Cdecl)]
        public static extern void free(IntPtr mem);

        [DllImport(Lib, EntryPoint = "fftwf_execute", CallingConvention = CallingConvention.Cdecl)]
        public static extern void execute(IntPtr plan);

        [DllImport(Lib, EntryPoint = "fftwf_destroy_plan", CallingConvention = CallingConvention.Cdecl)]
        public static extern void destroy_plan(IntPtr plan);

        [DllImport(Lib, EntryPoint = "fftwf_cleanup", CallingConvention = CallingConvention.Cdecl)]
        public static extern void cleanup();

        [DllImport(Lib, EntryPoint = "fftwf_plan_dft_1d", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr dft_1d(int n, IntPtr input, IntPtr output, fftw_direction direction, fftw_flags flags);

        [DllImport(Lib, EntryPoint = "fftwf_plan_dft_r2c_1d", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr dft_r2c_1d(int n, IntPtr input, IntPtr output, fftw_flags flags);
    }

    /// <summary>
    /// Single-precision complex array allocated by fftwf: Length values stored as interleaved
    /// real/imaginary float pairs.
    /// </summary>
    public class fftwf_complexarray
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
        public fftwf_complexarray(int length)
        {
            this.length = length;
            // Each value is two 4-byte floats, so Length 1024 allocates 8192 bytes.
            handle = fftwf.malloc(this.length * 4 * 2);
        }
        public void SetData(float[] data)
        {
            // Integer division means an array of 2 x Length + 1 floats also passes; its last float
            // is not copied.
            if (data.Length / 2 != length)
            {
                throw new ArgumentException("Array length mismatch!");
            }
            Marshal.Copy(data, 0, handle, length * 2);
        }
        public float[] GetData_Float()
        {
            float[] dataArray = new float[length * 2];
            Marshal.Copy(handle, dataArray, 0, length * 2);
            return dataArray;
        }
        /// <summary>
        /// With no Dispose, the native block is released only when the garbage collector finalizes
        /// the object, and Handle must not be used after that.
        /// </summary>
        ~fftwf_complexarray()
        {
            fftwf.free(handle);
        }
    }
}
