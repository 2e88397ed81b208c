/*
 * Moves V-series effector data between the device and a private working model, tempEffector,
 * through the shared communication service commSvc. Loads parse module replies into tempEffector
 * and completion events hand it to observers. Uploads write from it, and the application's model
 * is changed only after a successful multi-preset upload. Two further tasks are handled here. The
 * base list of system parameters shown on connect is widened with three mute switches, and system
 * status replies are turned into output-limiter events. Key setup always reports success, and a
 * request for a DEQ parameter address always throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GARDENIA.Comm;
using GARDENIA.Core;
using GARDENIA.Common;
using GARDENIA.Tools;
using GARDENIA.Effectors.VX;

namespace GARDENIA.Comm.VXComm
{
    /// <summary>
    /// 负责V系列设备通信的服务类。
    /// </summary>
    public class VXCommService : AbstractCommService
    {
        #region 属性
        /// <summary>
        /// The application's model. Only its system module and dataIsPrivate flag are written, and
        /// only once UploadMultiPresetData has finished every step, so a failed exchange leaves it
        /// unchanged.
        /// </summary>
        private readonly VXEffectorModel effector;

        /// <summary>
        /// Forwards to commSvc's protocol, which builds every read, write and save command below.
        /// </summary>
        public CommProtocolBase commProtocol
        {
            get { return commSvc.commProtocol; }
        }
        #endregion

        #region 构造器
        public VXCommService( VXEffectorModel effector_, CommServiceBase commSvc_ )
            : base( commSvc_ )
        {
            effector = effector_;
        }
        #endregion

        #region 变量

        /// <summary>
        /// Working model that loads parse into, that uploads read from and that completion events
        /// pass to observers; it is built with null arguments and filled by CopyFrom or by parsing.
        /// </summary>
        private readonly VXEffectorModel tempEffector = new VXEffectorModel( null, null );
        #endregion

        #region 通讯回调函数...这些回调函数是线程安全的。
        /// <summary>
        /// Reports success without doing any key setup.
        /// </summary>
        public override bool InitCommKey()
        {
            return true;
        }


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

        #region 实现抽象基类支持的虚接口
        public override SystemModuleBase GetSystemModule()
        {
            // Hands out the working copy's system module, not effector's.
            return tempEffector.system;
        }

        public override byte GetModuleEQAddr( byte moduleIndex )
        {
            // Static table lookup; an index without an entry throws instead of yielding a default
            // address.
            if ( VXCommProtocol.eqAddrDict.ContainsKey( moduleIndex ) )
            {
                return VXCommProtocol.eqAddrDict[moduleIndex];
            }
            else
            {
                throw new Exception( "GetModuleEQAddr()...moduleIndex超出索引" );
            }
        }

        public override byte GetModuleDEQParamAddr( DeqParamType paramType )
        {
            // Throws for every paramType, so callers must not ask this series for a DEQ address.
            throw new Exception( "VXCommService.GetModuleDEQAddr()...V系列不存在DEQ参数!" );
        }

        public override bool LoadNonSystemModuleData( CommProcess commProcess )
        {
            // 专家模式下的数据加载
            if ( commProcess == CommProcess.ProModeConnectLoadData || commProcess == CommProcess.ProModeCallDeviceMode )
            {
                // Pro mode reads each non-system module in order. The first parse failure ends the
                // loop, so the modules after it are not read in this call.
                foreach ( ModuleBase module in tempEffector.nonSystemModules )
                {
                    String moduleName = VXCommProtocol.GetModuleName( module.moduleIndex );

                    commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.loadXModuleData"], moduleName ), false, 0, false );

                    byte[] cmd = commProtocol.GetReadModuleCmd( module.moduleIndex );
                    // The send finishes before parsing, which reads this module's reply from
                    // commSvc.decryptedReceivedData.
                    commSvc.SyncSendCmdAndRetransmission( cmd, 204800, true );

                    if ( !VXCommProtocol.ParseNonSystemModuleData( module.moduleIndex, commSvc.decryptedReceivedData, tempEffector ) )
                    {
                        LogHelper.WriteInfo( "VXCommService.ParseNonSystemModuleData()... Module index: {0} Failed!", module.moduleIndex );
                        commSvc.UpdateCommFailedProgress( true );
                        return false;
                    }
                    // Per-module progress share; for example, 4 modules in a pro-mode call add 4 ×
                    // 0.07 = 0.28.
                    commSvc.UpdateCommSuccessProgress( GetLoadNonSysteModuleDataProgressIncrease( commProcess ) );
                }
            }
            // 简易模式下的数据加载
            else if ( commProcess == CommProcess.EasyModeConnectLoadData || commProcess == CommProcess.EasyModeCallDeviceMode )
            {
                // Easy mode refreshes only the music module of tempEffector.
                ModuleBase module = tempEffector.music;
                String moduleName = VXCommProtocol.GetModuleName( module.moduleIndex );

                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.loadXModuleData"], moduleName ), false, 0, false );

                byte[] cmd = commProtocol.GetReadModuleCmd( module.moduleIndex );
                commSvc.SyncSendCmdAndRetransmission( cmd, 204800, true );

                if ( !VXCommProtocol.ParseNonSystemModuleData( module.moduleIndex, commSvc.decryptedReceivedData, tempEffector ) )
                {
                    LogHelper.WriteInfo( "ParseNonSystemModuleData()... Module index: {0} Failed!", module.moduleIndex );
                    commSvc.UpdateCommFailedProgress( true );
                    return false;
                }
                commSvc.UpdateCommSuccessProgress( GetLoadNonSysteModuleDataProgressIncrease( commProcess ) );
            }
            // CommProcess values other than the four above read nothing and still return true.
            return true;
        }


        public override bool UploadNonSystemModuleData( CommProcess commProcess, float progressRatio = 1.0f )
        {
            LogHelper.WriteDebug( "VXCommService.UploadNonSystemModuleData()..." );
            // All non-system modules are written regardless of process, taking their values from
            // tempEffector, which must already hold the data to send.
            foreach ( ModuleBase module in tempEffector.nonSystemModules )
            {
                String moduleName = VXCommProtocol.GetModuleName( module.moduleIndex );
                LogHelper.WriteDebug( "VXCommService.UploadNonSystemModuleData()...Update \" {0} \" Module Data", moduleName );
                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.uploadXModuleData"], moduleName ), false, 0, false );

                List<short> nonSystemData = VXCommProtocol.GetNonSystemModuleData( module.moduleIndex, tempEffector );
                byte[] cmd = commProtocol.GetWriteNonSysteModuleCmd( module.moduleIndex, nonSystemData );
                commSvc.SyncSendCmdAndRetransmission( cmd, 6144, true );

                // The write is checked against the raw commSvc.recvBuffer, not the decrypted data
                // used when loading.
                if ( !CommProtocolBase.CheckWriteResponseIsOk( commSvc.recvBuffer ) )
                {
                    commSvc.UpdateCommFailedProgress( true );
                    return false;
                }
                // With progressRatio 0.5 (two presets), each module adds 0.07 × 0.5 = 0.035.
                commSvc.UpdateCommSuccessProgress( GetUploadNonSysteModuleDataProgressIncrease( commProcess ) * progressRatio );
            }
            return true;
        }

        /// <summary>
        /// 保存简易模式数据。
        /// </summary>
        /// <param name="state">List<GARDENIA.Common.MDeviceMode>类型对象。state参数是ThreadPool.QueueUserWorkItem()方法传入的参数.</param>
        /// <returns></returns>
        public override bool UploadMultiPresetData( object state )
        {
            // A state that is not a List<MDeviceMode>, or an empty list, returns false without
            // reporting progress or failure.
            List<MDeviceMode> deviceModeList = state as List<MDeviceMode>;
            if ( deviceModeList == null || deviceModeList.Count == 0 )
            {
                return false;
            }

            // 倒序保存多个模式.
            float progRatio = 1.0f / deviceModeList.Count;
            // Saves from the last preset to the first; with 2 presets, slot 1 is written before
            // slot 0, so slot 0 is last and is the one called afterwards.
            for ( int index = ( deviceModeList.Count - 1 ); index >= 0; index-- )
            {
                MDeviceMode VxDeviceMode = deviceModeList[index];

                // Loads this preset into tempEffector without copying all system data, so both
                // uploads below send this preset's values.
                tempEffector.CopyFrom( VxDeviceMode.effector, isCopyAllSystem: false );
                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.updateXModeData"], VxDeviceMode.modeName ), true, 0, false );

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

                // The progress text numbers slots from 1, while the save command below takes the
                // zero-based index.
                commSvc.UpdateCommProgress( String.Format( AbstractCommService.localization["comm.saveXDataToYMode"], VxDeviceMode.modeName, index + 1 ), false, 0, false );
                Byte[] cmd = commProtocol.GetSaveDeviceModeCmd( ( short )index, VxDeviceMode.modeName );
                commSvc.SyncSendCmdAndRetransmission( cmd, 2048, true );

                if ( !CommProtocolBase.CheckWriteResponseIsOk( commSvc.recvBuffer ) )
                {
                    commSvc.UpdateUploadDataFailedProgress();
                    commSvc.OnCommFailed();
                    return false;
                }
                // The save step adds a quarter of this preset's share; with 2 presets that is 0.25
                // × 0.5 = 0.125.
                commSvc.UpdateCommSuccessProgress( 0.25f * progRatio );
            }

            // Calls slot 0 after the loop. If the call fails, false is returned before effector is
            // updated.
            if ( !commSvc.UpdateDeviceModeCall( CommProcess.EasyModeUploadMultiModeData, 0 ) )
            {
                commSvc.OnCommFailed();
                commSvc.UpdateCallDeviceModeFailedProgress();
                return false;
            }

            // 更新应用程序的系统模块数据

            effector.system.CopyFrom( tempEffector.system, isCopyAllSystem: false );
            // Taken from the first list entry, the preset in slot 0 that was just called.
            effector.system.dataIsPrivate = deviceModeList[0].effector.system.dataIsPrivate;
            effector.system.deviceModeCallIndex.v = 0;
            // Both mode indices are reset to 0 to match the slot called above.
            effector.system.deviceModeSaveIndex.v = 0;

            return true;
        }

        public override void UpdateToBeUploadedData( EffectorModelBase effectorModel )
        {
            // Replaces the working model's data with the given model, without copying all system
            // data, before an upload reads it.
            tempEffector.CopyFrom( effectorModel, isCopyAllSystem: false );
        }

        /// <summary>
        /// 获取需要加载显示的系统参数。
        /// </summary>
        /// <returns></returns>
        public override SystemParamComment[] GetSystemParamsForConnectAndLoad()
        {
            // Builds a new list from the base array, so inserting below leaves the base result as
            // it was.
            List<SystemParamComment> paramList = new List<SystemParamComment>( base.GetSystemParamsForConnectAndLoad() );
            // With more than 9 base entries, the three switches go in at position 9; with 9 or
            // fewer they go at the front. For example, with 12 entries the new ones take positions
            // 9–11 and the old 9–11 move to 12–14, giving 15 in all. With exactly 9 entries they
            // take positions 0–2.
            int insertIndex = paramList.Count > 9 ? 9 : 0;

            // 插入"静音开关""话筒开关", "音效开关".
            paramList.InsertRange( insertIndex, new SystemParamComment[]
            {
                new SystemParamComment( SystemCommProtocol.SystemParamAddr.musicMute, AbstractCommService.localization["comm.musicMute"] ),
                new SystemParamComment( SystemCommProtocol.SystemParamAddr.micMute,   AbstractCommService.localization["comm.micMute"] ),
                new SystemParamComment( SystemCommProtocol.SystemParamAddr.effectMute, AbstractCommService.localization["comm.effectMute"] ),
            } );

            // Returns a new array holding the base entries plus the three switches.
            return paramList.ToArray();
        }

        /// <summary>
        /// 解析系统状态数据。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool ParseSystemStatusData( byte[] data )
        {
            // 解析四路输出限幅器状态.
            QuadChannelLimiterStatus status = VXCommProtocol.ParseOutputLimiterStatusData( data );
            // Observers are notified only when the limiter status parsed; the return value reports
            // the same outcome to the caller.
            if ( status != null )
            {
                commSvc.commEvent.NotifyObeserver( new OutputLimiterStatusLoadedArgs( status ) );
            }

            return status != null;
        }
        #endregion

        #region VXCommService私有方法
        protected float GetLoadNonSysteModuleDataProgressIncrease( CommProcess commProcess )
        {
            switch ( commProcess )
            {
                // Fixed share per loaded module for each process; any process not listed adds 0.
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
                // Only these two upload processes move the bar; every other process gets 0.
                case CommProcess.EasyModeUploadMultiModeData:   return 0.07f;
                case CommProcess.ProModeUploadData:             return 0.10f;
            }
            return 0;
        }
        #endregion
    }

}
