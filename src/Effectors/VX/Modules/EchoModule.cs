/*
 * Models the echo module (index 3). It has echo and direct levels, a high-pass filter created with
 * FilterType.Bypass, a low-pass filter with adjustable Q limited between 0.5 and 0.71, five delay
 * and repeat settings, and a five-frequency EQ group with a bypass switch. Every parameter reports
 * to OnParamChanged. The frequency response merges the EQ group with both filters, and reset
 * returns the delay values to the Def constants and the pre-delays to 0.
 */
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class EchoModule : ModuleBase
	{
		public static readonly double[] initFreqList = new double[]{ 80.3, 297, 1100, 4080, 15100 };

		public readonly Level echoLevel;
		public readonly Level directLevel;

		public readonly HighPassFilter highPassFilter;
		public readonly LowPassFilter lowPassFilter;
		/// <summary>
		/// These filter parameters stay private and are reached through the filters they are bound
		/// to.
		/// </summary>
		readonly EchoParam hpfFreqParam, lpfFreqParam, lpfQParam;

		public readonly EchoParam preDelay, delayTime, repeat, rChDelayTime, rChPreDelay;

		readonly BoolParam eqBypassParam;
		public EQGroup _eqGroup;

		public const double MaxHpfFreq = 1000.0;
		public const double MinLpfFreq = 1000.0;
		public const double MinLpfQ = 0.5;	
		public const double MaxLpfQ = 0.71;
		public const short MaxDelay = 175;
		public const short MaxRepeat = 90;
		public const short MaxRChDelay = 100;
		public const short MaxRChPreDelay = 50;

		public const short DefDelay = 100;
		public const short DefRepeat = 60;
		public const short DefRChDelay = 50;

		public EchoModule(EventBus effectorEvent_)
			: base(3, effectorEvent_)
		{
			this._themeColor = Color.FromArgb(255, 171, 0);
			this.echoLevel = new Level(this.moduleIndex, 1, 0, this.OnParamChanged, 100);
			this.directLevel = new Level(this.moduleIndex, 3, 2, this.OnParamChanged, 100);

			this.highPassFilter = XPFilterFactory.CreateImmutableTypeHighPassFilter(MaxHpfFreq, FilterType.Bypass);

		    this.lowPassFilter = XPFilterFactory.CreateAdjustableQLowPassFilter(MinLpfFreq, MinLpfQ, MaxLpfQ);

			// The parameter ranges come from each filter's own index maxima, so the filters must
			// be created before these lines.
			this.hpfFreqParam = new EchoParam(4, this.highPassFilter.freqMaxIndex, this.OnParamChanged);
			this.lpfFreqParam = new EchoParam(5, this.lowPassFilter.freqMaxIndex, this.OnParamChanged);
			this.lpfQParam = new EchoParam(11, this.lowPassFilter.qMaxIndex, this.OnParamChanged);
			this.preDelay = new EchoParam(6, MaxDelay, this.OnParamChanged);
			this.delayTime = new EchoParam(7, MaxDelay, this.OnParamChanged);
			this.repeat = new EchoParam(8, MaxRepeat, this.OnParamChanged);
			this.rChDelayTime = new EchoParam(9, MaxRChDelay, this.OnParamChanged);
			this.rChPreDelay = new EchoParam(10, MaxRChPreDelay, this.OnParamChanged);

			// Only delay, repeat and right-channel delay get non-zero starting values. The two
			// pre-delays keep their constructed value, and ResetData sets them to 0.
			this.delayTime.initV = DefDelay;
			this.repeat.initV = DefRepeat;
			this.rChDelayTime.initV = DefRChDelay;

			this._eqGroup = new EQGroup(initFreqList, true);
			this.eqBypassParam = new BoolParam(this.moduleIndex, 15, this.OnParamChanged);

			// Neither filter has a type parameter bound (null), and only the low-pass filter gets
			// a Q parameter.
			this.highPassFilter.BindingParams(this.hpfFreqParam, null, null);
            this.lowPassFilter.BindingParams(this.lpfFreqParam, null, this.lpfQParam);
            // This goes through the eqGroup override, which returns _eqGroup, so that field must
            // be assigned earlier in the constructor.
            this.eqGroup.BindingBypassParam(this.eqBypassParam);
		}

		public void CopyFrom(EchoModule other)
		{
			// Each component copies itself from its counterpart. The scalar EchoParams take the
			// source's current v as this module's initV.
			this.echoLevel.CopyFrom(other.echoLevel);
			this.directLevel.CopyFrom(other.directLevel);

			this.highPassFilter.CopyFrom(other.highPassFilter);
			this.lowPassFilter.CopyFrom(other.lowPassFilter);

			this.preDelay.initV = other.preDelay.v;
			this.delayTime.initV = other.delayTime.v;
			this.repeat.initV = other.repeat.v;
			this.rChDelayTime.initV = other.rChDelayTime.v;
			this.rChPreDelay.initV = other.rChPreDelay.v;

			this._eqGroup.CopyFrom(other._eqGroup);
		}

		public override EQGroup eqGroup
		{
			get { return this._eqGroup; }
		}

		public override HighPassFilter hpf
		{
			get { return this.highPassFilter; }
		}

		public override LowPassFilter lpf
		{
			get { return this.lowPassFilter; }
		}

		public override void InitFreqResp()
		{
			// The EQ group and both filters refresh their own curves before UpdateFreqResp merges
			// them, so the merge uses the new curves.
			base.InitFreqResp();

			this._eqGroup.InitFreqResp();
			this.highPassFilter.UpdateFreqResp();
			this.lowPassFilter.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();

			// Writes the combination of EQ, low-pass and high-pass into this module's freqResp.
			EQGroupAddHLPFilterFreqResp(this.freqResp, this.eqGroup, this.lpf, this.hpf);
		}
		public override string eqGroupLabel
		{
			// The localized label receives the group's band count as its {0} argument.
			get { return string.Format(localization["eqGroupPanel.xBandEchoEq"], this._eqGroup.eqBandCount); }
		}

		public override void ResetData()
		{
			this.echoLevel.Reset();
			this.directLevel.Reset();

			this.highPassFilter.Reset();
			this.lowPassFilter.Reset();

			// The pre-delays return to 0, while delay, repeat and right-channel delay return to
			// their Def constants.
			this.preDelay.initV = 0;
			this.delayTime.initV = DefDelay;
			this.repeat.initV = DefRepeat;
			this.rChDelayTime.initV = DefRChDelay;
			this.rChPreDelay.initV = 0;

			this._eqGroup.ResetData();
		}
	}

}
