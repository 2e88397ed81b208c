/*
 * Moves MX-series effector data between the device and a private working model, tempEffector,
 * through the shared communication service commSvc. Loading parses module replies into
 * tempEffector, and the completion callbacks pass that same instance to observers. Uploading
 * writes from tempEffector, which UpdateToBeUploadedData or UploadMultiPresetData fill first. Each
 * device exchange is a synchronous send through commSvc followed by a check of its received data,
 * with progress reported after each step and a false return at the first failure. The
 * application's own model, effector, is written only at the end of a successful multi-preset
 * upload.
 */
using System;
using System.Collections.Generic;

using GARDENIA.Tools;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors.MX;

namespace GARDENIA.Comm.MXComm
{
    /// <summary>
    /// MX系列的通讯服务类。
    /// </summary>
    public class MXCommService : AbstractCommService
    {
        #region 构造器
        public MXCommService( MXEffectorModel effector_, CommServiceBase commSvc_ )
            : base( commSvc_ )
        {
            effector = effector_;
        }
        #endregion

        #region 属性
        /// <summary>
        /// The application's model. Only its system module is ever written, and only after every
        /// step of UploadMultiPresetData succeeds, so a failed exchange leaves it as it was.
        /// </summary>
        private readonly MXEffectorModel effector;

        /// <summary>
        /// Forwards to the protocol held by commSvc, so command bytes are always built by whatever
        /// protocol that service holds at the time of the call.
        /// </summary>
        public CommProtocolBase commProtocol
        {
            get { return commSvc.commProtocol; }
        }
        #endregion


        #region 变量
        /// <summary>
        /// Working model that loads parse into, that uploads read from and that the completion
        /// events hand to observers; it is built with null arguments and filled by CopyFrom or by
        /// parsing.
        /// </summary>
        private readonly MXEffectorModel tempEffector = new MXEffectorModel( null, null );
        #endregion

        #region 通讯回调函数...这些回调函数是线程安全的。
        public override void LoadDataCompleted( CommProcess commProcess )
        {
            commSvc.commEvent.NotifyObeserver( new LoadDataCompletedArgs( commProcess, tempEffector ) );
        }

        public override void CallDeviceModeCompleted( CommProcess commProcess )
        {
            commSvc.commEvent.NotifyObeserver( new CallDeviceModeCompletedArgs( commProcess, tempEffector ) );
        }

        public override void UploadDataCompleted()
        {
            commSvc.commEvent.NotifyObeserver( new UploadDataCompletedArgs( tempEffector ) );
        }
        #endregion

        #region 实现通信抽象基类的虚拟方法
        public override SystemModuleBase GetSystemModule()
        {
            // Returns the working copy's system module rather than effector's.
            return tempEffector.system;
        }

        public override byte GetModuleEQAddr( byte moduleIndex )
        {
            // Lookup in the protocol's static table; an index with no entry throws rather than
            // returning a default address.
            if ( MXCommProtocol.eqAddrDict.ContainsKey( moduleIndex ) )
            {
                return MXCommProtocol.eqAddrDict[moduleIndex];
            }
            else
            {
                throw new Exception( "GetModuleEQAddr()...moduleIndex超出索引！" );
            }
        }

        public override byte GetModuleDEQParamAddr( DeqParamType paramType )
        {
            if ( MXCommProtocol.deqParamAddrDict.ContainsKey( paramType ) )
            {
                return MXCommProtocol.deqParamAddrDict[paramType];
            }
            else
            {
                throw new Exception( "GetModuleDEQParamAddr()...paramType 不在范围之内！" );
            }
        }

