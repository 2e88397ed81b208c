// Stand-in for the sound that reaches a capture device (part of the Microsoft.DirectX.DirectSound
// stand-in). The environment setting GARDENIA_SOUND_INPUT, read when capture starts, chooses it:
//   loopback (or unset)    what the playback device plays
//   tone[:Hz[:dBFS]]       a sine on both channels, 1000 Hz at -10 dBFS unless given
//   wav:<path>             a PCM or float WAV file, looped, played at the capture rate
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.DirectX.DirectSound
{
    internal abstract class SoundSource
    {
        internal const string Setting = "GARDENIA_SOUND_INPUT";

        /// <summary>
        /// The next frame, as samples from -1 to 1.
        /// </summary>
        internal abstract void Next(out double left, out double right);

        internal static SoundSource Create(WaveFormat format)
        {
            string setting = (Environment.GetEnvironmentVariable(Setting) ?? String.Empty).Trim();
            string[] parts = setting.Split(new char[] { ':' }, 2);
            switch (parts[0].ToLowerInvariant())
            {
                case "":
                case "loopback":
                    return new LoopbackSource();
                case "tone":
                    return new ToneSource(format.SamplesPerSecond, parts.Length > 1 ? parts[1] : String.Empty);
                case "wav":
                    return new WavSource(parts.Length > 1 ? parts[1] : String.Empty);
                default:
                    throw new ArgumentException(Setting + " must be loopback, tone[:Hz[:dBFS]] or wav:<path>, not " + setting);
            }
        }
    }

    internal class LoopbackSource : SoundSource
    {
        internal override void Next(out double left, out double right)
        {
            Loopback.Read(out left, out right);
        }
    }

    internal class ToneSource : SoundSource
    {
        private readonly double step;
        private readonly double amplitude;
        private double phase;

        internal ToneSource(int sampleRate, string args)
        {
            string[] values = args.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            double freq = values.Length > 0 ? double.Parse(values[0], CultureInfo.InvariantCulture) : 1000;
            double level = values.Length > 1 ? double.Parse(values[1], CultureInfo.InvariantCulture) : -10;
            step = 2 * Math.PI * freq / sampleRate;
            amplitude = Math.Pow(10, level / 20);
        }

        internal override void Next(out double left, out double right)
        {
            left = right = amplitude * Math.Sin(phase);
            phase = (phase + step) % (2 * Math.PI);
        }
    }

    internal class WavSource : SoundSource
    {
        private readonly double[] samples;
        private readonly int channels = 1;
        private int next;

        internal WavSource(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                string riff = Id(reader);
                reader.ReadInt32();
                if (riff != "RIFF" || Id(reader) != "WAVE")
                {
                    throw new InvalidDataException(path + " is not a WAV file");
                }
                int tag = 1;
                int bits = 16;
                // Chunks are read until the data chunk; a file without one ends in
                // EndOfStreamException.
                while (samples == null)
                {
                    string id = Id(reader);
                    int size = reader.ReadInt32();
                    byte[] chunk = reader.ReadBytes(size + (size & 1));
                    if (id == "fmt ")
                    {
                        tag = BitConverter.ToUInt16(chunk, 0);
                        channels = Math.Max(1, (int)BitConverter.ToInt16(chunk, 2));
                        bits = BitConverter.ToInt16(chunk, 14);
                        if (tag == 0xFFFE)
                        {
                            // WAVE_FORMAT_EXTENSIBLE: the format tag opens the sub-format GUID.
                            tag = BitConverter.ToUInt16(chunk, 24);
                        }
                    }
                    else if (id == "data")
                    {
                        samples = Decode(chunk, size, tag, bits);
                    }
                }
            }
        }

        private static string Id(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        /// <summary>
        /// Tag 3 is IEEE float (32 or 64 bits); otherwise integer PCM, 8-bit unsigned or 16 to 32
        /// bits signed little-endian.
        /// </summary>
        private static double[] Decode(byte[] raw, int size, int tag, int bits)
        {
            int bytes = bits / 8;
            double[] result = new double[Math.Min(size, raw.Length) / bytes];
            for (int i = 0; i < result.Length; i++)
            {
                int at = i * bytes;
                if (tag == 3)
                {
                    result[i] = bits == 64 ? BitConverter.ToDouble(raw, at) : BitConverter.ToSingle(raw, at);
                }
                else if (bits == 8)
                {
                    result[i] = (raw[at] - 128) / 128.0;
                }
                else
                {
                    int v = 0;
                    for (int b = 0; b < bytes; b++)
                    {
                        v |= raw[at + b] << (8 * b);
                    }
                    result[i] = (v << (32 - bits)) / 2147483648.0;
                }
            }
            return result;
        }

        internal override void Next(out double left, out double right)
        {
            if (next + channels > samples.Length)
            {
                next = 0;
                if (samples.Length < channels)
                {
                    left = right = 0;
                    return;
                }
            }
            left = samples[next];
            right = channels > 1 ? samples[next + 1] : left;
            next += channels;
        }
    }
}
