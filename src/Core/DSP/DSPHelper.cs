/*
 * Computes the displayed frequency responses of EQ bands, crossover filters and tone controls into
 * each object's FreqResp. Every calculation reads two static fields, the sample rate and the
 * peaking-EQ mode. EQ and tone-control bands become normalised biquads that are evaluated at each
 * key frequency. Each band adds its gain in dB and phase in degrees to what the response already
 * holds, after the update method has reset it. Crossover filters instead go through an analog
 * prototype chosen by filter type, which is handed the filter's frequency and the current sample
 * rate.
 */
using System;

namespace GARDENIA.Core.DSP
{
    /// <summary>
    /// Computes the responses of EQ bands, crossover filters and tone controls at the sample rate
    /// and EQ mode of the current device family.
    /// </summary>
    public static class DSPHelper
    {
        public enum sampleRate
        {
            sr48K,
            sr96K,
        }

        /// <summary>
        /// Classical maps a peaking band's Q straight into the bilinear biquad, so its bandwidth
        /// narrows towards Nyquist. Professional keeps the band's octave bandwidth at every
        /// frequency (prewarped bandwidth).
        /// </summary>
        public enum EQMode
        {
            Classical,
            Professional,
        }

        private const double ToneControlShelfQ = 0.7071067811865476;

        /// <summary>
        /// 96 kHz until SwitchSampleRate is called; switching affects every response computed
        /// afterwards.
        /// </summary>
        private static double sr = 96000;
        private static EQMode eqMode = EQMode.Classical;

        public static void SwitchSampleRate(sampleRate rate)
        {
            // Any value other than sr48K selects 96 kHz.
            sr = rate == sampleRate.sr48K ? 48000 : 96000;
        }

        public static void SwitchEQMode(EQMode mode)
        {
            eqMode = mode;
        }

        public static double LinearToDecibels(double linear)
        {
            // A linear gain of 2 gives about 6.02 dB, and a gain of 0 gives negative infinity.
            return 20 * Math.Log10(linear);
        }

        public static void UpdateEQFreqResp(EQ eq)
        {
            eq.CheckFreqResp();
            eq.freqResp.Reset();
            // A band marked as zero keeps the flat response that was just reset.
            if (!eq.freqRespIsZero)
            {
                AddFilterFreqResp(CreateEQCoefficient(eq.type, eq.freq, eq.gain, eq.q), sr, eq.freqResp);
            }
        }

        public static void UpdateXPFilterFreqResp(XPFilterBase filter)
        {
            filter.CheckFreqResp();
            // A zero-marked filter and a type with no prototype both end with the reset, flat
            // response.
            AnalogFilterPrototype prototype = filter.freqRespIsZero ? null : CreatePrototype(filter.type, filter.q);
            if (prototype == null)
            {
                filter.freqResp.Reset();
            }
            else
            {
                prototype.UpdatePFilterFreqResp(filter.pFilterType, filter.freq, sr, filter.freqResp);
            }
        }

        /// <summary>
        /// Bass is a low shelf and treble a high shelf, both with the boost of their converter.
        /// </summary>
        public static void UpdateToneControlFreqResp(ToneControlFilter filter)
        {
            filter.CheckFreqResp();
            filter.freqResp.Reset();
            if (!filter.freqRespIsZero)
            {
                // Both shelves use a Q of 1/√2 and add into the same response, so the total is
                // their sum in dB and in degrees.
                AddFilterFreqResp(CreateEQCoefficient(EQType.LowShelf, filter.freqBassCutoff, filter.boostBass, ToneControlShelfQ), sr, filter.freqResp);
                AddFilterFreqResp(CreateEQCoefficient(EQType.HighShelf, filter.freqTrebleCutoff, filter.boostTreble, ToneControlShelfQ), sr, filter.freqResp);
            }
        }

