/*
 * Holds one MX effector's settings as a fixed set of modules that share one event bus, and copies,
 * serializes and initializes them as a group. The constructor builds each module, passes the music
 * module to the four output modules, registers them in the base class's module lists and then
 * computes frequency responses. One shared static instance, created on first use, acts as a
 * scratch copy that InitTempModel overwrites from the current model.
 */
using System.Collections.Generic;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors.MX.Modules;


namespace GARDENIA.Effectors.MX
{
    public class MXEffectorModel : EffectorModelBase
    {
        /// <summary>
        /// Shared scratch model. GetTempModel fills it on first use, but because it is public it
        /// can also be replaced directly.
        /// </summary>
        public static MXEffectorModel tempModel;
        public readonly MusicModule music;
        public readonly MicModule mic;
        public readonly DeqModule musicDeq;
        public readonly DeqModule micDeq;
        public readonly EchoModule echo;
        public readonly ReverbModule reverb;
        public readonly OutputModule mainOutput;
        public readonly AuxOutputModule aux1Output;
        public readonly AuxOutputModule aux2Output;
        public readonly OutputModule surOutput;

        /// <summary>
        /// The first call builds the model with a null event bus, so its modules receive null.
        /// Every later call returns that same object.
        /// </summary>
        public static MXEffectorModel GetTempModel()
        {
            if (tempModel == null)
                tempModel = new MXEffectorModel();
            return tempModel;
        }
        public override bool mainOutputIsMute { get { return mainOutput.outputIsMute; } set { this.mainOutput.outputIsMute = value; } }
        public override bool aux1OutputIsMute { get { return aux1Output.outputIsMute; } set { this.aux1Output.outputIsMute = value; } }
        public override bool aux2OutputIsMute { get { return aux2Output.outputIsMute; } set { this.aux2Output.outputIsMute = value; } }
        public override bool surOutputIsMute { get { return surOutput.outputIsMute; } set { this.surOutput.outputIsMute = value; } }

        /// <summary>
        /// Every module gets the same event bus. When it is omitted, each module is constructed
        /// with null.
        /// </summary>
        public MXEffectorModel(EventBus effectorEvent_ = null, BelreLioEffectorModel effectorModel_ = null)
        {
            music = new MusicModule(effectorEvent_);
            mic = new MicModule(effectorEvent_);
            musicDeq = new MusicDeqModule(effectorEvent_);
            micDeq = new MicDeqModule(effectorEvent_);
            echo = new EchoModule(effectorEvent_);
            reverb = new ReverbModule(effectorEvent_);
            // Each of the four output modules is handed the music module instance itself.
            mainOutput = new MainOutputModule(effectorEvent_, music);
            aux1Output = new Aux1OutputModule(effectorEvent_, music);
            aux2Output = new Aux2OutputModule(effectorEvent_, music);
            surOutput = new SurOutputModule(effectorEvent_, music);
            system = new SystemModule(effectorEvent_);
            // The system module is not in this array. Code that walks nonSystemModules therefore
            // never reaches it, which is why CopyFrom handles system on its own.
            nonSystemModules = new ModuleBase[] 
            {music , mic , musicDeq , micDeq , echo , reverb , mainOutput , aux1Output , aux2Output , surOutput };
            
            outputModules = new List<ModuleBase>() { mainOutput, aux1Output, aux2Output, surOutput };

            // This must run last, because InitFreqResp calls into every module field and would
            // fail on any that were still unset.
            InitFreqResp();
        }

        /// <summary>
        /// The cast uses as, so passing a model that is not an MX one gives null, and the first
        /// member access throws NullReferenceException. The system module is copied last and is the
        /// only one that receives isCopyAllSystem.
        /// </summary>
        public override void CopyFrom(EffectorModelBase otherEffect, bool isCopyAllSystem = false)
        {
            MXEffectorModel other = otherEffect as MXEffectorModel;
            this.music.CopyFrom(other.music);
            this.mic.CopyFrom(other.mic);
            this.musicDeq.CopyFrom(other.musicDeq);
            this.micDeq.CopyFrom(other.micDeq);
            this.echo.CopyFrom(other.echo);
            this.reverb.CopyFrom(other.reverb);
            this.mainOutput.CopyFrom(other.mainOutput);
            this.aux1Output.CopyFrom(other.aux1Output);
            this.aux2Output.CopyFrom(other.aux2Output);
            this.surOutput.CopyFrom(other.surOutput);
            this.system.CopyFrom(other.system, isCopyAllSystem);
        }

        public override byte[] Serialize(string model, bool isContainAllSystemData)
        {
            // All byte layout is handled by MXDataStorage. The model string and the system-data
            // flag are passed through unchanged.
            return MXDataStorage.Effector2Buffer(this, model, isContainAllSystemData);
        }
        
        /// <summary>
        /// The reverb module is skipped here as well, matching InitEQGraphic.
        /// </summary>
        protected override void InitFreqResp()
        {
            music.InitFreqResp();
            mic.InitFreqResp();
            musicDeq.InitFreqResp();
            micDeq.InitFreqResp();
            echo.InitFreqResp();
            mainOutput.InitFreqResp();
            aux1Output.InitFreqResp();
            aux2Output.InitFreqResp();
            surOutput.InitFreqResp();
        }

        protected override void InitEQGraphic()
        {
            // reverb is not called here.
            music.InitEQGraphic();
            mic.InitEQGraphic();
            musicDeq.InitEQGraphic();

            micDeq.InitEQGraphic();
            echo.InitEQGraphic();
            mainOutput.InitEQGraphic();
            aux1Output.InitEQGraphic();
            aux2Output.InitEQGraphic();
            surOutput.InitEQGraphic();
        }

        public void ResetMicModuleNoiseGate()
        {
            this.mic.noiseGate.v = 0;
        }

        public override void InitTempModel()
        {
            // The local variable hides the static field but holds the same shared instance. It is
            // overwritten with this model's modules, while its system module keeps part of its own
            // data because isCopyAllSystem is false.
            MXEffectorModel tempModel = GetTempModel();
            tempModel.CopyFrom(this, false);
        }
    }
}
