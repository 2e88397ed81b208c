/*
 * Runs the FX device's load and upload exchanges over the shared CommServiceBase, using
 * FXCommProtocol to build and parse module data. All traffic goes through tempEffector: loads
 * parse replies into it, uploads read from it after UpdateToBeUploadedData or
 * UploadMultiPresetData copy data in, and the completion events hand it to observers. Each module
 * step sends synchronously with retransmission, reads commSvc's receive buffers, updates progress
 * and stops at the first failure. The effector passed to the constructor is written only at the
 * end of a successful multi-preset upload.
 */
using System;
using System.Collections.Generic;

using GARDENIA.Effectors;
using GARDENIA.Effectors.FX;
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Tools;
using GARDENIA.Common;

namespace GARDENIA.Comm.FXComm
{
    /// <summary>
    /// FX系统通讯服务类
    /// </summary>
    public class FXCommService : AbstractCommService
    {        
        /// <summary>
        /// Forwarded on every access, so it always reflects commSvc's current protocol object.
        /// </summary>
        public CommProtocolBase commProtocol { get { return commSvc.commProtocol; } }
        /// <summary>
        /// 音效器设备模型对象
        /// </summary>
        private readonly FXEffectorModel effector;

        /// <summary>
        /// 缓存设备模型数据，上传时，要获取的数据先缓存到此至，在下发到设备中保存
        /// </summary>
        private readonly FXEffectorModel tempEffector = new FXEffectorModel(null, null);

        #region Constructor
        public FXCommService(FXEffectorModel effector_, CommServiceBase commSvc_) : base(commSvc_)
        {
            // Keeps the caller's model. Only its system module is changed, at the end of
            // UploadMultiPresetData.
            effector = effector_;
        }
        #endregion
        #region Methods

        /// <summary>
        /// 初始化协议加密key，FX 不用处理，直接返回 true
        /// </summary>
        /// <returns></returns>
        public override bool InitCommKey()
        {
            return true;
        }

        public override void LoadDataCompleted(CommProcess commProcess)
        {
            // Observers receive tempEffector, the working copy that the load filled, not the
            // effector given to the constructor.
            commSvc.commEvent.NotifyObeserver(new LoadDataCompletedArgs(commProcess, tempEffector));// Load
        }

        public override void CallDeviceModeCompleted(CommProcess commProcess)
        {
            commSvc.commEvent.NotifyObeserver(new CallDeviceModeCompletedArgs(commProcess, tempEffector));
        }

        public override void UploadDataCompleted()
        {
            commSvc.commEvent.NotifyObeserver(new UploadDataCompletedArgs(tempEffector));
        }

        #region /***** 实现父类AbstractCommService *****/
        /// <summary>
        /// 获取设备系统模块数据
        /// </summary>
        /// <returns>系统模块数据对象</returns>
        public override SystemModuleBase GetSystemModule()
        {
            // Returns the working copy's system module, which is the same object the completion
            // events deliver.
            return tempEffector.system;
        }

        /// <summary>
        /// 获取音效器设备模块的EQ地址
        /// </summary>
        /// <param name="moduleIndex">模块索引 ex: Output/Aux/Music/Mic/Echo/Reverb</param>
        /// <returns>EQ地址</returns>
        public override byte GetModuleEQAddr(byte moduleIndex)
        {
            // Only module index 0x01 resolves (to 0x00); any other index throws.
            if (FXCommProtocol.eqAddrDict.ContainsKey(moduleIndex))
                return FXCommProtocol.eqAddrDict[moduleIndex];
            throw new Exception("GetModuleEQAddr()...moduleIndex超出索引");
        }
        /// <summary>
        /// 获取音效器设备模块的DEQ地址
        /// </summary>
        /// <param name="paramType">DEQ参数类型</param>
        /// <returns>DEQ地址</returns>
        public override byte GetModuleDEQParamAddr(DeqParamType paramType)
        {
            // Throws on every call; this device offers no DEQ address to return.
            throw new Exception("KXCommService.GetModuleDEQAddr()...V系列不存在DEQ参数!");
        }

