/*
 * Plays a stored pink sweep, chosen by FFT size from embedded resources, as looping 16-bit mono
 * PCM with an adjustable level. The stored samples are treated as already sitting at -6 dB, so the
 * applied gain is the requested level relative to -6 dB. GetMonoSignal keeps its read position
 * between calls and wraps at the end of the sweep.
 */
using System;
using GARDENIA.Properties;

namespace GARDENIA.RTA.Core
{
    public class PinkSweepGenerator : SignalGenerator
    {
        /// <summary>
        /// Level the stored sweep is taken to have; requested levels are applied relative to it.
        /// </summary>
        const short baseLevel = -6;

        private short[] pcm_16Bit;
        private int index = 0;

        public short levelIndB
        {
            set
            {
                if (value > 0)
                {
                    value = 0;
                }

                // Gain is 10^(level/20) / 10^(-6/20): -6 dB gives 1.0, -12 dB gives about 0.501,
                // and 0 dB gives about 1.995, where loud samples hit the clamp in GetMonoSignal.
                linearRatio = SignalGenerator.dB2Linear(value) / SignalGenerator.dB2Linear(baseLevel);
            }
        }

        double linearRatio = 1.0;

        public PinkSweepGenerator(FFTSize fftSize, short level)
        {
            byte[] sweepSignal = null;

            // The 8k and 16k sizes have their own sweeps; 32k and FPPO share the 32k one, and any
            // other size throws before any samples are loaded.
            switch (fftSize)
            {
                case FFTSize.fftSize8k:
                    sweepSignal = Resources.pink_sweep_8k;
                    break;
                case FFTSize.fftSize16k:
                    sweepSignal = Resources.pink_sweep_16k;
                    break;
                case FFTSize.fftSize32k:
                case FFTSize.FPPO:
                    sweepSignal = Resources.pink_sweep_32k;
                    break;

                default:
                    throw new Exception("参数错误");
            }

            this.pcm_16Bit = BinaryData2ShortData(sweepSignal);

            linearRatio = SignalGenerator.dB2Linear((level < 0) ? level : (short)0) / SignalGenerator.dB2Linear(-6);
        }

        public override OutputSignalType type
        {
            get { return OutputSignalType.PinkSweep; }
        }

        public override short[] GetMonoSignal(int length)
        {
            CircularBuffer<short> outBuffer = new CircularBuffer<short>(length);

            int rd = length;

            while (rd > 0)
            {
                // A request longer than what remains of the sweep takes the tail first, wraps
                // index to 0 and continues from the start.
                int len = Math.Min(rd, pcm_16Bit.Length - index);
                outBuffer.Write(pcm_16Bit, index, len);

                index += len;

                if (index >= pcm_16Bit.Length)
                {
                    index = 0;
                }

                rd -= len;
            }

            // convert to short
            short[] after = new short[length];
            int i = 0;

            short[] before = new short[length];
            outBuffer.Read(before, 0, before.Length);

            for (i = 0; i < after.Length; ++i)
            {
                // Stored samples are already in short units, so only the gain is applied, with no
                // 32768 factor.
                double v = ((double)before[i]) * linearRatio;

                if (v > 32767)
                {
                    v = 32767;
                }
                else if (v <= -32768)
                {
                    v = -32768;
                }

                after[i] = (short)Math.Round(v, 0, MidpointRounding.AwayFromZero);
            }

            return after;
        }

        #region Utils

        private static short[] BinaryData2ShortData(byte[] data)
        {
            // Each pair of bytes becomes one short in the machine's byte order; an odd trailing
            // byte is dropped.
            short[] shortArray = new short[data.Length / 2];
            Buffer.BlockCopy(data, 0, shortArray, 0, shortArray.Length * 2);

            return shortArray;
        }

        #endregion
    }
}
