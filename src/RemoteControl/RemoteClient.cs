/*
 * Runs the controlled end of a remote-control session over the TCP link inherited from RCClient.
 * Every framed message enters through RCMessageHandler, which dispatches on the message name
 * through MessageHandlerMap. Payloads of "remoteControl.request" are unwrapped into an RCRequest,
 * and its CmdName is dispatched through that same map. A connect request is answered after
 * checking permission, busy state and verification code. The follow-up response records the
 * controller's id and IP and sets rcConnected, which gates every later reply. Most controller
 * commands become events on remoteEventBus, SendCommEvent serializes local communication events
 * back to the controller, and incoming RCCommEvent payloads are rebuilt into EventBusArgs through
 * a static table of parsers.
 */
using System;
using System.Collections.Generic;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.RemoteControl.Message;
using GARDENIA.RemoteControl.Protocol;
using GARDENIA.RemoteControl.Utility;
using GARDENIA.RTA;
using GARDENIA.Tools;

namespace GARDENIA.RemoteControl
{
    /// <summary>
    /// The inherited rcConnected flag is shared state across the handlers here. It marks the single
    /// controller slot as taken and gates RemoteControlResponse, while sourceID and sourceIP
    /// describe the current controller only after LcConnectToRcToRcResponseHandler has run.
    /// </summary>
    public class RemoteClient : RCClient
    {
        /// <summary>
        /// Receives the events built from controller commands, while the inherited eventBus only
        /// gets RCLcConnectToRcToRcRespArgs in this class.
        /// </summary>
        private readonly EventBus remoteEventBus;//远程通讯事件总线

        /// <summary>
        /// Static and shared by every instance: maps the EventName of an incoming RCCommEvent to a
        /// parser that returns null on any exception. Names outside these five are logged and
        /// dropped by RCCommEventRequestHandler, and none of them matches a name that
        /// EventBusArgsSerialize writes outbound.
        /// </summary>
        private static readonly Dictionary<string, DeserializeToEventBusArgsCallback> deserializeToEventBusArgsCallbackMap = new Dictionary<string, DeserializeToEventBusArgsCallback>()
        {
            { "CommDataParamChanged",            ParseDataToCommDataParamChangedArgs },
            { "CommEQChanged",                   ParseDataToCommEQChangedArgs},
            { "CommPasswordChanged",             ParseDataToCommPasswordChangedArgs},
            { "CommSaveDeviceMode",              ParseDataToCommSaveDeviceModeArgs},
            { "CommUpdateModuleAllData",         ParseDataToCommUpdateModuleAllDataArgs}
        };

        /// <summary>
        /// Filled in the constructor because its values are instance methods, and keys must match
        /// exactly. RCMessageHandler looks up the outer message name here and
        /// RemoteControlResponseHandler looks up the inner CmdName, so both levels accept any key
        /// in this table.
        /// </summary>
        private Dictionary<string, Action<byte[]>> MessageHandlerMap;

        /// <summary>
        /// Compared as a raw uint with the code carried in each connect request, and it stays valid
        /// until UpdateVerificationCode replaces it.
        /// </summary>
        private uint _verificationCode = VerificationCodeHelper.GeneratorCode();//验证码
        /// <summary>
        /// Recomputed on every read, so it always shows the code currently expected.
        /// </summary>
        public string VCode
        {
            get { return VerificationCodeHelper.Code2String(_verificationCode);}
        }
        /// <summary>
        /// After replacement, connect requests that carry the old code get VerificationCodeError; a
        /// session already marked rcConnected is left as it is.
        /// </summary>
        public void UpdateVerificationCode()
        {
            _verificationCode = VerificationCodeHelper.GeneratorCode();
        }

        /// <summary>
        /// Checked first in LcConnectToRcRequestHandler, so while it is false every connect request
        /// gets NotAllowedToBeControlled, whatever its code.
        /// </summary>
        private bool _allowToBeControlled = true;//是否允许被远控
        public bool allowToBeControlled
        {
            get { return _allowToBeControlled; }
            set { _allowToBeControlled = value; }
        }

