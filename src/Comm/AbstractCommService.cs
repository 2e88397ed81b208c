/*
 * Defines the base that each device-specific communication service extends. It keeps the shared
 * CommServiceBase handed to the constructor and a localization table, and it declares the hooks a
 * subclass fills in for loading, uploading, multi-preset upload and status parsing. InitCommKey,
 * ParseSystemStatusData and LoadCustomDeviceInfo have default bodies that just return true, so a
 * subclass overrides only what its device needs. The three GetSystemParams methods build fresh
 * arrays that pair system-parameter addresses with localized labels for the connect/load, recall
 * and upload steps. The upload version also carries each parameter's current value, taken from the
 * given system module.
 */
using GARDENIA.Effectors;
using GARDENIA.Tools;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Misc;

namespace GARDENIA.Comm
{
    /// <summary>
    /// 通讯服务抽象类
    /// </summary>
    public abstract class AbstractCommService
    {
        #region Members

        /// <summary>
        /// Read once, when the type is first initialized, from the Config singleton. Every subclass
        /// shares this one static reference, and all label lookups below index it by key.
        /// </summary>
        protected static Localization localization = Misc.Config.GetInstance().localization;

        /// <summary>
        /// Shared connection object set by the constructor. Subclasses send commands, report
        /// progress and raise events through it, so it must be non-null before any of those calls.
        /// </summary>
        protected CommServiceBase commSvc;

        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="commSvc_">通讯服务基类</param>
        public AbstractCommService(CommServiceBase commSvc_)
        {
            // The reference is stored as given, with no null check. A null here only surfaces when
            // a member first dereferences commSvc.
            commSvc = commSvc_;
        }
        #endregion

        #region methods

        /// <summary>
        /// 初始化通讯协议加密key
        /// </summary>
        /// <returns>成功/失败</returns>
        public virtual bool InitCommKey()
        {
            // Default for devices that need no key setup: it reports success without doing
            // anything.
            return true;
        }


        /// <summary>
        /// Completion hooks that a subclass implements to react once a load, a device-mode call or
        /// an upload has finished. The first two receive the CommProcess of the flow that ran.
        /// </summary>
        public abstract void LoadDataCompleted(CommProcess commProcess);

        public abstract void CallDeviceModeCompleted(CommProcess commProcess);

        public abstract void UploadDataCompleted();

        /// <summary>
        /// 获取系统模块对象
        /// </summary>
        /// <returns>系统模块数据对象</returns>
        public abstract SystemModuleBase GetSystemModule();

        /// <summary>
        /// 解析读取设备系统状态数据
        /// </summary>
        /// <param name="data">数据</param>
        public virtual bool ParseSystemStatusData(byte[] data)
        {
            //子类暂时没有个性化的实现读取状态数据,需要实现时在子类中进行override
            return true;
        }

        /// <summary>
        /// 子类自定义的设备信息读取 暂时只有CUS使用
        /// </summary>
        /// <returns>成功/失败</returns>
        public virtual bool LoadCustomDeviceInfo(SystemModuleBase system)
        {
            // The default leaves system untouched and reports success.
            return true;
        }

