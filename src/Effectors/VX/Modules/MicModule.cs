/*
 * Models the mic module (index 1). It has a compressor, a high-pass filter created with
 * FilterType.Bypass, a parameter fbe, and an EQ group built from the 15 frequencies in
 * initFreqList with a bypass switch. All of their changes go to OnParamChanged. The frequency
 * response combines only the EQ group and the high-pass filter, because this module has no
 * low-pass filter.
 */
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class MicModule : ModuleBase
	{
		public const double HPFMaxFreq = 303;
		public const double HPFInitFreq = 50.6;
		public const short MaxFbe = 7;
		public const short DefFbe = 2;
		public static readonly double[] initFreqList = new double[]{ 80.3, 116, 170, 245, 360, 520, 764, 1100, 1590, 2330, 3360, 4940, 7130, 10300, 15100 };

        public readonly Compressor compressor;
        public readonly HighPassFilter highPassFilter;
		private readonly MicParam hpfFreqParam;
		public readonly MicParam fbe;

		private readonly BoolParam eqBypassParam;
		public readonly EQGroup _eqGroup;

		public MicModule(EventBus effectorEvent_)
			: base(1, effectorEvent_)
		{
			this._themeColor = Color.FromArgb(230, 81, 0);
            this.compressor = new Compressor(this.moduleIndex, 0, this.OnParamChanged);
	        // The filter is built from HPFMaxFreq (303) and HPFInitFreq (50.6). Its frequency
	        // index maximum sizes hpfFreqParam below, so it must exist first.
	        this.highPassFilter = XPFilterFactory.CreateImmutableTypeHighPassFilter(HPFMaxFreq, HPFInitFreq, FilterType.Bypass);
			this.hpfFreqParam = new MicParam(4, this.highPassFilter.freqMaxIndex, this.OnParamChanged);
            // The literals 7 and 2 match MaxFbe and DefFbe, and ResetData also restores 2.
            this.fbe = new MicParam(5, 7, this.OnParamChanged);
			this.fbe.initV = 2;

			this._eqGroup = new EQGroup(initFreqList, true);
			this.eqBypassParam = new BoolParam(this.moduleIndex, 7, this.OnParamChanged);

            // Only frequency is bound here. Type and Q get null.
            this.highPassFilter.BindingParams(this.hpfFreqParam, null, null);
            // This goes through the eqGroup override, so _eqGroup must already be assigned.
            this.eqGroup.BindingBypassParam(this.eqBypassParam);
		}

		public void CopyFrom(MicModule other)
		{
			// The components copy themselves, while fbe takes the source's current v as its initV.
			this.compressor.CopyFrom(other.compressor);
			this.highPassFilter.CopyFrom(other.highPassFilter);
			this.fbe.initV = other.fbe.v;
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

		public override void InitFreqResp()
		{
			base.InitFreqResp();

			// The EQ and high-pass curves are refreshed before UpdateFreqResp merges them.
			this._eqGroup.InitFreqResp();
			this.highPassFilter.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();

			EQGroupAddFilterFreqResp(this.freqResp, this.eqGroup, this.hpf);
		}

		public override void ResetData()
		{
			this.compressor.Reset();
			this.fbe.initV = 2;
			this.highPassFilter.Reset();

			this._eqGroup.ResetData();
		}
	}
}
