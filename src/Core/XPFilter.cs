/*
 * Holds one filter's cutoff frequency, type and Q in three converter objects, and keeps optional
 * ShortParam objects in step with them for the UI. BindingParams must come first to attach the
 * params, and it seeds each one's initV from the current converter state. Stepping operations such
 * as FreqIncrease or Change2NextType move a converter and then write the new value into the
 * param's v. The Update...FromParam methods copy param values back into the converters. Reset
 * restores defaults and recomputes the frequency response through DSPHelper; the label property
 * builds the display text.
 */
using System;
using System.Collections.Generic;

namespace GARDENIA.Core
{
    using DSP;

    /// <summary>
    /// The cutoff, type and Q converters are supplied by the caller; only the Q converter may be
    /// null, and every Q-related member checks for that.
    /// </summary>
    public abstract class XPFilterBase : MFilterBase
    {

        #region Fields

        /// <summary>
        /// Q index used by filterQIndex, qUpperLimitIndex and qLowerLimitIndex when there is no Q
        /// converter, so the q property still reads a fixed entry of DataUtils.filterQList.
        /// </summary>
        public static readonly short defSIndex = 10;

        /// <summary>
        /// Short type names for the label; indexing it with a type that is not a key throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FilterType, string> filterTypeMapString = new Dictionary<FilterType, string>
        {
            { FilterType.FirstOrder, "1st-6" },
            { FilterType.Bessel12dB, "BE-12" },
            { FilterType.Butterworth12dB, "BW-12" },
            { FilterType.LinkwitzRiley12dB, "LR-12" },
            { FilterType.Bessel18dB, "BE-18" },
            { FilterType.Butterworth18dB, "BW-18" },
            { FilterType.Bessel24dB, "BE-24" },
            { FilterType.Butterworth24dB, "BW-24" },
            { FilterType.LinkwitzRiley24dB, "LR-24" },
            { FilterType.Bessel36dB, "BE-36" },
            { FilterType.Butterworth36dB, "BW-36" },
            { FilterType.LinkwitzRiley36dB, "LR-36" },
            { FilterType.Bessel48dB, "BE-48" },
            { FilterType.Butterworth48dB, "BW-48" },
            { FilterType.LinkwitzRiley48dB, "LR-48" },
            { FilterType.User12dB, "User-12" },
            { FilterType.User24dB, "User-24" },
            { FilterType.TF_2, "TF-12" },
            { FilterType.Biquad, "BQ-12" },
            { FilterType.Bypass, "Bypass" }
        };

        /**
         * 滤波器类型
         */
        public readonly XPFilterType pFilterType;

        /**
         * 这些参数类对象仅用于帮助UI和XPFilter交互
         */
        public ShortParam freqParam { get; private set; }
        /// <summary>
        /// typeParam and qParam may stay null after binding, and every Init/Update helper then does
        /// nothing.
        /// </summary>
        public ShortParam typeParam { get; private set; }
        public ShortParam qParam { get; private set; }

        /**
         * 截至频率转换对象
         */
        private readonly XPFilterFreqConverter freqConverter;

        /**
         * 滤波器类型转换对象
         */
        private readonly XPFilterTypeConverter typeConverter;

        /**
         * Q因子索引转换对象
         */
        private readonly XPFilterQConverter qConverter;
        #endregion


        #region Properties

        /// <summary>
        /// When true, label shows "Slope: n", built from the type index, instead of the mapped type
        /// name; user types ignore this.
        /// </summary>
        public bool showTypeAsSlope { set; get; }

        #endregion


        #region Constructors and Destructor

        public XPFilterBase(XPFilterType filterType,
            XPFilterFreqConverter freqConverter_,
            XPFilterTypeConverter typeConverter_,
            XPFilterQConverter qConverter_ = null)
        {
            // Fields are only stored here; params are bound later, so no param is touched during
            // construction.
            this.pFilterType = filterType;
            this.freqConverter = freqConverter_;
            this.typeConverter = typeConverter_;
            this.qConverter = qConverter_;
        }

