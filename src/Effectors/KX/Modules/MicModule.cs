/*
 * Models the microphone channel: an input selector, a noise gate, an fbe setting, a compressor, a
 * fixed-type high-pass filter, a second-order low-pass filter and a 15-band EQ group. The
 * constructor creates the filter parameters from each filter's index range and then binds them to
 * their filters, so edits reach OnParamChanged. InitFreqResp computes each part's own response
 * first, and UpdateFreqResp then merges them into freqResp. CopyFrom and ResetData seed initial
 * values from another module or from the defaults.
 */
namespace GARDENIA.Effectors.KX.Modules
{
	using Common;
	using GARDENIA.Core;
	using System.Drawing;

	public class MicModule: ModuleBase {
		public const double HPFMaxFreq = 303;
		public const double HPFInitFreq = 50.6;
		public const double LPFMinFreq = 1000;
		public const short MaxFbe = 8;
		public const short DefFbe = 3;
		public const short MaxNoiseGate = 10;
		public const short DefNoiseGate = 4;

		public readonly MicParam micInput;
		public readonly MicParam micNoiseGate;
		public readonly MicParam fbe;
		public readonly Compressor compressor;
		public readonly HighPassFilter highPassFilter;
		public readonly LowPassFilter lowPassFilter;
		private readonly MicParam hpfFreqParam, lpfFreqParam, lpfTypeParam;
		private readonly BoolParam eqBypassParam;
		public readonly EQGroup _eqGroup;


		/// <summary>
		/// Builds the module as index 1; micInput's maximum is the count of MicInput names minus
		/// one, so three inputs would give the index range 0 to 2.
		/// </summary>
		public MicModule(EventBus effectorEvent_): base(1, effectorEvent_)
		{
			_themeColor = Color.FromArgb(0xE6, 0x51, 0x00);	// Material Design Orange 900 #E65100

			/*****************************    constructors    *****************************/
			micInput = new MicParam(0x0, (short)(System.Enum.GetNames(typeof(MicInput)).Length-1), OnParamChanged);
			micNoiseGate = new MicParam(0x9, MaxNoiseGate, OnParamChanged);
			fbe = new MicParam(0x1, MaxFbe, OnParamChanged);
			compressor = new Compressor(moduleIndex, 0x2, OnParamChanged);
			// The high-pass filter goes up to 303 Hz, starts at 50.6 Hz and keeps the fixed type
			// TF_2, so only its frequency parameter is bound below.
			highPassFilter = XPFilterFactory.CreateImmutableTypeHighPassFilter(HPFMaxFreq, HPFInitFreq, FilterType.TF_2);
			// The low-pass filter spans 1000 Hz up to DataUtils.maxFilterFreq.
			lowPassFilter = XPFilterFactory.Create2ndOrderLowPassFilter(LPFMinFreq, DataUtils.maxFilterFreq);
			// Each parameter's maximum comes from the filter's own frequency or type table, so the
			// filters must exist before these lines run.
			hpfFreqParam = new MicParam(0x06, highPassFilter.freqMaxIndex, OnParamChanged);
			lpfFreqParam = new MicParam(0x07, lowPassFilter.freqMaxIndex, OnParamChanged);
			lpfTypeParam = new MicParam(0x08, lowPassFilter.typeMaxIndex, OnParamChanged);
			// initFreqList holds 15 centres from 86.4 Hz to 11300 Hz, each roughly √2 above the
			// previous one (125, 177, 250 and so on).
			_eqGroup = new EQGroup (initFreqList, true);

			// The defaults go into initV after construction: the noise gate starts at 4 of 10 and
			// fbe at 3 of 8.
			micNoiseGate.initV = DefNoiseGate;
			fbe.initV = DefFbe;
			eqBypassParam = new BoolParam(moduleIndex, 0x0B, OnParamChanged);

			highPassFilter.BindingParams(hpfFreqParam);
			lowPassFilter.BindingParams(lpfFreqParam, lpfTypeParam);
			// This goes through the eqGroup property, which returns _eqGroup, so it needs the
			// assignment above it.
			eqGroup.BindingBypassParam(eqBypassParam);
		}

		/// <summary>
		/// Simple parameters take the other module's current value v as their initV; the
		/// compressor, filters and EQ group copy themselves.
		/// </summary>
		public void CopyFrom(MicModule other)
		{
			micInput.initV = other.micInput.v;
			micNoiseGate.initV = other.micNoiseGate.v;
			fbe.initV = other.fbe.v;
			compressor.CopyFrom(other.compressor);
			highPassFilter.CopyFrom(other.highPassFilter);
			lowPassFilter.CopyFrom(other.lowPassFilter);
			_eqGroup.CopyFrom(other._eqGroup);
		}

		/*****************************    methods    *****************************/

		public override void InitFreqResp()
		{
			// The base runs first, then the EQ and filter curves, and the merge comes last because
			// it reads those component curves.
			base.InitFreqResp();
			_eqGroup.InitFreqResp();
			highPassFilter.UpdateFreqResp();
			lowPassFilter.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();
			// The EQ, high-pass and low-pass curves are read through the overridden properties,
			// which return this module's own objects.
			ModuleBase.EQGroupAddHLPFilterFreqResp(freqResp, eqGroup, hpf, lpf);
		}

		/*****************************    properties    *****************************/
			 
		public override EQGroup eqGroup{
			get { return _eqGroup; } 
		}
		public override HighPassFilter hpf { 
			get { return highPassFilter; } 
		}
		public override LowPassFilter lpf { 
			get { return lowPassFilter; } 
		}

		/// <summary>
		/// The compressor, filters and EQ are restored by their own Reset methods, and fbe goes
		/// back to DefFbe (3).
		/// </summary>
		public override void ResetData()
		{
			compressor.Reset ();
			fbe.initV = DefFbe;
			highPassFilter.Reset ();
			lowPassFilter.Reset ();
			_eqGroup.ResetData ();
		}
		/*****************************    static fields    *****************************/
			
		public static readonly double[] initFreqList = 		// Hz
			{ 	86.4, 		125,	177,	250,	354,  	500, 	707, 	 1000, 1410,  2000, 2830, 4000,  5660,  8000, 11300};
	}

}