        /// <summary>
        /// Adds the response of one section (b and a in powers of z^-1) at sample rate fs.
        /// </summary>
        public static void AddFilterFreqResp(FilterCoefficient c, double fs, FreqResp freqResp)
        {
            for (int i = 0; i < FreqResp.keyFreqList.Length; i++)
            {
                // Normalised angular frequency from the fs argument, not the static rate; 1 kHz at
                // 48 kHz gives w ≈ 0.1309 rad.
                double w = 2 * Math.PI * FreqResp.keyFreqList[i] / fs;
                Complex num = new Complex(), den = new Complex();
                for (int n = 0; n <= c.order; n++)
                {
                    // This is e^(−jnw), that is z^−n on the unit circle, so num and den become the
                    // z^−1 polynomials of b and a evaluated there; n runs 0..order, so b and a
                    // need order+1 entries.
                    Complex zn = new Complex(Math.Cos(n * w), -Math.Sin(n * w));
                    num += c.b[n] * zn;
                    den += c.a[n] * zn;
                }
                Complex h = num / den;
                freqResp.amps[i] += LinearToDecibels(h.Magnitude);
                // Phases are added in degrees without unwrapping, so a sum over several sections
                // can fall outside −180..180.
                freqResp.phases[i] += h.Phase * 180 / Math.PI;
            }
        }

        /// <summary>
        /// Peaking and shelving biquads after the Audio EQ Cookbook (R. Bristow-Johnson), shelves
        /// with Q as their slope parameter. a[0] is normalised to 1.
        /// </summary>
        private static FilterCoefficient CreateEQCoefficient(EQType type, double f0, double gain, double q)
        {
            // A is the square root of the linear gain; +6 dB gives A = 10^(6/40) ≈ 1.413.
            double A = Math.Pow(10, gain / 40);
            double w0 = 2 * Math.PI * f0 / sr;
            double cos = Math.Cos(w0);
            double sin = Math.Sin(w0);
            double alpha = sin / (2 * q);
            double beta = 2 * Math.Sqrt(A) * alpha;
            double[] b, a;

            switch (type)
            {
                case EQType.LowShelf:
                    b = new[] { A * ((A + 1) - (A - 1) * cos + beta), 2 * A * ((A - 1) - (A + 1) * cos), A * ((A + 1) - (A - 1) * cos - beta) };
                    a = new[] { (A + 1) + (A - 1) * cos + beta, -2 * ((A - 1) + (A + 1) * cos), (A + 1) + (A - 1) * cos - beta };
                    break;

                case EQType.HighShelf:
                    b = new[] { A * ((A + 1) + (A - 1) * cos + beta), -2 * A * ((A - 1) + (A + 1) * cos), A * ((A + 1) + (A - 1) * cos - beta) };
                    a = new[] { (A + 1) - (A - 1) * cos + beta, 2 * ((A - 1) - (A + 1) * cos), (A + 1) - (A - 1) * cos - beta };
                    break;

                default:
                    // Professional recomputes alpha from an octave bandwidth, while Classical
                    // keeps sin/(2Q).
                    if (eqMode == EQMode.Professional)
                    {
                        // Octave bandwidth of the analog Q: 1/Q = 2 sinh(ln2/2 * bw).
                        double x = 1 / (2 * q);
                        // This is asinh(x) scaled to octaves; Q ≈ 1.414 gives x ≈ 0.354, asinh(x)
                        // ≈ 0.347 and bw ≈ 1 octave.
                        double bw = 2 / Math.Log(2) * Math.Log(x + Math.Sqrt(x * x + 1));
                        // The cookbook's bandwidth form of alpha, where the w0/sin(w0) factor
                        // prewarps the bandwidth for the bilinear transform.
                        alpha = sin * Math.Sinh(Math.Log(2) / 2 * bw * w0 / sin);
                    }
                    b = new[] { 1 + alpha * A, -2 * cos, 1 - alpha * A };
                    a = new[] { 1 + alpha / A, -2 * cos, 1 - alpha / A };
                    break;
            }

            // AddFilterFreqResp reads indexes 0..order of b and a, so a second-order section
            // covers the three entries filled below.
            FilterCoefficient c = new FilterCoefficient(FilterCoefficientFactory.Order2nd);
            for (int n = 0; n < 3; n++)
            {
                // The local arrays are not modified in the loop, so every coefficient is divided
                // by the original a[0], and c.a[0] ends at 1.
                c.b[n] = b[n] / a[0];
                c.a[n] = a[n] / a[0];
            }
            return c;
        }

