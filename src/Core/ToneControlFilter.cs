/*
 * ToneControlBoostConverter reads a ShortParam and reports its value negated as a boost.
 * ToneControlFilter keeps bass and treble cutoff frequencies with one such converter each. Boosts
 * are read from the parameters at every access, so the filter always reflects their current
 * values, and it counts as flat only when both are zero. Response computation is left to
 * DSPHelper.
 */
using GARDENIA.Core.DSP;

namespace GARDENIA.Core
{
    /**
     * 负责将ShortParam类对象中表示Bass或Treble的Boost参数转换为最终的boost值
     * 转换步骤：
     * 1.将用户输入的Boost参数类对象传到该类中
     * 2.使用类中的boost将参数转换为实际值
     * 该类是为了对UI和核心层交互编写的
     */ 
    public class ToneControlBoostConverter
    {
        public readonly ShortParam param;

        public ToneControlBoostConverter(ShortParam param_)
        {
            this.param = param_;
        }

        public double boost
        {
            get
            {
                // For example, a parameter value of 6 gives a boost of -6, and -3 gives 3.
                return -(param.v);
            }
        }
    }

    public class ToneControlFilter : MFilterBase
    {
        public readonly double freqBassCutoff;
        public readonly ToneControlBoostConverter boostBassConverter;
        public readonly double freqTrebleCutoff;
        public readonly ToneControlBoostConverter boostTrebleConverter;

        public ToneControlFilter(double freqBassCutoff_,
                                 ToneControlBoostConverter boostBassConverter_,
                                 double freqTrebleCutoff_,
                                 ToneControlBoostConverter boostTrebleConverter_)
            : base()
        {
            this.freqBassCutoff = freqBassCutoff_;
            this.boostBassConverter = boostBassConverter_;
            this.freqTrebleCutoff = freqTrebleCutoff_;
            this.boostTrebleConverter = boostTrebleConverter_;

        }

        public double boostBass
        {
            get
            {
                return boostBassConverter.boost;
            }
        }

        public double boostTreble
        {
            get
            {
                return boostTrebleConverter.boost;
            }
        }

        override public bool freqRespIsZero
        {
            get
            {
                return this.boostBassConverter.boost == 0 && this.boostTrebleConverter.boost == 0;
            }
        }

        public void UpdateFreqResp()
        {
            // Passes the whole filter, so DSPHelper reads the cutoffs and boosts from it.
            DSP.DSPHelper.UpdateToneControlFreqResp(this);
        }
    }
}
