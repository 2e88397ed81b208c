/*
 * Builds first- and second-order digital low-pass or high-pass IIR coefficients from an analog
 * prototype pole and a gain k. The pole is either real or one member of a complex pair. Both
 * methods normalize fc by sr, scale the prototype to the prewarped cutoff (inverting it for
 * high-pass), map poles and zeros with the bilinear rule z = (4 + s) / (4 - s), and expand them
 * into b and a with a[0] = 1. Any other filter type throws.
 */
using System;
using GARDENIA.Core;


namespace GARDENIA.Core.DSP
{
    /**
     * 用于根据强指定的归一化截至频率计算IIR滤波器系数
     */
    public class FilterCoefficientFactory
    {

        public const int Order1st = 1;

        public const int Order2nd = 2;

        public static FilterCoefficient Create1stOrderFilterCoefficient(double singlePoleReal, double k, XPFilterType type,
            double fc, double sr)
        {
            double w = 2.0 * fc / sr;
            Complex p = new Complex(singlePoleReal, 0);
            double c = 2.0;
            // Prewarped cutoff, here 4·tan(π·fc/sr); fc = 1000 and sr = 48000 give about 0.26216.
            double fs = 2.0 * c * Math.Tan(Math.PI * w / c);

            if (type == XPFilterType.LowPass)
            {
                k *= Math.Pow(fs, 1);
                p = fs * p;
            }
            else if (type == XPFilterType.HighPass)
            {
                // Under s → fs/s, k/(s - p) becomes (k/(-p))·s/(s - fs/p), hence the factor 1/(-p)
                // on k and the inverted pole.
                Complex num = new Complex(1.0, 0.0);
                Complex den = -p;
                Complex g = num / den;
                k *= g.Real;
                p = fs / p;
            }
            else
            {
                throw new Exception("FilterCoefficientFactory.Create1stOrderFilterCoefficient()...filter type Error!");
            }

            double num1 = 2.0 * c;

            Complex zero = new Complex();
            Complex inv = new Complex();
            double gain = 0;

            // High-pass maps the analog zero at s = 0 to z = 1, while low-pass places its zero at
            // z = -1.
            if (type == XPFilterType.HighPass)
            {
                Complex origin = new Complex();
                zero = (num1 + origin) / (num1 - origin);
                inv = (num1 + p) / (num1 - p);
                gain = k * ((num1 - origin) / (num1 - p)).Real;
            }
            else
            {
                zero.Real = -1;
                inv = (num1 + p) / (num1 - p);
                // Example: pole -1, k = 1, fc = 1000 and sr = 48000 give b ≈ [0.0615, 0.0615] and
                // a ≈ [1, -0.8770], which is a DC gain of 1.
                gain = k * (1 / (num1 - p)).Real;
            }

            FilterCoefficient fc_ = new FilterCoefficient(FilterCoefficientFactory.Order1st);
            fc_.b[0] = gain;
            fc_.b[1] = -gain * zero.Real;
            fc_.a[0] = 1.0;
            fc_.a[1] = -inv.Real;

            return fc_;
        }

        public static FilterCoefficient Create2ndOrderFilterCoefficient(Complex polePair, double k, XPFilterType type,
            double fc, double sr)
        {
            double w = 2.0 * fc / sr;

            // A null value marks low-pass in the branch below; for high-pass its default entries
            // stand for the two zeros at the origin.
            Complex[] zeroPair = null;
            Complex[] p = new Complex[2] { new Complex(polePair.Real, polePair.Imaginary), 
                new Complex(polePair.Real, -(polePair.Imaginary)) };
            double c = 2.0;
            double fs = 2.0 * c * Math.Tan(Math.PI * w / c);

            if (type == XPFilterType.LowPass)
            {
                k *= Math.Pow(fs, 2);
                p[0] = fs * p[0];
                p[1] = fs * p[1];
            }
            else if (type == XPFilterType.HighPass)
            {
                Complex num = new Complex(1.0, 0.0);
                // 1/(p0·p1) is the high-pass gain factor; for a conjugate pair the product is
                // |p|², so it is real.
                Complex den = p[0] * p[1];
                Complex g = num / den;
                k *= g.Real;

                zeroPair = new Complex[2];

                p[0] = fs / p[0];
                p[1] = fs / p[1];
            }
            else
            {
                throw new Exception("FilterCoefficientFactory.Create2ndOrderFilterCoefficient()...filter type Error!");
            }

            double num1 = 2.0 * c;

            Complex[] zero = new Complex[2];
            Complex[] inv = new Complex[2];
            double gain = 0;

            if (zeroPair != null)
            {
                zero[0] = (num1 + zeroPair[0]) / (num1 - zeroPair[0]);
                zero[1] = (num1 + zeroPair[1]) / (num1 - zeroPair[1]);
                inv[0] = (num1 + p[0]) / (num1 - p[0]);
                inv[1] = (num1 + p[1]) / (num1 - p[1]);
                gain = k * ((num1 - zeroPair[0]) * (num1 - zeroPair[1]) / ((num1 - p[0]) * (num1 - p[1]))).Real;
            }
            else
            {
                zero[0].Real = -1;
                zero[1].Real = -1;
                inv[0] = (num1 + p[0]) / (num1 - p[0]);
                inv[1] = (num1 + p[1]) / (num1 - p[1]);
                gain = k * (1 / ((num1 - p[0]) * (num1 - p[1]))).Real;
            }

            FilterCoefficient fc_ = new FilterCoefficient(FilterCoefficientFactory.Order2nd);
            fc_.b[0] = gain;
            // b expands (z - z0)(z - z1) from the real parts, giving gain·[1, 2, 1] for low-pass
            // and gain·[1, -2, 1] for high-pass. a uses only inv[0] because conjugate poles give
            // z² - 2·Re(p)·z + |p|².
            fc_.b[1] = -gain * (zero[0].Real + zero[1].Real);
            fc_.b[2] = gain * (zero[0].Real * zero[1].Real);
            fc_.a[0] = 1.0;
            fc_.a[1] = -2 * inv[0].Real;
            fc_.a[2] = inv[0].Real * inv[0].Real + inv[0].Imaginary * inv[0].Imaginary;

            return fc_;
        }
    }
}
