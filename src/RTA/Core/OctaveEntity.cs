/*
 * Builds the table of 1/N-octave bands between about 16 Hz and 20 kHz, anchored on 1000 Hz and
 * spaced by the base-ten octave ratio 10^(0.3/N). The constructor runs Init, which calls the
 * virtual steps in a fixed order: the subclass sets N, the base computes centre and edge
 * frequencies from N, and then the subclass fills nominal labels and a display name. Each subclass
 * fixes one N. Only Octave1 and Octave3 assign nominal values, by position, so they rely on
 * InitBands producing exactly 11 and 32 bands.
 */
using System;
using System.Collections.Generic;

namespace GARDENIA.RTA.Core
{
    public class OctaveEntity
    {
        public const float Freq1K = 1000.0f;
        public const float FreqLowerLimit = 16.0f;
        public const float FreqUpperLimit = 20000.0f;

        /// <summary>
        /// Bands in ascending frequency; adjacent bands share an edge because each one spans its
        /// centre divided and multiplied by the same factor.
        /// </summary>
        public OctaveBand[] bands;
        public int N = 1; // Octave order, e.g. 1 for whole Octave, 3 for 1/3 Octave 
        public string name = String.Empty;

        /// <summary>
        /// After InitBands these hold the lower edge of the first band and the upper edge of the
        /// last, the full span covered.
        /// </summary>
        public float upper_freq = Freq1K;
        public float lower_freq = Freq1K;

        public OctaveEntity()
        {
            Init();
        }

        #region Inplementation

        /// <summary>
        /// Returns 0 rather than throwing while bands is still null.
        /// </summary>
        public int bandCount
        {
            get
            {
                if (bands != null)
                {
                    return bands.Length;
                }

                return 0;
            }
        }

        /// <summary>
        /// InitN must run before InitBands, which reads N, and InitNominal must run after it, since
        /// it indexes bands.
        /// </summary>
        protected virtual void Init()
        {
            InitN();
            InitBands();

            InitNominal();
            InitName();
        }

        private void PrintTest()
        {
            // Stops one short of the end because each line also prints the gap to the next band's
            // centre.
            for (int i = 0; i < (bands.Length - 1); i++)
            {
                Console.WriteLine("{0} nominal freq = {1}, center freq = {2}, delta = {3}",
                    i, bands[i].nominal, bands[i].middle, (bands[i + 1].middle - bands[i].middle));
            }
        }

        protected virtual void InitN()
        { }

        protected virtual void InitBands()
        {
            double freq = 1000.0;
            // Odd N: counts steps from 1000 Hz to each limit, truncated toward zero, with one
            // extra step below. For N = 1, log10(16/1000) * 10/3 = -5.99 truncates to -5, minus 1
            // gives -6, and the top gives 4, so there are 11 bands; for N = 3 the range is -18 to
            // 13, so 32 bands.
            long exp_low = (System.Int32)((System.Math.Log10(FreqLowerLimit / freq) * 10.0 / 3.0) * N) - 1;
            long exp_upper = (System.Int32)((System.Math.Log10(FreqUpperLimit / freq) * 10.0 / 3.0) * N);

            // For even N the centres sit half a step off 1000 Hz, so the exponent bounds are
            // computed on the doubled grid; for N = 6 this gives -36 to 26.
            if (N % 2 == 0)
            {
                exp_low = (int)((System.Math.Log10(FreqLowerLimit / freq) * (10.0 / 3.0) * 2 * N - 1) / 2);
                exp_upper = (int)((System.Math.Log10(FreqUpperLimit / freq) * (10.0 / 3.0) * 2 * N - 1) / 2) + 1;
            }

            List<OctaveBand> OctaveBands = new List<OctaveBand>();

            for (long i = exp_low; i <= exp_upper; ++i)
            {
                double fm = freq * System.Math.Pow(10.0, (3.0 * i / N) / 10.0);

                if (N % 2 == 0)
                {
                    // Even N: centre = 1000 * 10^(0.3 * (2i + 1) / (2N)). For N = 6, i = -1 and i
                    // = 0 give 944.1 Hz and 1059.3 Hz, so 1000 Hz falls on a band edge rather than
                    // a centre.
                    fm = freq * System.Math.Pow(10, (3.0 * (2 * i + 1) / (2 * N) / 10.0));
                }

                // Half-band factor 10^(0.15/N); for N = 1 it is 1.4125, so the 15.85 Hz band spans
                // 11.22 to 22.39 Hz.
                double range_root = System.Math.Pow(10, (30.0 / 100.0) / N / 2.0);

                float lower = (float)(fm / range_root);
                float middle = (float)fm;
                float upper = (float)(fm * range_root);


                OctaveBands.Add(new OctaveBand(middle, lower, upper));
            }

            // 转换为实际1/n倍频程的成员数组。
            bands = OctaveBands.ToArray();
            // For N = 1 these come to 11.22 Hz and about 22387 Hz, wider than the 16 Hz and 20 kHz
            // limits used to choose the exponents.
            lower_freq = bands[0].lower;
            upper_freq = bands[bands.Length - 1].upper;
        }

