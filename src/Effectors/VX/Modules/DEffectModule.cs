/*
 * Holds five short parameters for module index 2. When threshold or gain changes, it pushes the
 * module's full data block onto the event bus and then runs the base change handling. Threshold
 * and gain are stored as offset indices so that negative settings map to indices that start at
 * zero.
 */
using GARDENIA.Comm.VXComm;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class DEffectModule : ModuleBase
	{
		public const short MaxAttack = 989;
		public const short MaxRelease = 30;
		public const short MaxRatio = 40;
		public const short MaxDGain = 6;

		public const short DefThreshold=6;
		public const short DefGain = 0;

		public ShortParam attack;
		public ShortParam release;
		public ShortParam threshold;
		public ShortParam ratio;
		public ShortParam dGain;

		public DEffectModule(EventBus effectorEvent_)
			: base(2, effectorEvent_)
		{
			this.attack = new ShortParam(this.moduleIndex, 0, MaxAttack, null);
			this.release = new ShortParam(this.moduleIndex, 1, MaxRelease, null);
			// Index i stands for i − 45, so the range 0..51 covers −45..6, and the default index
			// 51 sits at the top of that range.
			this.threshold = new ShortParam(this.moduleIndex, 2, 6 + 45, this.OnParamChanged);			
			this.ratio = new ShortParam(this.moduleIndex, 3, MaxRatio, null);
			// Index i stands for i − 6, so 0..12 covers −6..6, and the default index 6 means zero
			// gain.
			this.dGain = new ShortParam(this.moduleIndex, 4, MaxDGain + 6, this.OnParamChanged);

			this.threshold.initV = DefThreshold+45;
			this.dGain.initV = DefGain+6;
		}

		/// <summary>
		/// Takes the other module's current values as this module's initial values.
		/// </summary>
		public void CopyFrom(DEffectModule other)
		{
			this.attack.initV = other.attack.v;
			this.release.initV = other.release.v;
			this.threshold.initV = other.threshold.v;
			this.ratio.initV = other.ratio.v;
			this.dGain.initV = other.dGain.v;
		}

		public override void InitFreqResp()
		{
			
		}

		public override void UpdateFreqResp()
		{
			
		}

		protected override void OnParamChanged(object sender, DataParamChangedArgs e)
		{
			// The full data block is sent before the base handler runs.
			this.UpdateModuleData();

			base.OnParamChanged(sender, e);
		}

		private void UpdateModuleData()
		{
			// Without an event bus the change stays local and nothing is sent.
			if (this.effectorEvent != null)
			{
				this.effectorEvent.NotifyObeserver(new UpdateModuleAllDataArgs(this.moduleIndex,
                    VXCommProtocol.GetDEffectModuleData(this)));
			}
		}

        /// <summary>
        /// Only threshold and gain go back to their defaults. Attack, release and ratio keep their
        /// present initial values.
        /// </summary>
        public override void ResetData()
        {
            this.threshold.initV = DefThreshold+45;
            this.dGain.initV = DefGain+6;
        }
	}

}