        /// <summary>
        /// 加载M系列的非系统ModuleBase数据。调用该方法前，请确保已正确获取了设备的系统数据。
        /// </summary>
        /// <param name="commProcess"></param>
        /// <returns></returns>
        public override bool LoadNonSystemModuleData( CommProcess commProcess )
        {
            // 专家模式下的数据加载
            if ( commProcess == CommProcess.ProModeConnectLoadData || commProcess == CommProcess.ProModeCallDeviceMode )
            {
                // Pro mode reads every non-system module in turn. A parse failure stops the loop,
                // so the modules after it are not read into tempEffector during this call.
                foreach ( ModuleBase module in tempEffector.nonSystemModules )
                {
                    String moduleName = MXCommProtocol.GetModuleName( module.moduleIndex );

                    commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.loadXModuleData"], moduleName ), false, 0, false );

                    byte[] cmd = commProtocol.GetReadModuleCmd( module.moduleIndex );
                    // The send completes before the parse below, which reads this module's reply
                    // from commSvc.decryptedReceivedData.
                    commSvc.SyncSendCmdAndRetransmission( cmd, 204800, true );

                    if ( !MXCommProtocol.ParseNonSystemModuleData( module.moduleIndex, commSvc.decryptedReceivedData, tempEffector ) )
                    {
                        LogHelper.WriteInfo( "MXCommService.ParseNonSystemModuleData()... Module index: {0} Failed!", module.moduleIndex );
                        commSvc.UpdateCommFailedProgress( true );
                        return false;
                    }
                    // Each module adds a fixed share from
                    // GetLoadNonSysteModuleDataProgressIncrease; for example, a pro-mode connect
                    // over 5 modules adds 5 × 0.06 = 0.3.
                    commSvc.UpdateCommSuccessProgress( GetLoadNonSysteModuleDataProgressIncrease( commProcess ) );
                }
            }
            // 简易模式下的数据加载
            else if ( commProcess == CommProcess.EasyModeConnectLoadData || commProcess == CommProcess.EasyModeCallDeviceMode )
            {
                // Easy mode reads only the music module; the other modules of tempEffector are not
                // refreshed.
                ModuleBase module = tempEffector.music;
                String moduleName = MXCommProtocol.GetModuleName( module.moduleIndex );

                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.loadXModuleData"], moduleName ), false, 0, false );

                byte[] cmd = commProtocol.GetReadModuleCmd( module.moduleIndex );
                commSvc.SyncSendCmdAndRetransmission( cmd, 204800, true );

                if ( !MXCommProtocol.ParseNonSystemModuleData( module.moduleIndex, commSvc.decryptedReceivedData, tempEffector ) )
                {
                    LogHelper.WriteInfo( "ParseNonSystemModuleData()... Module index: {0} Failed!", module.moduleIndex );
                    commSvc.UpdateCommFailedProgress( true );
                    return false;
                }
                commSvc.UpdateCommSuccessProgress( GetLoadNonSysteModuleDataProgressIncrease( commProcess ) );
            }
            // Any other CommProcess value reads nothing and still returns true.
            return true;
        }

        public override bool UploadNonSystemModuleData( CommProcess commProcess, float progressRatio = 1.0f )
        {
            // Every non-system module is written whatever the process is. The values come from
            // tempEffector, so it must be filled before this call.
            foreach ( ModuleBase module in tempEffector.nonSystemModules )
            {
                String moduleName = MXCommProtocol.GetModuleName( module.moduleIndex );
                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.uploadXModuleData"], moduleName ), false, 0, false );

                List<short> nonSystemData = MXCommProtocol.GetNonSystemModuleData( module.moduleIndex, tempEffector );
                byte[] cmd = commProtocol.GetWriteNonSysteModuleCmd( module.moduleIndex, nonSystemData );
                commSvc.SyncSendCmdAndRetransmission( cmd, 6144, true );

                // Success is judged from commSvc.recvBuffer, the raw reply, not from
                // decryptedReceivedData as on the load path.
                if ( !CommProtocolBase.CheckWriteResponseIsOk( commSvc.recvBuffer ) )
                {
                    commSvc.UpdateCommFailedProgress( true );
                    return false;
                }
                // progressRatio scales the per-module share. Inside UploadMultiPresetData with 4
                // presets it is 0.25, so each module adds 0.07 × 0.25 = 0.0175.
                commSvc.UpdateCommSuccessProgress( GetUploadNonSysteModuleDataProgressIncrease( commProcess ) * progressRatio );
            }
            return true;
        }

