/*
 * Holds the poles of normalised analog low-pass prototypes (Bessel, Butterworth and
 * Linkwitz-Riley) and turns them into a frequency response. The factory methods supply the poles
 * and a gain k. UpdatePFilterFreqResp then builds one first-order section for a real pole and one
 * second-order section per conjugate pair, passes each through FilterCoefficientFactory, and adds
 * each section's response into a FreqResp. A prototype's order is twice the number of pairs, plus
 * one when it has a real pole.
 */
using System;

namespace GARDENIA.Core.DSP
{
    /// <summary>
    /// 提供各滤波器的模拟原型参数, 参见使用MATLAB的besselap、buttap、cplxpair函数得到的z、p。 
    /// 注意:每个滤波器的直流增益随阶数的变化不一致, 所以需要给出每阶段滤波器的k和截止频率C
    /// </summary>
    public class AnalogFilterPrototype
    {
        public const double DefaultK = 1;
        /// <summary>
        /// Real pole of the first-order section. A zero real part means the prototype has no such
        /// section.
        /// </summary>
        public readonly Complex singlePole;
        /// <summary>
        /// Each entry stands for one pole together with its conjugate, i.e. one second-order
        /// section; the conjugate itself is not stored.
        /// </summary>
        public readonly Complex[] polePairs;  // 共轭极点对
        /// <summary>
        /// In the factories this equals the product of all pole magnitudes, so the prototype's gain
        /// at s = 0 is 1.
        /// </summary>
        public readonly double k = DefaultK;  // 转换函数的分子C0

        #region 构造方法
        public AnalogFilterPrototype(double poleReal, double k = DefaultK)
        {
            this.singlePole = new Complex(poleReal, 0);
            this.k = k;
        }

        public AnalogFilterPrototype(Complex[] polePairs, double k = DefaultK)
        {
            this.polePairs = polePairs;
            this.k = k;
        }

        public AnalogFilterPrototype(double poleReal, Complex[] polePairs, double k = DefaultK)
        {
            this.singlePole = new Complex(poleReal, 0);
            this.polePairs = polePairs;
            this.k = k;
        }

        #endregion

