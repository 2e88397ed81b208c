/*
 * Defines the argument objects published on the event bus. Every class here except OperateResult
 * derives from EventBusArgs and hands a fixed EventType to the base constructor, so creating an
 * instance selects the event. The one exception is VolumeChangedArgs, whose six subclasses each
 * fix one start or max volume type. Payloads are public readonly fields assigned once in the
 * constructor. Reference payloads such as lists, modules, models and plain objects are stored as
 * the same object the publisher passed, not copies. OperateResult is a plain result holder carried
 * by RTAOperateCompletedArgs.
 */
using System.Collections.Generic;
using GARDENIA.Comm;
using GARDENIA.Comm.FirmwareUpgrade;
using GARDENIA.Common;

namespace GARDENIA.Core
{
    /// <summary>
    /// 当前均衡改变（由EQ图形面板引发）
    /// </summary>
    public class CurrEQChangedFromGraphicArgs : EventBusArgs
    {
        /// <summary>
        /// No payload; the event type alone signals that the EQ changed from the graphic panel.
        /// </summary>
        public CurrEQChangedFromGraphicArgs() : base(EventType.CurrEQChangedFromGraphic)
        {
        }
    }

    /// <summary>
    /// 当前均衡下标改变（由EQ图形面板引发）
    /// </summary>
    public class CurrEQIndexChangedFromGraphicArgs : EventBusArgs
    {
        public CurrEQIndexChangedFromGraphicArgs() : base(EventType.CurrEQIndexChangedFromGraphic)
        {
        }
    }

    /// <summary>
    /// XP滤波器改变（由EQ图形面板引发）
    /// </summary>
    public class XPFChangedFromGraphicArgs : EventBusArgs
    {
        /// <summary>
        /// Identifies which crossover filter changed and its new FilterElement; both are fixed at
        /// construction.
        /// </summary>
        public readonly XPFilterType filterType;
        public readonly FilterElement filterElement;

        public XPFChangedFromGraphicArgs(XPFilterType xpFilterType_, FilterElement filterElement_) :
            base(EventType.XPFChangedFromGraphic)
        {
            this.filterType = xpFilterType_;
            this.filterElement = filterElement_;
        }
    }

    /// <summary>
    /// 参数模式改变（新参数\旧参数）
    /// </summary>
    public class WorkModeChangedArgs : EventBusArgs
    {
        /// <summary>
        /// No payload; subscribers are only told that the parameter mode switched.
        /// </summary>
        public WorkModeChangedArgs() : base(EventType.WorkModeChanged)
        {
        }
    }

    /// <summary>
    /// 当前音效通道改变
    /// </summary>
    public class WorkSelectChangedArgs : EventBusArgs
    {
        public WorkSelectChangedArgs() : base(EventType.WorkSelectChanged)
        {
        }
    }

    /// <summary>
    /// Base for the start and max volume events. Unlike the other args, it receives its EventType
    /// from the caller and also keeps the object that raised the change.
    /// </summary>
    public class VolumeChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Typed as object and not checked, so it may be null or any type the publisher chooses.
        /// </summary>
        public readonly object sender;