        #region /***** 读取&写入系统参数 & Upload & Load共用getSystemParams *****/
        /// <summary>
        /// 获取Load时进度条需要显示的系统模块参数注释集
        /// </summary>
        /// <returns>参数注释集</returns>
        public virtual SystemParamComment[] GetSystemParamsForConnectAndLoad()
        {
            // Nineteen entries in the order listed, built anew on each call, so an override or
            // caller may reorder or extend the array without affecting later calls. Each label is
            // looked up in localization at call time.
            SystemParamComment[] systemParams = new SystemParamComment[]
            { 
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicStartVolume, localization["comm.musicStartVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicMaxVolume, localization["comm.musicMaxVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micStartVolume, localization["comm.micStartVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micMaxVolume, localization["comm.micMaxVolume"]),            

                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectStartVolume, localization["comm.effectStartVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectMaxVolume, localization["comm.effectMaxVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicVolume, localization["comm.musicVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micVolume, localization["comm.micVolume"]),

                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectVolume, localization["comm.effectVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicInputGain, localization["comm.musicInputGain"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicInputPort, localization["comm.musicInputPort"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.systemPassword, localization["comm.systemPassword"]),

                new SystemParamComment(SystemCommProtocol.SystemParamAddr.keyboardLockPassword, localization["comm.keyboardLockPassword"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.user, localization["comm.user"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.isLockKeyboard, localization["comm.isLockKeyboard"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.isEnableRomoteControl, localization["comm.isEnableRomoteControl"]),
                         
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.deviceModeSave, localization["comm.deviceModeSave"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.deviceModeCall, localization["comm.deviceModeCall"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.deviceId, localization["comm.deviceId"])
            };
            return systemParams;
        }

        /// <summary>
        /// 获取Recall时进度条需要显示的系统模块参数注释集
        /// </summary>
        /// <returns>参数注释集</returns>
        public virtual SystemParamComment[] GetSystemParamsForRecall()
        {
            // Ten entries: the first eleven of the load list without musicInputGain, and none of
            // the password, lock, remote-control, mode or device-id entries. FXCommService inserts
            // an entry at index 9 of this array, which lands just before musicInputPort.
            SystemParamComment[] systemParams = new SystemParamComment[]
            {
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicStartVolume, localization["comm.musicStartVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicMaxVolume, localization["comm.musicMaxVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micStartVolume, localization["comm.micStartVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micMaxVolume, localization["comm.micMaxVolume"]),

                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectStartVolume, localization["comm.effectStartVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectMaxVolume, localization["comm.effectMaxVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicVolume, localization["comm.musicVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micVolume, localization["comm.micVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectVolume, localization["comm.effectVolume"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicInputPort, localization["comm.musicInputPort"])
            };            
            return systemParams;
        }

        /// <summary>
        /// 获取Upload时进度条需要显示的系统模块参数注释集
        /// </summary>
        /// <returns>参数注释集</returns>
        public virtual SystemParamCommentValue[] GetSystemParamsForUpload(SystemModuleBase system)
        {
            // Covers the same ten addresses as the recall list, but each max-volume entry comes
            // before its start-volume entry. Values are read from system's .v fields when this
            // runs, and a null system throws NullReferenceException on the first entry.
            SystemParamCommentValue[] systemParams = new SystemParamCommentValue[]
            {
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.musicMaxVolume, localization["comm.musicMaxVolume"], system.musicMaxVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.musicStartVolume, localization["comm.musicStartVolume"], system.musicStartVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.micMaxVolume, localization["comm.micMaxVolume"], system.micMaxVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.micStartVolume, localization["comm.micStartVolume"], system.micStartVolume.v),
                           
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.effectMaxVolume, localization["comm.effectMaxVolume"], system.effectMaxVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.effectStartVolume, localization["comm.effectStartVolume"], system.effectStartVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.musicVolume, localization["comm.musicVolume"], system.musicVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.micVolume, localization["comm.micVolume"], system.micVolume.v),            
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.effectVolume, localization["comm.effectVolume"], system.effectVolume.v),
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.musicInputPort, localization["comm.musicInputPort"], system.musicInputPort.v)
            };
            return systemParams;
        }
        #endregion

        #region Abstract

        #region /*** Upload&Load ***/



        /// <summary>
        /// 获取音效器设备模块的EQ地址
        /// </summary>
        /// <param name="moduleIndex">模块索引 ex:Echo/Reverb/Mic/Music...</param>
        /// <returns>eq地址</returns>
        public abstract byte GetModuleEQAddr(byte moduleIndex);

        /// <summary>
        /// 获取音效器设备模块的DEQ地址
        /// </summary>
        /// <param name="paramType">DEQ参数类型</param>
        /// <returns>DEQ地址</returns>
        public abstract byte GetModuleDEQParamAddr(DeqParamType paramType);

        /// <summary>
        /// 加载非系统模块数据
        /// </summary>
        /// <returns>成功/失败</returns>
        public abstract bool LoadNonSystemModuleData(CommProcess commProcess);

        /// <summary>
        /// 上传非系统模块数据
        /// </summary>
        /// <param name="progressRatio">ex:加载3个模式的数据返回时 progressRatio = 0.33 3个合起来应该 = 1</param>
        /// <returns></returns>
        public abstract bool UploadNonSystemModuleData(CommProcess commProcess, float progressRatio = 1.0f);

        /// <summary>
        /// 更新组数据
        /// </summary>
        /// <param name="effectorModel_"></param>
        public abstract void UpdateToBeUploadedData(EffectorModelBase effectorModel_);

        #endregion

        #region /*** 上传多模式 ***/
        /// <summary>
        /// 上传多模式数据
        /// </summary>
        /// <param name="state">封装了接收协议数据 [all]StdMode中模式的数据</param>
        public abstract bool UploadMultiPresetData(object state);


        #endregion
        #endregion

        #endregion
    }
}