        /// <summary>
        /// 加载非系统模块数据
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool LoadNonSystemModuleData(CommProcess commProcess)
        {                 
                //处理非系统模块
                if (commProcess == CommProcess.ProModeConnectLoadData || commProcess == CommProcess.ProModeCallDeviceMode)
                {
                    // Only the two Pro-mode processes read modules; any other process returns true
                    // without sending anything. Modules are read in tempEffector.nonSystemModules
                    // order.
                    foreach (ModuleBase module in tempEffector.nonSystemModules)
                    {
                        string moduleName = FXCommProtocol.GetModuleName(module.moduleIndex);
                        commSvc.UpdateCommProgress(string.Format(localization["comm.loadXModuleData"], moduleName));//加载xxx模块数据
                        byte[] sendCmdData = commProtocol.GetReadModuleCmd(module.moduleIndex);
                        // Blocks until the exchange ends. The parse below then reads
                        // commSvc.decryptedReceivedData, so it must run after this call and before
                        // any other send.
                        commSvc.SyncSendCmdAndRetransmission(sendCmdData, CommServiceBase.LoadNonSysteModuleWaitTime);
                        if (!FXCommProtocol.ParseNonSystemModuleData(module.moduleIndex, commSvc.decryptedReceivedData, tempEffector))//加载 数据
                        {
                            LogHelper.WriteInfo("KXCommService.ParseNonSystemModuleData()... Module index: {0} Failed!", module.moduleIndex);
                            commSvc.UpdateCommFailedProgress();
                            return false;//加载数据失败
                        }
                        // Each module adds 0.06 of progress for ProModeConnectLoadData or 0.07 for
                        // ProModeCallDeviceMode. For example, two modules add 0.12 or 0.14.
                        commSvc.UpdateCommSuccessProgress(GetLoadNonSysteModuleDataProgressIncrease(commProcess));

                    }
                }
                return true;
        }

        /// <summary>
        /// 上传所有非系统模块数据
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool UploadNonSystemModuleData(CommProcess commProcess, float progressRatio = 1.0f)
        {
            LogHelper.WriteDebug("KXCommService.UploadNonSystemModuleData()...");
            //更新tempEffector各模块数据
            foreach (ModuleBase module in tempEffector.nonSystemModules)
            {
                string moduleName = FXCommProtocol.GetModuleName(module.moduleIndex);
                LogHelper.WriteDebug("KXCommService.UploadNonSystemModuleData()...Update \" {0} \" Module Data", moduleName);
                commSvc.UpdateCommProgress(string.Format(localization["comm.uploadXModuleData"], moduleName));//加载**模块数据
                // Builds the payload from tempEffector, so UpdateToBeUploadedData or the
                // multi-preset loop must fill it first. An index FXCommProtocol cannot encode
                // throws here rather than returning false.
                List<short> moduleDataCmd = FXCommProtocol.GetNonSystemModuleData(module.moduleIndex, tempEffector);
                byte[] sendCmd = commProtocol.GetWriteNonSysteModuleCmd(module.moduleIndex, moduleDataCmd);
                commSvc.SyncSendCmdAndRetransmission(sendCmd, CommServiceBase.UploadNonSysteModuleWaitTime);
                // The write acknowledgement is checked on recvBuffer, not on decryptedReceivedData
                // as the load path does.
                if (!CommProtocolBase.CheckWriteResponseIsOk(commSvc.recvBuffer))
                {
                    commSvc.UpdateCommFailedProgress();
                    return false;
                }
                // Per-module progress is scaled by progressRatio. For EasyModeUploadMultiModeData
                // with three modes it is 0.07 × 1/3 ≈ 0.0233; ProModeUploadData with the default
                // ratio adds 0.1.
                commSvc.UpdateCommSuccessProgress(GetUploadNonSysteModuleDataProgressIncrease(commProcess) * progressRatio);
            }
            return true;
        }        
        #endregion

        #endregion

        #region 上传多模式预设数据
        /// <summary>
        /// 上传多模式数据 上传一次所有数据 每种模式会把设备全部数据 传输一次 包括系统模块/非系统模块。大概是如始先录制
        /// stdMode1数据然后上传，再录stdMode2然后上传最后录制stdMode3然后上传。当上传完成后直接保存至设备中3种模式中。然后再
        /// 下发一个call(0)至设备中
        /// 十分重要:每种模式的数据看似过于冗余 共享了系统模块/非系统模块数据，但不能这么去理解。其中系统模块的这种共享数据是为了方便调用。而非系统
        /// 模块是因为共享的设备几个信号处理模块如echo/mic/reverb使用同一个ADC/AD输入但是需要三种不同的参数，如果用全局变量设计的话会是一种混乱
        /// 的状态，。而用局部变量+疯狂递归函数反射的方式，灰常完美。
        /// </summary>
        /// <param name="state">封装了接收协议数据 [all]StdMode</param>
        public override bool UploadMultiPresetData(object state)
        {
           
            // state must be a List<MDeviceMode>. Anything else, null or an empty list returns
            // false before any progress or failure callback.
            List<MDeviceMode> modeList = state as List<MDeviceMode>;
            if (modeList == null || modeList.Count == 0) return false;
            // Each mode gets an equal share of progress: three modes give 1/3 ≈ 0.333, which
            // scales the module, system and save steps below.
            float progressRatio = 1.0f / modeList.Count;
            for (int i = modeList.Count - 1; i >= 0; i--)//顺序执行的话会修改最后一个地址的参数。所以倒序执行
            {
                MDeviceMode modeTemp = modeList[i];
                // Loads this mode into the working copy, which both upload calls below read.
                tempEffector.CopyFrom(modeTemp.effector, false);

                commSvc.UpdateCommProgress(string.Format(localization["comm.updateXModeData"], modeTemp.modeName), true);

                #region upload 相关数据模式下的数据
                //①发送数据
                if (!UploadNonSystemModuleData(CommProcess.EasyModeUploadMultiModeData, progressRatio))
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }

                // System parameters go after the non-system modules, with the same process and
                // ratio. Any failure reports failed progress, calls OnCommFailed and ends the
                // loop.
                if (!commSvc.UploadSysteModuleData(CommProcess.EasyModeUploadMultiModeData, progressRatio))
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }
                #endregion