        public VolumeChangedArgs(EventType type_, object sender_) : base(type_)
        {
            sender = sender_;
        }
    }

    /// <summary>
    /// Fixes the type to MusicMaxVolumeChanged and passes the sender through unchanged.
    /// </summary>
    public class MuiscMaxVolumeChangedArgs : VolumeChangedArgs
    {
        public MuiscMaxVolumeChangedArgs(object sender_) :
            base(EventType.MusicMaxVolumeChanged, sender_)
        {
        }
    }

    /// <summary>
    /// Fixes the type to MicMaxVolumeChanged.
    /// </summary>
    public class MicMaxVolumeChangedArgs : VolumeChangedArgs
    {
        public MicMaxVolumeChangedArgs(object sender_) : base(EventType.MicMaxVolumeChanged, sender_)
        {
        }
    }

    /// <summary>
    /// Fixes the type to EffectMaxVolumeChanged.
    /// </summary>
    public class EffectMaxVolumeChangedArgs : VolumeChangedArgs
    {
        public EffectMaxVolumeChangedArgs(object sender_) : base(EventType.EffectMaxVolumeChanged, sender_)
        {
        }
    }

    /// <summary>
    /// Fixes the type to MusicStartVolumeChanged; the sender is kept in the inherited field.
    /// </summary>
    public class MusciStartVolumeChangedArgs : VolumeChangedArgs
    {
        public MusciStartVolumeChangedArgs(object sender_) :
            base(EventType.MusicStartVolumeChanged, sender_)
        {
        }
    }

    /// <summary>
    /// Fixes the type to MicStartVolumeChanged.
    /// </summary>
    public class MicStartVolumeChangedArgs : VolumeChangedArgs
    {
        public MicStartVolumeChangedArgs(object sender_) : base(EventType.MicStartVolumeChanged, sender_)
        {
        }
    }

    /// <summary>
    /// Fixes the type to EffectStartVolumeChanged.
    /// </summary>
    public class EffectStartVolumeChangedArgs : VolumeChangedArgs
    {
        public EffectStartVolumeChangedArgs(object sender_) :
            base(EventType.EffectStartVolumeChanged, sender_)
        {
        }
    }

    /// <summary>
    /// 音乐通道音量改变
    /// </summary>
    public class MusicVolumeChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Unlike the start and max volume events, the three live volume events carry no sender.
        /// </summary>
        public MusicVolumeChangedArgs() : base(EventType.MusicVolumeChanged)
        {
        }
    }

    /// <summary>
    /// 话筒通道音量改变
    /// </summary>
    public class MicVolumeChangedArgs : EventBusArgs
    {
        public MicVolumeChangedArgs() : base(EventType.MicVolumeChanged)
        {
        }
    }

    /// <summary>
    /// 音效通道音量改变
    /// </summary>
    public class EffectVolumeChangedArgs : EventBusArgs
    {
        public EffectVolumeChangedArgs() : base(EventType.EffectVolumeChanged)
        {
        }
    }

    /// <summary>
    /// Loaded设备状态
    /// </summary>
    public class OutputLimiterStatusLoadedArgs : EventBusArgs
    {
        /// <summary>
        /// The limiter status loaded from the device, stored as passed.
        /// </summary>
        public readonly GARDENIA.Common.QuadChannelLimiterStatus limiterStatus;

        public OutputLimiterStatusLoadedArgs(GARDENIA.Common.QuadChannelLimiterStatus limiterStatus_) :
            base(EventType.OutputLimiterStatusLoaded)
        {
            this.limiterStatus = limiterStatus_;
        }
    }

    /// <summary>
    /// Loaded主机状态
    /// </summary>
    public class DeviceStatusLoadedArgs : EventBusArgs
    {
        /// <summary>
        /// The device status loaded from the device, stored as passed.
        /// </summary>
        public readonly GARDENIA.Common.DeviceStatus deviceStatus;

        public DeviceStatusLoadedArgs(GARDENIA.Common.DeviceStatus deviceStatus_) :
            base(EventType.DeviceStatusLoaded)
        {
            this.deviceStatus = deviceStatus_;
        }
    }

    public class PasswordUpdatedArgs : EventBusArgs
    {
        /// <summary>
        /// The new password as a plain string.
        /// </summary>
        public readonly string passowrd;

        public PasswordUpdatedArgs(string passowrd_) : base(EventType.PasswordUpdated)
        {
            passowrd = passowrd_;
        }
    }

    public class PasswordChangedArgs : EventBusArgs
    {
        /// <summary>
        /// A raw byte rather than a SystemParamAddr value, so any value from 0 to 255 can be
        /// passed.
        /// </summary>
        public readonly byte addr;
        public readonly string passowrd;

        public PasswordChangedArgs(byte addr_, string passowrd_) : base(EventType.PasswordChanged)
        {
            this.addr = addr_;
            this.passowrd = passowrd_;
        }
    }

    /// <summary>
    /// 保存设备模式
    /// </summary>
    public class SaveDeviceModeArgs : EventBusArgs
    {
        /// <summary>
        /// Index of the slot to save into, paired with the name to store for it.
        /// </summary>
        public readonly short modeIndex;
        public readonly string modeName;

        public SaveDeviceModeArgs(short modeIndex_, string modeName_) : base(EventType.SaveDeviceMode)
        {
            this.modeIndex = modeIndex_;
            this.modeName = modeName_;
        }
    }

    /// <summary>
    /// 更新自定义设备信息使能
    /// </summary>
    public class UpdateCustomDeviceInfoEnableArgs : EventBusArgs
    {
        public readonly bool enable;

        /// <summary>
        /// Carries only the on or off state of the custom device information.
        /// </summary>
        public UpdateCustomDeviceInfoEnableArgs(bool enable_) : base(EventType.UpdateCustomDeviceInfoEnable)
        {
            this.enable = enable_;
        }
    }

    /// <summary>
    /// 更新自定义设备信息数据
    /// </summary>
    public class UpdateCustomDeviceInfoDataArgs : EventBusArgs
    {
        /// <summary>
        /// The pair matches the parameters of
        /// SystemCommProtocol.CustomDeviceInfoDataConvertToBytes, which yields bytes only when data
        /// is a string and efd is one of its four fields.
        /// </summary>
        public readonly SystemCommProtocol.SystemCustomDeviceInfoData efd;
        public readonly object data;

        public UpdateCustomDeviceInfoDataArgs
            (SystemCommProtocol.SystemCustomDeviceInfoData efd_, object data_) :
            base(EventType.UpdateCustomDeviceInfoData)
        {
            this.efd = efd_;
            this.data = data_;
        }
    }

    /// <summary>
    /// 更新模块所有数据
    /// </summary>
    public class UpdateModuleAllDataArgs : EventBusArgs
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        public readonly byte moduleIndex;

        /// <summary>
        /// 模块数据
        /// </summary>
        public readonly List<short> dataList;

        public UpdateModuleAllDataArgs(byte moduleIndex_, List<short> dataList_) :
            base(EventType.UpdateModuleAllData)
        {
            this.moduleIndex = moduleIndex_;
            // The list is kept by reference, so any later change to it by the publisher is visible
            // to every subscriber.
            this.dataList = dataList_;
        }
    }

    /// <summary>
    /// 从数据更新界面
    /// </summary>
    public class UpdateUIFromDataArgs : EventBusArgs
    {
        /// <summary>
        /// No payload; it asks listeners to refresh their controls from the current data.
        /// </summary>
        public UpdateUIFromDataArgs() :
            base(EventType.UpdateUIFromData)
        {
        }
    }

    /// <summary>
    /// 系统用户改变
    /// </summary>
    public class SystemUserChangedArgs : EventBusArgs
    {
        public SystemUserChangedArgs() : base(EventType.SystemUserChanged)
        {
        }
    }

    /// <summary>
    /// 通信进度更新
    /// </summary>
    public class CommProgressUpdatedArgs : EventBusArgs
    {
        /// <summary>
        /// A progress step with a message, an end flag, an increment and a failure flag.
        /// </summary>
        public readonly string msg;
        public readonly bool isEnd;
        public readonly float progressIncrement;
        public readonly bool isFailed;

        /// <summary>
        /// Only the message is required. The others default to false, 0 and false, so new
        /// CommProgressUpdatedArgs("x") reports a step that is not the end, not failed and has a
        /// zero increment.
        /// </summary>
        public CommProgressUpdatedArgs(string msg_, bool isEnd_ = false,
            float progressIncrement_ = 0, bool isFailed_ = false) : base(EventType.CommProgressUpdated)
        {
            this.msg = msg_;
            this.isEnd = isEnd_;
            this.progressIncrement = progressIncrement_;
            this.isFailed = isFailed_;
        }
    }

    /// <summary>
    /// 开始保存模式
    /// </summary>
    public class StartSaveModeArgs : EventBusArgs
    {
        /// <summary>
        /// The start and completed save-mode events carry no payload and differ only in EventType.
        /// </summary>
        public StartSaveModeArgs() : base(EventType.StartSaveMode)
        {
        }
    }

    /// <summary>
    /// 保存模式完成
    /// </summary>
    public class SaveModeCompletedArgs : EventBusArgs
    {
        public SaveModeCompletedArgs() : base(EventType.SaveModeCompleted)
        {
        }
    }

    /// <summary>
    /// 音频输出参数改变
    /// </summary>
    public class OutputParamChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Which output channel changed, where the change came from and the new parameter values.
        /// </summary>
        public readonly OutputChannelType channel;
        public readonly OutputParamChangedSource source;
        public readonly OutputParam param;

        public OutputParamChangedArgs(OutputChannelType channel_,
            OutputParamChangedSource source_, OutputParam param_) :
            base(EventType.OutputParamChanged)
        {
            this.channel = channel_;
            this.source = source_;
            this.param = param_;
        }
    }

    /// <summary>
    /// The navigator and panel mute variants carry the same channel payload and differ only in
    /// EventType.
    /// </summary>
    public class OutputMuteChangedFromNavigatorArgs : EventBusArgs
    {
        public readonly OutputChannelType channel;

        public OutputMuteChangedFromNavigatorArgs(OutputChannelType channel_) :
            base(EventType.OutputMuteChangedFromNavigator)
        {
            this.channel = channel_;
        }
    }

    public class OutputMuteChangedFromPanelArgs : EventBusArgs
    {
        public readonly OutputChannelType channel;

        public OutputMuteChangedFromPanelArgs(OutputChannelType channel_) : base(EventType.OutputMuteChangedFromPanel)
        {
            this.channel = channel_;
        }
    }

    /// <summary>
    /// 输入静音改变
    /// </summary>
    public class InputMuteChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Keeps both the origin of the operation and the mute source, set together at
        /// construction.
        /// </summary>
        public readonly InputMuteOperateSource operateSource;
        public readonly MuteSource muteSource;

        public InputMuteChangedArgs(InputMuteOperateSource operateSource_, MuteSource muteSource_) :
            base(EventType.InputMuteChanged)
        {
            this.operateSource = operateSource_;
            this.muteSource = muteSource_;
        }
    }

    /// <summary>
    /// 输出静音改变
    /// </summary>
    public class OutputMuteChangedArgs : EventBusArgs
    {
        public readonly MuteSource source;
        /// <summary>
        /// The new mute state for the given source.
        /// </summary>
        public readonly bool mute;

        public OutputMuteChangedArgs(MuteSource source_, bool mute_) : base(EventType.OutputMuteChanged)
        {
            this.source = source_;
            this.mute = mute_;
        }
    }

    /// <summary>
    /// 限制器阈值单位改变
    /// </summary>
    public class LimiterThresholdUnitChangedArgs : EventBusArgs
    {
        /// <summary>
        /// The three unit-changed events carry no payload; listeners re-read the chosen unit
        /// themselves.
        /// </summary>
        public LimiterThresholdUnitChangedArgs() : base(EventType.LimiterThresholdUnitChanged)
        {
        }
    }

    /// <summary>
    /// 混音增益单位改变
    /// </summary>
    public class MixerLevelUnitChangedArgs : EventBusArgs
    {
        public MixerLevelUnitChangedArgs() : base(EventType.MixerLevelUnitChanged)
        {
        }
    }

    /// <summary>
    /// 通道延时单位改变
    /// </summary>
    public class ChannelDelayUnitChangedArgs : EventBusArgs
    {
        public ChannelDelayUnitChangedArgs() : base(EventType.ChannelDelayUnitChanged)
        {
        }
    }

    /// <summary>
    /// 更新RTA显示
    /// </summary>
    public class UpdateRTADisplayArgs : EventBusArgs
    {
        public UpdateRTADisplayArgs() : base(EventType.UpdateRTADisplay)
        {
        }
    }

    /// <summary>
    /// 尝试进行 RTA 操作
    /// </summary>
    public class RTATryOperateArgs : EventBusArgs
    {
        /// <summary>
        /// The RTA operation being attempted; its outcome comes back through
        /// RTAOperateCompletedArgs.
        /// </summary>
        public readonly RTAOperate rtaOperate;

        public RTATryOperateArgs(RTAOperate _rtaOperate)
            : base(EventType.RTATryOperate)
        {
            rtaOperate = _rtaOperate;
        }
    }

    /// <summary>
    /// 操作结果
    /// </summary>
    public class OperateResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public readonly bool success;

        /// <summary>
        /// 失败原因
        /// </summary>
        public readonly string error;

        /// <summary>
        /// Defaults to failure with an empty error, so new OperateResult() means failed; success
        /// must be passed as true explicitly.
        /// </summary>
        public OperateResult(bool _success = false, string _error = "")
        {
            success = _success;
            error = _error;
        }
    }

    /// <summary>
    /// RTA 操作完成
    /// </summary>
    public class RTAOperateCompletedArgs : EventBusArgs
    {
        public readonly RTAOperate operate;
        /// <summary>
        /// Pairs the finished operation with its result so one handler can deal with every
        /// operation kind.
        /// </summary>
        public readonly OperateResult result;

        public RTAOperateCompletedArgs(RTAOperate _operate, OperateResult _result)
            : base(EventType.RTAOperateCompleted)
        {
            operate = _operate;
            result = _result;
        }
    }

    /// <summary>
    /// 音频输入 Level 刷新
    /// </summary>
    public class AudioInputLevelUpdatedArgs : EventBusArgs
    {
        /// <summary>
        /// Left and right input levels as doubles; no range is enforced here.
        /// </summary>
        public readonly double left;
        public readonly double right;

        public AudioInputLevelUpdatedArgs(double left_, double right_)
            : base(EventType.AudioInputLevelUpdated)
        {
            this.left = left_;
            this.right = right_;
        }
    }

    /// <summary>
    /// 接收自动发声校音数据进度改变
    /// </summary>
    public class RecvMeasDelayDataProgressChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Receive progress as a float; nothing here limits its range.
        /// </summary>
        public readonly float progress;

        public RecvMeasDelayDataProgressChangedArgs(float progress_) : base(EventType.RecvMeasDelayDataProgressChanged)
        {
            this.progress = progress_;
        }
    }

    /// <summary>
    /// 自动发声校音完成
    /// </summary>
    public class MeasDelayCompletedArgs : EventBusArgs
    {
        /// <summary>
        /// A short, so the offset can be negative.
        /// </summary>
        public readonly short delayOffset;

        public MeasDelayCompletedArgs(short delayOffset_) : base(EventType.MeasDelayCompleted)
        {
            this.delayOffset = delayOffset_;
        }
    }

    // Language

    /// <summary>
    /// 语言改变
    /// </summary>
    public class LanguageChangedArgs : EventBusArgs
    {
        public LanguageChangedArgs() : base(EventType.LanguageChanged)
        {
        }
    }

    /// <summary>
    /// EQ图形面板切换
    /// </summary>
    public class EQGraphicPanelJumpArgs : EventBusArgs
    {
        /// <summary>
        /// The module to show, stored as the same object the publisher holds.
        /// </summary>
        public readonly GARDENIA.Common.ModuleBase module;

        public EQGraphicPanelJumpArgs(GARDENIA.Common.ModuleBase module_) : base(EventType.EQGraphicPanelJump)
        {
            this.module = module_;
        }
    }

    /// <summary>
    /// 输出测通道限制器参数
    /// </summary>
    public class OutputLimiterParamChangedArgs : EventBusArgs
    {
        public readonly OutputChannelType channel;
        public readonly OutputParamChangedSource source;
        /// <summary>
        /// Same channel and source fields as OutputParamChangedArgs, but with limiter parameters as
        /// the payload.
        /// </summary>
        public readonly LimiterParam limiterParam;

        public OutputLimiterParamChangedArgs(OutputChannelType channel_,
            OutputParamChangedSource source_, LimiterParam limiterParam_) :
            base(EventType.OutputLimiterParamChanged)
        {
            this.channel = channel_;
            this.source = source_;
            this.limiterParam = limiterParam_;
        }
    }

    #region Remote Control

    // 远程控制 Message
    public class RCMessageArgs : EventBusArgs
    {
        /// <summary>
        /// Free text passed through unchanged.
        /// </summary>
        public readonly string message;

        public RCMessageArgs(string message_) : base(EventType.RCMessage)
        {
            message = message_;
        }
    }

    // 连接服务器（通过二维码）
    public class RCConnectToServerArgs : EventBusArgs
    {
        public RCConnectToServerArgs() : base(EventType.RCConnectToServer)
        {
        }
    }

    // 握手建立成功
    public class RCHandshakeCompletedArgs : EventBusArgs
    {
        public readonly bool success;
        public readonly string message;

        /// <summary>
        /// The message defaults to an empty string, so callers may pass only the success flag.
        /// </summary>
        public RCHandshakeCompletedArgs(bool success_, string message_ = "") : base(EventType.RCHandshakeCompleted)
        {
            success = success_;
            message = message_;
        }
    }

    // 从服务器断开连接
    public class RCDisconnectFromServerArgs : EventBusArgs
    {
        public RCDisconnectFromServerArgs() : base(EventType.RCDisconnectFromServer)
        {
        }
    }

    // 与服务器已断开连接
    public class RCDisconnectedFromServerArgs : EventBusArgs
    {
        public readonly bool rcConnected;
        public readonly string message;

        /// <summary>
        /// Reports whether the remote link is still marked connected, with an optional message that
        /// defaults to empty.
        /// </summary>
        public RCDisconnectedFromServerArgs(bool rcConnected_, string message_ = "") :
            base(EventType.RCDisconnectedFromServer)
        {
            rcConnected = rcConnected_;
            message = message_;
        }
    }

    // 从控制端断开连接
    public class RCDisconnectFromRcArgs : EventBusArgs
    {
        public RCDisconnectFromRcArgs() : base(EventType.RCDisconnectFromRc)
        {
        }
    }

    // 与控制端已断开连接
    public class RCDisconnectedFromRcArgs : EventBusArgs
    {
        public readonly string message;

        /// <summary>
        /// The message defaults to an empty string.
        /// </summary>
        public RCDisconnectedFromRcArgs(string message_ = "") : base(EventType.RCDisconnectedFromRc)
        {
            message = message_;
        }
    }

    // 操作端状态改变
    public class RCOperationStatusChangedArgs : EventBusArgs
    {
        public readonly bool isOn;

        /// <summary>
        /// A single on or off flag for the operating side.
        /// </summary>
        public RCOperationStatusChangedArgs(bool isOn_) : base(EventType.RCOperationStatusChanged)
        {
            isOn = isOn_;
        }
    }

    // 是否已连接
    public class RCConnectionStatusChangedArgs : EventBusArgs
    {
        public readonly bool isConnected;

        public RCConnectionStatusChangedArgs(bool isConnected_) : base(EventType.RCConnectionStatusChanged)
        {
            isConnected = isConnected_;
        }
    }
    
    // 连接主机到主机超时
    public class RCLcConnectToRcToLcRespArgs : EventBusArgs
    {
        public readonly bool success;
        public readonly string message;

        /// <summary>
        /// Success flag plus an optional message, defaulting to empty as in the other
        /// remote-control results.
        /// </summary>
        public RCLcConnectToRcToLcRespArgs(bool success_, string message_ = "") :
            base(EventType.RCLcConnectToRcToLcResp)
        {
            success = success_;
            message = message_;
        }
    }
    
    // 遥控时主机端响应连接到遥控端的超时
    public class RCLcConnectToRcToRcRespArgs : EventBusArgs
    {
        public RCLcConnectToRcToRcRespArgs() : base(EventType.RCLcConnectToRcToRcResp)
        {
        }
    }

    // 专业模式下连接和读取数据
    public class RCProModeConnectAndLoadDataArgs : EventBusArgs
    {
        public RCProModeConnectAndLoadDataArgs() : base(EventType.RCProModeConnectAndLoadData)
        {
        }
    }

    // 简易模式下连接和读取数据
    public class RCEasyModeConnectAndLoadDataArgs : EventBusArgs
    {
        public RCEasyModeConnectAndLoadDataArgs() : base(EventType.RCEasyModeConnectAndLoadData)
        {
        }
    }

    // 专业模式下调用设备模式
    public class RCProModeCallDeviceModeArgs : EventBusArgs
    {
        public readonly short modeIndex;

        /// <summary>
        /// The pro and easy call-mode events both carry only the mode index as a short and differ
        /// only in EventType.
        /// </summary>
        public RCProModeCallDeviceModeArgs(short modeIndex_) : base(EventType.RCProModeCallDeviceMode)
        {
            modeIndex = modeIndex_;
        }
    }

    // 简易模式下调用设备模式
    public class RCEasyModeCallDeviceModeArgs : EventBusArgs
    {
        public readonly short modeIndex;

        public RCEasyModeCallDeviceModeArgs(short modeIndex_) : base(EventType.RCEasyModeCallDeviceMode)
        {
            modeIndex = modeIndex_;
        }
    }

    // 专业模式下更新待发送数据
    public class RCProModeUpdateToBeUploadedDataArgs : EventBusArgs
    {
        /// <summary>
        /// The model is stored by reference, so it reflects any later change made by the publisher.
        /// </summary>
        public readonly EffectorModelBase effectorModel;

        public RCProModeUpdateToBeUploadedDataArgs(EffectorModelBase effectorModel_) :
            base(EventType.RCProModeUpdateToBeUploadedData)
        {
            effectorModel = effectorModel_;
        }
    }

    // 专业模式下上传数据
    public class RCProModeUploadDataArgs : EventBusArgs
    {
        public RCProModeUploadDataArgs() : base(EventType.RCProModeUploadData)
        {
        }
    }

    // 简易模式下批量发送预设数据
    public class RCEasyUploadMultiPresetDataArgs : EventBusArgs
    {
        /// <summary>
        /// Typed as object, so subscribers must cast it; the expected list type is not fixed here.
        /// </summary>
        public readonly object modeList;

        public RCEasyUploadMultiPresetDataArgs(object modeList_) : base(EventType.RCEasyUploadMultiPresetData)
        {
            modeList = modeList_;
        }
    }

    // 强制断开时
    public class RCForcedDisconnectArgs : EventBusArgs
    {
        public RCForcedDisconnectArgs() : base(EventType.RCForcedDisconnect)
        {
        }
    }

    // 连接后读取系统状态
    public class RCReadSystemSatatusArgs : EventBusArgs
    {
        public RCReadSystemSatatusArgs() : base(EventType.RCReadSystemSatatus)
        {
        }
    }

    // 控制端启动时本地未连接
    public class LCNotConnectedToRCArgs : EventBusArgs
    {
        public LCNotConnectedToRCArgs() : base(EventType.LCNotConnectedToRC)
        {
        }
    }

    #endregion

    #region Firmware Upgrade

    // 升级进度输出
    public class FirmwareUpgradeOutputArgs : EventBusArgs
    {
        public readonly bool isError;
        public readonly string info;

        /// <summary>
        /// Parameter order is info first, then isError, the reverse of the field declarations
        /// above.
        /// </summary>
        public FirmwareUpgradeOutputArgs(string info_, bool isError_) :
            base(EventType.FirmwareUpgradeOutput)
        {
            info = info_;
            isError = isError_;
        }
    }

    // 升级完成
    public class FirmwareUpgradeCompletedArgs : EventBusArgs
    {
        public readonly FirmwareUpgradeProcess process;
        public readonly bool isSuccess;

        /// <summary>
        /// The upgrade process that finished, plus whether it succeeded.
        /// </summary>
        public FirmwareUpgradeCompletedArgs(FirmwareUpgradeProcess process_, bool isSuccess_) :
            base(EventType.FirmwareUpgradeCompleted)
        {
            process = process_;
            isSuccess = isSuccess_;
        }
    }

    #endregion
}
