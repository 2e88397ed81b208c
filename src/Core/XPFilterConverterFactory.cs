/*
 * Maps the filter frequency, Q factor and filter type onto bounded index ranges that can be
 * stepped, set directly and reset. The shared base class keeps a zero-based offset in an MShort
 * whose maximum is the span between a lower and an upper absolute limit. It converts between that
 * offset and the absolute index callers see. Each subclass exposes that MShort under its own name
 * and renames the limit properties. The factory classes build converters with preset limits and
 * defaults, turning frequencies and Q values into indices through DataUtils.
 */
using System;
using System.Collections.Generic;

namespace GARDENIA.Core
{
    /// <summary>
    /// Holds a window from the lower to the upper limit of a larger index scale. The MShort stores
    /// only the position inside that window, so its value runs from 0 to upper minus lower.
    /// </summary>
    public abstract class XPFilterConverterBase
    {
        public readonly short paramMaxIndex;
        public readonly short paramLowerLimitIndex;
        public readonly short paramUpperLimitIndex;
        public readonly short paramInitIndex;

        public readonly MShort param;

        public XPFilterConverterBase(short paramMaxIndex, short paramLowerLimitIndex_, short paramUpperLimitIndex_, short paramInitIndex_)
        {
            this.paramLowerLimitIndex = paramLowerLimitIndex_;
            this.paramUpperLimitIndex = paramUpperLimitIndex_;
            this.paramInitIndex = paramInitIndex_;

            // Offsets are relative to the lower limit. With lower 1, upper 5 and init 3, the
            // MShort gets max 4 and starting value 2.
            this.param = new MShort((short)(paramUpperLimitIndex - paramLowerLimitIndex), (short)(paramInitIndex - paramLowerLimitIndex));
        }

        /// <summary>
        /// This is the offset inside the window, not the absolute index, and writes go straight to
        /// the MShort.
        /// </summary>
        public short index
        {
            get
            {
                return param.v;
            }
            set
            {
                param.v = value;
            }
        }

        public short max
        {
            get
            {
                return param.max;
            }
        }

        public short paramIndex
        {
            get
            {
                // Adds the lower limit back to turn the offset into an absolute index, then passes
                // it through Utils.ConstrainMax with the upper limit. Offset 2 with lower 1 reads
                // as 3.
                return Utils.ConstrainMax((short)(param.v + paramLowerLimitIndex), paramUpperLimitIndex);
            }
            set
            {
                // The incoming absolute index goes through Utils.ConstrainValue with both limits
                // before the lower limit is subtracted. Setting 3 with lower 1 stores offset 2.
                int realVal = Utils.ConstrainValue(value, paramLowerLimitIndex, paramUpperLimitIndex);

                param.v = (short)(realVal - paramLowerLimitIndex);
            }
        }

        /// <summary>
        /// True when the window holds a single index, which makes Increase and Decrease do nothing.
        /// </summary>
        public bool isImmutable
        {
            get
            {
                return paramLowerLimitIndex == paramUpperLimitIndex;
            }
        }


        /// <summary>
        /// Returns to the initial index given at construction, expressed again as an offset from
        /// the lower limit.
        /// </summary>
        public void Reset()
        {
            param.v = (short)(paramInitIndex - paramLowerLimitIndex);
        }

        /// <summary>
        /// Steps the offset up by one. At the top it stays put unless circular is set, in which
        /// case it wraps to 0. With max 4, 3 goes to 4, and 4 goes to 0 only when circular.
        /// </summary>
        public void Increase(bool circular = false)
        {
            if (isImmutable) return;
            if (param.v < param.max) param.v += 1;
            else
            {
                if (circular) param.v = 0;
            }
        }

        /// <summary>
        /// Mirrors Increase: steps down by one and, when circular, wraps from 0 to the window's
        /// max.
        /// </summary>
        public void Decrease(bool circular = false)
        {
            if (isImmutable) return;
            if (param.v > 0) param.v -= 1;

            else
            {
                if (circular) param.v = param.max;
            }
        }


    }
    ///////////////////////FREQ CONVERTER/////////////////////////////////////
    public class XPFilterFreqConverter : XPFilterConverterBase
    {
        /// <summary>
        /// Set from param at construction, exposing it under a frequency name.
        /// </summary>
        public readonly MShort freq;

