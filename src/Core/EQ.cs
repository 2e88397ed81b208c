/*
 * A parametric EQ band stored as indices into DataUtils lookup tables for frequency, gain, Q and
 * shelf slope, with a type of Peaking, LowShelf or HighShelf. Q and slope are kept as separate
 * indices. The type decides which one qIndex, q, maxQIndex and the step methods act on, so
 * switching type keeps both values. Index setters limit values through Utils.ConstrainMax, while
 * the freq, gain and q setters snap to the nearest table entry. The band counts as flat whenever
 * its gain index equals defGainIndex.
 */
using System;

namespace GARDENIA.Core
{
    using DSP;

    /**
     * 参数均衡器
     */ 
    public class EQ : MFilterBase
    {

        /// <summary>
        /// These defaults are public static and writable, so a change applies to bands created or
        /// reset afterwards.
        /// </summary>
        public static short defGainIndex = 120;
        public static short defQIndex = 16;
        public static short defSIndex = 10;

        /// <summary>
        /// Band number, set once at creation through Create.
        /// </summary>
        public readonly short index;
        public EQType type;
        private short _freqIndex = 0;
        private short _gainIndex = EQ.defGainIndex;
        private short _qIndex = EQ.defQIndex;
        private short _sIndex = EQ.defSIndex;

        /// <summary>
        /// Protected, so bands are made through Create or a subclass.
        /// </summary>
        protected EQ(short eqIndex)
        {
            index = eqIndex;
        }

        public static EQ Create(short eqIndex)
        {
            return new EQ(eqIndex);
        }

        /**
         * 会重置参数均衡器的频率响应和默认参数
         */
        public void ResetEQAndFreqResp(short initFreqIndex)
        {
            // Also sets the frequency index, and calls ResetFreqResp only after every field has
            // been reset.
            type = EQType.Peaking;
            _freqIndex = initFreqIndex;
            _gainIndex = defGainIndex;
            _qIndex = defQIndex;
            _sIndex = defSIndex;
            ResetFreqResp();
        }

        /**
         * 只重置参数均衡器的默认参数
         */
        public void ResetEQ()
        {
            // Leaves the frequency index and any stored response as they are.
            type = EQType.Peaking;
            _gainIndex = defGainIndex;
            _qIndex = defQIndex;
            _sIndex = defSIndex;
        }

        /// <summary>
        /// Copies the raw fields without limiting them. The response is copied only when
        /// isCopyFreqResp is true and this band's own freqResp is non-null.
        /// </summary>
        public void CopyFrom(EQ other, bool isCopyFreqResp)
        {
            this.type = other.type;
            this._freqIndex = other._freqIndex;
            this._gainIndex = other._gainIndex;
            this._qIndex = other._qIndex;
            this._sIndex = other._sIndex;
            if (isCopyFreqResp)
            {
                if (freqResp != null)
                {
                    this.CopyFreqResp(other);
                }
            }
        }

        override public bool freqRespIsZero
        {
            get
            {
                // Only the gain index decides: at defGainIndex the band is flat whatever its
                // frequency, Q or type.
                return _gainIndex == defGainIndex;
            }
        }

        /// <summary>
        /// Always true here; subclasses may override it.
        /// </summary>
        virtual public bool canBeChanged
        {
            get { return true; }
        }

        public bool gainCanBeIncreased
        {
            get { return gainIndex < DataUtils.maxGainIndex; }
        }

        public bool gainCanBeDecreased
        {
            get { return gainIndex > 0; }
        }

        public bool freqCanBeIncreased
        {
            get { return freqIndex < DataUtils.maxEQFreqIndex; }
        }

        public bool freqCanBeDecreased
        {
            get { return freqIndex > 0; }
        }

        /// <summary>
        /// The limit follows the type through maxQIndex, so a shelf band is checked against
        /// maxSIndex.
        /// </summary>
        public bool qCanBeIncreased
        {
            get { return qIndex < maxQIndex; }
        }

        public bool qCanBeDecreased
        {
            get { return qIndex > 0; }
        }

        public short typeIndex
        {
            get { return (short)(this.type); }
            // Stored as the EQType enum; the short form is its numeric value.
            set { this.type = DataConverter.Short2EQType(value); }
        }

        public short freqIndex
        {
            get { return _freqIndex; }
            set { _freqIndex = Utils.ConstrainMax(value, DataUtils.maxEQFreqIndex); }
        }

        public short gainIndex
        {
            get { return _gainIndex; }
            set { _gainIndex = Utils.ConstrainMax(value, DataUtils.maxGainIndex); }
        }

        /// <summary>
        /// qIndex_ and sIndex_ reach each stored index directly whatever the type, unlike qIndex.
        /// </summary>
        public short qIndex_
        {
            get { return _qIndex; }
            set { _qIndex = Utils.ConstrainMax(value, DataUtils.maxQIndex); }
        }

        public short sIndex_
        {
            get { return _sIndex; }
            set { _sIndex = Utils.ConstrainMax(value, DataUtils.maxSIndex); }
        }

        /**
         * 获取Q因子索引
         * 当EQ类型为Peak时，返回Q因子索引
         * 当EQ类型为LowShelf或HighShelf时，返回Slop索引
         */
        public short qIndex
        {
            // For example, on a LowShelf band setting qIndex = 5 writes _sIndex and leaves the
            // peaking Q index untouched.
            get { return (type == EQType.Peaking) ? qIndex_ : sIndex_; }
            set 
            {
                if (type == EQType.Peaking)
                {
                    qIndex_ = value; 
                }
                else
                {
                    sIndex_ = value;
                }
            }
        }

