/*
 * Holds the reverb effect's parameters as module index 4: two levels, a high-pass and low-pass
 * pair, delay, pre-delay and two damping values. Every parameter reports changes through
 * OnParamChanged. CopyFrom and ResetData write initial values (initV), and the frequency-response
 * overrides do nothing.
 */
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
    public class ReverbModule : GARDENIA.Common.ModuleBase
    {
        public readonly Level reverbLevel;
        public readonly Level directLevel;

        // 频响前处理
        public readonly ReverbParam micHpfFreq;
        public readonly ReverbParam micLpfFreq;

        // 参数
        public readonly ReverbParam delayTime;
        public readonly ReverbParam preDelay;
        public readonly ReverbParam trebleDamp;
        public readonly ReverbParam bassDamp;

        public ReverbModule(EventBus commEvent_)
            : base(4, commEvent_)
        {
            // The Level constructors take the numbers 0 to 3, while the ReverbParam addresses
            // below are 4 to 7, 12 and 13.
            this.reverbLevel = new Level(this.moduleIndex, 1,
                0, this.OnParamChanged, 100);
            this.directLevel = new Level(this.moduleIndex, 3,
                2, this.OnParamChanged, 100);

            this.micHpfFreq = new ReverbParam(6, maxHPFFreqIndex, this.OnParamChanged);
            // The maximum is the number of filter-index steps from 1000 Hz up to
            // DataUtils.maxFilterFreqIndex, not an absolute index like micHpfFreq's.
            this.micLpfFreq = new ReverbParam(7, (short)(DataUtils.maxFilterFreqIndex - minLPFFreqIndex), this.OnParamChanged);

            this.delayTime = new ReverbParam(4, MaxDelay, this.OnParamChanged);
            this.preDelay = new ReverbParam(5, MaxPreDelay, this.OnParamChanged);
            this.trebleDamp = new ReverbParam(13, MaxDamp, this.OnParamChanged);
            this.bassDamp = new ReverbParam(12, MaxDamp, this.OnParamChanged);
        }

        public void CopyFrom(ReverbModule other)
        {
            this.reverbLevel.CopyFrom(other.reverbLevel);
            this.directLevel.CopyFrom(other.directLevel);

            this.micHpfFreq.initV = other.micHpfFreq.v;
            this.micLpfFreq.initV = other.micLpfFreq.v;

            this.delayTime.initV = other.delayTime.v;
            this.preDelay.initV = other.preDelay.v;
            this.trebleDamp.initV = other.trebleDamp.v;
            this.bassDamp.initV = other.bassDamp.v;

            // Assigns the field itself, unlike the parameters above, which copy other's v into
            // initV.
            this.dataIsPrivateParam = other.dataIsPrivateParam;
        }

        public override void InitFreqResp()
        {
            // no AmpResp
        }

        public override void UpdateFreqResp()
        {
            // no AmpResp
        }

        public override void ResetData()
        {
            this.reverbLevel.Reset();
            this.directLevel.Reset();

            // Every initial value is set to zero; dataIsPrivateParam is left as it is.
            this.micHpfFreq.initV = 0;
            this.micLpfFreq.initV = 0;

            this.delayTime.initV = 0;
            this.preDelay.initV = 0;
            this.trebleDamp.initV = 0;
            this.bassDamp.initV = 0;
        }

        public const double MaxHPFFreq = 1000.0;
        /// <summary>
        /// Both cutoffs are 1000 Hz, so this index equals minLPFFreqIndex. Static fields are set
        /// before any instance exists, so the constructor can read them.
        /// </summary>
        public static readonly short maxHPFFreqIndex = DataUtils.Freq2FilterIndex(MaxHPFFreq);

        public const double MinLPFFreq = 1000.0;
        public static readonly short minLPFFreqIndex = DataUtils.Freq2FilterIndex(MinLPFFreq);

        /// <summary>
        /// Maxima passed to the pre-delay, delay time and both damping parameters.
        /// </summary>
        public const short MaxPreDelay = 200;
        public const short MaxDelay = 80;
        public const short MaxDamp = 10;
    }
}
