/*
 * Holds the analyser's mode, sample-rate choice and FFT-size choice as enum values, converting the
 * latter two to numbers through AudioRTAParam each time they are read. Update sets all three at
 * once, and CopyFrom takes all three from another context, which must not be null.
 */
namespace GARDENIA.RTA.Core
{
    public class RTAContext
    {
        private RTAMode _rtaMode;
        private RTASampleRate _rtaSampleRate;
        private FFTSize _rtaFftSize;

        public RTAMode rtaMode { get { return _rtaMode; } }
        public RTASampleRate rtaSampleRate { get { return _rtaSampleRate; } }
        public FFTSize rtaFftSize { get { return _rtaFftSize; } }

        public int sampleRate { get { return AudioRTAParam.GetSampleRate(_rtaSampleRate); } }
        public int fftSize { get { return AudioRTAParam.GetFftSize(_rtaFftSize); } }

        public void Update(RTAMode mode, RTASampleRate sr, FFTSize size)
        {
            _rtaMode = mode;
            _rtaSampleRate = sr;
            _rtaFftSize = size;
        }

        public void CopyFrom(RTAContext context)
        {
            _rtaMode = context._rtaMode;
            _rtaSampleRate = context._rtaSampleRate;
            _rtaFftSize = context._rtaFftSize;
        }
    }
}
