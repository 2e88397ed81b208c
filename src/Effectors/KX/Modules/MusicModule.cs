/*
 * Models the music module, module index 0. It keeps two parallel sets of settings, Sing and Disco,
 * and each set has its own fixed-type high-pass filter, 7-band EQ and EQ bypass parameter. The ws
 * parameter picks the active set: the eqGroup and hpf properties return whichever set it selects,
 * so UpdateFreqResp and the edit checks follow it. The wm parameter gates editing, because only in
 * WorkMode.Manual can the EQ or the HPF frequency be changed.
 */
namespace GARDENIA.Effectors.KX.Modules
{
	using Common;
	using System.Drawing;
	using GARDENIA.Core;
	

	public class MusicModule : MusicModuleBase {
		public const double HPFMaxFreq = 303;
		public const double HPFInitFreq = 50.6;

		public readonly MusicParam wm;					// workMode
		public readonly MusicParam ws;			        // workSelect
		public readonly HighPassFilter singHPF;
		public readonly HighPassFilter discoHPF;
		private readonly MusicParam singHpfFreqParam, discoHpfFreqParam;
		private readonly BoolParam singEQBypassParam, discoEQBypassParam;
		public readonly EQGroup singEQGroup;
		public readonly EQGroup discoEQGroup;

		/// <summary>
		/// Seven EQ band centres spaced one octave apart, with each value doubling the one before,
		/// from 125 Hz to 8000 Hz.
		/// </summary>
		public readonly static double[] initFreqList = {  	125, 	250,    500,    1000,   2000, 	 4000,   8000};

		public MusicModule(EventBus effectorEvent_): base(0, effectorEvent_)
		{
			_themeColor = Color.FromArgb(0xd3, 0x0e, 0x0e);	// #d30e0e

			// Both filters are built before the parameters, because each frequency parameter's
			// maximum comes from its filter's freqMaxIndex.
			singHPF = XPFilterFactory.CreateImmutableTypeHighPassFilter(HPFMaxFreq, HPFInitFreq, FilterType.TF_2);
			discoHPF = XPFilterFactory.CreateImmutableTypeHighPassFilter(HPFMaxFreq, HPFInitFreq, FilterType.TF_2);
			singEQGroup = new EQGroup(initFreqList, true);
			discoEQGroup = new EQGroup(initFreqList, true);

			/*****************************    constructors    *****************************/

			wm = new MusicParam(0x0, 1, OnParamChanged);
			// wm and ws each have a maximum of 1, so each holds one of two values.
			ws = new MusicParam(0x1, 1, OnParamChanged);
			singHpfFreqParam = new MusicParam(0x2, singHPF.freqMaxIndex, OnParamChanged);
			discoHpfFreqParam = new MusicParam(0x2, discoHPF.freqMaxIndex, OnParamChanged);
			singEQBypassParam = new BoolParam(moduleIndex, 0x04, OnParamChanged);
			discoEQBypassParam = new BoolParam(moduleIndex, 0x04, OnParamChanged);
				
			// Start-up values are set through initV: work mode 1 and the Sing selection.
			workModeInit = 1;
			workSelectInit = (short)WorkSelect.Sing;

			singHPF.BindingParams(singHpfFreqParam);
			discoHPF.BindingParams(discoHpfFreqParam);

			singEQGroup.BindingBypassParam(singEQBypassParam);
			discoEQGroup.BindingBypassParam(discoEQBypassParam);
		}

		public void CopyFrom(MusicModule other)
		{
			// The source's current values v become this module's initV; the module also takes over
			// the source's dataIsPrivateParam.
			wm.initV = other.wm.v;
			ws.initV = other.ws.v;

			singHPF.CopyFrom(other.singHPF);
			discoHPF.CopyFrom(other.discoHPF); 
			singEQGroup.CopyFrom(other.singEQGroup);
			discoEQGroup.CopyFrom(other.discoEQGroup);
			dataIsPrivateParam = other.dataIsPrivateParam;
		}

		/*****************************    methods    *****************************/

		public override void InitFreqResp()
		{
			base.InitFreqResp();
			// Both EQ groups and both filters are refreshed, not just the selected set, before the
			// combined curve is rebuilt.
			singEQGroup.InitFreqResp();
			discoEQGroup.InitFreqResp();
			singHPF.UpdateFreqResp();
			discoHPF.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();
			// Only the EQ group and high-pass curve of the set chosen by workSelect at call time
			// are combined here; no low-pass curve is added.
			ModuleBase.EQGroupAddFilterFreqResp(freqResp, eqGroup, hpf);
		}

		/*****************************    properties    *****************************/
			
		public override EQGroup eqGroup{
			get { return workSelect == WorkSelect.Sing ? singEQGroup : discoEQGroup; } 
		}
		public override HighPassFilter hpf { 
			get { return workSelect == WorkSelect.Sing ? singHPF : discoHPF; } 
		}

		public override bool eqCanBeChanged
		{
			// Editing the EQ needs both a non-bypassed EQ group for the current selection and
			// manual work mode.
			get
			{ return !eqGroup.isBypass && workMode == WorkMode.Manual; }
		}

		public override bool hpfFreqCanBeChanged {
			get { return isManual; }
		}

		public bool isManual
		{
			get { return workMode == WorkMode.Manual; }
		}

		public override WorkMode workMode 
		{
			// Reading converts the raw short through DataConverter; writing stores the enum's
			// numeric value straight into wm.v. The workSelect property below works the same way
			// on ws.
			get { return (WorkMode)DataConverter.Short2WorkMode(wm.v); }
			set { wm.v = (short)value; }
		}

		public override WorkSelect workSelect
		{
			get { return (WorkSelect)DataConverter.Short2WorkSelect(ws.v); }
			set { ws.v = (short)value; }
		}

		public short workModeInit{
			set { wm.initV = value; }
		}

		public short workSelectInit{
			set { ws.initV = value; }
		}

		public override void ResetData()
		{
			// Sets work mode 1 and work select 0 through initV, then resets both the filter set
			// and the EQ set.
			workModeInit = 1;
			workSelectInit = 0;
			singHPF.Reset ();
			discoHPF.Reset ();
			singEQGroup.ResetData ();
			discoEQGroup.ResetData ();
		}
	}

}