        /// <summary>
        /// 上传简易模式数据。
        /// </summary>
        /// <param name="state">List<GARDENIA.Common.MDeviceMode>类型对象。state参数是ThreadPool.QueueUserWorkItem()方法传入的参数.</param>
        /// <returns></returns>
        public override bool UploadMultiPresetData( object state )
        {
            // If the argument is not a List<MDeviceMode>, or the list is empty, the method returns
            // false without any progress or failure notice.
            List<MDeviceMode> deviceModeList = state as List<MDeviceMode>;
            if ( deviceModeList == null || deviceModeList.Count == 0 )
            {
                return false;
            }


            // 倒序保存多个模式.
            float progRatio = 1.0f / deviceModeList.Count;
            // Runs from the last preset to the first, so preset 0 is both the last one saved and
            // the one called afterwards. With 3 presets the save slots go 2, 1, 0.
            for ( int index = ( deviceModeList.Count - 1 ); index >= 0; index-- )
            {
                MDeviceMode deviceMode = deviceModeList[index];

                // Loads this preset into the working model without copying all system data, before
                // both uploads below read from it.
                tempEffector.CopyFrom( deviceMode.effector, isCopyAllSystem: false );
                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.updateXModeData"], deviceMode.modeName ), true, 0, false );

                // 保存非系统模块数据.
                if ( !UploadNonSystemModuleData( CommProcess.EasyModeUploadMultiModeData, progRatio ) )
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }

                // 保存系统模块数据.
                if ( !commSvc.UploadSysteModuleData( CommProcess.EasyModeUploadMultiModeData, progRatio ) )
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }

                // The message shows the slot as index + 1, while the save command gets the
                // zero-based index.
                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.saveXDataToYMode"], deviceMode.modeName, index + 1 ), false, 0, false );
                Byte[] cmd = commProtocol.GetSaveDeviceModeCmd( ( short )index, deviceMode.modeName );
                commSvc.SyncSendCmdAndRetransmission( cmd, 2048, true );

                if ( !CommProtocolBase.CheckWriteResponseIsOk( commSvc.recvBuffer ) )
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }
                // Saving adds a quarter of this preset's ratio; with 4 presets that is 0.25 × 0.25
                // = 0.0625.
                commSvc.UpdateCommSuccessProgress( 0.25f * progRatio );
            }

            // Calls slot 0 once every preset is saved. A failure here returns false before
            // effector is touched.
            if ( !commSvc.UpdateDeviceModeCall( CommProcess.EasyModeUploadMultiModeData, 0 ) )
            {
                commSvc.OnCommFailed();
                commSvc.UpdateCallDeviceModeFailedProgress();
                return false;
            }

            // 更新应用程序的系统模块数据
            effector.system.CopyFrom( tempEffector.system, isCopyAllSystem: false );
            // After the copy above, tempEffector holds preset 0, the last one loaded. Both mode
            // indices are then set to 0 to match the slot just called.
            effector.system.deviceModeCallIndex.v = 0;
            effector.system.deviceModeSaveIndex.v = 0;

            return true;
        }

        public override void UpdateToBeUploadedData( EffectorModelBase effectorModel )
        {
            // Replaces the working model's data with the given model, without copying all system
            // data, ahead of an upload.
            tempEffector.CopyFrom( effectorModel, isCopyAllSystem: false );
        }
        #endregion

        #region MXCommService私有方法
        protected float GetLoadNonSysteModuleDataProgressIncrease( CommProcess commProcess )
        {
            switch ( commProcess )
            {
                // Shares per module are fixed per process, and any process not listed adds
                // nothing.
                case CommProcess.EasyModeConnectLoadData:       return 0.132f;
                case CommProcess.EasyModeCallDeviceMode:        return 0.16f;
                case CommProcess.ProModeConnectLoadData:        return 0.06f;
                case CommProcess.ProModeCallDeviceMode:         return 0.07f;
            }
            return 0;
        }

        protected float GetUploadNonSysteModuleDataProgressIncrease( CommProcess commProcess )
        {
            switch ( commProcess )
            {
                // Only these two upload processes add progress; any other process returns 0 and
                // leaves the bar where it was.
                case CommProcess.EasyModeUploadMultiModeData:       return 0.07f;
                case CommProcess.ProModeUploadData:                 return 0.10f;
            }
            return 0;
        }
        #endregion
    }
}