        #region 使用滤波器参数创建滤波器
        // XHPass和XLPass使用相同的系数
        public void UpdatePFilterFreqResp(XPFilterType type, double fc, double sr, FreqResp freqResp)
        {
            // Resetting first makes the sections' responses accumulate from an empty response on
            // every call.
            freqResp.Reset();
            // k normalises the whole cascade, so it goes to the first section and the others get 1.
            double stageK = k;
            // A prototype built from pairs only skips this branch, so k goes to its first pair
            // instead.
            if (singlePole.Real != 0)
            {
                DSPHelper.AddFilterFreqResp(FilterCoefficientFactory.Create1stOrderFilterCoefficient(singlePole.Real, stageK, type, fc, sr), sr, freqResp);
                stageK = DefaultK;
            }
            if (polePairs != null)
            {
                foreach (Complex polePair in polePairs)
                {
                    // Each pair adds one second-order section. Linkwitz-Riley prototypes list the
                    // same pair twice to square its response.
                    DSPHelper.AddFilterFreqResp(FilterCoefficientFactory.Create2ndOrderFilterCoefficient(polePair, stageK, type, fc, sr), sr, freqResp);
                    stageK = DefaultK;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Each method returns a new prototype with its own pole set and k.
    /// </summary>
    public class AnalogFilterPrototyperFactory
    {
        const int Order4th = 4;
        const int Order6th = 6;
        const int Order8th = 8;

        #region 一阶滤波器
        public static AnalogFilterPrototype Create1stOrderButterworthFilter()
        {
            // A single real pole at -1 lies on the unit circle, so k = 1 keeps the DC gain at 1.
            double poles = -1;
            return new AnalogFilterPrototype(poles);
        }
        #endregion

        #region 二阶滤波器
        public static AnalogFilterPrototype Create2ndOrderBesselFilter()
        {
            var polePairs = new Complex[] { new Complex(-1.1016013305921617, 0.6360098247570346) };
            // k is the pair's squared magnitude: 1.1016² + 0.6360² ≈ 1.618.
            const double k = 1.618033988749895;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create2ndOrderButterworthFilter()
        {
            // The Butterworth pair lies on the unit circle at 135°, so k stays 1.
            var polePairs = new Complex[] { new Complex(-Math.Sqrt(2) / 2, Math.Sqrt(2) / 2) };
            const double k = 1.0 * 1;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create2ndOrderLinkwitzRileyFilter()
        {
            // A pair with zero imaginary part is a double pole at -1, the square of the
            // first-order Butterworth.
            var polePairs = new Complex[] { new Complex(-1, 0) };
            const double k = 1 * 1;
            return new AnalogFilterPrototype(polePairs, k);
        }
        #endregion

        #region 三阶滤波器

        public static AnalogFilterPrototype Create3rdOrderBesselFilter()
        {
            var polePairs = new Complex[] { new Complex(-1.0474091610089349, 0.9992644362806367) };

            // k is the real pole's magnitude times the pair's squared magnitude: 1.3227 × (1.0474²
            // + 0.9993²) ≈ 1.3227 × 2.0956 ≈ 2.7718.
            return new AnalogFilterPrototype(-1.3226757999104441, polePairs, 2.7717932746063267);
        }

        public static AnalogFilterPrototype Create3rdOrderButterworthFilter()
        {
            double poles = -1;
            // A real pole at -1 plus a pair at 120°; all three poles lie on the unit circle.
            var polePairs = new Complex[] { new Complex(-1.0 / 2.0, Math.Sqrt(3) / 2.0) };
            const double k = 1;
            return new AnalogFilterPrototype(poles, polePairs, k);
        }

        #endregion

        #region 四阶滤波器
        public static AnalogFilterPrototype Create4thOrderBesselFilter()
        {
            Complex[] polePairs = new Complex[]
            {
                new Complex(-0.995208764350273, 1.2571057394546654),
                new Complex(-1.370067830551444, 0.41024971749375194)
            };

            // The product of the two pairs' squared magnitudes, 2.5707 × 2.0454 ≈ 5.258.
            const double k = 5.2581990102441661;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create4thOrderButterworthFilter()
        {
            // Each pole is written as (-cos θ, sin θ). The angles 3π/8 and π/8 place the poles on
            // the unit circle.
            Complex[] polePairs = { 
                new Complex(-Math.Cos(1.1780972450961724), Math.Sin(1.1780972450961724)),
                new Complex(-Math.Cos(0.39269908169872414), Math.Sin(0.39269908169872414)),
            };
            const double k = 1.0;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create4thOrderLinkwitzRileyFilter()
        {
            // The second-order Butterworth pair is listed twice, which gives its squared response.
            var polePairs = new Complex[] { new Complex(-Math.Sqrt(2) / 2, Math.Sqrt(2) / 2), new Complex(-Math.Sqrt(2) / 2, Math.Sqrt(2) / 2) };
            const double k = 1.0;
            return new AnalogFilterPrototype(polePairs, k);
        }
        #endregion

        #region 六阶滤波器
        public static AnalogFilterPrototype Create6thOrderBesselFilter()
        {
            Complex[] polePairs = new Complex[] {
                new Complex(-0.9306565229468584, 1.6618632689425903),
                new Complex(-1.3818580975965635, 0.9714718907115708),
                new Complex (-1.5714904036160302, 0.3208963742226236)};

            const double k = 26.62976888914561;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create6thOrderButterworthFilter()
        {
            // Angles of 5π/12, π/4 and π/12.
            Complex[] polePairs = { 
                new Complex(-Math.Cos(1.3089969389957472), Math.Sin(1.3089969389957472)),
                new Complex(-Math.Cos(0.7853981633974483), Math.Sin(0.7853981633974483)),
                new Complex(-Math.Cos(0.2617993877991494), Math.Sin(0.2617993877991494)),
            }; 
            const double k = 1.0;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create6thOrderLinkwitzRileyFilter()
        {
            // The third-order Butterworth poles taken twice: the 120° pair appears twice, and the
            // real pole -1 is entered as a zero-imaginary pair, which is its double.
            var polePairs = new Complex[] { new Complex(-0.5, Math.Sqrt(3) / 2), new Complex(-1, 0), new Complex(-0.5, Math.Sqrt(3) / 2) };
            const double k = 1.0;
            return new AnalogFilterPrototype(polePairs, k);
        }

        #endregion

        #region 八阶滤波器
        public static AnalogFilterPrototype Create8thOrderBesselFilter()
        {
            Complex[] polePairs = new Complex[] {
                new Complex(-0.8928697188471373, 1.9983258436413063),
                new Complex(-1.3738412176373767, 1.3883565758775627),
                new Complex(-1.6369394181268884, 0.8227956251396996),
                new Complex(-1.757408400401653, 0.27286757510223264)
            };
            // k is again the product of the pairs' squared magnitudes, so it grows with the order.
            const double k = 194.02619330333525;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create8thOrderButterworthFilter()
        {
            // Angles of 7π/16, 5π/16, 3π/16 and π/16.
            Complex[] polePairs = { 
                new Complex(-Math.Cos(1.3744467859455345), Math.Sin(1.3744467859455345)),
                new Complex(-Math.Cos(0.9817477042468103), Math.Sin(0.9817477042468103)),
                new Complex(-Math.Cos(0.5890486225480862), Math.Sin(0.5890486225480862)),
                new Complex(-Math.Cos(0.19634954084936207), Math.Sin(0.19634954084936207)),
            };
            const double k = 1.0;
            return new AnalogFilterPrototype(polePairs, k);
        }

        public static AnalogFilterPrototype Create8thOrderLinkwitzRileyFilter()
        {
            // The fourth-order Butterworth pairs, each listed twice.
            Complex[] polePairs = { 
                new Complex(-Math.Cos(1.1780972450961724), Math.Sin(1.1780972450961724)),
                new Complex(-Math.Cos(0.39269908169872414), Math.Sin(0.39269908169872414)),
                new Complex(-Math.Cos(0.39269908169872414), Math.Sin(0.39269908169872414)),
                new Complex(-Math.Cos(1.1780972450961724), Math.Sin(1.1780972450961724)),
            };
            const double k = 1.0;
            return new AnalogFilterPrototype(polePairs, k);
        }
        #endregion
    }
}
