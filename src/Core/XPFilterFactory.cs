/*
 * Static factory methods that build crossover filters by pairing a frequency converter with a type
 * converter and, for some, a Q converter, each taken from the matching converter factory.
 * High-pass methods take an upper frequency limit and low-pass methods a lower one, each
 * optionally with an initial frequency. Only the two classical crossover methods and
 * CreateAdjustableQLowPassFilter attach a Q converter. The rest pass none, so their qIndex and
 * qMaxIndex read 0.
 */
namespace GARDENIA.Core
{
    public class XPFilterFactory
    {
        #region high pass filters
        /// <summary>
        /// The type cannot change, and is Butterworth12dB unless another is given, so it is never
        /// stepped or copied into this filter.
        /// </summary>
        public static HighPassFilter CreateImmutableTypeHighPassFilter(double freqUpperLimit, FilterType immutableType = FilterType.Butterworth12dB)
        {
            return new HighPassFilter(XPFilterFreqConverterFactory.CreateHighPassFilterFreqConverter(freqUpperLimit),
                XPFilterTypeConverterFactory.CreateImmutableFilterTypeConverter(immutableType));
        }

        /// <summary>
        /// Same as above, with an initial cutoff passed to the frequency converter.
        /// </summary>
        public static HighPassFilter CreateImmutableTypeHighPassFilter(double freqUpperLimit, double freqInit, FilterType immutableType = FilterType.Butterworth12dB)
        {
            return new HighPassFilter(XPFilterFreqConverterFactory.CreateHighPassFilterFreqConverter(freqUpperLimit, freqInit),
                XPFilterTypeConverterFactory.CreateImmutableFilterTypeConverter(immutableType));
        }

        /// <summary>
        /// The type is selectable among the choices of the second-order type converter, and there
        /// is no Q converter.
        /// </summary>
        public static HighPassFilter Create2ndOrderHighPassFilter(double freqUpperLimit)
        {
            return new HighPassFilter(XPFilterFreqConverterFactory.CreateHighPassFilterFreqConverter(freqUpperLimit),
                XPFilterTypeConverterFactory.Create2ndOrderFilterTypeConverter());
        }

        /// <summary>
        /// Uses the default frequency range with the classical type set and a default Q converter,
        /// so Q can be adjusted when a user type is selected and that converter is mutable.
        /// </summary>
        public static HighPassFilter CreateClassicalXoverHighPassFilter()
        {
            return new HighPassFilter(XPFilterFreqConverterFactory.CreateHighPassFilterFreqConverter(),
                XPFilterTypeConverterFactory.CreateClassicalFilterTypeConverter(),
                XPFilterQConverterFactory.CreateDefaultFilterQConverter());
        }

        /// <summary>
        /// Professional type set without a Q converter.
        /// </summary>
        public static HighPassFilter CreateProfessinalXoverHighPassFilter()
        {
            return new HighPassFilter(XPFilterFreqConverterFactory.CreateHighPassFilterFreqConverter(),
                XPFilterTypeConverterFactory.CreateProfessionalFilterTypeConverter());
        }
        #endregion

        #region low pass filters
        /// <summary>
        /// Unlike the high-pass counterpart, the unchangeable type must be given here.
        /// </summary>
        public static LowPassFilter CreateImmutableTypeLowPassFilter(double freqLowerLimit, FilterType immutableType)
        {
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(freqLowerLimit),
                XPFilterTypeConverterFactory.CreateImmutableFilterTypeConverter(immutableType));
        }

        public static LowPassFilter CreateImmutableTypeLowPassFilter(double freqLowerLimit, double freqInit, FilterType immutableType = FilterType.Butterworth12dB)
        {
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(freqLowerLimit, freqInit),
                XPFilterTypeConverterFactory.CreateImmutableFilterTypeConverter(immutableType));
        }

        public static LowPassFilter Create2ndOrderLowPassFilter(double freqLowerLimit, double freqInit)
        {
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(freqLowerLimit, freqInit),
                XPFilterTypeConverterFactory.Create2ndOrderFilterTypeConverter());
        }

        public static LowPassFilter Create4thOrderLowPassFilter(double freqLowerLimit)
        {
            // The initial cutoff is DataUtils.maxFilterFreq; the type comes from the fourth-order
            // type converter.
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(freqLowerLimit, DataUtils.maxFilterFreq),
                XPFilterTypeConverterFactory.Create4thOrderFilterTypeConverter());
        }

        public static LowPassFilter Create8thOrderLowPassFilter(double freqLowerLimit)
        {
            // Same initial cutoff as the fourth-order filter, but with the professional type set.
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(freqLowerLimit, DataUtils.maxFilterFreq),
                XPFilterTypeConverterFactory.CreateProfessionalFilterTypeConverter());
        }

        public static LowPassFilter CreateClassicalXoverLowPassFilter()
        {
            // Low-pass twin of CreateClassicalXoverHighPassFilter.
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(),
                XPFilterTypeConverterFactory.CreateClassicalFilterTypeConverter(),
                XPFilterQConverterFactory.CreateDefaultFilterQConverter());
        }

        public static LowPassFilter CreateProfessinalXoverLowPassFilter()
        {
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(),
                XPFilterTypeConverterFactory.CreateProfessionalFilterTypeConverter());
        }

         public static LowPassFilter CreateAdjustableQLowPassFilter(double freqLowerLimit, double qLowerLimit, double qUpperLimit)
        {
            // The type is always User12dB, so whether Q can change depends only on the Q converter
            // built from the given limits.
            return new LowPassFilter(XPFilterFreqConverterFactory.CreateLowPassFilterFreqConverter(freqLowerLimit),
                XPFilterTypeConverterFactory.CreateImmutableFilterTypeConverter(FilterType.User12dB),
                XPFilterQConverterFactory.CreateFilterQConverter(qLowerLimit, qUpperLimit, qUpperLimit));
        }
         #endregion
    }
}