        /// <summary>
        /// Frequency indices live on a scale ending at DataUtils.maxFilterFreqIndex. The three
        /// arguments choose the lower limit, the upper limit and the initial absolute index on that
        /// scale.
        /// </summary>
        public XPFilterFreqConverter(short freqLowerLimitIndex_, short freqUpperLimitIndex_, short freqInitIndex_) : base((short)(DataUtils.maxFilterFreqIndex), freqLowerLimitIndex_, freqUpperLimitIndex_, freqInitIndex_)
        {
            this.freq = param;
        }

        /// <summary>
        /// Absolute frequency index, read and written through paramIndex with the same limit
        /// handling.
        /// </summary>
        public short filterFreqIndex
        {
            get
            {
                return paramIndex;
            }
            set
            {
                paramIndex = value;
            }
        }

        public short freqLowerLimitIndex
        {
            get
            {
                return paramLowerLimitIndex;
            }
        }
        public short freqUpperLimitIndex
        {
            get
            {
                return paramUpperLimitIndex;
            }
        }
    }
    /// <summary>
    /// High-pass builders fix the lower limit at index 0 and start there. Low-pass builders fix the
    /// upper limit at DataUtils.maxFilterFreqIndex and start at it unless an initial frequency is
    /// given.
    /// </summary>
    public class XPFilterFreqConverterFactory
    {
        /// <summary>
        /// Without arguments, the high-pass range stops one below the top index and spans 0 to
        /// maxFilterFreqIndex - 1.
        /// </summary>
        public static XPFilterFreqConverter CreateHighPassFilterFreqConverter()
        {
            return new XPFilterFreqConverter(0, (short)(DataUtils.maxFilterFreqIndex - 1), 0);
        }

        /// <summary>
        /// The upper limit comes from DataUtils.Freq2FilterIndex applied to the given frequency,
        /// and the start stays at index 0.
        /// </summary>
        public static XPFilterFreqConverter CreateHighPassFilterFreqConverter(double freqUpperLimit)
        {
            return new XPFilterFreqConverter(0, DataUtils.Freq2FilterIndex(freqUpperLimit), 0);
        }
        public static XPFilterFreqConverter CreateHighPassFilterFreqConverter(double freqUpperLimit, double freqInit)
        {
            return new XPFilterFreqConverter(0, DataUtils.Freq2FilterIndex(freqUpperLimit), DataUtils.Freq2FilterIndex(freqInit));
        }

        /// <summary>
        /// The default low-pass range begins at index 1, leaving index 0 out, and starts at the top
        /// index.
        /// </summary>
        public static XPFilterFreqConverter CreateLowPassFilterFreqConverter()
        {
            return new XPFilterFreqConverter(1, DataUtils.maxFilterFreqIndex, DataUtils.maxFilterFreqIndex);
        }

        public static XPFilterFreqConverter CreateLowPassFilterFreqConverter(double freqLowerLimit)
        {
            return new XPFilterFreqConverter(DataUtils.Freq2FilterIndex(freqLowerLimit), DataUtils.maxFilterFreqIndex, DataUtils.maxFilterFreqIndex);
        }
        /// <summary>
        /// Both the lower limit and the starting point are converted from frequencies, while the
        /// upper limit stays at the top index.
        /// </summary>
        public static XPFilterFreqConverter CreateLowPassFilterFreqConverter(double freqLowerLimit, double freqInit)
        {
            return new XPFilterFreqConverter(DataUtils.Freq2FilterIndex(freqLowerLimit), DataUtils.maxFilterFreqIndex, DataUtils.Freq2FilterIndex(freqInit));
        }
    }
    ///////////////////////Q FACTOR CONVERTER/////////////////////////////////
    public class XPFilterQConverter : XPFilterConverterBase
    {

        /// <summary>
        /// Set from param at construction, exposing it under a Q-factor name.
        /// </summary>
        public readonly MShort qFactor;


        public XPFilterQConverter(short qFactorLowerLimitIndex_, short qFactorUpperLimitIndex_, short qFactorInitIndex_) : base((short)(DataUtils.maxFilterQIndex), qFactorLowerLimitIndex_, qFactorUpperLimitIndex_, qFactorInitIndex_)
        {
            this.qFactor = param;
        }

