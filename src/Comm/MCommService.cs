/*
 * MCommService fits the communication workflow of CommServiceBase to a pluggable
 * AbstractCommService. Each protocol hook it overrides passes its arguments to the registered
 * commSvc and returns that object's result. The EventBus given to the constructor goes straight to
 * the base class. RegisterCommService must run before any hook is reached, because most hooks
 * throw a plain Exception when no target is set. Three hooks behave differently: loading
 * non-system module data, uploading non-system module data and uploading multi-preset data return
 * false without a target, so those steps report failure instead of raising.
 */
using System;

using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors.MX;
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Misc;
using GARDENIA.Tools;

namespace GARDENIA.Comm
{
    public class MCommService : CommServiceBase
    {
        /// <summary>
        /// Every forwarded call goes to this object. It stays null until RegisterCommService is
        /// called, and each later call replaces it, so the most recent registration wins.
        /// </summary>
        private AbstractCommService commSvc { get; set; }

        /// <summary>
        /// The event bus is handed only to the base constructor; this type keeps no reference to
        /// it.
        /// </summary>
        public MCommService(EventBus commEvent_)
            : base(commEvent_)
        {
        }

        /// <summary>
        /// There is no null check here, so registering null puts the service back into the
        /// unregistered state, where the throwing hooks raise again.
        /// </summary>
        public void RegisterCommService(AbstractCommService commSvc_)
        {
            this.commSvc = commSvc_;
        }

        /// <summary>
        /// The throwing hooks all follow one pattern: forward when a target exists, otherwise raise
        /// an Exception whose message asks for commSvc to be initialised first.
        /// </summary>
        protected override bool InitCommKey()
        {
            if (this.commSvc != null)
            {
                return this.commSvc.InitCommKey();
            }
            else
            {
                throw new Exception("MCommService.InitCommKey()...请先初始化 commSvc !");
            }
        }

        protected override void LoadDataCompleted(CommProcess commProcess)
        {
            if (this.commSvc != null)
            {
                this.commSvc.LoadDataCompleted(commProcess);
            }
            else
            {
                throw new Exception("MCommService.LoadDataCompleted()...请先初始化 commSvc !");
            }
        }

        protected override void CallDeviceModeCompleted(CommProcess commProcess)
        {
            if (this.commSvc != null)
            {
                this.commSvc.CallDeviceModeCompleted(commProcess);
            }
            else
            {
                throw new Exception("MCommService.CallDeviceModeCompleted()...请先初始化 commSvc !");
            }
        }

        protected override void UploadDataCompleted()
        {
            if (this.commSvc != null)
            {
                this.commSvc.UploadDataCompleted();
            }
            else
            {
                throw new Exception("MCommService.UploadDataCompleted()...请先初始化 commSvc !");
            }
        }

        protected override SystemModuleBase GetSystemModule()
        {
            if (this.commSvc != null)
            {
                return this.commSvc.GetSystemModule();
            }
            else
            {
                throw new Exception("MCommService.GetSystemModule()...请先初始化 commSvc !");
            }
        }

        /// <summary>
        /// The byte address comes entirely from the target; no range check is done here, so an
        /// unknown module index is the target's concern.
        /// </summary>
        protected override byte GetModuleEQAddr(byte moduleIndex)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.GetModuleEQAddr(moduleIndex);
            }
            else
            {
                throw new Exception("MCommService.GetModuleEQAddr()...请先初始化 commSvc !");
            }
        }

        protected override byte GetModuleDEQParamAddr(DeqParamType paramType)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.GetModuleDEQParamAddr(paramType);
            }
            else
            {
                throw new Exception("MCommService.GetModuleDEQAddr()...请先初始化 commSvc !");
            }
        }

        /// <summary>
        /// Unlike the hooks above, a missing target yields false, so the caller sees a failed load
        /// instead of having to catch an exception.
        /// </summary>
        protected override bool LoadNonSystemModuleData(CommProcess commProcess)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.LoadNonSystemModuleData(commProcess);
            }
            return false;
        }

        /// <summary>
        /// progressRatio defaults to 1 and is passed to the target unchanged.
        /// </summary>
        protected override bool UploadNonSystemModuleData(CommProcess commProcess, float progressRatio = 1f)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.UploadNonSystemModuleData(commProcess, progressRatio);
            }
            return false;
        }

        /// <summary>
        /// The state object is forwarded as-is, and its contents are decided by whoever invoked the
        /// hook.
        /// </summary>
        protected override bool UploadMultiPresetData(object state)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.UploadMultiPresetData(state);
            }
            return false;
        }

        protected override SystemParamComment[] GetSystemParamsForConnectAndLoad()
        {
            if (this.commSvc != null)
            {
                return this.commSvc.GetSystemParamsForConnectAndLoad();
            }
            else
            {
                throw new Exception("MCommService.GetSystemParamsForConnectAndLoad()...请先初始化 commSvc !");
            }
        }

        protected override SystemParamComment[] GetSystemParamsForRecall()
        {
            if (this.commSvc != null)
            {
                return this.commSvc.GetSystemParamsForRecall();
            }
            else
            {
                throw new Exception("MCommService.GetSystemParamsForRecall()...请先初始化 commSvc !");
            }
        }

        protected override SystemParamCommentValue[] GetSystemParamsForUpload(SystemModuleBase system)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.GetSystemParamsForUpload(system);
            }
            else
            {
                throw new Exception("MCommService.GetSystemParamsForUpload()...请先初始化 commSvc !");
            }
        }

        /// <summary>
        /// The raw status bytes go to the target unmodified, and its boolean becomes this hook's
        /// parse result.
        /// </summary>
        protected override bool ParseSystemStatusData(byte[] data)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.ParseSystemStatusData(data);
            }
            else
            {
                throw new Exception("MCommService.ParseSystemStatusData()...请先初始化 commSvc !");
            }
        }

        protected override bool LoadCustomDeviceInfo(SystemModuleBase system)
        {
            if (this.commSvc != null)
            {
                return this.commSvc.LoadCustomDeviceInfo(system);
            }
            else
            {
                throw new Exception("MCommService.LoadSystemExtendedFunctionData()...请先初始化 commSvc !");
            }
        }

        /// <summary>
        /// This is a public entry point rather than an override. It writes a debug log line before
        /// forwarding and throws like the hooks when no target is registered.
        /// </summary>
        public void UpdateToBeUploadedData(EffectorModelBase effectorModel_)
        {
            if (this.commSvc != null)
            {
                LogHelper.WriteDebug("MCommService.UpdateToBeUploadedData()...");
                this.commSvc.UpdateToBeUploadedData(effectorModel_);
            }
            else
            {
                throw new Exception("MCommService.UpdateToBeUploadedData()...请先初始化 commSvc !");
            }
        }
    }
}