        /// <summary>
        /// Analog prototype for a filter type; null for a type with a flat response (Bypass).
        /// </summary>
        private static AnalogFilterPrototype CreatePrototype(FilterType type, double q)
        {
            switch (type)
            {
                case FilterType.FirstOrder:
                    // Fixed-shape types ignore q; only the User and Biquad types build their poles
                    // from it.
                    return AnalogFilterPrototyperFactory.Create1stOrderButterworthFilter();
                case FilterType.Bessel12dB:
                    return AnalogFilterPrototyperFactory.Create2ndOrderBesselFilter();
                case FilterType.Butterworth12dB:
                // TF_2 is drawn with the same prototype as the 12 dB Butterworth.
                case FilterType.TF_2:
                    return AnalogFilterPrototyperFactory.Create2ndOrderButterworthFilter();
                case FilterType.LinkwitzRiley12dB:
                    return AnalogFilterPrototyperFactory.Create2ndOrderLinkwitzRileyFilter();
                case FilterType.Bessel18dB:
                    return AnalogFilterPrototyperFactory.Create3rdOrderBesselFilter();
                case FilterType.Butterworth18dB:
                    return AnalogFilterPrototyperFactory.Create3rdOrderButterworthFilter();
                case FilterType.Bessel24dB:
                    return AnalogFilterPrototyperFactory.Create4thOrderBesselFilter();
                case FilterType.Butterworth24dB:
                    return AnalogFilterPrototyperFactory.Create4thOrderButterworthFilter();
                case FilterType.LinkwitzRiley24dB:
                    return AnalogFilterPrototyperFactory.Create4thOrderLinkwitzRileyFilter();
                case FilterType.Bessel36dB:
                    return AnalogFilterPrototyperFactory.Create6thOrderBesselFilter();
                case FilterType.Butterworth36dB:
                    return AnalogFilterPrototyperFactory.Create6thOrderButterworthFilter();
                case FilterType.LinkwitzRiley36dB:
                    return AnalogFilterPrototyperFactory.Create6thOrderLinkwitzRileyFilter();
                case FilterType.Bessel48dB:
                    return AnalogFilterPrototyperFactory.Create8thOrderBesselFilter();
                case FilterType.Butterworth48dB:
                    return AnalogFilterPrototyperFactory.Create8thOrderButterworthFilter();
                case FilterType.LinkwitzRiley48dB:
                    return AnalogFilterPrototyperFactory.Create8thOrderLinkwitzRileyFilter();
                case FilterType.User12dB:
                case FilterType.Biquad:
                    // One pole pair gives a second-order section; User24dB cascades two identical
                    // pairs.
                    return new AnalogFilterPrototype(new[] { QPolePair(q) });
                case FilterType.User24dB:
                    return new AnalogFilterPrototype(new[] { QPolePair(q), QPolePair(q) });
                default:
                    return null;
            }
        }

        /// <summary>
        /// Pole of s^2 + s/Q + 1 with positive imaginary part (a double pole at -1 for Q = 0.5).
        /// </summary>
        private static Complex QPolePair(double q)
        {
            // For Q below 0.5 the value under the square root is clamped to 0, so the imaginary
            // part becomes 0 and the pole stays real at −1/(2Q); Q = 0.7071 gives −0.7071 +
            // 0.7071i.
            return new Complex(-1 / (2 * q), Math.Sqrt(Math.Max(0, 1 - 1 / (4 * q * q))));
        }
    }
}
