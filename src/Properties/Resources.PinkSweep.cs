using System;

namespace GARDENIA.Properties
{
    // pink_sweep_8k/16k/32k: the sweep recordings are not in the source, so each is computed here in
    // its plainest form: one period of a logarithmic sweep (equal time per octave, hence a pink
    // spectrum), 16-bit mono little-endian at -6 dBFS, as long as the FFT size, so that every frame
    // of that size holds one whole sweep. It runs from 20 Hz to 20 kHz when played at 48 kHz.
    internal static partial class Resources
    {
        internal static byte[] pink_sweep_8k => PinkSweep(8192);
        internal static byte[] pink_sweep_16k => PinkSweep(16384);
        internal static byte[] pink_sweep_32k => PinkSweep(32768);

        private static byte[] PinkSweep(int length)
        {
            double f1 = 20.0 / 48000;
            double f2 = 20000.0 / 48000;
            double l = length / Math.Log(f2 / f1);
            // Phase grows by l * (f2 - f1) cycles over the period; scaling it to a whole number of
            // cycles makes the loop join without a step.
            double cycles = l * (f2 - f1);
            double scale = Math.Round(cycles) / cycles;
            byte[] data = new byte[length * 2];
            for (int i = 0; i < length; i++)
            {
                double phase = 2 * Math.PI * scale * f1 * l * (Math.Exp(i / l) - 1);
                short v = (short)Math.Round(16384 * Math.Sin(phase));
                data[2 * i] = (byte)v;
                data[2 * i + 1] = (byte)(v >> 8);
            }
            return data;
        }
    }
}
