/*
 * Base for output channel modules. It builds four level pairs at addresses 0, 4, 8 and 12, high-
 * and low-pass crossover parameters at 16–21, and a limiter at 22, all routed to OnParamChanged.
 * The caller supplies the EQ group and the music module, and the music module's work selection
 * decides whether the sing or disco half of each level pair is exposed. The frequency response
 * combines the EQ group with both filters, and a high-pass frequency change feeds the limiter
 * while it is in auto mode. Static helpers convert between delay step indices and millisecond
 * text.
 */
using System;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public abstract class OutputBaseModule : ModuleBase
	{
		public const short MaxDelay = 220;
		/// <summary>
		/// One step is 0.1 ms, so MaxDelay 220 is 22.0 ms.
		/// </summary>
		public const float DelayStep = 1000 / 10000f; //ms/步
		public const string DelayUnit = "ms";

		public const short maxCompressorThreshold = 36;
		public const short compressorThresholdBase = -22;

		public readonly OutputLevel musicLevel;
		public readonly OutputLevel micLevel;
		public readonly OutputLevel echoLevel;
		public readonly OutputLevel reverbLevel;

		public readonly HighPassFilter highPassFilter;
		public readonly LowPassFilter lowPassFilter;
		/// <summary>
		/// These stay private and reach the filter objects through BindingParams at the end of the
		/// constructor.
		/// </summary>
		readonly ShortParam hpfTypeParam, hpfFreqParam, hpfQParam;
		readonly ShortParam lpfTypeParam, lpfFreqParam, lpfQParam;
		public readonly Limiter limiter;

		protected BoolParam eqIsPassParam;

		public readonly EQGroup _eqGroup;

		public readonly MusicModule music;
		public readonly OutputChannelType channel;

		public OutputBaseModule(OutputChannelType outputChannel, byte index, EventBus effectorEvent_, EQGroup eqGroup_, MusicModule music_)
			: base(index, effectorEvent_)
		{
			this.channel = outputChannel;
			this.musicLevel = new OutputLevel(this.moduleIndex, 0, this.OnParamChanged, 500);
			this.micLevel = new OutputLevel(this.moduleIndex, 4, this.OnParamChanged, 500);
			this.echoLevel = new OutputLevel(this.moduleIndex, 8, this.OnParamChanged, 500);
			this.reverbLevel = new OutputLevel(this.moduleIndex, 12, this.OnParamChanged, 500);

			this.highPassFilter = XPFilterFactory.CreateClassicalXoverHighPassFilter();
			this.lowPassFilter = XPFilterFactory.CreateClassicalXoverLowPassFilter();
			this.hpfTypeParam = new ShortParam(this.moduleIndex, 16, this.highPassFilter.typeMaxIndex, this.OnParamChanged);
			this.hpfFreqParam = new ShortParam(this.moduleIndex, 17, this.highPassFilter.freqMaxIndex, this.OnParamChanged);
			this.hpfQParam = new ShortParam(this.moduleIndex, 18, this.highPassFilter.qMaxIndex, this.OnParamChanged);
			this.lpfTypeParam = new ShortParam(this.moduleIndex, 19, this.lowPassFilter.typeMaxIndex, this.OnParamChanged);
			this.lpfFreqParam = new ShortParam(this.moduleIndex, 20, this.lowPassFilter.freqMaxIndex, this.OnParamChanged);
			this.lpfQParam = new ShortParam(this.moduleIndex, 21, this.lowPassFilter.qMaxIndex, this.OnParamChanged);
			this.limiter = new Limiter(this.moduleIndex, 22, this.OnParamChanged);

			this._eqGroup = eqGroup_;

			this.music = music_;

			// BindingParams takes frequency, type and Q in that order, which differs from the
			// order the parameters were created in.
			this.highPassFilter.BindingParams(this.hpfFreqParam, this.hpfTypeParam, this.hpfQParam);
			this.lowPassFilter.BindingParams(this.lpfFreqParam, this.lpfTypeParam, this.lpfQParam);
		}

		/// <summary>
		/// The music module and channel are not copied, only the signal settings and the
		/// private-data flag.
		/// </summary>
		public void CopyFrom(OutputBaseModule other)
		{
			this.musicLevel.CopyFrom(other.musicLevel);
			this.micLevel.CopyFrom(other.micLevel);
			this.echoLevel.CopyFrom(other.echoLevel);
			this.reverbLevel.CopyFrom(other.reverbLevel);

			this.highPassFilter.CopyFrom(other.highPassFilter);
			this.lowPassFilter.CopyFrom(other.lowPassFilter);
			this.limiter.CopyFrom(other.limiter);

			this._eqGroup.CopyFrom(other._eqGroup);

			// This flag is assigned directly rather than copied through a CopyFrom call.
			this.dataIsPrivateParam = other.dataIsPrivateParam;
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

		/// <summary>
		/// The EQ group and both filters refresh their own responses first, because UpdateFreqResp
		/// combines those results.
		/// </summary>
		public override void InitFreqResp()
		{
			base.InitFreqResp();

			this._eqGroup.InitFreqResp();
			this.highPassFilter.UpdateFreqResp();
			this.lowPassFilter.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();

			EQGroupAddHLPFilterFreqResp(this.freqResp, this.eqGroup, this.lpf, this.hpf);
		}

		/// <summary>
		/// Any work selection other than Sing selects the disco levels.
		/// </summary>
		private bool isSingMode
		{
			get { return this.music.workSelect == WorkSelect.Sing; }
		}

		private bool isManualMode
		{
			get { return this.music.workMode == WorkMode.Manual; }
		}

		public Level musicLevelParam
		{
			get { return this.isSingMode ? this.musicLevel.singLevel : this.musicLevel.discoLevel; }
		}

		public Level micLevelParam
		{
			get { return this.isSingMode ? this.micLevel.singLevel : this.micLevel.discoLevel; }
		}

		public Level echoLevelParam
		{
			get { return this.isSingMode ? this.echoLevel.singLevel : this.echoLevel.discoLevel; }
		}

		public Level reverbLevelParam
		{
			get { return this.isSingMode ? this.reverbLevel.singLevel : this.reverbLevel.discoLevel; }
		}

		public override void UpdateXPFilter(XPFilterType xpFilterType, FilterElement filterElement)
		{
			base.UpdateXPFilter(xpFilterType, filterElement);

			// Type or Q changes, or a limiter that is not in auto mode, leave the limiter
			// untouched.
			if (xpFilterType == XPFilterType.HighPass && filterElement == FilterElement.Freq && this.limiter.auto)
			{
				this.limiter.HpfFreqChangedWhenAutoMode(this.highPassFilter.freq);
			}
		}

		public static string GetDelayLabel(short index)
		{
			// For example, index 35 gives 35 × 0.1 = "3.5 ms".
			return string.Format(@"{0:0.0} {1}", index * DelayStep, DelayUnit);
		}

		/// <summary>
		/// Strips the unit, parses the number, divides by the float step, rounds half away from
		/// zero and caps the result at MaxDelay. For example, "3.5 ms" gives 35 and "50" gives 220.
		/// Text that does not parse returns −1, and negative numbers are not floored.
		/// </summary>
		public static short CalcDelayIndexFromText(string text)
		{
			var s = Utils.RemoveStringSuffix(text, DelayUnit);
			double v;
			if (double.TryParse(s, out v))
			{
				var r = Math.Round(v / DelayStep, 0, MidpointRounding.AwayFromZero);
				return (short)Math.Min(r, MaxDelay);
			}

			return -1;
		}

		/// <summary>
		/// Resets every owned part, but the shared music module keeps its state.
		/// </summary>
		public override void ResetData()
		{
			this.musicLevel.Reset();
			this.micLevel.Reset();
			this.echoLevel.Reset();
			this.reverbLevel.Reset();

			this.highPassFilter.Reset();
			this.lowPassFilter.Reset();
			this.limiter.Reset();

			this._eqGroup.ResetData();
		}

		/// <summary>
		/// Subclasses decide how muting is stored for their channel.
		/// </summary>
		public abstract bool outputIsMute
		{
			get;
			set;
		}
	}
}
