/*
 * Holds the analyser's settings, and derives from them the values the rest of the analyser uses.
 * The rta getters and fftSize pick between the spectrum (sp) and transfer (tf) settings according
 * to rtaMode. The sampleRate, sampleBitDepth, tfMagOffsetIndex and enum Index properties convert
 * plain numbers to and from the stored fields, and refuse or clamp values they cannot represent.
 * CreateSignalGenerator turns the output signal type and its level and frequency objects into a
 * generator, reading them only at the moment of the call.
 */
using System;

namespace GARDENIA.RTA.Core
{
    /// <summary>
    /// The analyser settings (saved by Config). Each enum setting also has an Index form holding
    /// its numeric value; an index that names no member is ignored.
    /// </summary>
    public class AudioRTAParam
    {
        /// <summary>
        /// The amplitude offset index counts 1 dB steps from -18 dB, the bottom of the transfer
        /// chart, so index 18 is 0 dB and index 36 is +18 dB.
        /// </summary>
        public const short MagOffsetLowerLimit = -18;
        public const short MaxMagOffsetIndex = 36;

        /// <summary>
        /// Spectrum selects the sp settings in the rta getters; any other mode selects the tf
        /// settings.
        /// </summary>
        public RTAMode rtaMode;
        public string inputDeviceDescription = String.Empty;
        public string outputDeviceDescription = String.Empty;
        public RTASampleRate sr = RTASampleRate.sr48k;
        /// <summary>
        /// The field starts at 16, and only the sampleBitDepth setter limits it to 16 or 24.
        /// </summary>
        private short _sampleBitDepth = 16;
        public FFTSize spFftSize;
        public FFTSize tfFftSize;
        public WindowFunction spWindow;
        public WindowFunction tfWindow;
        public Averager.AverageMode spAverageMode;
        public Averager.AverageMode tfAverageMode;
        public SpectrumScale spScale;
        public SpectrumMap spMap;
        public Smoother.SmoothPoint tfSmooth;
        /// <summary>
        /// Held in dB, so tfMagOffsetIndex can round a fractional value when reading it.
        /// </summary>
        public float tfMagOffset;
        public FreqRespMap freqRespMap;
        /// <summary>
        /// Right-channel delay in ms.
        /// </summary>
        public float delay;
        public InputSignal inputSignal;
        public OutputSignalType outputSignalType;

        /// <summary>
        /// Each signal type has its own level and frequency objects, so switching outputSignalType
        /// keeps the settings of the others.
        /// </summary>
        public OutputSignalLevel pinkNoiseLevel = new OutputSignalLevel();
        public OutputSignalLevel pinkSweepLevel = new OutputSignalLevel();
        public OutputSignalLevel sineLevel = new OutputSignalLevel();
        public OutputSignalLevel dualSine1Level = new OutputSignalLevel();
        public OutputSignalLevel dualSine2Level = new OutputSignalLevel();
        public OutputSineSignalFreq sineFreq = new OutputSineSignalFreq();
        public OutputSineSignalFreq dualSine1Freq = new OutputSineSignalFreq();
        public OutputSineSignalFreq dualSine2Freq = new OutputSineSignalFreq();

        /// <summary>
        /// Any member other than sr96k and sr192k, including sr48k, gives 48000.
        /// </summary>
        public static int GetSampleRate(RTASampleRate rate)
        {
            switch (rate)
            {
                case RTASampleRate.sr96k:
                    return 96000;
                case RTASampleRate.sr192k:
                    return 192000;
                default:
                    return 48000;
            }
        }

        /// <summary>
        /// FPPO works on 32K frames.
        /// </summary>
        public static int GetFftSize(FFTSize size)
        {
            // Any member other than the 16K and 8K sizes gives 32768.
            switch (size)
            {
                case FFTSize.fftSize16k:
                    return 16384;
                case FFTSize.fftSize8k:
                    return 8192;
                default:
                    return 32768;
            }
        }

        /// <summary>
        /// Rates other than 48, 96 and 192 kHz are ignored.
        /// </summary>
        public int sampleRate
        {
            get { return GetSampleRate(sr); }
            set
            {
                // A value that matches no member, such as 44100, leaves sr unchanged.
                foreach (RTASampleRate r in Enum.GetValues(typeof(RTASampleRate)))
                {
                    if (GetSampleRate(r) == value)
                    {
                        sr = r;
                    }
                }
            }
        }