        #endregion

        /// <summary>
        /// Binding replaces all three params at once, so omitting an argument unbinds that param.
        /// The Init calls that follow copy the current indices into initV rather than v.
        /// </summary>
        public void BindingParams(ShortParam freqParam_, ShortParam typeParam_ = null, ShortParam qParam_ = null)
        {
            this.freqParam = freqParam_;
            this.typeParam = typeParam_;
            this.qParam = qParam_;

            InitFreqParam();
            InitTypeParam();
            InitQParam();
        }

        private void InitFreqParam()
        {
            // The Init helpers write initV and the Update helpers write v. Setters named ...Index
            // use Init, while stepping operations and the ...Param setters use Update.
            if (null != this.freqParam)
            {
                this.freqParam.initV = this.freqIndex;
            }
        }

        private void UpdateFreqParam()
        {
            if (null != this.freqParam)
            {
                this.freqParam.v = this.freqIndex;
            }
        }

        private void InitTypeParam()
        {
            if (null != this.typeParam)
            {
                this.typeParam.initV = this.typeIndex;
            }
        }

        private void UpdateTypeParam()
        {
            if (null != this.typeParam)
            {
                this.typeParam.v = this.typeIndex;
            }
        }

        private void InitQParam()
        {
            if (null != this.qParam)
            {
                this.qParam.initV = this.qIndex;
            }
        }

        private void UpdateQParam()
        {
            if (null != this.qParam)
            {
                this.qParam.v = this.qIndex;
            }
        }

        /**
         * 根据参数类对象转换滤波器索引并设置
         */
        public void UpdateFreqIndexFormParam()
        {
            // This is the reverse direction, param to converter; it writes converter.index, not
            // the freq value that freqIndex reads.
            if (null != freqParam)
            {
                this.freqConverter.index = freqParam.v;
            }
        }

        /**
         * 根据参数类对象转换滤波器类型索引并设置
         */
        public void UpdateTypeIndexFromParam()
        {
            if (null != typeParam)
            {
                //Type索引和类型一样
                //滤波器类型的索引和转换出来的类型是一致的
                this.typeConverter.index = typeParam.v;
            }
        }

        /**
         * 根据参数类对象转换Q因子索引并设置
         */
        public void UpdateQIndexFromParam()
        {
            if (null != qParam)
            {
                // Throws if a qParam was bound while the constructor got no Q converter, because
                // qConverter is not checked here.
                this.qConverter.index = qParam.v;
            }
        }

        #region Property Access
        public override bool freqRespIsZero
        {
            get
            {
                // Filter index 0 and DataUtils.maxFilterFreqIndex are both treated as a zero
                // response, and label then shows "Off".
                return this.filterFreqIndex == 0 || this.filterFreqIndex == DataUtils.maxFilterFreqIndex;
            }
        }

        public bool freqCanBeIncreased
        {
            get
            {
                // Compares the actual filter index, not the display index freqIndex, against the
                // converter's upper limit; FreqIncrease uses the same test.
                return filterFreqIndex < freqUpperLimitIndex;
            }
        }

        public bool freqCanBeDecreased
        {
            get
            {
                return filterFreqIndex > freqLowerLimitIndex;
            }
        }

        public bool typeCanChanged
        {
            get
            {
                return !typeConverter.isImmutable;
            }
        }

