/*
 * Models the reverb unit as module 4: reverb and direct levels, a second-order high-pass and
 * fourth-order low-pass filter, delay and pre-delay times, and treble and bass damp. A
 * tone-control filter takes its shelf gains from the two damp parameters through
 * ToneControlBoostConverter. The module's response combines the tone-control curve with both
 * filter curves. UpdateToneControl and UpdateXPFromControlPanel redraw after edits and record
 * which filter is active.
 */
namespace GARDENIA.Effectors.KX.Modules
{
	using GARDENIA.Core;
	using GARDENIA.Common;
	using System.Drawing;

	public class ReverbModule: ModuleBase {
		/// <summary>
		/// The high-pass range tops out and the low-pass range starts at the same 1 kHz.
		/// </summary>
		public const double MaxHpfFreq = 1000;
		public const double MinLpfFreq = 1000;

		public const short DefMicHPFTypeIndex = 2;
		public const short DefMicLPFTypeIndex = 7;

		public const short MaxPreDelay = 200;       // in ms
		public const short MaxDelay = 80;           // in ms
		public const short MaxDamp = 10;
		public const double DefToneControlBassCutoffFreq = 200.0; // DefBassBoundary
		public const double DefToneControlTrebleCutoffFreq = 3000.0; // DefTrebleBoundary
		public const short DefDampIndex = 0x6;      // 0DB

		public readonly Level reverbLevel;
		public readonly Level directLevel;
		public readonly HighPassFilter highPassFilter;
		public readonly LowPassFilter lowPassFilter;
		private readonly ReverbParam micHpfFreqParam, micHpfTypeParam;
		private readonly ReverbParam micLpfFreqParam, micLpfTypeParam;
		public readonly ReverbParam delayTime;
		public readonly ReverbParam preDelay;
		public readonly ReverbParam trebleDamp;       // treble damp, hfDamp
		public readonly ReverbParam bassDamp;         // bass damp, lfDamp
		public readonly ToneControlFilter toneControlFilter;

		/*****************************    constructors    *****************************/

		public ReverbModule(EventBus commEvent_): base(4, commEvent_)
		{
			_themeColor = Color.LightPink;
			// The high-pass filter starts as the active item; UpdateXPFromControlPanel switches it
			// later.
			activeItem = ActiveItem.HPF;

			reverbLevel = new Level(moduleIndex, 0x01, 0x00, OnParamChanged, 100);
			directLevel = new Level(moduleIndex, 0x03, 0x02, OnParamChanged, 100);
			// High-pass range ends at MaxHpfFreq and low-pass starts at MinLpfFreq, as set above.
			highPassFilter = XPFilterFactory.Create2ndOrderHighPassFilter(MaxHpfFreq);
			lowPassFilter = XPFilterFactory.Create4thOrderLowPassFilter(MinLpfFreq);
			// Frequency and type parameter ranges come from each filter's table sizes, so the
			// filters must be created first.
			micHpfFreqParam = new ReverbParam(0x06, highPassFilter.freqMaxIndex, OnParamChanged);
			micHpfTypeParam = new ReverbParam(0x07, highPassFilter.typeMaxIndex, OnParamChanged);
			micLpfFreqParam = new ReverbParam(0x08, lowPassFilter.freqMaxIndex, OnParamChanged);
			micLpfTypeParam = new ReverbParam(0x09, lowPassFilter.typeMaxIndex, OnParamChanged);
			highPassFilter.BindingParams(micHpfFreqParam, micHpfTypeParam);
			lowPassFilter.BindingParams(micLpfFreqParam, micLpfTypeParam);

			// Default types (2 for high-pass, 7 for low-pass) are set after binding, and both
			// filters show their type as a slope.
			highPassFilter.typeIndex = DefMicHPFTypeIndex;
			lowPassFilter.typeIndex = DefMicLPFTypeIndex;
			highPassFilter.showTypeAsSlope = true;
			lowPassFilter.showTypeAsSlope = true;

			delayTime = new ReverbParam(0x04, MaxDelay, OnParamChanged);
			preDelay = new ReverbParam(0x05, MaxPreDelay, OnParamChanged);
			// Both damp parameters run from 0 to MaxDamp (10) and start at DefDampIndex (6).
			trebleDamp = new ReverbParam(0x0D, MaxDamp, OnParamChanged);
			bassDamp = new ReverbParam(0x0C, MaxDamp, OnParamChanged);
			trebleDamp.initV = DefDampIndex;
			bassDamp.initV = DefDampIndex;

			// Bass shelf at 200 Hz and treble shelf at 3000 Hz; each converter wraps one damp
			// parameter, so changing a damp value changes that shelf's boost.
			toneControlFilter = new ToneControlFilter(DefToneControlBassCutoffFreq, 
				new ToneControlBoostConverter(bassDamp), DefToneControlTrebleCutoffFreq, new ToneControlBoostConverter(trebleDamp)); // boostdB
		}