        //控制端远控Id
        public uint sourceID { get; private set; }
        /// <summary>
        /// Follows sourceID on each read, which means it reflects the controller last recorded by
        /// LcConnectToRcToRcResponseHandler.
        /// </summary>
        public string sourceIDCode//控制端远控Id转换成字符串id
        {
            get { return ClientIdCode2String(sourceID); }
        }
        public string sourceIP { get; private set; }//远控IP

        /// <summary>
        /// The base constructor gets the RemoteClient client type and the serializer used later as
        /// effectorSeralizer. The handler table has to be built before any message is dispatched,
        /// because RCMessageHandler reads it without a null check.
        /// </summary>
        public RemoteClient(EventBus remoteEventBus_, MEffectorSeralizer effectorSeralizer_)
            : base(HandshakeRequest.Types.ClientType.RemoteClient, effectorSeralizer_)
        {
            clientTag            = "Remote Client";
            remoteEventBus       = remoteEventBus_;

            MessageHandlerMap = new Dictionary<string, Action<byte[]>>()
            {
                {"LcConnectToRc.request",             LcConnectToRcRequestHandler},
                {"LcConnectToRcToRc.response",        LcConnectToRcToRcResponseHandler},
                {"remoteControl.request",             RemoteControlResponseHandler},
                {"rcSwapData",                        RCSwapDataRequestHandler},
                {"rcProModeConnectAndLoadData",       RCProModeConnectAndLoadDataHandler},
                {"rcEasyModeConnectAndLoadData",      RCEasyModeConnectAndLoadDataHandler},
                {"rcProModeCallDeviceMode",           RCProModeCallDeviceModeHandler},
                {"rcEasyModeCallDeviceMode",          RCEasyModeCallDeviceModeHandler},
                {"rcProModeUpdateToBeUploadedData",   RCProModeUpdateToBeUploadedDataHandler},
                {"rcProModeUploadData",               RCProModeUploadDataHandler},
                {"rcEasyModeUploadMultiPresetData",   RCEasyModeUploadMultiPresetDataHandler},
                {"rcForcedDisconnect",                RCForcedDisconnectHandler},
                {"rcReadSystemSatatus",               RCReadSystemSatatusHandler},
                {"rcCommEventRequest",                RCCommEventRequestHandler},
            };
        }

        #region 一、处理控制端发过来的消息
        #region 1.1 处理控制端发来请求建立-或断开远控的信息
        //soc->rc，LcConnectToRcRequest.response
        private void LcConnectToRcRequestHandler(byte[] buffer)
        {
            // Answers a connect request without changing any state, since rcConnected is set only
            // later by LcConnectToRcToRcResponseHandler. The reply starts as Unknown and echoes
            // SourceClientId together with this client's ipAddress.
            LcConnectToRcRequest mes       = LcConnectToRcRequest.ParseFrom(buffer);
            var responseArgsBuilder = new LcConnectToRcToLcResponse.Builder()
                    .SetStatus(LcConnectToRcToLcResponse.Types.StatusCode.Unknown)
                    .SetSourceClientId(mes.SourceClientId)
                    .SetTargetIp(ipAddress);

            // The checks run in a fixed order, and the first one that fails decides the status. A
            // busy client that also gets a wrong code reports RemoteClientBusy, not
            // VerificationCodeError, whereas allowed, not connected and a matching code gives
            // Accept.
            if (!_allowToBeControlled)
            {
                responseArgsBuilder.Status = LcConnectToRcToLcResponse.Types.StatusCode.NotAllowedToBeControlled;
            }
            else if (rcConnected)
            {
                responseArgsBuilder.Status = LcConnectToRcToLcResponse.Types.StatusCode.RemoteClientBusy;
            }
            else if (mes.VerificationCode != _verificationCode)//验证码错误则响应失败；
            {
                responseArgsBuilder.Status = LcConnectToRcToLcResponse.Types.StatusCode.VerificationCodeError;
            }
            else
            {
                responseArgsBuilder.Status = LcConnectToRcToLcResponse.Types.StatusCode.Accept;
            }

            // Sent straight through tcpClient because RemoteControlResponse sends only while
            // rcConnected is true, and every reply here except RemoteClientBusy is built while it
            // is false.
            var msg = new CommMessage("LcConnectToRcToLc.response", responseArgsBuilder.Build().ToByteArray());
            tcpClient.Send(FrameEncoder.Encode(msg));
        }

