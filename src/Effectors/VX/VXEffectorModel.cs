/*
 * Assembles the complete VX effector from its modules: music, mic, dEffect, echo, reverb, four
 * outputs and a system module, all sharing one event bus. The music module is built first, since
 * every output module receives it. After construction all frequency responses are initialized. The
 * model can then copy another VX model module by module, serialize itself through VXDataStorage,
 * and fill a shared temp model with its state. Its mute and private-data properties forward to the
 * relevant modules.
 */
using System.Collections.Generic;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors.VX.Modules;

namespace GARDENIA.Effectors.VX
{
	public class VXEffectorModel : EffectorModelBase
	{
		/// <summary>
		/// Shared by all instances. GetTempModel creates it on first use with no event bus.
		/// </summary>
		public static VXEffectorModel tempModel;

		public readonly MusicModule music;
		public readonly MicModule mic;
		public readonly DEffectModule dEffect;
		public readonly EchoModule echo;
		public readonly ReverbModule reverb;
		public readonly OutputModule mainOutput;
		public readonly AuxOutputModule aux1Output, aux2Output;
		public readonly OutputModule surOutput;

		public static VXEffectorModel GetTempModel()
		{
			if (tempModel == null)
			{
				tempModel = new VXEffectorModel(null, null);
			}
			return tempModel;
		}

		public VXEffectorModel(EventBus effectorEvent_ = null, BelreLioEffectorModel effectorModel_ = null)
		{
			this.music = new MusicModule(effectorEvent_);
			this.mic = new MicModule(effectorEvent_);
			this.dEffect = new DEffectModule(effectorEvent_);
			this.echo = new EchoModule(effectorEvent_);
			this.reverb = new ReverbModule(effectorEvent_);
			this.mainOutput = new MainOutputModule(effectorEvent_, this.music);
			this.aux1Output = new Aux1OutputModule(effectorEvent_, this.music);
			this.aux2Output = new Aux2OutputModule(effectorEvent_, this.music);
			this.surOutput = new SurOutputModule(effectorEvent_, this.music);
			this.system = new SystemModule(effectorEvent_);

			// This array holds nine modules, all except system. The list below holds just the four
			// outputs.
			this.nonSystemModules = new ModuleBase[]
			{
				this.music, this.mic, this.dEffect, this.echo, this.reverb, this.mainOutput, this.aux1Output,
				this.aux2Output, this.surOutput
			};
			this.outputModules = new List<ModuleBase>
			{
			    this.mainOutput, this.aux1Output, this.aux2Output, this.surOutput
			};

			// This runs last, once every module exists.
			this.InitFreqResp();
		}


		public override void CopyFrom(EffectorModelBase otherEffect, bool isCopyAllSystem = false)
		{
			// otherEffect must be a VXEffectorModel. Any other type makes other null, and the
			// first access then throws NullReferenceException.
			var other = otherEffect as VXEffectorModel;
			this.music.CopyFrom(other.music);
			this.mic.CopyFrom(other.mic);
			this.dEffect.CopyFrom(other.dEffect);
			this.echo.CopyFrom(other.echo);
			this.reverb.CopyFrom(other.reverb);
			this.mainOutput.CopyFrom(other.mainOutput);

			this.aux1Output.CopyFrom(other.aux1Output);
			this.aux2Output.CopyFrom(other.aux2Output);
			this.surOutput.CopyFrom(other.surOutput);

		    // isCopyAllSystem is passed on to the system module. Afterwards only the system's flag
		    // takes the other model's combined dataIsPrivate value.
		    this.system.CopyFrom(other.system, isCopyAllSystem);
            this.system.dataIsPrivate = other.dataIsPrivate;
		}

		public override byte[] Serialize(string model, bool isContainAllSystemData)
		{
			return VXDataStorage.Effector2Buffer(this, model, isContainAllSystemData);
		}

		protected override void InitFreqResp()
		{
			// Seven modules build their responses here; dEffect and reverb are left out, both here
			// and in InitEQGraphic.
			this.music.InitFreqResp();
			this.mic.InitFreqResp();
			this.echo.InitFreqResp();
			this.mainOutput.InitFreqResp();
			this.aux1Output.InitFreqResp();
			this.aux2Output.InitFreqResp();
			this.surOutput.InitFreqResp();
		}

		protected override void InitEQGraphic()
		{
			this.music.InitEQGraphic();
			this.mic.InitEQGraphic();
			this.echo.InitEQGraphic();
			this.mainOutput.InitEQGraphic();
			this.aux1Output.InitEQGraphic();
			this.aux2Output.InitEQGraphic();
			this.surOutput.InitEQGraphic();
		}

		public override bool dataIsPrivate
		{
			set
			{
				// The value is written as 1 or 0 to music, reverb and the four outputs, and as a
				// bool to system. Mic, dEffect and echo are left unchanged.
				var v = value ? (short)1 : (short)0;
				this.music.dataIsPrivateParam = v;
				this.reverb.dataIsPrivateParam = v;
				this.mainOutput.dataIsPrivateParam = v;
				this.aux1Output.dataIsPrivateParam = v;
				this.aux2Output.dataIsPrivateParam = v;
				this.surOutput.dataIsPrivateParam = v;
				this.system.dataIsPrivate = v != 0;
			}

			get
			{
				// Returns true if any of the seven flags is set. The non-short-circuit | reads all
				// of them.
				return this.music.dataIsPrivate | this.reverb.dataIsPrivate | this.mainOutput.dataIsPrivate |
				this.aux1Output.dataIsPrivate | this.aux2Output.dataIsPrivate | this.surOutput.dataIsPrivate
				| this.system.dataIsPrivate;
			}
		}
        
		/// <summary>
		/// The four mute properties forward to each output's outputIsMute; for the aux outputs,
		/// that is their mute parameter.
		/// </summary>
		public override bool mainOutputIsMute
		{
			get{return this.mainOutput.outputIsMute;}
			set{this.mainOutput.outputIsMute = value;}
		}

		public override bool aux1OutputIsMute
		{
			get { return this.aux1Output.outputIsMute; }
			set { this.aux1Output.outputIsMute = value; }
		}
		public override bool aux2OutputIsMute
		{
			get { return this.aux2Output.outputIsMute; }
			set { this.aux2Output.outputIsMute = value; }
		}
		public override bool surOutputIsMute
		{
			get { return this.surOutput.outputIsMute; }
			set { this.surOutput.outputIsMute = value; }
		}

		public override void InitTempModel()
		{
			// Overwrites the shared temp model's module data with this model's current values.
			var tempModel = GetTempModel();
			tempModel.CopyFrom(this);
		}
	}
}