        protected virtual void InitNominal()
        { }

        protected virtual void InitName()
        { }

        #endregion
    }

    public class Octave1 : OctaveEntity
    {
        protected override void InitN()
        {
            N = 1;
        }

        protected override void InitNominal()
        {
            // Labels assigned by index, matching the 11 bands InitBands makes for N = 1, whose
            // centres start at 15.85 Hz.
            bands[0].nominal = 16;
            bands[1].nominal = 31.5f;
            bands[2].nominal = 63;
            bands[3].nominal = 125;
            bands[4].nominal = 250;
            bands[5].nominal = 500;
            bands[6].nominal = 1000;
            bands[7].nominal = 2000;
            bands[8].nominal = 4000;
            bands[9].nominal = 8000;
            bands[10].nominal = 16000;
        }

        protected override void InitName()
        {
            name = "Octave";
        }
    }

    public class Octave3 : OctaveEntity
    {
        protected override void InitN()
        {
            N = 3;
        }

        protected override void InitNominal()
        {
            // Assigned by index for the 32 bands produced when N = 3.
            bands[0].nominal = 16.0f;
            bands[1].nominal = 20.0f;
            bands[2].nominal = 25.0f;
            bands[3].nominal = 31.5f;
            bands[4].nominal = 40.0f;
            bands[5].nominal = 50.0f;
            bands[6].nominal = 63.0f;
            bands[7].nominal = 80.0f;
            bands[8].nominal = 100.0f;
            bands[9].nominal = 125.0f;
            bands[10].nominal = 160.0f;
            bands[11].nominal = 200.0f;
            bands[12].nominal = 250.0f;
            bands[13].nominal = 315.0f;
            bands[14].nominal = 400.0f;
            bands[15].nominal = 500.0f;
            bands[16].nominal = 630.0f;
            bands[17].nominal = 800.0f;
            bands[18].nominal = 1000.0f;
            bands[19].nominal = 1250.0f;
            bands[20].nominal = 1600.0f;
            bands[21].nominal = 2000.0f;
            bands[22].nominal = 2500.0f;
            bands[23].nominal = 3150.0f;
            bands[24].nominal = 4000.0f;
            bands[25].nominal = 5000.0f;
            bands[26].nominal = 6300.0f;
            bands[27].nominal = 8000.0f;
            bands[28].nominal = 10000.0f;
            bands[29].nominal = 12500.0f;
            bands[30].nominal = 16000.0f;
            bands[31].nominal = 20000.0f;
        }

        protected override void InitName()
        {
            name = "1/3 Octave";
        }
    }

    public class Octave6 : OctaveEntity
    {
        protected override void InitN()
        {
            N = 6;
        }

        /// <summary>
        /// Leaves every nominal value as OctaveBand sets it; the same holds for Octave12 and
        /// Octave24.
        /// </summary>
        protected override void InitNominal()
        {

        }

        protected override void InitName()
        {
            name = "1/6 Octave";
        }
    }

    public class Octave12 : OctaveEntity
    {
        protected override void InitN()
        {
            N = 12;
        }

        protected override void InitNominal()
        {

        }

        protected override void InitName()
        {
            name = "1/12 Octave";
        }
    }

    public class Octave24 : OctaveEntity
    {
        protected override void InitN()
        {
            N = 24;
        }

        protected override void InitNominal()
        {

        }

        protected override void InitName()
        {
            name = "1/24 Octave";
        }
    }
}
