/*
 * Models the music module (index 0). It keeps two parallel sets, each a high-pass filter plus an
 * EQ group built from seven frequencies: one set for sing and one for disco. The ws parameter
 * decides which set eqGroup and hpf return, and wm holds the work mode; manual mode is required
 * for editing the EQ or the high-pass frequency. Output modules read workSelect from this module
 * to choose their sing or disco levels. The frequency response is always composed from the
 * selected set only.
 */
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class MusicModule:MusicModuleBase
	{
		public static readonly double[] initFreqList = new double[]{ 80.3, 191, 463, 1100, 2620, 6350, 15100 };
		public const double HPFMaxFreq = 303;
		public const double HPFInitFreq = 50.6;

		/// <summary>
		/// Each of these has a maximum of 1 and is converted to WorkMode or WorkSelect through
		/// DataConverter.
		/// </summary>
		public readonly MusicParam wm, ws;

		public readonly HighPassFilter singHPF;
	    public readonly HighPassFilter discoHPF;
		readonly MusicParam singHpfFreqParam, discoHpfFreqParam;

		readonly BoolParam singEQBypassParam, discoEQBypassParam;
		public readonly EQGroup singEQGroup, discoEQGroup;

		public MusicModule(EventBus effectorEvent_)
			: base(0, effectorEvent_)
		{
			this._themeColor = Color.FromArgb(211, 14, 14);
		    this.singHPF = XPFilterFactory.CreateImmutableTypeHighPassFilter(HPFMaxFreq, HPFInitFreq, FilterType.Bypass);
		    this.discoHPF = XPFilterFactory.CreateImmutableTypeHighPassFilter(HPFMaxFreq, HPFInitFreq, FilterType.Bypass);
			this.singEQGroup = new EQGroup(initFreqList, true);
			this.discoEQGroup = new EQGroup(initFreqList, true);

			this.wm = new MusicParam(0, 1, this.OnParamChanged);
			this.ws = new MusicParam(1, 1, this.OnParamChanged);
			// The sing and disco frequency parameters both use number 2, and the two bypass
			// parameters both use number 4. They differ only in which filter or group they are
			// bound to.
			this.singHpfFreqParam = new MusicParam(2, this.singHPF.freqMaxIndex, this.OnParamChanged);
			this.discoHpfFreqParam = new MusicParam(2, this.discoHPF.freqMaxIndex, this.OnParamChanged);
			this.singEQBypassParam = new BoolParam(this.moduleIndex, 4, this.OnParamChanged);
			this.discoEQBypassParam = new BoolParam(this.moduleIndex, 4, this.OnParamChanged);
			// Defaults are manual mode and sing select; ResetData restores the same pair.
			this.workModeInit = (short)WorkMode.Manual;
			this.workSelectInit = (short)WorkSelect.Sing;

			this.singHPF.BindingParams(this.singHpfFreqParam, null, null);
            this.discoHPF.BindingParams(this.discoHpfFreqParam, null, null);
            this.singEQGroup.BindingBypassParam(this.singEQBypassParam);
            this.discoEQGroup.BindingBypassParam(this.discoEQBypassParam);
        }

		public void CopyFrom(MusicModule other)
		{
			this.wm.initV = other.wm.v;
			this.ws.initV = other.ws.v;
			this.singHPF.CopyFrom(other.singHPF);
            this.discoHPF.CopyFrom(other.discoHPF);
			this.singEQGroup.CopyFrom(other.singEQGroup);
			this.discoEQGroup.CopyFrom(other.discoEQGroup);
			// The private-data flag is copied along with the settings.
			this.dataIsPrivateParam = other.dataIsPrivateParam;
		}

		public override EQGroup eqGroup
		{
			// The sing select picks the sing set; any other select picks the disco set.
			get { return this.workSelect == WorkSelect.Sing ? this.singEQGroup : this.discoEQGroup; }
		}

		public override HighPassFilter hpf
		{
			// This follows the same rule as eqGroup, so the filter and EQ always come from the
			// same set.
			get { return this.workSelect == WorkSelect.Sing ? this.singHPF : this.discoHPF; }
		}

		public override void InitFreqResp()
		{
			base.InitFreqResp();

			// Both sets refresh their curves, but UpdateFreqResp then combines only the set
			// selected at call time.
			this.singEQGroup.InitFreqResp();
			this.discoEQGroup.InitFreqResp();
			this.singHPF.UpdateFreqResp();
            this.discoHPF.UpdateFreqResp();
			this.UpdateFreqResp();
		}

		public override void UpdateFreqResp()
		{
			base.UpdateFreqResp();

			// freqResp reflects the selection at the time of this call. After ws changes, it shows
			// the new set only once this runs again.
			EQGroupAddFilterFreqResp(this.freqResp, this.eqGroup, this.hpf);
		}

		public override bool eqCanBeChanged
		{
			// Editing needs the selected EQ not bypassed and manual mode. For example, auto mode
			// blocks edits even when the EQ is active.
			get { return !this.eqGroup.isBypass && this.workMode == WorkMode.Manual; }
		}
        
        public override bool hpfFreqCanBeChanged
        {
            get { return this.isManual; }
        }

        public bool isManual
        {
            get { return this.workMode == WorkMode.Manual; }
        }

		public override WorkMode workMode
		{
			get { return DataConverter.Short2WorkMode(this.wm.v); }

			set { this.wm.v = (short)value; }
		}

		public override WorkSelect workSelect
		{
			get { return DataConverter.Short2WorkSelect(this.ws.v); }

			set { this.ws.v = (short)value; }
		}

		/// <summary>
		/// This is write-only and sets the initV of wm. Reading the mode goes through workMode.
		/// </summary>
		public short workModeInit
		{
			set { this.wm.initV = value; }
		}

		public short workSelectInit
		{
			set { this.ws.initV = value; }
		}

		public override void ResetData()
		{
			// Mode and select return to the same pair the constructor sets. Both sets are reset,
			// not only the selected one.
			this.workModeInit = (short)WorkMode.Manual;
			this.workSelectInit = (short)WorkSelect.Sing;
			this.singHPF.Reset();
            this.discoHPF.Reset();
			this.singEQGroup.ResetData();
			this.discoEQGroup.ResetData();
		}
	}
}
