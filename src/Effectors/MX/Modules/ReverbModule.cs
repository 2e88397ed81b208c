/*
 * Models the reverb module at the MX reverb index: wet, dry and music levels, separate HPF and LPF
 * frequency params for mic and music, and delay, pre-delay and treble and bass damping. Filter
 * param ranges are counted in filter-index steps from DataUtils. The module produces no frequency
 * curve, and CopyFrom and ResetData load values into initV.
 */
using GARDENIA.Comm.MXComm;
using GARDENIA.Core;
using GARDENIA.Common;

namespace GARDENIA.Effectors.MX.Modules
{
    public class ReverbModule : ModuleBase
    {
        /// <summary>
        /// The const frequencies below are compile-time values, so they are set before these static
        /// fields are initialised.
        /// </summary>
        public static readonly short maxHPFFreqIndex = DataUtils.Freq2FilterIndex(MaxHPFFreq);
        public static readonly short minLPFFreqIndex = DataUtils.Freq2FilterIndex(MinLPFFreq);

        public const double MaxHPFFreq = 1000d;
        public const double MinLPFFreq = 5990d;
        public const short MaxPreDelay = 100;
        public const short MaxDelay = 80;
        public const short MaxDamp = 10;

        public readonly Level reverbLevel;
        public readonly Level directLevel;
        public readonly ReverbParam micHpfFreq;
        public readonly ReverbParam micLpfFreq;
        public readonly ReverbParam musicHpfFreq;
        public readonly ReverbParam musicLpfFreq;
        public readonly Level reverbMusicLevel;
        public readonly ReverbParam delayTime;
        public readonly ReverbParam preDelay;
        public readonly ReverbParam trebleDamp;
        public readonly ReverbParam bassDamp;

        public ReverbModule(EventBus effectorEvent_) : base(MXCommProtocol.reverbModuleIndex, effectorEvent_)
        {
            reverbLevel = new Level(moduleIndex, (byte)0x01, (byte)0x00, OnParamChanged, 100);
            directLevel = new Level(moduleIndex, (byte)0x03, (byte)0x02, OnParamChanged, 100);
            micHpfFreq = new ReverbParam(0x06, maxHPFFreqIndex, this.OnParamChanged);
            // The LPF range is the number of filter-index steps from the 5990 Hz index up to
            // DataUtils.maxFilterFreqIndex. The HPF range runs from index 0 up to the 1000 Hz
            // index.
            micLpfFreq = new ReverbParam(0x07, (short)(DataUtils.maxFilterFreqIndex - minLPFFreqIndex), this.OnParamChanged);
            musicHpfFreq = new ReverbParam(0x0A, maxHPFFreqIndex, this.OnParamChanged);
            musicLpfFreq = new ReverbParam(0x0B, (short)(DataUtils.maxFilterFreqIndex - minLPFFreqIndex), this.OnParamChanged);
            reverbMusicLevel = new Level(moduleIndex, (byte)0x09, (byte)0x08, OnParamChanged, 100);
            // Delay and pre-delay sit at 0x04/0x05 with ranges 0..80 and 0..100. Bass and treble
            // damp sit at 0x0C/0x0D with range 0..10.
            delayTime = new ReverbParam(0x04, MaxDelay, OnParamChanged);
            preDelay = new ReverbParam(0x05, MaxPreDelay, OnParamChanged);
            trebleDamp = new ReverbParam(0x0D, MaxDamp, OnParamChanged);
            bassDamp = new ReverbParam(0x0C, MaxDamp, OnParamChanged);
        }

        public void CopyFrom(ReverbModule other)
        {
            reverbLevel.CopyFrom(other.reverbLevel);
            directLevel.CopyFrom(other.directLevel);
            // The other module's live v becomes this module's initV. Levels copy through their own
            // CopyFrom.
            micHpfFreq.initV = other.micHpfFreq.v;
            micLpfFreq.initV = other.micLpfFreq.v;
            musicHpfFreq.initV = other.musicHpfFreq.v;
            musicLpfFreq.initV = other.musicLpfFreq.v;
            reverbMusicLevel.CopyFrom(other.reverbMusicLevel);
            delayTime.initV = other.delayTime.v;
            preDelay.initV = other.preDelay.v;
            trebleDamp.initV = other.trebleDamp.v;
            bassDamp.initV = other.bassDamp.v;
        }

        /// <summary>
        /// Both overrides are empty and do not call the base, so this module builds no frequency
        /// response.
        /// </summary>
        public override void InitFreqResp()
        {
        }

        public override void UpdateFreqResp()
        {
        }

        /// <summary>
        /// Every short param returns to 0, including the filter and delay params.
        /// </summary>
        public override void ResetData()
        {
            this.reverbLevel.Reset();
            this.directLevel.Reset();
            this.micHpfFreq.initV = 0;
            this.micLpfFreq.initV = 0;
            this.musicHpfFreq.initV = 0;
            this.musicLpfFreq.initV = 0;
            this.reverbMusicLevel.Reset();
            this.delayTime.initV = 0;
            this.preDelay.initV = 0;
            this.trebleDamp.initV = 0;
            this.bassDamp.initV = 0;
        }
    }
}