        public short filterQFactorIndex
        {
            get
            {
                return paramIndex;
            }
            set
            {
                paramIndex = value;
            }
        }

        public short qFactorLowerLimitIndex
        {
            get
            {
                return paramLowerLimitIndex;
            }
        }
        public short qFactorUpperLimitIndex
        {
            get
            {
                return paramUpperLimitIndex;
            }
        }
    }
    public class XPFilterQConverterFactory
    {
        /// <summary>
        /// Initial absolute Q index for the default converter. That converter spans 0 to
        /// DataUtils.maxFilterQIndex, so its offset also starts at 10.
        /// </summary>
        public const short DefFilterQIndex = 10;

        public static XPFilterQConverter CreateDefaultFilterQConverter()
        {
            return new XPFilterQConverter(0, DataUtils.maxFilterQIndex, DefFilterQIndex);
        }

        /// <summary>
        /// Each Q value is converted to an index with DataUtils.FilterQ2FilterIndex. The window
        /// then runs from the lower to the upper index, with the default index as the starting
        /// point.
        /// </summary>
        public static XPFilterQConverter CreateFilterQConverter(double qLowerLimit, double qUpperLimit, double qDefault)
        {
            short qLowerLimitIndex = DataUtils.FilterQ2FilterIndex(qLowerLimit);
            short qUpperLimitIndex = DataUtils.FilterQ2FilterIndex(qUpperLimit);
            short qDefaultIndex = DataUtils.FilterQ2FilterIndex(qDefault);

            return new XPFilterQConverter(qLowerLimitIndex, qUpperLimitIndex, qDefaultIndex);

        }
    }
    ///////////////////////FILTER TYPE CONVERTER/////////////////////////////////
    public class XPFilterTypeConverter : XPFilterConverterBase
    {
        public readonly MShort type;
        /// <summary>
        /// Maps positions in the offered type list to FilterType values, and filterType looks up
        /// the current absolute index here.
        /// </summary>
        public readonly Dictionary<int, FilterType> indexMapToType = new Dictionary<int, FilterType>();

        /// <summary>
        /// Number of FilterType names minus one, passed to the base as the scale's maximum.
        /// </summary>
        private static readonly short typeMaxIndex = (short)(Enum.GetNames(typeof(FilterType)).Length - 1);


        /// <summary>
        /// Single-type converter. Lower, upper and initial index are all 0, so isImmutable is true
        /// and Increase and Decrease leave it unchanged. Entry 0 of the map holds immutableType.
        /// </summary>
        public XPFilterTypeConverter(FilterType immutableType) : base(typeMaxIndex, 0, 0, 0)
        {
            type = param;
            indexMapToType[0] = immutableType;
        }

        /// <summary>
        /// The window runs from 0 to the list length minus 1. The initial position is passed
        /// through Utils.ConstrainMax with the last position.
        /// </summary>
        public XPFilterTypeConverter(FilterType[] allFilterTypeList, short initIndex_) : base(typeMaxIndex, 0, (short)(allFilterTypeList.Length -1), Utils.ConstrainMax(initIndex_, (short)(allFilterTypeList.Length -1)))
        {
            type = param;

            for (int i = 0; i < allFilterTypeList.Length; ++i)
            {
                indexMapToType[i] = allFilterTypeList[i];
            }
        }

        public FilterType filterType
        {
            get
            {
                // The current absolute index is the lookup key, so it must be a position filled in
                // indexMapToType.
                return indexMapToType[paramIndex];
            }
        }
        public short filterTypeIndex
        {
            get
            {
                return paramIndex;
            }
            set
            {
                paramIndex = value;
            }
        }

        public short typeLowerLimitIndex
        {
            get
            {
                return paramLowerLimitIndex;
            }
        }
        public short typeUpperLimitIndex
        {
            get
            {
                return paramUpperLimitIndex;
            }
        }
    }
    /// <summary>
    /// Builds type converters either for one fixed type or from an ordered list of selectable types
    /// with a starting type.
    /// </summary>
    public class XPFilterTypeConverterFactory
    {
        /// ////////////////////Immutable/////////////////////
        public static XPFilterTypeConverter CreateImmutableFilterTypeConverter(FilterType immutableType)
        {
            return new XPFilterTypeConverter(immutableType);
        }

