namespace GARDENIA.Common
{
    /// <summary>
    /// Limiter readings of the four output channels, by channel index 0-3.
    /// </summary>
    public class QuadChannelLimiterStatus
    {
        private readonly LimiterStatus[] status = { new LimiterStatus(), new LimiterStatus(), new LimiterStatus(), new LimiterStatus() };

        public LimiterStatus this[int index]
        {
            get { return status[index]; }
        }
    }
}