        //断开与控制端的连接，soc->rc
        private void DisconnectedFromLcHandler(string message)
        {
            // Clears the session flag only when both the TCP link and a remote session are up, and
            // otherwise does nothing. sourceID and sourceIP keep their last values.
            if (!tcpCliented || !rcConnected) return;
            rcConnected = false;
        }

        //soc->rc，LcConnectToRcToRcResponse.response，
        private void LcConnectToRcToRcResponseHandler(byte[] buffer)
        {
            // Completes the handshake by recording the controller's id and IP and notifying the
            // inherited eventBus. rcConnected becomes true only after that call returns, and from
            // then on new connect requests get RemoteClientBusy and RemoteControlResponse starts
            // sending.
            LcConnectToRcToRcResponse mes = LcConnectToRcToRcResponse.ParseFrom(buffer);
            sourceID                      = mes.SourceClientId;
            sourceIP                      = mes.SourceIp;
            eventBus.NotifyObeserver(new RCLcConnectToRcToRcRespArgs());
            rcConnected = true;
        }
        #endregion

        #region 1.2 处理控制端发送过来DSP设备命令消息
        /// <summary>
        /// Entry point for every framed message coming from the base class. A handler exception is
        /// logged and passed to CommExceptionHandler, and so is an unknown name; in both cases the
        /// message is discarded.
        /// </summary>
        protected override void RCMessageHandler(CommMessage message)
        {
            LogHelper.WriteInfo("RemoteClient.RCMessageHandler:{0}", message.name);
            if (MessageHandlerMap.ContainsKey(message.name))
            {
                try
                {
                    MessageHandlerMap[message.name](message.data);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteInfo("RemoteClient.RCMessageHandler().... Exception: {0}", ex.Message);
                    CommExceptionHandler("RemoteClient.MessageHandler().... Exception:" + ex.Message);
                }
            }
            else
            {
                CommExceptionHandler("RemoteClient.MessageHandler()...Unprocessable Message: " + message.name);
            }
        }
        //soc->rc，RCMessage.response
        private void RemoteControlResponseHandler(byte[] buffer)//处理控制端发送RCMessage.response信息
        {
            // Unwraps an RCRequest: CmdName picks the handler and the optional Data becomes its
            // byte[] argument, or null when absent. That null is why several command handlers
            // check buffer before parsing it.
            var mes = RCRequest.ParseFrom(buffer);
            if (MessageHandlerMap.ContainsKey(mes.CmdName))
            {
                try
                {
                    // HasData separates a missing field from an empty one, so a present but empty
                    // Data yields a zero-length array, not null.
                    byte[] data = null; if (mes.HasData) data = mes.Data.ToByteArray();
                    MessageHandlerMap[mes.CmdName](data);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("RemoteClient.RemoteControlResponseHandler.... Exception: ", ex.Message);
                    CommExceptionHandler("RemoteClient.RemoteControlResponseHandler.... Exception: " + ex.Message);
                }
            }
            else
            {
                // An unknown CmdName goes down the same CommExceptionHandler path as a handler
                // failure.
                CommExceptionHandler("RemoteClient.RemoteControlResponseHandler出现异常,关闭连接");
            }
        }
        #endregion