        /// <summary>
        /// Starting position 2 selects Butterworth12dB in this four-entry list, whose first entry
        /// is the enum's default value.
        /// </summary>
        public static XPFilterTypeConverter Create2ndOrderFilterTypeConverter()
        {
            FilterType[] allFilterTypeList = new FilterType[] {

                default(FilterType),
                FilterType.Bessel12dB,//Order:2
                FilterType.Butterworth12dB,//Order:2
                FilterType.LinkwitzRiley12dB,//Order:2
            };

            return new XPFilterTypeConverter(allFilterTypeList, 2 );
        }

        /// <summary>
        /// The default type's position comes from List.IndexOf, which finds its first occurrence.
        /// That position is passed through Utils.ConstrainMax with the last position.
        /// </summary>
        public static XPFilterTypeConverter CreateFilterTypeConverter(FilterType[] allFilterTypeList, FilterType defaultFilterType)
        {
            List<FilterType> typeList = new List<FilterType>(allFilterTypeList);
            short defaultPosIndex = Utils.ConstrainMax((short)typeList.IndexOf(defaultFilterType), (short)(typeList.Count - 1));

            return new XPFilterTypeConverter(allFilterTypeList, defaultPosIndex);
        }

        /// <summary>
        /// Defaults to the list's first entry, Bessel24dB, at position 0.
        /// </summary>
        public static XPFilterTypeConverter CreateClassicalFilterTypeConverter()
        {
            FilterType[] allFilterTypeList = new FilterType[] {
                FilterType.Bessel24dB,//Order:4
                FilterType.Butterworth24dB,//Order:4
                FilterType.LinkwitzRiley24dB,//Order:4
                FilterType.User12dB,//Order:2
                FilterType.User24dB,//Order:4
            };

            return CreateFilterTypeConverter(allFilterTypeList, allFilterTypeList[0]);
        }

        /// <summary>
        /// Nine entries at positions 0 to 8. LinkwitzRiley24dB sits at position 8, the last one,
        /// and is the starting type.
        /// </summary>
        public static XPFilterTypeConverter Create4thOrderFilterTypeConverter()
        {
            FilterType[] allFilterTypeList = new FilterType[] {

                default(FilterType),
                FilterType.Bessel12dB,//Order:2
                FilterType.Butterworth12dB,//Order:2
                FilterType.LinkwitzRiley12dB,//Order:2
                FilterType.Bessel18dB,//Order:3
                FilterType.Butterworth18dB,//Order:3
                FilterType.Bessel24dB,//Order:4
                FilterType.Butterworth24dB,//Order:4
                FilterType.LinkwitzRiley24dB,//Order:4
      
            };

            return CreateFilterTypeConverter(allFilterTypeList, FilterType.LinkwitzRiley24dB);
        }

        /// <summary>
        /// Fifteen entries at positions 0 to 14. The default LinkwitzRiley24dB is at position 8, so
        /// stepping upward reaches the 36dB and 48dB types.
        /// </summary>
        public static XPFilterTypeConverter CreateProfessionalFilterTypeConverter()
        {
            FilterType[] allFilterTypeList = new FilterType[] {

                default(FilterType),
                FilterType.Bessel12dB,//Order:2
                FilterType.Butterworth12dB,//Order:2
                FilterType.LinkwitzRiley12dB,//Order:2
                FilterType.Bessel18dB,//Order:3
                FilterType.Butterworth18dB,//Order:3
                FilterType.Bessel24dB,//Order:4
                FilterType.Butterworth24dB,//Order:4
                FilterType.LinkwitzRiley24dB,//Order:4
                FilterType.Bessel36dB,//Order:6
                FilterType.Butterworth36dB,//Order:6
                FilterType.LinkwitzRiley36dB,//Order:6
                FilterType.Bessel48dB,//Order:8
                FilterType.Butterworth48dB,//Order:8
                FilterType.LinkwitzRiley48dB,//Order:8
            };

            return CreateFilterTypeConverter(allFilterTypeList, FilterType.LinkwitzRiley24dB);
        }
    }
}