        public short maxQIndex
        {
            get
            {
                if (type == EQType.Peaking)
                {
                    return DataUtils.maxQIndex;
                }
                else
                {
                    return DataUtils.maxSIndex;
                }
            }
        }

        /**
         * 根据EQ类型区分为Q因子索引还是Slop索引，并返回修正后的值
         */
        public short ConstrainQ(short q_index_)
        {
            // Returns the limited value without storing it.
            if (type == EQType.Peaking)
            {
                return Utils.ConstrainMax(q_index_, DataUtils.maxQIndex);
            }
            else
            {
                return Utils.ConstrainMax(q_index_, DataUtils.maxSIndex);
            }
        }

        public double freq
        {
            get
            {
                return DataUtils.eqFreqList[_freqIndex];
            }
            set
            {
                // Any frequency is snapped to the nearest table index, so the getter may then
                // return a slightly different value than was set.
                _freqIndex = DataUtils.FindNearestIndexFromOrderedList(value, DataUtils.eqFreqList);

            }
        }

        public double gain
        {
            get
            {
                return DataUtils.eqGainList[_gainIndex];
            }
            set
            {
                _gainIndex = DataUtils.FindNearestIndexFromOrderedList(value, DataUtils.eqGainList);

            }
        }

        /**
         * 获取Q因子或者Slop
         */
        public double q
        {
            get
            {
                if (type == EQType.Peaking)
                {
                    return DataUtils.eqQList[_qIndex];
                }
                else
                {
                    return DataUtils.eqSList[_sIndex];
                }
            }
            set
            {
                if (type == EQType.Peaking)
                {
                    _qIndex = DataUtils.FindNearestIndexFromOrderedList(value, DataUtils.eqQList);
                }
                else
                {
                    _sIndex = DataUtils.FindNearestIndexFromOrderedList(value, DataUtils.eqSList);
                }
            }
        }

        public string label
        {
            get
            {
                // Three lines: frequency, gain, then Q or slope text depending on the type.
                return String.Format("{0}{1}{2}{3}Q:{4}",
                    DataUtils.EQFreq2String(this._freqIndex),
                    Environment.NewLine,
                    DataUtils.EQGain2String(this._gainIndex),
                    Environment.NewLine,
                    DataUtils.Q2String(this.q));
            }
        }

        public string QIndex2String(short q_index)
        {
            // Formats q_index from the Q table for Peaking and from the slope table otherwise, so
            // the same index reads differently per type.
            if (type == EQType.Peaking)
            {
                return DataUtils.Q2String(DataUtils.eqQList[q_index]);
            }
            else
            {
                return DataUtils.Q2String(DataUtils.eqSList[q_index]);
            }
        }

        /**
         * 增益增大1个索引。
         */
        public void GainIncrease()
        {
            // Does nothing at the limit, matching gainCanBeIncreased; the setter then limits the
            // value again.
            if (gainIndex < DataUtils.maxGainIndex)
            {
                gainIndex += 1;
            }
        }

        /**
         * 增益减少1个索引。
         */
        public void GainDecrease()
        {
            if (gainIndex > 0)
            {
                gainIndex -= 1;
            }
        }

        /**
         * 截至频率增大1个索引。
         */
        public void FreqIncrease()
        {
            if (freqIndex < DataUtils.maxEQFreqIndex)
            {
                freqIndex += 1;
            }
        }

        /**
         * 截至频率减少1个索引。
         */
        public void FreqDecrease()
        {
            if (freqIndex > 0)
            {
                freqIndex -= 1;
            }
        }

        /**
         * 品质因子增加1个索引。
         */
        public void QIncrease()
        {
            // Steps the Q index on a Peaking band and the slope index on a shelf band.
            if (qIndex < maxQIndex)
            {
                qIndex += 1;
            }
        }

        /**
         * 品质因子减少1个索引。
         */
        public void QDecrease()
        {
            if (qIndex > 0)
            {
                qIndex -= 1;
            }
        }

        /**
         * 设置滤波器的下一种模式。
         */
        public void Change2NextMode()
        {
            // Cycles Peaking → LowShelf → HighShelf → Peaking. Both stored indices are kept, so q
            // switches to the other table. Any other EQType value is left as it is.
            switch (type)
            {
                case EQType.Peaking:
                    type = EQType.LowShelf;
                    break;

                case EQType.LowShelf:
                    type = EQType.HighShelf;
                    break;

                case EQType.HighShelf:
                    type = EQType.Peaking;
                    break;
            }
        }

        /**
         * 设置滤波器的前一种模式。
         */
        public void Change2PrevMode()
        {
            // Runs the same cycle backwards.
            switch (type)
            {
                case EQType.Peaking:
                    type = EQType.HighShelf;
                    break;

                case EQType.LowShelf:
                    type = EQType.Peaking;
                    break;

                case EQType.HighShelf:
                    type = EQType.LowShelf;
                    break;
            }
        }

        /// <summary>
        /// Reports the indices next to their table values; qIndex and q follow the current type.
        /// </summary>
        override public string ToString()
        {
            return String.Format("index = {0}, freqIndex = {1}, freq = {2}, gainIndex = {3}, gain = {4}, qIndex = {5}, q = {6}",
                index,
                freqIndex,
                freq,
                gainIndex,
                gain,
                qIndex,
                q);
        }
    }
}