        //发送控制端远控返回信息，rc->soc，RCMessage.response
        private void RemoteControlResponse(string cmdName, byte[] bytes)
        {
            // The reply is dropped silently unless both the inherited Connected flag and
            // rcConnected are true, and the caller gets no sign that nothing was sent.
            if (Connected && rcConnected)
            {
                var builder = new RCResponse.Builder().SetCmdName(cmdName);
                // Data is optional, so a null payload produces an RCResponse that carries only
                // CmdName.
                if (bytes != null) builder.SetData(Google.ProtocolBuffers.ByteString.CopyFrom(bytes));
                var msg = new CommMessage("remoteControl.response", builder.Build().ToByteArray());
                if (tcpClient != null) tcpClient.Send(FrameEncoder.Encode(msg));
            }
        }

        //发送通讯事件到控制端，rc->soc，RCCommEvent.response
        public void SendCommEvent(EventBusArgs e)
        {
            // Skips serialization entirely when no controller session exists;
            // RemoteControlResponse checks rcConnected again and also requires Connected.
            if (!rcConnected) return;
            byte[] byteArgs = EventBusArgsSerialize(e);
            // A null result means the event type is not forwarded or model serialization failed,
            // and in that case the event is only logged.
            if (byteArgs != null) RemoteControlResponse("rcCommEventResponse", byteArgs);
            else LogHelper.WriteInfo("EventBusArgs type: {0} Serialization Error!", e.type);
        }
        //通讯事件参数序列化，不支持的通讯事件返回null
        private byte[] EventBusArgsSerialize(EventBusArgs e)
        {
            // Each supported event becomes an RCCommEvent whose EventName identifies it and whose
            // optional Args holds a type-specific protobuf message as bytes. Interrupted, save
            // start, save complete and disconnected send only the name, and any other EventType
            // not listed returns null.
            var eventBuilder = new RCCommEvent.Builder();
            switch (e.type)
            {
                case EventType.CommInterrupted: 
                    {
                        eventBuilder.EventName = "CommInterrupted";
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.CommStateChanged: 
                    {
                        CommStateChangedArgs args = e as CommStateChangedArgs;
                        var builder               = new RCCommStateChangedArgs.Builder();
                        // commState is sent as its numeric value, so both ends must agree on the
                        // enum numbering.
                        builder.CommStatus        = (uint)args.commState;
                        eventBuilder.EventName    = "CommStateChanged";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.CommProgressUpdated: 
                    {
                        CommProgressUpdatedArgs args = e as CommProgressUpdatedArgs;
                        var builder = new RCCommProgressUpdatedArgs.Builder()
                            .SetMsg(args.msg).SetEnd(args.isEnd).SetProgressIncrement(args.progressIncrement).SetFailed(args.isFailed);
                        eventBuilder.EventName = "CommProgressUpdated";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.StartSaveMode:
                    {
                        eventBuilder.EventName = "CommStartSaveMode";
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.SaveModeCompleted:
                    {
                        eventBuilder.EventName = "CommSaveModeComplete";
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.ConnectionIsDisconnected:
                    {
                        eventBuilder.EventName = "CommConnectionIsDisconnected";
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.CommCompleted:
                    {
                        CommCompletedArgs args = e as CommCompletedArgs;
                        // Only the process of commResult, as a uint, and its success flag are
                        // sent.
                        var builder            = new RCCommCompletedArgs.Builder().SetProcess((uint)args.commResult.process).SetSuccess(args.commResult.success);
                        eventBuilder.EventName = "CommCompleted";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.OutputLimiterStatusLoaded:
                    {
                        OutputLimiterStatusLoadedArgs args = e as OutputLimiterStatusLoadedArgs;
                        var builder = new RCCommOutputLimiterStatusLoadedArgs.Builder();
                        // Exactly four limiter entries are sent, from indices 0 to 3, each as a
                        // level and ratio pair, so limiterStatus must hold at least four items.
                        for (int i = 0; i < 4; i++)
                        {
                            var limiterStatusBuilder = new RCCommOutputLimiterStatusLoadedArgs.Types.LimiterStatus.Builder()
                                .SetLevel(args.limiterStatus[i].level).SetRatio(args.limiterStatus[i].ratio);
                            builder.AddStatus(limiterStatusBuilder.Build());
                        }
                        eventBuilder.EventName = "CommOutputLimiterStatusLoaded";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.LoadEffectorModelCompleted:
                    {
                        LoadEffectorModelCompletedArgs args = e as LoadEffectorModelCompletedArgs;
                        // The effector model is sent as its numeric value.
                        var builder = new RCCommLoadEffectorModelCompletedArgs.Builder().SetEffectorModel((uint)args.model);
                        eventBuilder.EventName = "CommLoadEffectorModelCompleted";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.LoadDataCompleted:
                    {
                        LoadDataCompletedArgs args = e as LoadDataCompletedArgs;
                        var builder  =new RCLoadDataCompletedArgs.Builder().SetCommProcess((int)args.commProcess);
                        EffectorModelBase effectorModel = args.effectorModel;
                        if (effectorModel.isSupportDataEncryption && effectorModel.dataIsPrivate)
                        {
                            effectorModel.dataIsPrivate = true;
                        }

                        // The next-effector serializer is called with true here, while the
                        // device-mode and upload cases use the current-effector serializer with
                        // false. Only this case catches failure, returning null so SendCommEvent
                        // logs it instead of throwing.
                        byte[] buff = null;
                        try
                        {                                                   
                            buff = base.effectorSeralizer.NextEffectorSeralizeToBinary(effectorModel, true);                            
                        }
                        catch (Exception ex)
                        {
                            LogHelper.WriteDebug("RemoteClient.EventBusArgsSerialize()...base.effectorSeralizer.NextEffectorSeralizeToBinary(effectorModel, true).... Exception: ", ex);
                            return null;
                        }
                        // Compressed with the same CompressHelper whose Decompress the incoming
                        // handlers in this class apply to model data.
                        var cBuff = CompressHelper.Compress(buff);
                        builder.SetData(Google.ProtocolBuffers.ByteString.CopyFrom(cBuff));
                        eventBuilder.EventName = "CommLoadDataCompleted";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.CallDeviceModeCompleted:
                    {
                        CallDeviceModeCompletedArgs args = e as CallDeviceModeCompletedArgs;
                        var builder = new RCCallDeviceModeCompletedArgs.Builder().SetCommProcess((int)args.commProcess);

                        EffectorModelBase effectorModel = args.effectorModel;
                        // This serialization is not inside a try block, so a failure leaves
                        // SendCommEvent as an exception.
                        byte[] buff                     = effectorSeralizer.CurrEffectorSeralizeToBinary(effectorModel, false);
                        var cBuff                       = CompressHelper.Compress(buff);

                        builder.SetData(Google.ProtocolBuffers.ByteString.CopyFrom(cBuff));
                        // deviceModeCallIndex.v is sent next to the model data so the index of the
                        // called device mode travels with it.
                        builder.SetDeviceModeCallIndex(effectorModel.system.deviceModeCallIndex.v);
                        eventBuilder.EventName = "CommCallDeviceModeCompleted";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                case EventType.UploadDataCompleted:
                    {
                        UploadDataCompletedArgs args    = e as UploadDataCompletedArgs;
                        var builder                             = new RCDeviceModeDataArgs.Builder();
                        EffectorModelBase effectorModel = args.effectorModel;
                        byte[] buff                             = effectorSeralizer.CurrEffectorSeralizeToBinary(effectorModel, false);
                        var cBuff                               = CompressHelper.Compress(buff);
                        builder.SetData(Google.ProtocolBuffers.ByteString.CopyFrom(cBuff));
                        // Encrypted mirrors dataIsPrivate, the same flag that
                        // RCProModeUpdateToBeUploadedDataHandler reads back from incoming data.
                        builder.SetEncrypted(effectorModel.dataIsPrivate);

                        eventBuilder.EventName = "CommUploadDataCompleted";
                        eventBuilder.SetArgs(Google.ProtocolBuffers.ByteString.CopyFrom(builder.Build().ToByteArray()));
                        return eventBuilder.Build().ToByteArray();
                    }
                default: return null;
            }
        }
        #endregion

        #region 二、处理远程事件
        /// <summary>
        /// rc->cb,RCCommand.request,RCSwapData
        /// </summary>
        private void RCSwapDataRequestHandler(byte[] buffer)//处理CommCliented告知切换数据请求
        {
            var request = Configuration.ParseFrom(buffer);

            // The reply lists the names of all local input and output audio devices in enumeration
            // order and is sent under the same "rcSwapData" name.
            List<string> inputAudioDevicesList  = new List<string>();
            List<string> outputAudioDevicesList = new List<string>();
           
            foreach (GARDENIA.RTA.AudioDevice device in AudioIn.Devices)
            {
                inputAudioDevicesList.Add(device.Name);
            }
            foreach (GARDENIA.RTA.AudioDevice device in AudioOut.Devices)
            {
                outputAudioDevicesList.Add(device.Name);
            }
            GARDENIA.RemoteControl.Message.AudioDevice.Builder builder = new GARDENIA.RemoteControl.Message.AudioDevice.Builder().AddRangeInputDevices(inputAudioDevicesList)
                                                                            .AddRangeOutputDevices(outputAudioDevicesList);

             RemoteControlResponse("rcSwapData", builder.Build().ToByteArray());           
        }

        /// <summary>
        /// rc->cb,RCProModeConnectAndLoadDataRequest.request,RCProModeConnectAndLoadData
        /// </summary>
        private void RCProModeConnectAndLoadDataHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCProModeConnectAndLoadDataHandler()...");
            // The payload is ignored, and only the kind of request is forwarded as an event
            // without arguments.
            remoteEventBus.NotifyObeserver(new RCProModeConnectAndLoadDataArgs());
        }

        /// <summary>
        /// rc->cb,RCEasyModeConnectAndLoadDataRequest.request,RCEasyModeConnectAndLoadData
        /// </summary>
        private void RCEasyModeConnectAndLoadDataHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCEasyModeConnectAndLoadDataHandler()...");
            remoteEventBus.NotifyObeserver(new RCEasyModeConnectAndLoadDataArgs());
        }

        /// <summary>
        /// rc->cb,RCProModeCallDeviceModeRequest.request
        /// </summary>
        private void RCProModeCallDeviceModeHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCProModeCallDeviceModeHandler()...");
            // Returns quietly when the request had no Data. Index is narrowed to short, so under
            // default unchecked arithmetic 32768 becomes -32768.
            if (buffer == null) return;
            RCDeviceModeIndexArgs mes = RCDeviceModeIndexArgs.ParseFrom(buffer);
            remoteEventBus.NotifyObeserver(new RCProModeCallDeviceModeArgs((short)mes.Index));
        }

        /// <summary>
        /// rc->cb,RCEasyModeCallDeviceModeRequest.request
        /// </summary>
        private void RCEasyModeCallDeviceModeHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCEasyModeCallDeviceModeHandler()...");
            if (buffer == null) return;
            RCDeviceModeIndexArgs mes = RCDeviceModeIndexArgs.ParseFrom(buffer);
            // Same steps as the pro-mode handler, but raising the easy-mode event.
            remoteEventBus.NotifyObeserver(new RCEasyModeCallDeviceModeArgs((short)mes.Index));
        }

        /// <summary>
        /// rc->cb,RCProModeUpdateToBeUploadedData.request
        /// </summary>
        private void RCProModeUpdateToBeUploadedDataHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCProModeUpdateToBeUploadedDataHandler()...");
            if (buffer == null) return;
            RCDeviceModeDataArgs mes = RCDeviceModeDataArgs.ParseFrom(buffer);
            // Decompression runs outside the try block, so a corrupt compressed payload throws up
            // to RemoteControlResponseHandler and CommExceptionHandler. A deserialization failure
            // is only logged, and no event is raised.
            byte[] unCompressBuff = CompressHelper.Decompress(mes.Data.ToByteArray());
            try
            {
                EffectorModelBase effectorModel = effectorSeralizer.DeseralizeToCurrEffectorFromBuffer(unCompressBuff, true);
                // The private flag is set only when the model supports encryption and the
                // controller marked the data encrypted; otherwise the value from deserialization
                // is kept.
                if (effectorModel.isSupportDataEncryption && mes.Encrypted)
                {
                    effectorModel.dataIsPrivate = mes.Encrypted;
                }
                remoteEventBus.NotifyObeserver(new RCProModeUpdateToBeUploadedDataArgs(effectorModel));
            }
            catch (Exception ex)
            {
                LogHelper.WriteDebug("RemoteClient.RCProModeUpdateToBeUploadedDataHandler().... Exception: ", ex);
            }
        }

        /// <summary>
        /// rc->cb,RCProModeUploadDataRequest.request
        /// </summary>
        private void RCProModeUploadDataHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCProModeUploadDataHandler()...");
            remoteEventBus.NotifyObeserver(new RCProModeUploadDataArgs());
        }

        /// <summary>
        /// rc->cb,RCEasyModeUploadMultiPresetData.request
        /// </summary>
        private void RCEasyModeUploadMultiPresetDataHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCEasyModeUploadMultiPresetDataHandler()...");
            if (buffer == null) return;
            // Each preset is decoded on its own. A preset that fails deserialization is logged and
            // skipped, so the event can carry fewer device modes than the request, or none.
            List<MDeviceMode> deviceModes = new List<MDeviceMode>();
            RCMultiDeviceModesArgs mes = RCMultiDeviceModesArgs.ParseFrom(buffer);
            foreach (var deviceMode in mes.DeviceModeList)
            {
                byte[] unCompressBuff = CompressHelper.Decompress(deviceMode.Data.ToByteArray());
                try
                {
                    // Called with false here, whereas the pro-mode update handler passes true for
                    // its single model.
                    EffectorModelBase effectorModel = effectorSeralizer.DeseralizeToCurrEffectorFromBuffer(unCompressBuff, false);
                    if (effectorModel.isSupportDataEncryption && deviceMode.Encrypted)
                    {
                        effectorModel.dataIsPrivate = true;
                    }
                    deviceModes.Add(new MDeviceMode(effectorModel, deviceMode.Name));
                }
                catch (Exception ex)
                {
                    LogHelper.WriteInfo("RemoteClient.RCEasyModeUploadMultiPresetDataHandler().... Exception: ", ex);
                }
            }
            // Raised even when the list is empty.
            remoteEventBus.NotifyObeserver(new RCEasyUploadMultiPresetDataArgs(deviceModes));
        }

        /// <summary>
        /// rc->cb,RCForcedDisconnectRequest.request
        /// </summary>
        private void RCForcedDisconnectHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCForcedDisconnectHandler()...");
            remoteEventBus.NotifyObeserver(new RCForcedDisconnectArgs());
        }

        /// <summary>
        /// rc->cb,RCReadSystemSatatusRequest.request
        /// </summary>
        private void RCReadSystemSatatusHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCReadSystemSatatusHandler()...");
            remoteEventBus.NotifyObeserver(new RCReadSystemSatatusArgs());
        }

        private void RCCommEventRequestHandler(byte[] buffer)
        {
            LogHelper.WriteInfo("RemoteClient.RCCommEventRequestHandler()...");
            // Reverses SendCommEvent for changes that come from the controller: EventName selects
            // a parser from the static table, and Args is handed over as bytes.
            var mes = RCCommEvent.ParseFrom(buffer);
            if (deserializeToEventBusArgsCallbackMap.ContainsKey(mes.EventName))
            {
                var ebArgs = deserializeToEventBusArgsCallbackMap[mes.EventName](mes.Args.ToByteArray());
                // A null result means the parser caught an exception, so nothing is published.
                if (ebArgs != null)
                {
                    remoteEventBus.NotifyObeserver(ebArgs);
                }
                else
                {
                    LogHelper.WriteInfo("LocalClient.DeserializeToEventBusArgs()...Deserialize Failed!", mes.EventName);
                }
            }
            else
            {
                LogHelper.WriteInfo("LocalClient.DeserializeToEventBusArgs()...{0} does not support deserialize！", mes.EventName);
            }
        }

        /// <summary>
        /// Narrows module index and address to byte and max and value to short, so a module index
        /// of 256 becomes 0. Any exception, including one from parsing, yields null.
        /// </summary>
        private static EventBusArgs ParseDataToCommDataParamChangedArgs(byte[] buffer)  //当修改输入输出端口数据
        {
            try
            {
                RCDataParamChangedArgs mes = RCDataParamChangedArgs.ParseFrom(buffer);
                ShortParam param           = new ShortParam((byte)mes.ModuleIndex, (byte)mes.Addr, (short)mes.Max, (short)mes.Value);
                DataParamChangedArgs args  = new DataParamChangedArgs(param);
                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }
        private static EventBusArgs ParseDataToCommEQChangedArgs(byte[] buffer)
        {
            try
            {
                RCEQChangedArgs mes = RCEQChangedArgs.ParseFrom(buffer);
                // EQ.Create gets the band index, and then type, frequency, gain, Q and S are
                // assigned as index values, each narrowed to short.
                EQ eq               = EQ.Create((short)mes.EqIndex);
                eq.typeIndex        = (short)mes.EqType;
                eq.freqIndex        = (short)mes.EqFreq;
                eq.gainIndex        = (short)mes.EqGain;
                eq.qIndex_          = (short)mes.EqQ;
                eq.sIndex_          = (short)mes.EqS;
                EQChangedArgs args  = new EQChangedArgs((byte)mes.ModuleIndex, eq);
                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }
        private static EventBusArgs ParseDataToCommPasswordChangedArgs(byte[] buffer)
        {
            try
            {
                RCPasswordChangedArgs mes      = RCPasswordChangedArgs.ParseFrom(buffer);
                // The address is narrowed to byte, and the password is passed on unchanged.
                PasswordChangedArgs args       = new PasswordChangedArgs((byte)mes.Addr, mes.Password);
                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }
        private static EventBusArgs ParseDataToCommSaveDeviceModeArgs(byte[] buffer)
        {
            try
            {
                RCSaveDeviceModeArgs mes     = RCSaveDeviceModeArgs.ParseFrom(buffer);
                // The mode index is narrowed to short, and the mode name is passed through as is.
                SaveDeviceModeArgs args      = new SaveDeviceModeArgs((short)mes.ModeIndex, mes.ModeName);
                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static EventBusArgs ParseDataToCommUpdateModuleAllDataArgs(byte[] buffer)
        {
            try
            {
                RCUpdateModuleAllDataArgs mes    = RCUpdateModuleAllDataArgs.ParseFrom(buffer);
                // Capacity is preset to the element count, and each entry is narrowed to short in
                // order, so 40000 becomes -25536. An empty list still produces args with an empty
                // dataList.
                List<short> dataList             = new List<short>(mes.DataListCount);
                for (int i = 0; i < mes.DataListCount; i++)
                {
                    dataList.Add((short)mes.GetDataList(i));
                }
                UpdateModuleAllDataArgs args     = new UpdateModuleAllDataArgs((byte)mes.ModuleIndex, dataList);
                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
