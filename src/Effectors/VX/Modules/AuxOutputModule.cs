/*
 * Extends the shared output module with a delay, a mute switch and an EQ bypass switch for the aux
 * outputs. The base receives an EQ group built from the five frequencies in initFreqList, and
 * outputIsMute reads and writes the mute parameter.
 */
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class AuxOutputModule : OutputBaseModule
	{
		public static readonly double[] initFreqList = new double[]{ 80.3, 297, 1100, 4080, 15100 };

		public readonly ShortParam delay;
		public readonly BoolParam mute;

		public AuxOutputModule(OutputChannelType outputChannel, byte index, EventBus effectorEvent_, MusicModule music_)
			: base(outputChannel, index, effectorEvent_, new EQGroup(initFreqList, true), music_)
		{
			// The delay index runs from 0 to MaxDelay (220), which is 0.0 to 22.0 ms at 0.1 ms per
			// step.
			this.delay = new ShortParam(this.moduleIndex, 27, MaxDelay, this.OnParamChanged);
			this.mute = new BoolParam(this.moduleIndex, 28, this.OnParamChanged);

			// This is stored in the base's protected field and then bound to the EQ group the base
			// already holds.
			this.eqIsPassParam = new BoolParam(this.moduleIndex, 30, this.OnParamChanged);
			this._eqGroup.BindingBypassParam(this.eqIsPassParam);
		}

		public void CopyFrom(AuxOutputModule other)
		{
			// Base state is copied first. Delay and mute then take the other module's current v as
			// this module's initV.
			base.CopyFrom(other);
			this.delay.initV = other.delay.v;
			this.mute.initV = other.mute.v;
		}

		public override bool outputIsMute
		{
			get { return this.mute.value; }
			set { this.mute.value = value; }
		}
	}
}
