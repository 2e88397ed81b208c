/*
 * Routes application events through one multicast delegate. Listeners subscribe either a delegate
 * or an IEventHanler object, and NotifyObeserver calls every subscriber synchronously with the bus
 * as sender and an EventBusArgs. Each subclass of EventBusArgs fixes its EventType in its
 * constructor and carries that event's payload in readonly fields, so a listener can switch on
 * type and then cast to the matching subclass. Events without a payload carry only their type.
 */
using System;
using GARDENIA.Common;
using GARDENIA.Comm;
using GARDENIA.Effectors;
using GARDENIA.Core.DSP;

namespace GARDENIA.Core
{
    #region 事件总线
    public class EventBus
    {
        /// <summary>
        /// Gates NotifyObeserver; the shown code never changes it from true.
        /// </summary>
        bool _isNotify = true;
        /// <summary>
        /// The event is private, so only this class can raise or clear it. Subscribing the same
        /// handler twice makes it run twice and takes two removals, and removing a handler that was
        /// never added does nothing.
        /// </summary>
        private event EventHandler<EventBusArgs> _handler;
        public void RegisterHandler(EventHandler<EventBusArgs> handler)
        {
            _handler += handler;
        }
        public void RemoveHandler(EventHandler<EventBusArgs> handler)
        {
            _handler -= handler;
        }

        /// <summary>
        /// Subscribes the object's EventBusHandler method as a delegate. The matching RemoveHandler
        /// removes it because delegates compare equal by target object and method.
        /// </summary>
        public void RegisterHandler(IEventHanler<EventBusArgs> eventHandlerInterface)
        {
            _handler += eventHandlerInterface.EventBusHandler;
        }
        public void RemoveHandler(IEventHanler<EventBusArgs> eventHandlerInterface)
        {
            _handler -= eventHandlerInterface.EventBusHandler;
        }
        /// <summary>
        /// Clears every subscriber at once, whichever overload added it.
        /// </summary>
        public void RemoveAllHandler()
        {
            if (_handler != null)
            {
                _handler = null;
            }
        }
        /// <summary>
        /// Handlers run on the caller's thread in subscription order. An exception from one handler
        /// propagates to the caller and the remaining handlers do not run. The null check avoids
        /// invoking an event that has no subscribers.
        /// </summary>
        public void NotifyObeserver(EventBusArgs e)
        {
            if (_handler != null && _isNotify)
            {
                _handler(this, e);
            }
        }

    }
    #endregion

    #region 公共事件的类别
    //事件参数基本类型
    public class EventBusArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through type, so an event's kind
        /// cannot change after it is published.
        /// </summary>
        EventType _type;

        public EventBusArgs(EventType type)
        {
            _type = type;
        }

