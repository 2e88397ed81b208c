/*
 * Model of the FX effector. It builds an EQ module, an extended function module and a
 * SystemModule, all sharing one effectorEvent; the first two form nonSystemModules. The
 * constructor builds the frequency responses right away. dataChangeedByUser is aggregated over the
 * two non-system modules, CopyFrom copies every part, and Serialize hands the buffer work to
 * FXDataStorage. A static temp model, created on first use, receives copies through InitTempModel.
 */
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Core.DSP;
using GARDENIA.Effectors.FX.Modules;

namespace GARDENIA.Effectors.FX
{
    public class FXEffectorModel : EffectorModelBase
    {
        public readonly EQModule eqModule;
        public readonly ExtendedFunctionModule extendedMoudle;
        #region
        public static FXEffectorModel tempModel;//用電源刷新時臨時取值建立圖形
        /// <summary>
        /// The temp model is built with no event bus, so its modules skip every effector send.
        /// </summary>
        public static FXEffectorModel GetTempModel()
        {
            if (tempModel == null)
            {
                tempModel = new FXEffectorModel();
            }
            return tempModel;
        }
        #endregion

        /// <summary>
        /// The modules are created before InitFreqResp because that call reads eqModule.
        /// </summary>
        public FXEffectorModel(EventBus effectorEvent_ = null, BelreLioEffectorModel effectorModel_ = null)
        {
            eqModule = new EQModule(effectorEvent_);
            extendedMoudle = new ExtendedFunctionModule(effectorEvent_);
            system = new SystemModule(effectorEvent_);

            nonSystemModules = new ModuleBase[]
            {
                eqModule,extendedMoudle,
            };
            InitFreqResp();
        }

        /// <summary>
        /// Reads true if either module was edited; the setter writes both. The system module is not
        /// included.
        /// </summary>
        public override bool dataChangeedByUser
        {
            get
            {
                return eqModule.dataChangeedByUser || extendedMoudle.dataChangeedByUser;
            }
            set
            {
                eqModule.dataChangeedByUser = value;
                extendedMoudle.dataChangeedByUser = value;
            }
        }

        /// <summary>
        /// The cast uses as, so an argument that is not an FXEffectorModel becomes null and fails
        /// on the first member access. The flag is cleared last so the copy does not count as a
        /// user edit.
        /// </summary>
        public override void CopyFrom(EffectorModelBase otherEffect,bool isCopyAllSystem = false)
        {
            FXEffectorModel other = otherEffect as FXEffectorModel;
            eqModule.CopyFrom(other.eqModule);
            extendedMoudle.CopyFrom(other.extendedMoudle);

            system.CopyFrom(other.system, isCopyAllSystem);
            system.dataIsPrivate = other.dataIsPrivate;
            dataChangeedByUser = false;
        }

        public override byte[] Serialize(string model, bool isContainAllSystemData)
        {
            return FXDataStorage.Effector2Buffer(this, model, isContainAllSystemData);
        }

        /// <summary>
        /// Only the EQ module has a response; ExtendedFunctionModule's override is empty.
        /// </summary>
        protected override void InitFreqResp()
        {
            eqModule.InitFreqResp();
        }

        protected override void InitEQGraphic()
        {
            eqModule.InitEQGraphic();
        }

        /// <summary>
        /// Always reports false, and the setter ignores what it is given.
        /// </summary>
        public override bool dataIsPrivate
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public override void InitTempModel()
        {
            FXEffectorModel tempModel = FXEffectorModel.GetTempModel();
            tempModel.CopyFrom(this);
        }

    }
}