		/// <summary>
		/// Levels and filters copy themselves; delays and damps take the other module's current v
		/// as initV, and dataIsPrivateParam is copied as well.
		/// </summary>
		public void CopyFrom(ReverbModule other)
		{
			reverbLevel.CopyFrom(other.reverbLevel);
			directLevel.CopyFrom(other.directLevel);
			highPassFilter.CopyFrom(other.highPassFilter);
			lowPassFilter.CopyFrom(other.lowPassFilter);
			delayTime.initV = other.delayTime.v;
			preDelay.initV = other.preDelay.v;
			trebleDamp.initV = other.trebleDamp.v;
			bassDamp.initV = other.bassDamp.v;
			dataIsPrivateParam = other.dataIsPrivateParam;
		}
		/*****************************    methods    *****************************/

		public override void InitFreqResp()
		{
			// The tone-control and filter curves are computed before this.UpdateFreqResp, which
			// merges them.
			base.InitFreqResp();
			highPassFilter.UpdateFreqResp();
			lowPassFilter.UpdateFreqResp();
			toneControlFilter.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();
			// The tone-control curve and both filter curves are combined into this module's
			// freqResp.
			ModuleBase.ToneControlAddXPFilterFreqResp(freqResp,
				toneControlFilter, lowPassFilter, highPassFilter);
		}

		/// <summary>
		/// The order is needed: the tone curve first, then the combined response, then the graphic
		/// curve redraw that shows it.
		/// </summary>
		public void UpdateToneControl()
		{
			toneControlFilter.UpdateFreqResp();
			this.UpdateFreqResp();
			eqGraphic.UpdateNormalRespFreqCurve();
		}

		public override void UpdateXPFromControlPanel(XPFilterType xpFilterType, FilterElement filterElement)
		{
			// After applying the edit, any filter type other than HighPass makes the LPF the
			// active item.
			UpdateXPFilter(xpFilterType, filterElement);
			activeItem = xpFilterType == XPFilterType.HighPass ? ActiveItem.HPF : ActiveItem.LPF;
		}

		public override void ResetData()
		{
			// Levels and filters use their own Reset methods.
			reverbLevel.Reset ();
			directLevel.Reset ();
			highPassFilter.Reset ();
			lowPassFilter.Reset ();
			// The delays are reset to 0, and the damp values to DefDampIndex (6), as in the
			// constructor.
			delayTime.initV = 0;
			preDelay.initV = 0;
			trebleDamp.initV = DefDampIndex;
			bassDamp.initV = DefDampIndex;
		}
		
		/*****************************    properties    *****************************/

		public override HighPassFilter hpf { 
			// These overrides hand ModuleBase this module's own filter instances.
			get { return highPassFilter; } 
		}
		public override LowPassFilter lpf { 
			get { return lowPassFilter; } 
		}
	}

}
