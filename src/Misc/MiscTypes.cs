/*
 * Enumerations for delay, level and threshold display units, language and connection methods.
 */
namespace GARDENIA.Misc
{
    public enum ChannelDelayUnit
    {
        InMilliseconds,
        InMeter,
    }

    [System.Flags]
    public enum ConnectionMethod : uint
    {
        None = 0,
        USB = 1,
        RS232 = 2,
        UDP = 4,
        TCP = 8,
        /// <summary>
        /// Default is RS232 (2); All ORs every transport bit into 15, and None is 0, the empty set.
        /// </summary>
        Default = RS232,
        All = USB | RS232 | UDP | TCP,
    }

    public enum LanguageCode
    {
        zh_CN,
        en_US,
    }

    public enum MixerLevelUnit
    {
        IndB,
        InPercentage,
    }

    public enum ThresholdUnit
    {
        IndB,
        InV,
    }
}