        public bool qCanBeChanged
        {
            get
            {
                // Q is adjustable only for the two user types, and only if a mutable Q converter
                // exists; every other type reports false even when it has a Q converter.
                if (type == FilterType.User12dB || type == FilterType.User24dB)
                {
                    if (null != qConverter)
                    {
                        if (!qConverter.isImmutable)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public bool qCanBeIncreased
        {
            get
            {
                // qCanBeChanged is checked first, so qConverter is dereferenced only when it is
                // non-null.
                return qCanBeChanged && qConverter.index < qConverter.max;
            }
        }

        public bool qCanBeDecreased
        {
            get
            {
                return qCanBeChanged && qConverter.index > 0;
            }
        }

        /**
         * 获取、设置FreqIndex（会根据频率范围进行转换）
         * 滤波器的截至频率
         * 设置Frequency Index
         */
        public short freqIndex
        {
            // Reads the display index; filterFreqIndex below reads the actual index from the same
            // converter.
            get
            {
                return freqConverter.freq.v;
            }

            set
            {
                // Seeds freqParam.initV, not v, so a bound UI param sees a new initial value
                // rather than a live change.
                freqConverter.freq.v = value;
                InitFreqParam();
            }
        }

        /**
         * 获取FreqIndex的最大值
         */
        public short freqMaxIndex
        {
            get
            {
                return freqConverter.max;
            }
        }

        /**
         * 获取频率上限
         */
        public short freqUpperLimitIndex
        {
            get
            {
                return freqConverter.freqUpperLimitIndex;
            }
        }

        /**
         * 获取频率下限
         */
        public short freqLowerLimitIndex
        {
            get
            {
                return freqConverter.freqLowerLimitIndex;
            }
        }


        /**
         * 获取滤波器频率索引
         * 因为XPFilter可以支持自动调整滤波器频率范围功能，即当对这样的滤波器的频率提升或下降超出一定范围时，
         * 它的频率范围也会随之自动增大或者缩小（注意同EQ4967的可调整频率范围是完全不同的），因此和
         * 频率索引实际上有2个，一个是理论值，一个是实际值，分别称为"频率显示索引"和"滤波器频率索引"
         * 两者的对应关系参见DataUtils类中相关的变量注释
         * 
         * 设置滤波器频率索引
         */
        public short filterFreqIndex
        {
            get
            {
                return freqConverter.filterFreqIndex;
            }
            set
            {
                // Unlike the freqIndex setter, this pushes the result into freqParam.v.
                freqConverter.filterFreqIndex = value;
                UpdateFreqParam();
            }
        }

        /**
         * 获取类型索引
         * 滤波器的类型。参考FilterTypeIndex.xls
         */
        public short typeIndexParam
        {
            // Shares its storage with typeIndex; the only difference is that this setter refreshes
            // typeParam.v while typeIndex refreshes typeParam.initV.
            get
            {
                return this.typeIndex;
            }
            set
            {
                // Writes the type even when the type converter is immutable; only the stepping
                // operations and CopyFrom check immutability.
                this.typeConverter.type.v = value;
                UpdateTypeParam();
            }
        }


        /**
         * 获取类型索引
         */
        public short typeIndex
        {
            get
            {
                return this.typeConverter.type.v;
            }
            set
            {
                this.typeConverter.type.v = value;
                InitTypeParam();
            }
        }

        /**
         * 获取TypeIndex的最大值
         */
        public short typeMaxIndex
        {
            get
            {
                return this.typeConverter.max;
            }
        }

        public FilterType type
        {
            get
            {
                // The enum value comes from the converter; the existing note says the type index
                // and type match one to one.
                return typeConverter.filterType;
            }
        }

        /**
         * 获取品质因子
         * 设置Q因子
         */
        public short qIndexParam
        {
            get
            {
                return this.qIndex;
            }
            set
            {
                // Without a Q converter the assignment is dropped silently, and qIndex then reads
                // back 0.
                if (null != this.qConverter)
                {
                    this.qConverter.qFactor.v = value;
                    UpdateQParam();
                }
            }
        }

        /**
         * 获取品质因子
         * 设置Q因子
         */
        public short qIndex
        {
            get
            {
                if (null != this.qConverter)
                {
                    return this.qConverter.qFactor.v;
                }
                return 0;
            }
            set
            {
                if (null != this.qConverter)
                {
                    this.qConverter.qFactor.v = value;
                    InitQParam();
                }
            }
        }

        /**
         * 获取Q因子索引的最大值
         */
        public short qMaxIndex
        {
            get
            {
                if (null != this.qConverter)
                {
                    return this.qConverter.max;
                }
                return 0;
            }
        }

        public short filterQIndex
        {
            get
            {
                // When a Q converter exists, q reads filterQList at the converter's actual index;
                // otherwise it reads at defSIndex.
                if (null != qConverter)
                {
                    return this.qConverter.filterQFactorIndex;
                }
                return defSIndex;
            }
            set
            {
                if (null != qConverter)
                {
                    this.qConverter.filterQFactorIndex = value;
                }
                // Runs even without a Q converter, and then writes qIndex's fallback of 0 into a
                // bound qParam.v.
                UpdateQParam();
            }
        }

        public short qUpperLimitIndex
        {
            get
            {
                // With no Q converter, the limit is the default filter Q index.
                if (null != qConverter)
                {
                    return qConverter.qFactorUpperLimitIndex;
                }
                return defSIndex;
            }
        }

        public short qLowerLimitIndex
        {
            get
            {
                if (null != qConverter)
                {
                    return qConverter.qFactorLowerLimitIndex;
                }
                return defSIndex;
            }
        }

        /**
         * 获取截至频率
         */
        public double freq
        {
            get
            {
                // Looks up the actual filter index, so a display index outside the current range
                // never reaches the table directly.
                return DataUtils.filterFreqList[filterFreqIndex];
            }
        }

        /**
         * 获取Q因子
         */
        public double q
        {
            get
            {
                return DataUtils.filterQList[filterQIndex];
            }
        }

        /**
         * 用于UI显示
         */
        public string label
        {
            get
            {
                // Checks run in priority order: zero response, then immutable type (frequency
                // only), then user types (frequency, name and Q on three lines), then all others
                // (frequency and a type name or slope).
                if (freqRespIsZero)
                {
                    return "Off";
                }

                if (typeConverter.isImmutable)
                {
                    // With an immutable type the type line is left out entirely, whatever
                    // showTypeAsSlope says.
                    return DataUtils.FilterIndex2String(filterFreqIndex);
                }

                if (type == FilterType.User12dB || type == FilterType.User24dB)
                {
                    return String.Format("{0}{1}{2}{3}Q:{4}",
                        DataUtils.FilterIndex2String(this.filterFreqIndex),
                        Environment.NewLine,
                        filterTypeMapString[type],
                        Environment.NewLine,
                        DataUtils.Q2String(q)
                        );
                }

                return String.Format("{0}{1}{2}", DataUtils.FilterIndex2String(this.filterFreqIndex),
                    Environment.NewLine,
                    showTypeAsSlope ? XPFilterBase.GetSlopeLabel(typeIndex) : filterTypeMapString[type]);
            }
        }
        #endregion


        #region Operations

        /**
         * 截至频率增大。
         */
        public void FreqIncrease()
        {
            // The guard uses the actual index, so an increase at the upper limit leaves both the
            // converter and the param unchanged.
            if (filterFreqIndex < freqUpperLimitIndex)
            {
                // Frequency and Q steps pass false to the converter, while the type steps pass
                // true.
                freqConverter.Increase(false);
                UpdateFreqParam();
            }
        }

        /**
         * 截至频率减少。
         */
        public void FreqDecrease()
        {
            if (filterFreqIndex > freqLowerLimitIndex)
            {
                freqConverter.Decrease(false);
                UpdateFreqParam();
            }
        }

        /**
         * 品质因子增大。
         */
        public void QIncrease()
        {
            // Unlike qCanBeChanged, this does not check for a user type, so Q can step under any
            // type while the converter is mutable.
            if (null != qConverter && !qConverter.isImmutable)
            {
                qConverter.Increase(false);
                UpdateQParam();
            }
        }

        /**
         * 品质因子减少。
         */
        public void QDecrease()
        {
            if (null != qConverter && !qConverter.isImmutable)
            {
                qConverter.Decrease(false);
                UpdateQParam();
            }
        }

        /**
         * 设置滤波器的下一种形态。
         */
        public void Change2NextType()
        {
            if (!typeConverter.isImmutable)
            {
                // The step is reported to the UI through typeParam.v; the frequency response is
                // not recomputed here, and callers must call UpdateFreqResp.
                typeConverter.Increase(true);
                UpdateTypeParam();
            }
        }

        /**
         * 设置滤波器的前一种形态。
         */
        public void Change2PrevType()
        {
            if (!typeConverter.isImmutable)
            {
                typeConverter.Decrease(true);
                UpdateTypeParam();
            }
        }

        /**
         * 更新滤波器的频响。
         */
        public void UpdateFreqResp()
        {
            // Passes the whole filter to DSPHelper, which reads its current indices from this
            // object.
            DSP.DSPHelper.UpdateXPFilterFreqResp(this);
        }

        /**
         * 将相对索引转换为截至频率索引（限制在频率上限内）。
         */
        public int GetFreqIndex(int index)
        {
            // Turns a range-relative index into an absolute one by adding the lower limit, then
            // passes it to ConstrainMax with the upper limit. Example: lower limit 20 and relative
            // index 5 give 25 before the cap.
            return Utils.ConstrainMax(index + freqConverter.freqLowerLimitIndex, freqConverter.freqUpperLimitIndex);
        }

        /**
         * 复制滤波器属性
         */
        public void CopyFrom(XPFilterBase other)
        {
            // Copies the actual index straight through the converter, bypassing the
            // filterFreqIndex setter, so freqParam gets initV and not v.
            this.freqConverter.filterFreqIndex = other.freqConverter.filterFreqIndex;
            InitFreqParam();

            //这样做是为了区分当前的滤波器类型是否是IMMUTABLE，如果是IMMUTABLE的则
            //不需要复制滤波器类型
            if (!this.typeConverter.isImmutable)
            {
                this.typeIndex = other.typeIndex;
            }

            // Q is copied only when both filters have a Q converter and this one is mutable; the
            // response is not recomputed, so callers needing it must call UpdateFreqResp.
            if (null != qConverter && null != other.qConverter)
            {
                if (!qConverter.isImmutable)
                {
                    this.qIndex = other.qIndex;
                }
            }
        }

        /**
         * 初始化滤波器属性
         */
        public void Reset()
        {
            // The frequency and Q converters are always reset when present, but an immutable type
            // keeps its value. Params receive the defaults through initV.
            this.freqConverter.Reset();
            InitFreqParam();
            if (!typeConverter.isImmutable)
            {
                this.typeConverter.Reset();
                InitTypeParam();
            }

            if (null != qConverter)
            {
                this.qConverter.Reset();
                InitQParam();
            }

            //频率也要初始化
            UpdateFreqResp();
        }

        public short ConstrainFreqIndex(short fIndex)
        {
            // Clamps an absolute index into the converter's lower-to-upper limits, the same bounds
            // that FreqIncrease and FreqDecrease use.
            return Utils.ConstrainValue(fIndex, freqConverter.freqLowerLimitIndex, freqConverter.freqUpperLimitIndex);
        }

        static string GetSlopeLabel(short index)
        {
            // The index is zero-based, so the shown slope number is one higher: index 0 gives
            // "Slope: 1".
            return String.Format("Slope: {0}", index + 1);
        }
        #endregion
    }

    public class HighPassFilter : XPFilterBase
    {
        /// <summary>
        /// Fixes the filter kind to XPFilterType.HighPass; all behaviour comes from the base class
        /// and the supplied converters.
        /// </summary>
        public HighPassFilter(XPFilterFreqConverter freqConverter_,
            XPFilterTypeConverter typeConverter_,
            XPFilterQConverter qConverter_ = null) : base(XPFilterType.HighPass, freqConverter_, typeConverter_, qConverter_)
        {

        }
    }
}