        /// <summary>
        /// 16 or 24; any other depth is taken as 16.
        /// </summary>
        public short sampleBitDepth
        {
            get { return _sampleBitDepth; }
            set { _sampleBitDepth = value == 24 ? (short)24 : (short)16; }
        }

        public FFTSize rtaFftSize
        {
            get { return rtaMode == RTAMode.Spectrum ? spFftSize : tfFftSize; }
        }

        public int fftSize
        {
            // For example, Spectrum mode with spFftSize at fftSize8k gives 8192.
            get { return GetFftSize(rtaFftSize); }
        }

        public WindowFunction rtaWindow
        {
            get { return rtaMode == RTAMode.Spectrum ? spWindow : tfWindow; }
        }

        public int rtaModeIndex { get { return (int)rtaMode; } set { rtaMode = ToEnum(value, rtaMode); } }
        public int spFftSizeIndex { get { return (int)spFftSize; } set { spFftSize = ToEnum(value, spFftSize); } }
        public int tfFftSizeIndex { get { return (int)tfFftSize; } set { tfFftSize = ToEnum(value, tfFftSize); } }
        public int spWindowIndex { get { return (int)spWindow; } set { spWindow = ToEnum(value, spWindow); } }
        public int tfWindowIndex { get { return (int)tfWindow; } set { tfWindow = ToEnum(value, tfWindow); } }
        public int spAverageModeIndex { get { return (int)spAverageMode; } set { spAverageMode = ToEnum(value, spAverageMode); } }
        public int tfAverageModeIndex { get { return (int)tfAverageMode; } set { tfAverageMode = ToEnum(value, tfAverageMode); } }
        public int spScaleIndex { get { return (int)spScale; } set { spScale = ToEnum(value, spScale); } }
        public int spMapIndex { get { return (int)spMap; } set { spMap = ToEnum(value, spMap); } }
        public int tfSmoothIndex { get { return (int)tfSmooth; } set { tfSmooth = ToEnum(value, tfSmooth); } }
        public int freqRespMapIndex { get { return (int)freqRespMap; } set { freqRespMap = ToEnum(value, freqRespMap); } }
        public int outputSignalTypeIndex { get { return (int)outputSignalType; } set { outputSignalType = ToEnum(value, outputSignalType); } }

        public short tfMagOffsetIndex
        {
            // Adds 18 to the dB offset and rounds: +2.4 dB gives round(20.4) = 20, and -18 dB
            // gives 0.
            get { return (short)Math.Round(tfMagOffset - MagOffsetLowerLimit); }
            // Clamps to 0..36 before subtracting 18: 40 becomes 36, which is +18 dB, and -5
            // becomes 0, which is -18 dB.
            set { tfMagOffset = Math.Min(Math.Max(value, (short)0), MaxMagOffsetIndex) + MagOffsetLowerLimit; }
        }

        private static T ToEnum<T>(int index, T current)
        {
            // IsDefined is checked first because Enum.ToObject accepts any number and would
            // produce a value outside the members.
            return Enum.IsDefined(typeof(T), index) ? (T)Enum.ToObject(typeof(T), index) : current;
        }

        /// <summary>
        /// The pink sweep repeats every FFT frame of the current mode.
        /// </summary>
        public SignalGenerator CreateSignalGenerator()
        {
            // Any type not listed, including pink noise itself, gets the pink noise generator.
            switch (outputSignalType)
            {
                case OutputSignalType.PinkSweep:
                    // The generator receives the FFTSize member of the current mode, not a sample
                    // count, so the sweep length is fixed when the generator is created.
                    return new PinkSweepGenerator(rtaFftSize, pinkSweepLevel.level);
                case OutputSignalType.Sine:
                    // The sample rate is read once here, so a later change to sr does not reach a
                    // generator that already exists.
                    return new SineGenerator(sampleRate, sineLevel.level, sineFreq.freq);
                case OutputSignalType.DualSine:
                    return new DualSineGenerator(sampleRate, dualSine1Level.level, dualSine1Freq.freq, dualSine2Level.level, dualSine2Freq.freq);
                default:
                    return new PinkNoiseGenerator(pinkNoiseLevel.level);
            }
        }
    }
}