                //②to DEVICE SAVE
                commSvc.UpdateCommProgress(String.Format(localization["comm.saveXDataToYMode"], modeTemp.modeName, i + 1));
                // The loop index is the device slot, so with three modes the saves go to slot 2,
                // then 1, then 0; modeName is sent with the save command.
                byte[] saveCmd = commProtocol.GetSaveDeviceModeCmd((short)i, modeTemp.modeName);//i代表保存至的索引
                commSvc.SyncSendCmdAndRetransmission(saveCmd, CommServiceBase.WriteSystemModuleDataWaitTime);
                if (!CommProtocolBase.CheckWriteResponseIsOk(commSvc.recvBuffer))
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }
                //进度条
                commSvc.UpdateCommSuccessProgress(0.25f * progressRatio);
            }

            //切换到DEVICE MODE 0
            if (!commSvc.UpdateDeviceModeCall(CommProcess.EasyModeUploadMultiModeData, 0))
            {
                // Only after every mode is saved does the device get a call to mode 0. If that
                // call fails, failure is reported and effector stays unchanged.
                commSvc.OnCommFailed();                
                commSvc.UpdateCallDeviceModeFailedProgress();
                return false;
            }
            
            //完成后更新Effector数据如(Stdmode切换到   StdMode0)
            effector.system.CopyFrom(tempEffector.system, false);
            effector.system.dataIsPrivate = modeList[0].effector.system.dataIsPrivate;//因为copy这部分数据是从pro的Stdmode0中读取的
            // Both indices are reset to 0 to match the mode call just sent.
            effector.system.deviceModeCallIndex.v = 0;
            effector.system.deviceModeSaveIndex.v = 0;
            return true;
        }
        
        #endregion

        #region 辅助(不是必须)转到模型数据里去？？？
        /// <summary>
        ///更新 接收器数据
        /// </summary>
        /// <param name="effectorModel"></param>
        public override void UpdateToBeUploadedData(EffectorModelBase effectorModel)
        {
            // Replaces the working copy's contents with the given model before an upload, with the
            // same false flag the multi-preset loop passes.
            tempEffector.CopyFrom(effectorModel, false);
        }
        #endregion

        #region 数据加载分析
        #region 接收数据分析
        /// <summary>
        /// 解析从设备中读取的状态数据
        /// </summary>
        /// <param name="data">数据</param>
        public override bool ParseSystemStatusData(byte[] data)
        {
            // A null result means the reply did not pass FXCommProtocol's checks. Only a non-null
            // status is broadcast, and the return value tells the caller which case happened.
            DeviceStatus _deviceStatus = FXCommProtocol.ParseSystemStatusData(data);
            if (_deviceStatus != null)
                commSvc.commEvent.NotifyObeserver(new DeviceStatusLoadedArgs(_deviceStatus));
            return _deviceStatus != null;
        }

        #endregion

        #region 读取设备状态数据
        /// <summary>
        /// 读取设备Custom功能是否开启[仅用于Load]
        /// </summary>
        /// <returns></returns>
        public bool ReadCustomDeviceInfoEnable(SystemModuleBase system)
        {
            // Sends the read, then parses commSvc.decryptedReceivedData into system. Success adds
            // 0.01 of progress; failure logs and reports failed progress.
            byte[] modeCmd = commProtocol.GetReadCustomDeviceInfoEnable();

            commSvc.UpdateCommProgress(string.Format(localization["comm.loadSystemXData"], localization["comm.isEnableCustomDeviceInfo"]));

            commSvc.SyncSendCmdAndRetransmission(modeCmd, CommServiceBase.LoadSystemModuleDataWaitTime);
            if (!commProtocol.ParseCustomDeviceInfoEnable(commSvc.decryptedReceivedData, system))
            {
                LogHelper.WriteInfo("LoadSystemExtendedFunctionData()...ReadDeviceExtendedFunctionState...Failed!");
                commSvc.UpdateCommFailedProgress();
                return false;//提取数据失败
            }
            commSvc.UpdateCommSuccessProgress(0.01f);
            return true;
        }
        #endregion
        #region 特殊 (ok)

        /// <summary>
        /// 加载Custom系列设备模块数据
        /// </summary>
        /// <returns>成功/失败</returns>
        public override bool LoadCustomDeviceInfo(SystemModuleBase system)
        {
            //不需要重写，什么都不用做
            return true;
        }
        #endregion

        #region 加载
        /// <summary>
        /// 获取Load时进度条需要显示的系统模块参数注释集【主要解决group中按键的判断】
        /// </summary>
        /// <returns>参数注释集</returns>
        public override SystemParamComment[] GetSystemParamsForConnectAndLoad()
        {
            // Replaces the base list entirely, so the load shows a single step, the device-mode
            // call.
            List<SystemParamComment> systemParams = new List<SystemParamComment>()
            {
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.deviceModeCall, localization["comm.deviceModeCall"])
            };
            return systemParams.ToArray();
        }
        #endregion
        #region 指定加载   && 更新到设备中 InserRange
        /// <summary>
        /// 获取Recall时进度条需要显示的系统模块参数注释集
        /// </summary>
        /// <returns>参数注释集</returns>
        public override SystemParamComment[] GetSystemParamsForRecall()
        {
            List<SystemParamComment> systemParams = new List<SystemParamComment>(base.GetSystemParamsForRecall());
            // The base recall list has 10 entries, so index 9 is chosen: timbre lands before
            // musicInputPort, giving 11 entries. A list of 9 or fewer entries would get timbre at
            // the front.
            int index = systemParams.Count > 9 ? 9 : 0;//根据设计文档需要
            systemParams.InsertRange(index, new SystemParamComment[]
            {
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.timbre, localization["comm.timbre"])
            });
            return systemParams.ToArray();
        }
        #endregion
        #region 指定上传 && 更新到设备中
        /// <summary>
        /// 获取Upload时进度条需要显示的系统模块参数注释集
        /// </summary>
        /// <returns>参数注释集</returns>
        public override SystemParamCommentValue[] GetSystemParamsForUpload(SystemModuleBase system)
        {

            List<SystemParamCommentValue> systemParams = new List<SystemParamCommentValue>(base.GetSystemParamsForUpload(system));
            // Same rule as for recall. With the base's 10 entries, timbre goes in at index 9,
            // before musicInputPort, carrying system.timbreControl.v as its value.
            int index = systemParams.Count > 9 ? 9 : 0;
            systemParams.InsertRange(index, new SystemParamCommentValue[]
            {
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.timbre, localization["comm.timbre"], system.timbreControl.v)
            });
            return systemParams.ToArray();
        }
        #endregion

        #region //辅助计算   工作量较前几款产品少 fx只有两组 而v系列为10组 cus复杂度高

        /// <summary>
        /// 获取加载非系统模块数据时，总进度可以增加的数值
        /// </summary>
        /// <param name="commProcess">通讯服务过程</param>
        /// <returns>增加的数值</returns>
        protected float GetLoadNonSysteModuleDataProgressIncrease(CommProcess commProcess)
        {
            // Per-module share of the overall progress during loads; an unlisted process
            // contributes nothing.
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData: return 0.06f;
                case CommProcess.ProModeCallDeviceMode: return 0.07f;
                case CommProcess.EasyModeConnectLoadData: return 0.132f;
                case CommProcess.EasyModeCallDeviceMode: return 0.16f;
                default : return 0f;
            }
        }

        /// <summary>
        /// 获取上传非系统模块数据时，总进度可以增加的数值
        /// </summary>
        /// <param name="commProcess">通讯服务过程</param>
        /// <returns>增加的数值</returns>
        protected float GetUploadNonSysteModuleDataProgressIncrease(CommProcess commProcess)
        {
            // Per-module upload share before progressRatio is applied. It is 0 for any other
            // process, so such uploads send data without moving the progress bar.
            switch (commProcess)
            {
                case CommProcess.ProModeUploadData: return 0.1f;
                case CommProcess.EasyModeUploadMultiModeData: return 0.07f;
                default: return 0f;
            }
        }
        #endregion
        #endregion
    }
}
