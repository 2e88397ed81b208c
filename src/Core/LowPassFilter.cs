/*
 * A crossover low-pass filter that only sets XPFilterType.LowPass and hands its converters to
 * XPFilterBase, where the Q converter may be null.
 */
namespace GARDENIA.Core
{
    /**
     * 低通滤波器对象
     */
    public class LowPassFilter : XPFilterBase
    {
        public LowPassFilter(XPFilterFreqConverter freqConverter_,
            XPFilterTypeConverter typeConverter_,
            XPFilterQConverter qConverter_ = null)
            : base(XPFilterType.LowPass,
            freqConverter_,
            typeConverter_,
            qConverter_)
        {
        }
    }
}
