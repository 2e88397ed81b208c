using System;

namespace GARDENIA.RTA.Core
{
    public class CaptureFormat
    {
        public int sampleRate;
        public short bitsPerSample;

        public CaptureFormat(int sr, short bits)
        {
            sampleRate = sr;
            bitsPerSample = bits;
        }
    }

    /// <summary>
    /// Right-channel delay, kept both in ms (delayTime) and in samples at the current rate
    /// (delayOffset); setting either updates the other.
    /// </summary>
    public class Delay
    {
        private int sr = 48000;
        private int _delayOffset;

        public float delayTime { get; private set; }

        public int delayOffset
        {
            get { return _delayOffset; }
            set
            {
                _delayOffset = value;
                delayTime = value * 1000f / sr;
            }
        }

        public void UpdateSr(int sampleRate)
        {
            sr = sampleRate;
            Init(sampleRate, delayTime);
        }

        public void Init(int sampleRate, float ms)
        {
            sr = sampleRate;
            delayTime = ms;
            _delayOffset = (int)Math.Round(ms * sampleRate / 1000.0);
        }
    }

    /// <summary>
    /// Peak level of each channel in dBFS, with the floor of the configured bit depth.
    /// </summary>
    public class SteroLevel
    {
        public double leftCh;
        public double rightCh;

        public SteroLevel()
        {
            Reset();
        }

        public void UpdateLevel(double[] left, double[] right)
        {
            bool is24Bit = AudioAnalysis.rtaParam.sampleBitDepth == 24;
            leftCh = is24Bit ? SignalLevel.CalcdBFS24Bit(left) : SignalLevel.CalcdBFS16Bit(left);
            rightCh = is24Bit ? SignalLevel.CalcdBFS24Bit(right) : SignalLevel.CalcdBFS16Bit(right);
        }

        public void Reset()
        {
            leftCh = rightCh = AudioAnalysis.rtaParam.sampleBitDepth == 24 ? SignalLevel.MinLevel_24Bit : SignalLevel.MinLevel_16Bit;
        }
    }

    /// <summary>
    /// Band levels in dB of the two channels.
    /// </summary>
    public class StereoOctaveLevel
    {
        public double[] left;
        public double[] right;
    }

    /// <summary>
    /// The cursor cross on the graph: shown or not, and its panel position.
    /// </summary>
    public class showCross
    {
        public const int crossLength = 8;

        public bool _isShow;
        public int _x;
        public int _y;

        public void Update(bool isShow, int x, int y)
        {
            _isShow = isShow;
            _x = x;
            _y = y;
        }
    }
}
