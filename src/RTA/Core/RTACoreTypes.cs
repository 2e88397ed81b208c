/*
 * Enumerations configuring the real-time analyzer: channels, sample format and rate, FFT size,
 * display maps and scales, test signals, reference trace groups and window functions.
 */
namespace GARDENIA.RTA.Core
{
    public enum AudioChannel
    {
        LeftCh,
        RightCh,
    }

    /// <summary>
    /// Lists 16-bit before 24-bit, as RTASampleBitDepth does, so the two enums' values line up.
    /// </summary>
    public enum BitsPerSample
    {
        BitsPerSample_16Bit,
        BitsPerSample_24Bit,
    }

    /// <summary>
    /// Sizes run largest first, so fftSize32k is 0, the default; FPPO comes after the three sizes.
    /// </summary>
    public enum FFTSize
    {
        fftSize32k,
        fftSize16k,
        fftSize8k,
        FPPO,
    }

    public enum FreqRespMap
    {
        AmpRespAndPhaseResp,
        AmpResp,
        PhaseResp,
    }

    public enum InputSignal
    {
        Normal,
        Sweep,
    }

    public enum OutputSignalType
    {
        PinkNoise,
        PinkSweep,
        Sine,
        DualSine,
    }

    public enum RTAMode
    {
        Spectrum,
        Transfer,
    }

    public enum RTASampleBitDepth
    {
        bd16Bit,
        bd24Bit,
    }

    public enum RTASampleRate
    {
        sr48k,
        sr96k,
        sr192k,
    }

    /// <summary>
    /// Five groups, A to E, numbered 0 to 4.
    /// </summary>
    public enum RefTraceGroupNum
    {
        GroupA,
        GroupB,
        GroupC,
        GroupD,
        GroupE,
    }

    public enum SpectrumMap
    {
        DoubleCh,
        LeftCh,
        RightCh,
    }

    public enum SpectrumScale
    {
        Log,
        Octave,
        Octave3,
        Octave6,
        Octave12,
        Octave24,
    }

    public enum WindowFunction
    {
        HannWindow,
        HammingWindow,
        RectangleWindow,
        GaussianWindow,
        BlackmanWindow,
        BlackmanHarrisWindow,
        FlatTopWindow,
    }
}
