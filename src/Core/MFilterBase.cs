/*
 * Common base for filters: a bypass flag, a short form of it converted through DataConverter, and
 * an abstract test of whether the frequency response counts as zero.
 */
using GARDENIA.Core;


namespace GARDENIA.Core
{
    public abstract class MFilterBase : BelreLioSystem
    {
        /**
         * 滤波器是否被旁路
         */
        public bool bypass { get; set; }

        /**
         * 滤波器是否处于关闭状态
         */ 
        public short bypassIndex
        {
            get
            {
                return DataConverter.Bool2Short(this.bypass);
            }
            set
            {
                this.bypass = DataConverter.Short2Bool(value);
            }
        }

        abstract public bool freqRespIsZero { get; }
    }
}