        public EventType type { get { return _type; } }
    }

    //加载effector模型
    public class LoadEffectorModelCompletedArgs : EventBusArgs
    {
        public readonly DeviceModel model;
        public LoadEffectorModelCompletedArgs(DeviceModel model_)
            : base(EventType.LoadEffectorModelCompleted)
        {
            model = model_;
        }
    }

    //从设备读取数据后加载完
    public class LoadDataCompletedArgs : EventBusArgs
    {
        /// <summary>
        /// This class and CallDeviceModeCompletedArgs carry the same pair of objects, and only
        /// their EventType tells a listener which flow finished.
        /// </summary>
        public readonly CommProcess commProcess;
        public readonly EffectorModelBase effectorModel;
        public LoadDataCompletedArgs(CommProcess commProcess_, EffectorModelBase effectorModel_)
            : base(EventType.LoadDataCompleted)
        {
            commProcess = commProcess_;
            effectorModel = effectorModel_;
        }
    }

    //上传数据到设备
    public class UploadDataToDeviceArgs : EventBusArgs
    {
        public readonly EffectorModelBase effectorModel;
        public UploadDataToDeviceArgs(EffectorModelBase effectorModel_)
            : base(EventType.UploadDataToDevice)
        {
            effectorModel = effectorModel_;
        }
    }

    //上传数据成功
    public class UploadDataCompletedArgs : EventBusArgs
    {
        public readonly EffectorModelBase effectorModel;
        public UploadDataCompletedArgs(EffectorModelBase effectorModel_)
            : base(EventType.UploadDataCompleted)
        {
            effectorModel = effectorModel_;
        }
    }




    //切换模式通知
    public class CallDeviceModeArgs : EventBusArgs
    {
        /// <summary>
        /// Identifies the device mode to switch to.
        /// </summary>
        public readonly short modeIndex;
        public CallDeviceModeArgs(short index)
            : base(EventType.CallDeviceMode)
        {
            modeIndex = index;
        }
    }

    //切换指定模式下模块的数据加载完成通知
    public class CallDeviceModeCompletedArgs : EventBusArgs
    {
        public readonly CommProcess commProcess;
        public readonly EffectorModelBase effectorModel;
        public CallDeviceModeCompletedArgs(CommProcess commProcess_, EffectorModelBase effectorModel_)
            : base(EventType.CallDeviceModeCompleted)
        {
            commProcess = commProcess_;
            effectorModel = effectorModel_;
        }
    }

    //设备连接通知
    public class ConnectStateChangedArgs : EventBusArgs
    {
        public ConnectStateChangedArgs()
            : base(EventType.ConnectStateChanged)
        {
        }
    }

    //设备更名通知
    public class ModeNameUpdatedArgs : EventBusArgs
    {
        public ModeNameUpdatedArgs()
            : base(EventType.ModeNameUpdated)
        {
        }
    }
    //阻止激活通知
    public class DeviceIsNotActivatedArgs : EventBusArgs
    {
        public DeviceIsNotActivatedArgs()
            : base(EventType.DeviceIsNotActivated)
        {
        }
    }
    //锁定按键通知
    public class KeyboardIsLockedArgs : EventBusArgs
    {
        public KeyboardIsLockedArgs()
            : base(EventType.KeyboardIsLocked)
        {
        }
    }

    //解锁按键锁通知
    public class UnlockKeyLockArgs : EventBusArgs
    {
        public UnlockKeyLockArgs()
            : base(EventType.UnlockKeyLock)
        {
        }
    }

    //解锁用户权限通知
    public class UnlockUserPermissionsArgs : EventBusArgs
    {
        public UnlockUserPermissionsArgs()
            : base(EventType.UnlockUserPermissions)
        {
        }
    }
    //加密模式数据
    public class EncryptModeDataArgs : EventBusArgs
    {
        public EncryptModeDataArgs()
            : base(EventType.EncryptModeData)
        {
        }
    }
    //通用参数变化通知
    public class DataParamChangedArgs : EventBusArgs
    {
        public readonly ShortParam param;
        public DataParamChangedArgs(ShortParam param_)
            : base(EventType.DataParamChanged)
        {
            param = param_;
        }
    }

    //设备DEQ更新通知（从设备读取到软件中）
    public class DEQParamUpdatedArgs : EventBusArgs
    {
        public readonly DEQ deq;
        /// <summary>
        /// Tells listeners which DEQ parameter the device reported. Unlike DEQParamChangedArgs,
        /// this carries no module index.
        /// </summary>
        public readonly DeqParamType paramType;
        public DEQParamUpdatedArgs(DEQ deq_, DeqParamType paramType_)
            : base(EventType.DEQParamUpdated)
        {
            deq = deq_;
            paramType = paramType_;
        }
    }

    //DEQ更新通知（用户在软件中调整）
    public class DEQParamChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Identifies the module whose DEQ the user edited, alongside the DEQ and the changed
        /// parameter kind.
        /// </summary>
        public readonly byte moduleIndex;
        public readonly DEQ deq;
        public readonly DeqParamType paramType;
        public DEQParamChangedArgs(byte moduleIndex_, DEQ deq_, DeqParamType paramType_)
            : base(EventType.DEQParamChanged)
        {
            moduleIndex = moduleIndex_;
            deq = deq_;
            paramType = paramType_;
        }
    }

    //EQ更新通知
    public class EQChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Identifies the module that owns the changed EQ.
        /// </summary>
        public readonly byte moduleIndex;
        public readonly EQ eq;
        public EQChangedArgs(byte moduleIndex_, EQ eq_)
            : base(EventType.EQChanged)
        {
            moduleIndex = moduleIndex_;
            eq = eq_;
        }
    }

    //通信状态变更
    public class CommStateChangedArgs : EventBusArgs
    {
        /// <summary>
        /// Carries the new communication state.
        /// </summary>
        public readonly CommState commState;
        public CommStateChangedArgs(CommState commState_)
            : base(EventType.CommStateChanged)
        {
            commState = commState_;
        }
    }

    //通信结束完成
    public class CommCompletedArgs : EventBusArgs
    {
        /// <summary>
        /// Carries the outcome of the finished communication.
        /// </summary>
        public readonly CommResult commResult;
        public CommCompletedArgs(CommResult commResult_)
            : base(EventType.CommCompleted)
        {
            commResult = commResult_;
        }
    }

    //通信被中断
    public class CommInterruptedArgs : EventBusArgs
    {
        public CommInterruptedArgs()
            : base(EventType.CommInterrupted)
        {
        }
    }
    //连接断开通知
    public class ConnectionIsDisconnectedArgs : EventBusArgs
    {
        public ConnectionIsDisconnectedArgs()
            : base(EventType.ConnectionIsDisconnected)
        {
        }
    }
    //断开连接通知
    public class DisconnectArgs : EventBusArgs
    {
        public DisconnectArgs()
            : base(EventType.Disconnect)
        {
        }
    }
    //EQGraphic更新通知
    public class EQGraphicNeedToBeUpdatedArgs : EventBusArgs
    {
        public EQGraphicNeedToBeUpdatedArgs()
            : base(EventType.EQGraphicNeedToBeUpdated)
        {
        }
    }
    #endregion
}
