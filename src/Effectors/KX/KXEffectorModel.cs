/*
 * Assembles one KX effector out of music, mic, echo, reverb and four output modules, all sharing
 * the event bus passed to the constructor. The constructor wires echo to reverb and every output
 * to music, then groups the modules so the base class can walk them. Copying, frequency-response
 * setup and graphic EQ setup each visit the modules one by one in the same fixed order. The four
 * mute properties and the privacy flag pass through to the modules. A static instance is created
 * lazily and refreshed by InitTempModel with a full copy of whichever model calls it.
 */
using GARDENIA.Effectors.KX.Modules;
using System.Collections.Generic;
using GARDENIA.Common;
using GARDENIA.Core;
using System.Windows.Forms;


namespace GARDENIA.Effectors.KX
{
    public class KXEffectorModel : EffectorModelBase
    {
        /// <summary>
        /// Shared by every KX model: GetTempModel builds it on first use, and InitTempModel
        /// overwrites its contents with CopyFrom.
        /// </summary>
        static public KXEffectorModel tempModel = null;

        public readonly MusicModule music;

        //input
        public readonly MicModule mic;

        //需要用到的effect
        public readonly EchoModule echo;
        public readonly ReverbModule reverb;

        //output
        public readonly StereoOutputModule mainOutput;
        public readonly MonoOutputModule aux1Output;
        public readonly MonoOutputModule aux2Output;
        public readonly StereoOutputModule surOutput;

        /// <summary>
        /// The instance it builds has a null event bus, so its modules are constructed without one.
        /// </summary>
        static public KXEffectorModel GetTempModel()
        {
            if (tempModel == null)
            {
                tempModel = new KXEffectorModel();
            }
            return tempModel;
        }


        #region interface

        /// <summary>
        /// Each mute flag reads and writes the matching output module's outputIsMute directly, so
        /// the model keeps no mute state of its own.
        /// </summary>
        public override bool mainOutputIsMute
        {
            set
            {
                mainOutput.outputIsMute = value;
            }
            get
            {
                return mainOutput.outputIsMute;
            }
        }
        public override bool aux1OutputIsMute
        {
            set
            {
                aux1Output.outputIsMute = value;
            }
            get
            {
                return aux1Output.outputIsMute;
            }
        }
        public override bool aux2OutputIsMute
        {
            set
            {
                aux2Output.outputIsMute = value;
            }
            get
            {
                return aux2Output.outputIsMute;
            }
        }
        public override bool surOutputIsMute
        {
            set
            {
                surOutput.outputIsMute = value;
            }
            get
            {
                return surOutput.outputIsMute;
            }
        }
        #endregion

        /// <summary>
        /// Reverb must exist before echo, and music before the outputs, because those constructors
        /// take them as arguments. The system module sits in neither nonSystemModules nor
        /// outputModules. InitFreqResp runs last, once every module it touches has been assigned.
        /// </summary>
        public KXEffectorModel(EventBus effectorEvent_ = null,BelreLioEffectorModel effectorModel_ =null)
        {
            music = new MusicModule(effectorEvent_);
            mic = new MicModule(effectorEvent_);
            reverb = new ReverbModule(effectorEvent_);
            echo = new EchoModule(effectorEvent_,reverb);
            mainOutput = new MainOutputModule(effectorEvent_,music);
            aux1Output = new Aux1OutputModule(effectorEvent_,music);
            aux2Output = new Aux2OutputModule(effectorEvent_,music);
            surOutput = new SurOutputModule(effectorEvent_,music);
            system = new SystemModule(effectorEvent_);
            nonSystemModules = new ModuleBase[] { music,mic,echo,reverb,mainOutput,aux1Output,aux2Output,surOutput};
            outputModules = new List<ModuleBase>
            {
                mainOutput,aux1Output,aux2Output,surOutput
            };
            InitFreqResp();

        }

        #region override
        /// <summary>
        /// The argument has to be a KXEffectorModel; any other type leaves otherModel null, and the
        /// first CopyFrom call then throws.
        /// </summary>
        public override void CopyFrom(EffectorModelBase otherEffect, bool isCopyAllSystem=false)
        {
            KXEffectorModel otherModel = otherEffect as KXEffectorModel;
            music.CopyFrom(otherModel.music);
            mic.CopyFrom(otherModel.mic);
            echo.CopyFrom(otherModel.echo);
            reverb.CopyFrom(otherModel.reverb);
            mainOutput.CopyFrom(otherModel.mainOutput);
            aux1Output.CopyFrom(otherModel.aux1Output);
            aux2Output.CopyFrom(otherModel.aux2Output);
            surOutput.CopyFrom(otherModel.surOutput);
            // After the system copy, dataIsPrivate is set to the other model's combined flag. So
            // if only the other model's aux2Output is private, this system module still ends up
            // private.
            system.CopyFrom(otherModel.system, isCopyAllSystem);
            system.dataIsPrivate = otherModel.dataIsPrivate;
        }

        /// <summary>
        /// KXDataStorage writes the buffer; isContainAllSystemData is passed through unchanged.
        /// </summary>
        public override byte[] Serialize(string model, bool isContainAllSystemData)
        {
            return KXDataStorage.Effector2Buffer(this, model, isContainAllSystemData);
        }

        protected override void InitFreqResp()
        {
            music.InitFreqResp();
            mic.InitFreqResp();
            echo.InitFreqResp();
            reverb.InitFreqResp();
            mainOutput.InitFreqResp();
            aux1Output.InitFreqResp();
            aux2Output.InitFreqResp();
            surOutput.InitFreqResp();
        }

        protected override void InitEQGraphic()
        {
            music.InitEQGraphic();
            mic.InitEQGraphic();
            echo.InitEQGraphic();
            reverb.InitEQGraphic();
            mainOutput.InitEQGraphic();
            aux1Output.InitEQGraphic();
            aux2Output.InitEQGraphic();
            surOutput.InitEQGraphic();
        }


        /// <summary>
        /// Mic and echo are left out of both directions. The getter ORs the remaining flags, so one
        /// private module makes the whole model read as private.
        /// </summary>
        public override bool dataIsPrivate
        {
            get
            {
                return music.dataIsPrivate | reverb.dataIsPrivate | mainOutput.dataIsPrivate | aux1Output.dataIsPrivate 
                    | aux2Output.dataIsPrivate | surOutput.dataIsPrivate | system.dataIsPrivate;
            }
            set
            {
                // Modules take the flag as a short of 1 or 0, while the system module takes a
                // bool.
                short isPrivateParam = (short)(value ? 1 : 0);
                music.dataIsPrivateParam = isPrivateParam;
                reverb.dataIsPrivateParam = isPrivateParam;
                mainOutput.dataIsPrivateParam = isPrivateParam;
                aux1Output.dataIsPrivateParam = isPrivateParam;
                aux2Output.dataIsPrivateParam = isPrivateParam;
                surOutput.dataIsPrivateParam = isPrivateParam;
                system.dataIsPrivate = isPrivateParam != 0;
            }
        }
        /// <summary>
        /// The first call creates the shared instance, and each later call overwrites it.
        /// isCopyAllSystem keeps its default of false.
        /// </summary>
        public override void InitTempModel()
        {
            KXEffectorModel tempModel = GetTempModel();
            tempModel.CopyFrom(this);
        }

        #endregion
    }
}
