/*
 * Holds one system's frequency response as two parallel arrays sampled on a shared static
 * frequency grid, so responses can be reset to flat, copied and combined point by point. Every
 * instance sizes its arrays from keyFreqList, so the element-wise loops can index two instances
 * with the same i. Combining adds gains in dB and phases in degrees as they stand, with no phase
 * wrapping.
 */
using System;

namespace GARDENIA.Core.DSP
{
    /// <summary>
    /// Frequency response on the keyFreqList grid: gain in dB and phase in degrees per point.
    /// Cascading systems adds their responses, so all zeros is a flat (bypassed) response.
    /// </summary>
    public class FreqResp
    {
        /// <summary>
        /// 1/72-octave grid around 1 kHz from 10 Hz up to the EQ chart's 23.6 kHz limit, ascending.
        /// </summary>
        public static readonly double[] keyFreqList = CreateKeyFreqList(10, 23600, 72);

        public readonly double[] amps = new double[keyFreqList.Length];
        public readonly double[] phases = new double[keyFreqList.Length];

        private static double[] CreateKeyFreqList(double lower, double upper, int pointsPerOctave)
        {
            // Grid indices count 1/72-octave steps from 1 kHz. For 10 Hz, log2(0.01) * 72 is about
            // -478.4, rounded up to -478. For 23.6 kHz it is about 328.4, rounded down to 328. The
            // list therefore has 807 points, and entry 478 is exactly 1 kHz.
            int first = (int)Math.Ceiling(Math.Log(lower / 1000, 2) * pointsPerOctave);
            int last = (int)Math.Floor(Math.Log(upper / 1000, 2) * pointsPerOctave);
            double[] list = new double[last - first + 1];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = 1000 * Math.Pow(2, (double)(first + i) / pointsPerOctave);
            }
            return list;
        }

        public void Reset()
        {
            Array.Clear(amps, 0, amps.Length);
            Array.Clear(phases, 0, phases.Length);
        }

        public void CopyFrom(FreqResp other)
        {
            Array.Copy(other.amps, amps, amps.Length);
            Array.Copy(other.phases, phases, phases.Length);
        }

        public void Add(FreqResp other)
        {
            for (int i = 0; i < amps.Length; i++)
            {
                amps[i] += other.amps[i];
                phases[i] += other.phases[i];
            }
        }

        public void Subtract(FreqResp other)
        {
            for (int i = 0; i < amps.Length; i++)
            {
                amps[i] -= other.amps[i];
                phases[i] -= other.phases[i];
            }
        }

        /// <summary>
        /// Overwrites this response, so a or b may be this instance itself: each point is read
        /// before it is written.
        /// </summary>
        public void Sum(FreqResp a, FreqResp b)
        {
            for (int i = 0; i < amps.Length; i++)
            {
                amps[i] = a.amps[i] + b.amps[i];
                phases[i] = a.phases[i] + b.phases[i];
            }
        }

        public void Sum(FreqResp a, FreqResp b, FreqResp c)
        {
            for (int i = 0; i < amps.Length; i++)
            {
                amps[i] = a.amps[i] + b.amps[i] + c.amps[i];
                phases[i] = a.phases[i] + b.phases[i] + c.phases[i];
            }
        }
    }
}
