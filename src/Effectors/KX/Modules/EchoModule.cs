/*
 * Models the echo effect of module 3: wet and dry levels, a high-pass and low-pass filter pair,
 * delay, repeat and right-channel timing params, and a five-band EQ with a bypass switch. Every
 * param reports changes through OnParamChanged, keyed by its address. The constructor must build
 * each filter before the params whose ranges it supplies, then bind the params to it. CopyFrom and
 * ResetData load values into initV rather than v. The frequency curve is built from the EQ group
 * first, then each filter, then the combination of all three.
 */
using GARDENIA.Core;
using GARDENIA.Common;
using System.Drawing;

namespace GARDENIA.Effectors.KX.Modules
{
    public class EchoModule : ModuleBase
    {
        public readonly Level echoLevel;
        public readonly Level directLevel;
        public readonly HighPassFilter highPassFilter;
        public readonly LowPassFilter lowPassFilter;
        private readonly EchoParam hpfFreqParam;
        private readonly EchoParam lpfFreqParam;
        private readonly EchoParam hpfTypeParam;
        private readonly EchoParam lpfTypeParam;
        public readonly EchoParam preDelay;
        public readonly EchoParam delayTime;
        public readonly EchoParam repeat;
        public readonly EchoParam rChDelayTime;
        public readonly EchoParam rChPreDelay;
        private readonly BoolParam eqBypassParam;

        public EQGroup _eqGroup;
        /// <summary>
        /// Start frequencies in Hz for the five EQ bands given to EQGroup in the constructor.
        /// </summary>
        public static readonly double[] initFreqList = new double[] { 250d, 500d, 1000d, 2000d, 4000d };
        public const double MaxHpfFreq = 1000d;
        public const double MinLpfFreq = 1000d;
        /// <summary>
        /// These become the max of the matching EchoParam, so pre-delay and delay time share the
        /// same 0..175 range.
        /// </summary>
        public const short MaxDelay = 175;
        public const short MaxRepeat = 90;
        public const short MaxRChDelay = 100;
        public const short MaxRChPreDelay = 50;
        /// <summary>
        /// Loaded as initV both in the constructor and in ResetData. Pre-delay and right-channel
        /// pre-delay have no default constant and reset to 0.
        /// </summary>
        public const short DefDelay = 100;
        public const short DefRepeat = 60;
        public const short DefRChDelay = 50;
        /// <summary>
        /// Start type indices for the two filters. The filters show them as slopes and bound them
        /// by each filter's typeMaxIndex.
        /// </summary>
        public const short DefHPFTypeIndex = 2;
        public const short DefLPFTypeIndex = 8;

        public EchoModule(EventBus effectorEvent_, ModuleBase secondaryModule_ = null)
            : base((byte)3, effectorEvent_)
        {
            this._themeColor = Color.FromArgb(255, 171, 0);
            this.secondaryModule = secondaryModule_;
            // Each level takes two addresses (0x01/0x00 for echo, 0x03/0x02 for direct) plus a
            // limit of 100.
            echoLevel = new Level(moduleIndex, (byte)0x01, (byte)0x00, this.OnParamChanged, 100);
            directLevel = new Level(moduleIndex, (byte)0x03, (byte)0x02, this.OnParamChanged, 100);
            // The HPF factory receives MaxHpfFreq and the LPF factory receives MinLpfFreq, both
            // 1000 Hz. The freqMaxIndex and typeMaxIndex read below come from these filters, so
            // they must be created first.
            highPassFilter = XPFilterFactory.Create2ndOrderHighPassFilter(EchoModule.MaxHpfFreq);
            lowPassFilter = XPFilterFactory.Create8thOrderLowPassFilter(EchoModule.MinLpfFreq);
            // Address map: 0x04/0x05 HPF freq/type, 0x06/0x07 LPF freq/type, 0x08 to 0x0C the
            // delay params, and 0x0F EQ bypass below.
            hpfFreqParam = new EchoParam((byte)0x04, highPassFilter.freqMaxIndex, OnParamChanged);
            lpfFreqParam = new EchoParam(0x06, lowPassFilter.freqMaxIndex, OnParamChanged);
            preDelay = new EchoParam(0x08, MaxDelay, OnParamChanged);
            delayTime = new EchoParam(0x09, MaxDelay, OnParamChanged);
            repeat = new EchoParam(0x0A, MaxRepeat, OnParamChanged);
            rChDelayTime = new EchoParam(0x0B, MaxRChDelay, OnParamChanged);
            rChPreDelay = new EchoParam(0x0C, MaxRChPreDelay, OnParamChanged);
            hpfTypeParam = new EchoParam(0x05, highPassFilter.typeMaxIndex, OnParamChanged);
            lpfTypeParam = new EchoParam(0x07, lowPassFilter.typeMaxIndex, OnParamChanged);
            // Only these three params get non-zero start values; the rest keep their construction
            // value.
            delayTime.initV = DefDelay;
            repeat.initV = DefRepeat;
            rChDelayTime.initV = DefRChDelay;
            this._eqGroup = new EQGroup(EchoModule.initFreqList, true);
            eqBypassParam = new BoolParam(moduleIndex, (byte)0x0F, this.OnParamChanged);

            // Ties each filter to its freq and type params; null is passed for the third binding
            // slot.
            highPassFilter.BindingParams(hpfFreqParam, hpfTypeParam, null);
            lowPassFilter.BindingParams(lpfFreqParam, lpfTypeParam, null);
            highPassFilter.typeIndex = EchoModule.DefHPFTypeIndex;
            lowPassFilter.typeIndex = EchoModule.DefLPFTypeIndex;
            highPassFilter.showTypeAsSlope = true;
            lowPassFilter.showTypeAsSlope = true;
            // Reads the eqGroup property, which returns _eqGroup, so the group must be assigned
            // before this line.
            this.eqGroup.BindingBypassParam(eqBypassParam);
        }

