/*
 * Drives the KX device's serial exchanges for non-system modules, preset upload and system
 * parameter lists, on top of a shared CommServiceBase. Reads and uploads go through the scratch
 * model tempEffector. Each module step sends a protocol command with SyncSendCmdAndRetransmission,
 * parses commSvc.decryptedReceivedData or checks commSvc.recvBuffer, and then moves the progress
 * bar forward or marks it failed. Completion events hand tempEffector to observers. The live
 * effector model is written only at the end of a successful multi-preset upload.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using System.Windows.Forms;

using GARDENIA.Core;
using GARDENIA.Effectors.KX;
using GARDENIA.Common;
using GARDENIA.Tools;

namespace GARDENIA.Comm.KXComm
{
    public class KXCommService : AbstractCommService
    {
        /// <summary>
        /// Live model supplied by the caller; only UploadMultiPresetData writes its system module,
        /// after every preset has been stored.
        /// </summary>
        readonly KXEffectorModel effector;
        public CommProtocolBase commProtocol { get { return commSvc.commProtocol; } }
       /// <summary>
       /// Scratch model filled by module parsing and by CopyFrom before uploads; completion events
       /// and GetSystemModule expose this instance, not effector.
       /// </summary>
       readonly KXEffectorModel tempEffector = new KXEffectorModel(null, null);

        public KXCommService(KXEffectorModel effector_, CommServiceBase commSvc_)
            : base(commSvc_)
        {
            effector = effector_;
        }

        /// <summary>
        /// K.Xs 所有通讯消息加密发送均用同一个秘钥
        /// </summary>
        /// <returns></returns>
        public override bool InitCommKey()
        {
            return true;
        }

        public override void LoadDataCompleted(CommProcess commProcess)
        {
            // Observers receive tempEffector, so they see the data parsed by
            // LoadNonSystemModuleData rather than the live model.
            commSvc.commEvent.NotifyObeserver(new LoadDataCompletedArgs(commProcess, tempEffector));
        }

        public override void CallDeviceModeCompleted(CommProcess commProcess)
        {
            commSvc.commEvent.NotifyObeserver(new CallDeviceModeCompletedArgs(commProcess, tempEffector));
        }

        public override void UploadDataCompleted()
        {
            commSvc.commEvent.NotifyObeserver(new UploadDataCompletedArgs(tempEffector));
        }

        public override SystemModuleBase GetSystemModule()
        {
            return tempEffector.system;
        }

        public override byte GetModuleEQAddr(byte moduleIndex)
        {
            // Module indices are mapped through the protocol's static EQ address table; an index
            // missing from it throws instead of returning a default address.
            if (KXCommProtocol.eqAddrDict.ContainsKey(moduleIndex))
            {
                return KXCommProtocol.eqAddrDict[moduleIndex];
            }
            throw new Exception("GetModuleEQAddr()...moduleIndex超出索引");
        }

        public override byte GetModuleDEQParamAddr(DeqParamType paramType)
        {
            // Always throws, since per its message this series has no DEQ parameters; callers must
            // not request DEQ addresses for KX devices.
            throw new Exception("KXCommService.GetModuleDEQAddr()...V系列不存在DEQ参数!");
        }

        public override bool LoadNonSystemModuleData(CommProcess commProcess)
        {
            // Pro-mode connect and recall read every non-system module in turn; easy mode reads
            // only the music module; any other process sends nothing and returns true.
            if (commProcess == CommProcess.ProModeConnectLoadData || commProcess == CommProcess.ProModeCallDeviceMode)
            {
                foreach (var m in tempEffector.nonSystemModules)
                {
                    string moduleName = KXCommProtocol.GetModuleName(m.moduleIndex);
                    commSvc.UpdateCommProgress(string.Format(localization["comm.loadXModuleData"], moduleName), false, 0, false);

                    byte[] readDataBuffer = commProtocol.GetReadModuleCmd(m.moduleIndex);
                    // Read replies are parsed from the decrypted buffer, while write replies
                    // further down are checked against the raw recvBuffer.
                    commSvc.SyncSendCmdAndRetransmission(readDataBuffer, CommServiceBase.LoadNonSysteModuleWaitTime, true);
                    // The first module that fails to parse stops the loop, so modules after it
                    // keep whatever tempEffector held before.
                    if (!KXCommProtocol.ParseNonSystemModuleData(m.moduleIndex, commSvc.decryptedReceivedData, tempEffector))
                    {
                        LogHelper.WriteInfo("KXCommService.ParseNonSystemModuleData()... Module index: {0} Failed!", m.moduleIndex);
                        commSvc.UpdateCommFailedProgress();
                        return false;
                    }

                    // Each module adds a fixed share per process, e.g. 3/50 = 0.06 of the bar for
                    // every module in a pro-mode connect.
                    commSvc.UpdateCommSuccessProgress(GetLoadNonSysteModuleDataProgressIncrease(commProcess));
                }
            }
            else if (commProcess == CommProcess.EasyModeConnectLoadData
                    || commProcess == CommProcess.EasyModeCallDeviceMode)
            {
                var m = tempEffector.music;
                string moduleName = KXCommProtocol.GetModuleName(m.moduleIndex);
                commSvc.UpdateCommProgress(string.Format(localization["comm.loadXModuleData"], moduleName), false, 0, false);

                byte[] readDataBuffer = commProtocol.GetReadModuleCmd(m.moduleIndex);
                commSvc.SyncSendCmdAndRetransmission(readDataBuffer, CommServiceBase.LoadNonSysteModuleWaitTime, true);
                if (!KXCommProtocol.ParseNonSystemModuleData(m.moduleIndex, commSvc.decryptedReceivedData, tempEffector))
                {
                    LogHelper.WriteInfo("ParseNonSystemModuleData()... Module index: {0} Failed!", m.moduleIndex);
                    commSvc.UpdateCommFailedProgress();
                    return false;
                }
                commSvc.UpdateCommSuccessProgress(GetLoadNonSysteModuleDataProgressIncrease(commProcess));
            }

            return true;
        }

        /// <summary>
        /// Writes every non-system module of tempEffector to the device, so tempEffector must
        /// already hold the data to send, via UpdateToBeUploadedData or UploadMultiPresetData.
        /// </summary>
        public override bool UploadNonSystemModuleData(CommProcess commProcess, float progressRatio = 1f)
        {
            LogHelper.WriteDebug("KXCommService.UploadNonSystemModuleData()...");

            foreach (var m in tempEffector.nonSystemModules)
            {
                string moduleName = KXCommProtocol.GetModuleName(m.moduleIndex);
                LogHelper.WriteDebug("KXCommService.UploadNonSystemModuleData()...Update \" {0} \" Module Data", moduleName);
                commSvc.UpdateCommProgress(string.Format(localization["comm.uploadXModuleData"], moduleName), false, 0, false);

                List<short> moduleData = KXCommProtocol.GetNonSystemModuleData(m.moduleIndex, tempEffector);
                byte[] writeDataBuffer = commProtocol.GetWriteNonSysteModuleCmd(m.moduleIndex, moduleData);
                // Writes wait 6144 for a reply, a longer limit than the 2048 used for single
                // commands elsewhere in this class.
                commSvc.SyncSendCmdAndRetransmission(writeDataBuffer, 6144, true);
                if (!KXCommProtocol.CheckWriteResponseIsOk(commSvc.recvBuffer))
                {
                    commSvc.UpdateCommFailedProgress();
                    return false;
                }
                // progressRatio scales the per-module share when several presets share one bar,
                // e.g. 0.1 × 1/4 = 0.025 per module for four presets.
                commSvc.UpdateCommSuccessProgress(GetUploadNonSysteModuleDataProgressIncrease(commProcess) * progressRatio);
            }
            return true;
        }

        /// <summary>
        /// state must be a non-empty List&lt;MDeviceMode&gt;; anything else returns false at once
        /// with no command sent.
        /// </summary>
        public override bool UploadMultiPresetData(object state)
        {
            List<MDeviceMode> modes = state as List<MDeviceMode>;
            if (modes == null || modes.Count == 0)
                return false;

            // Each preset gets an equal slice of the bar, e.g. three modes give 1/3 per mode,
            // split among its module, system and save steps.
            float progressRatio = 1f / modes.Count;
            // Walks the list backwards, so modes[0] is saved last and tempEffector ends up holding
            // its data for the steps after the loop.
            for (int i = modes.Count - 1; i >= 0; i--)
            {
                MDeviceMode effectorMode = modes[i];
                tempEffector.CopyFrom(effectorMode.effector, false);
                commSvc.UpdateCommProgress(string.Format(localization["comm.updateXModeData"], effectorMode.modeName), true);

                if (!UploadNonSystemModuleData(CommProcess.EasyModeUploadMultiModeData, progressRatio))
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }

                if (!commSvc.UploadSysteModuleData(CommProcess.EasyModeUploadMultiModeData, progressRatio))
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }

                commSvc.UpdateCommProgress(string.Format(localization["comm.saveXDataToYMode"], effectorMode.modeName, i + 1), false, 0);
                // The loop index i becomes the device slot number, so the list order decides which
                // slot each preset is saved to; the UI label shows it as i + 1.
                byte[] writeCmd = commProtocol.GetSaveDeviceModeCmd((short)i, effectorMode.modeName);
                commSvc.SyncSendCmdAndRetransmission(writeCmd, 2048, true);
                if (!KXCommProtocol.CheckWriteResponseIsOk(commSvc.recvBuffer))
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }
                commSvc.UpdateCommSuccessProgress(0.25f * progressRatio);
            }

            // After every preset is saved, the device is asked to recall mode 0, which is the
            // preset uploaded last.
            if (!commSvc.UpdateDeviceModeCall(CommProcess.EasyModeUploadMultiModeData, 0))
            {
                commSvc.OnCommFailed();
                commSvc.UpdateCallDeviceModeFailedProgress();
                return false;
            }

            // 更新预设模式下的系统参数
            effector.system.CopyFrom(tempEffector.system, false);
            // dataIsPrivate is taken straight from the first preset's own model after the system
            // copy.
            effector.system.dataIsPrivate = modes[0].effector.system.dataIsPrivate;

            // Call and save indices are reset to 0 to match the recall of slot 0 just performed.
            effector.system.deviceModeCallIndex.v = 0;
            effector.system.deviceModeSaveIndex.v = 0;
            return true;
        }

        public override void UpdateToBeUploadedData(EffectorModelBase effectorModel)
        {
            // Only stages the data in the scratch model; nothing is sent until an upload method
            // runs.
            tempEffector.CopyFrom(effectorModel, false);
        }

        public override bool ParseSystemStatusData(byte[] data)
        {
            // A null status means the bytes did not parse; then no event fires and false is
            // returned.
            DeviceStatus status = KXCommProtocol.ParseSystemStatusData(data);
            if (status != null)
            {
                commSvc.commEvent.NotifyObeserver(new DeviceStatusLoadedArgs(status));
            }
            return status != null ? true : false;
        }

        /// <summary>
        /// Not an override: reads the custom-device-info enable flag into the given system module
        /// and adds 0.01 to the progress bar on success.
        /// </summary>
        public bool ReadCustomDeviceInfoEnable(SystemModuleBase system)
        {
            byte[] readData = commProtocol.GetReadCustomDeviceInfoEnable();
            commSvc.UpdateCommProgress(string.Format(localization["comm.loadSystemXData"], localization["comm.isEnableCustomDeviceInfo"]));
            commSvc.SyncSendCmdAndRetransmission(readData, 2048, true);
            if (!commProtocol.ParseCustomDeviceInfoEnable(commSvc.decryptedReceivedData, system))
            {
                LogHelper.WriteInfo("LoadSystemExtendedFunctionData()...ReadDeviceExtendedFunctionState...Failed!");
                commSvc.UpdateCommFailedProgress();
                return false;
            }
            commSvc.UpdateCommSuccessProgress(0.01f);
            return true;
        }
        /// <summary>
        /// Reports success without sending any command.
        /// </summary>
        public override bool LoadCustomDeviceInfo(SystemModuleBase system)
        {
            return true;
        }

        /// <summary>
        /// 获取连接和读取数据传递的参数
        /// </summary>
        /// <returns></returns>
        public override SystemParamComment[] GetSystemParamsForConnectAndLoad()
        {
            // Starts from the base list and adds the KX-only entries: four before position 9 and
            // three appended at the end.
            var paramList = new List<SystemParamComment>(base.GetSystemParamsForConnectAndLoad());
            // With more than nine base entries the extras go in at position 9, e.g. 12 entries put
            // them before the original tenth one; with nine or fewer they go to the front.
            int index = paramList.Count > 9 ? 9 : 0;
            paramList.InsertRange(index, new SystemParamComment[]
            {
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.timbre, localization["comm.timbre"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.musicMute, localization["comm.musicMute"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.micMute, localization["comm.micMute"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.effectMute, localization["comm.effectMute"]),
            });
            paramList.AddRange(new SystemParamComment[]
            {
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.prototypeModel, localization["comm.prototypeModel"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.firmwareVersion, localization["comm.firmwareVersion"]),
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.firmwareBuildNumbers, localization["comm.firmwareBuildNumbers"]),
            });
            return paramList.ToArray();
        }

        /// <summary>
        /// 获取模式调用(Recall)传递的参数
        /// </summary>
        /// <returns></returns>
        public override SystemParamComment[] GetSystemParamsForRecall()
        {
            // Same insertion rule as the connect list, but only timbre is added, since a recall
            // passes fewer parameters.
            var paramList = new List<SystemParamComment>(base.GetSystemParamsForRecall());
            int index = paramList.Count > 9 ? 9 : 0;
            paramList.InsertRange(index, new SystemParamComment[]
            {
                new SystemParamComment(SystemCommProtocol.SystemParamAddr.timbre, localization["comm.timbre"])
            });
            return paramList.ToArray();
        }

        /// <summary>
        /// 获取上传数据
        /// </summary>
        /// <returns></returns>
        public override SystemParamCommentValue[] GetSystemParamsForUpload(SystemModuleBase system)
        {
            // Carries the current timbreControl value with the timbre address, inserted by the
            // same position-9 rule so the upload order matches the connect list.
            var paramList = new List<SystemParamCommentValue>(base.GetSystemParamsForUpload(system));
            int index = paramList.Count > 9 ? 9 : 0;
            paramList.InsertRange(index, new SystemParamCommentValue[]
            {
                new SystemParamCommentValue(SystemCommProtocol.SystemParamAddr.timbre, localization["comm.timbre"], system.timbreControl.v),
            });
            return paramList.ToArray();
        }

        /// <summary>
        /// Share of the whole progress bar (1.0) added per loaded module; processes not listed get
        /// 0, so progress does not move for them.
        /// </summary>
        protected float GetLoadNonSysteModuleDataProgressIncrease(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData:
                    return  3f / 50f;    // (0.012f * 5 = 0.06f)

                case CommProcess.ProModeCallDeviceMode:
                    return 3.5f / 50f;

                case CommProcess.EasyModeConnectLoadData:
                    return 6.6f / 50f;

                case CommProcess.EasyModeCallDeviceMode:
                    // Easy-mode recall reads a single module, so that one step takes a larger
                    // share, 8/50 = 0.16.
                    return 8f / 50f;

                default:
                    return 0;
            } 
        }

        /// <summary>
        /// Share per uploaded module before UploadNonSystemModuleData scales it by progressRatio;
        /// unlisted processes add nothing.
        /// </summary>
        protected float GetUploadNonSysteModuleDataProgressIncrease(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeUploadData:
                    return 5f / 50f;

                case CommProcess.EasyModeUploadMultiModeData:
                    return 3.5f / 50f;

                case CommProcess.EasyModeConnectLoadData:
                default:
                    return 0;
            }
        }
    }
}
