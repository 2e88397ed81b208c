/*
 * Holds one snapshot of device meter readings in fixed-size arrays: five limiter values, eight
 * output levels, two music inputs, two microphone inputs, one microphone compressor value and four
 * reserved values. The named properties map channels to array slots. For example, main output left
 * and right are output slots 0 and 1, and their shared limiter is limiter slot 0.
 */
namespace GARDENIA.Common
{
    public class DeviceStatus
    {
        public const int DeviceStatusOutputLimiterChannels = 5;
        public const int DeviceStatusOutputChannels = 8;
        public const int DeviceStatuMusicInputChannels = 2;
        public const int DeviceStatuMicInputChannels = 2;
        public const int DeviceStatusReservedDataLength = 4;

        public double[] ouputLimiter = new double[DeviceStatusOutputLimiterChannels];

        public double[] outputLevel = new double[DeviceStatusOutputChannels];
        public double[] musicInputLevel = new double[DeviceStatuMusicInputChannels];
        public double[] micInputLevel = new double[DeviceStatuMicInputChannels];
        public double micCompressor;
        public double[] reserved = new double[DeviceStatusReservedDataLength];

        public double musicInputLeft { get { return musicInputLevel[0]; } }
        public double musicInputRight { get { return musicInputLevel[1]; } }
        public double micInputA { get { return micInputLevel[0]; } }
        public double micInputB { get { return micInputLevel[1]; } }

        public double mainOutputLeft { get { return outputLevel[0]; } }
        public double mainOutputRight { get { return outputLevel[1]; } }
        public double mainOutputLimiter { get { return ouputLimiter[0]; } }
        public double aux1Output { get { return outputLevel[2]; } }
        public double aux1OutputLimiter { get { return ouputLimiter[1]; } }
        public double aux2Output { get { return outputLevel[3]; } }
        public double aux2OutputLimiter { get { return ouputLimiter[2]; } }
        /// <summary>
        /// Surround uses output slots 4 and 5 and limiter slot 3; no named accessor here reads
        /// outputLevel slots 6 and 7 or limiter slot 4.
        /// </summary>
        public double surOutputLeft { get { return outputLevel[4]; } }
        public double surOutputRight { get { return outputLevel[5]; } }
        public double surOutputLimiter { get { return ouputLimiter[3]; } }
    }
}
