/*
 * Value-type complex number for FFT bins, with magnitude, phase and arithmetic done by the
 * standard component formulas.
 */
using System;

namespace GARDENIA.RTA.FFTW
{
    /// <summary>
    /// A mutable complex number: Real and Imaginary can be assigned one at a time.
    /// </summary>
    [Serializable]
    public struct Complex
    {
        public double Real;
        public double Imaginary;

        public static readonly Complex Zero = new Complex(0, 0);

        public Complex(double real, double imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public double Magnitude
        {
            // For 3 + 4i this is sqrt(9 + 16) = 5.
            get { return Math.Sqrt(Real * Real + Imaginary * Imaginary); }
        }

        /// <summary>
        /// Argument in radians, from -pi to pi.
        /// </summary>
        public double Phase
        {
            // Atan2 picks the quadrant from both signs: -1 + 0i gives pi, 0 + 1i gives pi/2.
            get { return Math.Atan2(Imaginary, Real); }
        }

        public static implicit operator Complex(double value)
        {
            return new Complex(value, 0);
        }

        public static Complex operator +(Complex a, Complex b)
        {
            return new Complex(a.Real + b.Real, a.Imaginary + b.Imaginary);
        }

        public static Complex operator -(Complex a, Complex b)
        {
            return new Complex(a.Real - b.Real, a.Imaginary - b.Imaginary);
        }

        public static Complex operator *(Complex a, Complex b)
        {
            // (1 + 2i)(3 + 4i) = (3 - 8) + (4 + 6)i = -5 + 10i.
            return new Complex(a.Real * b.Real - a.Imaginary * b.Imaginary, a.Real * b.Imaginary + a.Imaginary * b.Real);
        }

        public static Complex operator /(Complex a, Complex b)
        {
            // d is the squared magnitude of the divisor; for a zero divisor the double division
            // gives NaN or infinity rather than an exception.
            double d = b.Real * b.Real + b.Imaginary * b.Imaginary;
            return new Complex((a.Real * b.Real + a.Imaginary * b.Imaginary) / d, (a.Imaginary * b.Real - a.Real * b.Imaginary) / d);
        }

        public static Complex operator /(Complex a, double b)
        {
            return new Complex(a.Real / b, a.Imaginary / b);
        }
    }
}