        public void CopyFrom(EchoModule other)
        {
            // Levels and filters copy through their own CopyFrom, while the short params copy
            // below via initV.
            this.echoLevel.CopyFrom(other.echoLevel);
            this.directLevel.CopyFrom(other.directLevel);
            this.highPassFilter.CopyFrom(other.highPassFilter);
            this.lowPassFilter.CopyFrom(other.lowPassFilter);
            // The other module's live value v becomes this module's initV. For example,
            // other.delayTime.v of 120 sets delayTime.initV to 120.
            this.preDelay.initV = other.preDelay.v;
            this.delayTime.initV = other.delayTime.v;
            this.repeat.initV = other.repeat.v;
            this.rChDelayTime.initV = other.rChDelayTime.v;
            this.rChPreDelay.initV = other.rChPreDelay.v;
            // The group is copied with false as its flag.
            _eqGroup.CopyFrom(other._eqGroup, false);
        }

        /// <summary>
        /// Per-part curves are refreshed first, so UpdateFreqResp combines up-to-date EQ, LPF and
        /// HPF responses.
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            _eqGroup.InitFreqResp();
            highPassFilter.UpdateFreqResp();
            lowPassFilter.UpdateFreqResp();
            UpdateFreqResp();
        }

        /// <summary>
        /// Runs the base update, then merges the EQ group and both filters into freqResp.
        /// </summary>
        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();
            EQGroupAddHLPFilterFreqResp(freqResp, eqGroup, lpf, hpf);
        }

        /// <summary>
        /// The secondary module passed to the constructor is optional. Its graphic is initialised
        /// only when one was given.
        /// </summary>
        public override void InitEQNormalGraphic()
        {
            base.InitEQNormalGraphic();
            if (secondaryModule != null)
            {
                secondaryModule.InitEQNormalGraphic();
            }
        }

        public override EQGroup eqGroup
        {
            get { return _eqGroup; }
        }

        public override HighPassFilter hpf
        {
            get { return highPassFilter; }
        }

        public override LowPassFilter lpf
        {
            get { return lowPassFilter; }
        }

        public override string eqGroupLabel
        {
            get
            {
                // Fills the localized eqGroupPanel.xBandEchoEq template with the group's band
                // count.
                return string.Format(ModuleBase.localization["eqGroupPanel.xBandEchoEq"], _eqGroup.eqBandCount);
            }
        }

        /// <summary>
        /// Restores the constructor's state. Levels, filters and the EQ group reset themselves, and
        /// the short params are reloaded from the Def constants or 0.
        /// </summary>
        public override void ResetData()
        {
            this.echoLevel.Reset();
            this.directLevel.Reset();
            this.highPassFilter.Reset();
            this.lowPassFilter.Reset();

            this.preDelay.initV = 0;
            this.delayTime.initV = DefDelay;
            this.repeat.initV = DefRepeat;
            this.rChDelayTime.initV = DefRChDelay;
            this.rChPreDelay.initV = 0;
            this._eqGroup.ResetData();
        }
    }
}
