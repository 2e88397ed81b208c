/*
 * Runs the controlling side of a remote-control session that a server relays over the inherited
 * TCP connection. ConnectToRemoteClient sends a connect request, and the server's Accept reply
 * sets rcConnected. After that, command methods wrap a name and an optional protobuf payload in a
 * "remoteControl.request" frame through RemoteControlRequest, which sends nothing while
 * unconnected. Incoming frames reach RCMessageHandler and are dispatched by name through
 * MessageHandlerMap; "remoteControl.response" carries a nested command name that goes through the
 * same map again. Remote communication events become local EventBusArgs published on
 * localEventBus, and SendEffectorEvent does the reverse for five local event types.
 */
using System;
using System.Collections.Generic;

using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Tools;
using GARDENIA.Comm;
using GARDENIA.Common;
using GARDENIA.Effectors;
using GARDENIA.RemoteControl.Protocol;
using GARDENIA.RemoteControl.Message;

using Google.ProtocolBuffers;

namespace GARDENIA.RemoteControl
{
    /// <summary>
    /// Client role sent to the base as HandshakeRequest ClientType.LocalClient; the base owns the
    /// TCP client, clientId, rcConnected, the inherited eventBus and the effector serializer used
    /// here.
    /// </summary>
    public class LocalClient : RCClient
    {
        #region - - - - - - Fields - - - - - -

        /// <summary>
        /// Read once, when the type is first used, from the Config singleton; it supplies the texts
        /// for rejected connection attempts.
        /// </summary>
        private static readonly Misc.Localization localization = Config.GetInstance().localization;

        /// <summary>
        /// Maps a remote event name to a callback that rebuilds the matching local EventBusArgs. A
        /// callback returns null when the payload cannot be parsed.
        /// </summary>
        private readonly Dictionary<String, DeserializeToEventBusArgsCallback> deserializeToEventBusArgsCallbackMap;
        /// <summary>
        /// Used at two levels: for top-level frame names in RCMessageHandler and for nested command
        /// names in RemoteControlResponseHandler, so both sets of names share one table.
        /// </summary>
        private readonly Dictionary<String, Action<Byte[]>> MessageHandlerMap;

        /// <summary>
        /// Receives events replayed from the remote side, kept apart from the inherited eventBus
        /// that gets connection results.
        /// </summary>
        private readonly EventBus localEventBus;

        /// <summary>
        /// Set when a connection is requested, before the server answers, so after a rejection it
        /// still holds the rejected id.
        /// </summary>
        public UInt32 targetID
        {
            get;
            private set;
        }

        /// <summary>
        /// Worked out again on every read from targetID by the base's ClientIdCode2String.
        /// </summary>
        public String targetIDCode
        {
            get { return this.ClientIdCode2String(this.targetID); }
        }

        /// <summary>
        /// Only set when the server accepts the connection.
        /// </summary>
        public String targetIP
        {
            get;
            private set;
        }
        #endregion - - - - - - Fields - - - - - -


        public LocalClient(EventBus localEventBus_, MEffectorSeralizer effectorSeralizer_)
            : base(HandshakeRequest.Types.ClientType.LocalClient, effectorSeralizer_)
        {
            this.clientTag = "Local Client";
            this.localEventBus = localEventBus_;
            // Three entries build argument objects with no payload and ignore the buffer; the
            // others parse protobuf data and may return null on failure.
            this.deserializeToEventBusArgsCallbackMap = new Dictionary<String, DeserializeToEventBusArgsCallback>()
            {
                { "CommInterrupted",                        (buffer) => { return new CommInterruptedArgs(); } },
                { "CommStateChanged",                       ParseDataToCommStateChangedArgs },
                { "CommProgressUpdated",                    ParseDataToCommProgressUpdatedArgs },
                { "CommStartSaveMode",                      (buffer) => { return new StartSaveModeArgs(); } },
                { "CommSaveModeComplete",                   (buffer) => { return new SaveModeCompletedArgs(); } },
                { "CommConnectionIsDisconnected",           (buffer) => { return new ConnectionIsDisconnectedArgs(); } },
                { "CommCompleted",                          ParseDataToCommCompletedArgs },
                { "CommOutputLimiterStatusLoaded",          ParseDataToCommOutputLimiterStatusLoadedArgs },
                { "CommLoadEffectorModelCompleted",         ParseDataToCommLoadEffectorModelCompletedArgs },
                { "CommLoadDataCompleted",                  ParseDataToCommLoadDataCompletedArgs },
                { "CommCallDeviceModeCompleted",            ParseDataToCommCallDeviceModeCompletedArgs },
                { "CommUploadDataCompleted",                ParseDataToCommUploadDataCompletedArgs }
            };
            // Keys are protocol message names; an unknown name is reported through
            // CommExceptionHandler rather than ignored.
            this.MessageHandlerMap = new Dictionary<String, Action<Byte[]>>()
            {
                { "LcConnectToRcToLc.response",         this.LcConnectToRcToLcResponseHandler},
                { "remoteControl.response",    RemoteControlResponseHandler},
                { "rcSwapData",    RCSwapDataResponseHandler},
                { "rcCommEventResponse",    RCCommEventResponseHandler},
            };
        }

        /// <summary>
        /// Only sends the request; the result arrives later in LcConnectToRcToLcResponseHandler.
        /// </summary>
        public void ConnectToRemoteClient(UInt32 targetId, UInt32 VCode)
        {
            // Returns silently when there is no TCP connection or a remote connection is already
            // up, so a second call cannot replace the current target.
            if (!this.tcpCliented || this.rcConnected)
            {
                return;
            }
            this.targetID = targetId;                                                   // When this client connects to a remote client, the target clientId is saved.
            LcConnectToRcRequest.Builder request = new LcConnectToRcRequest.Builder().SetSourceClientId(clientId).SetTargetClientId(targetId).SetVerificationCode(VCode);                // Build a LcConnectToRcRequest to server.
            CommMessage message = new CommMessage("LcConnectToRc.request", request.Build().ToByteArray());
            // The message is framed before it is sent so the server can split it out of the TCP
            // stream.
            Byte[] buffer = FrameEncoder.Encode(message);
            this.tcpClient.Send(buffer);
        }
        /// <summary>
        /// Handles the server's verdict on a connect request and reports it on the inherited
        /// eventBus as an RCLcConnectToRcToLcRespArgs holding a success flag and a description.
        /// </summary>
        private void LcConnectToRcToLcResponseHandler(Byte[] buffer)
        {
            LcConnectToRcToLcResponse resp = LcConnectToRcToLcResponse.ParseFrom(buffer);
            if (resp.Status == LcConnectToRcToLcResponse.Types.StatusCode.Accept)                                      // If server has accepted this LcConnectToRcRequest, this client is connected to the remote client.
            {
                // rcConnected is set only here, and from then on RemoteControlRequest and
                // SendEffectorEvent send data.
                this.targetIP = resp.TargetIp;
                this.rcConnected = true;
                // On success the description is empty.
                this.eventBus.NotifyObeserver(new RCLcConnectToRcToLcRespArgs(true, String.Empty));
            }
            else                                                                                                        // If server has rejected this LcConnectToRcRequest, notify observers with the reason
            {
                // On rejection the status is turned into a localized text; a status with no case
                // of its own gets the "unknown" text.
                String description = String.Empty;
                switch (resp.Status)
                {
                    case LcConnectToRcToLcResponse.Types.StatusCode.TargetNotOnline:
                        description = localization["remoteControl.connectResponse.targetNotOnline"];
                        break;
                    case LcConnectToRcToLcResponse.Types.StatusCode.VerificationCodeError:
                        description = localization["remoteControl.connectResponse.verificationCodeError"];
                        break;
                    case LcConnectToRcToLcResponse.Types.StatusCode.NotAllowedToBeControlled:
                        description = localization["remoteControl.connectResponse.notAllowedToBeControlled"];
                        break;
                    case LcConnectToRcToLcResponse.Types.StatusCode.RemoteClientBusy:
                        description = localization["remoteControl.connectResponse.remoteClientBusy"];
                        break;
                    default:
                        description = localization["remoteControl.connectResponse.unknown"];
                        break;
                }
                this.eventBus.NotifyObeserver(new RCLcConnectToRcToLcRespArgs(false, description));
            }
        }

        /// <summary>
        /// Entry point for every frame the base receives. A handler that throws is logged and
        /// reported through CommExceptionHandler, so one bad payload does not escape this method.
        /// </summary>
        protected override void RCMessageHandler(CommMessage message)
        {
            // For example, "LcConnectToRcToLc.response" goes to the connect handler and
            // "remoteControl.response" goes to RemoteControlResponseHandler.
            if (this.MessageHandlerMap.ContainsKey(message.name))
            {
                try
                {
                    this.MessageHandlerMap[message.name].Invoke(message.data);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("LocalClient.RCMessageHandler.... Exception: ", ex);
                    this.CommExceptionHandler("LocalClient.MessageHandler.... Exception: " + ex.Message);
                }
            }
            else
            {
                this.CommExceptionHandler("LocalClient.MessageHandler()...Unprocessable Message: " + message.name);
            }
        }

        /// <summary>
        /// Unwraps an RCResponse and dispatches its CmdName through the same map. For example,
        /// CmdName "rcSwapData" reaches RCSwapDataResponseHandler and "rcCommEventResponse" reaches
        /// RCCommEventResponseHandler.
        /// </summary>
        private void RemoteControlResponseHandler(Byte[] buffer)
        {
            RCResponse resp = RCResponse.ParseFrom(buffer);
            if (this.MessageHandlerMap.ContainsKey(resp.CmdName))
            {
                try
                {
                    // When the response carries no data, the handler is passed null instead of an
                    // empty array.
                    Byte[] data = null;
                    if (resp.HasData)
                    {
                        data = resp.Data.ToByteArray();
                    }
                    this.MessageHandlerMap[resp.CmdName].Invoke(data);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("RemoteClient.RemoteControlResponseHandler.... Exception: ", ex.Message);
                    this.CommExceptionHandler("RemoteClient.RemoteControlResponseHandler.... Exception: " + ex.Message);
                }
            }
            else
            {
                // An unknown nested command is reported through CommExceptionHandler in the same
                // way as a lost connection.
                this.CommExceptionHandler("RemoteClient.RemoteControlResponseHandler...Exception, Disconnected From Server.");
            }
        }

        /// <summary>
        /// Shared sender for all remote commands. It does nothing while rcConnected is false, so
        /// callers get no error and no request is queued.
        /// </summary>
        private void RemoteControlRequest(String cmdName, Byte[] bytes)
        {
            if (this.rcConnected)
            {
                RCRequest.Builder request = new RCRequest.Builder().SetCmdName(cmdName);
                // A null payload leaves the Data field unset, and the receiving side can test for
                // that through HasData.
                if (bytes != null)
                {
                    request.SetData(ByteString.CopyFrom(bytes));
                }
                CommMessage message = new CommMessage("remoteControl.request", request.Build().ToByteArray());
                this.tcpClient.Send(FrameEncoder.Encode(message));
            }
        }

        /// <summary>
        /// Sends the local language and communication settings to the remote client; the reply is
        /// handled by RCSwapDataResponseHandler.
        /// </summary>
        public void SwapDataWithRemoteClient()
        {
            // send datas
            Config config = Config.GetInstance();
            // Each value is read from the Config singleton at call time, so later changes to the
            // config are not sent again automatically.
            Configuration.Builder sendDatas = new Configuration.Builder().SetLang(config.localization.langCode).SetCommConnectionMethod(config.connectionMethodIndex).SetCommDefaultSerialPort(config.default_SerialPort).SetCommSpManualMode(config.isSpManualMode).SetCommTcpIp(config.tcp_ip).SetCommTcpPort(config.tcp_port);
            RemoteControlRequest("rcSwapData", sendDatas.Build().ToByteArray());
        }

        /// <summary>
        /// The remote client answers the swap with its audio device lists, which are only written
        /// to the debug log here.
        /// </summary>
        private void RCSwapDataResponseHandler(Byte[] buffer)
        {
            AudioDevice audioDevice = AudioDevice.ParseFrom(buffer);
            List<String> inputDevices = new List<String>(audioDevice.InputDevicesList);
            LogHelper.WriteDebug("Input Devices: ");
            foreach (String device in inputDevices)
            {
                LogHelper.WriteDebug(device);
            }
            LogHelper.WriteDebug("Output Devices: ");
            List<String> outputDevices = new List<String>(audioDevice.OutputDevicesList);
            foreach (String device in outputDevices)
            {
                LogHelper.WriteDebug(device);
            }
        }

        #region - - - - - - Network Communication - - - - - -

        /// <summary>
        /// The result comes back later as communication events through RCCommEventResponseHandler,
        /// not as a return value.
        /// </summary>
        public void ProModeConnectAndLoadData()
        {
            LogHelper.WriteInfo("LocalClient.ProModeConnectAndLoadData()...");
            this.RemoteControlRequest("rcProModeConnectAndLoadData", null);
        }

        public void EasyModeConnectAndLoadData()
        {
            LogHelper.WriteInfo("LocalClient.EasyModeConnectAndLoadData()...");
            this.RemoteControlRequest("rcEasyModeConnectAndLoadData", null);
        }

        /// <summary>
        /// The mode index is wrapped in RCDeviceModeIndexArgs; completion is reported as a
        /// "CommCallDeviceModeCompleted" event.
        /// </summary>
        public void ProModeCallDeviceMode(Int16 modeIndex)
        {
            RCDeviceModeIndexArgs.Builder args = new RCDeviceModeIndexArgs.Builder();
            args.SetIndex(modeIndex);
            this.RemoteControlRequest("rcProModeCallDeviceMode", args.Build().ToByteArray());
        }

        public void EasyModeCallDeviceMode(Int16 modeIndex)
        {
            RCDeviceModeIndexArgs.Builder args = new RCDeviceModeIndexArgs.Builder();
            args.SetIndex(modeIndex);
            this.RemoteControlRequest("rcEasyModeCallDeviceMode", args.Build().ToByteArray());
        }

        /// <summary>
        /// Stages the model on the remote side ahead of an upload; ProModeProModeUploadData then
        /// asks for the staged data to be uploaded.
        /// </summary>
        public void UpdateToBeUploadedData(EffectorModelBase effectorModel)
        {
            try
            {
                Byte[] tempBuffer = this.effectorSeralizer.CurrEffectorSeralizeToBinary(effectorModel, false);
                Byte[] compressedBuffer = CompressHelper.Compress(tempBuffer);
                // The encrypted flag here comes from dataIsPrivate alone, while
                // EasyModeUploadMultiPresetData also requires isSupportDataEncryption.
                RCDeviceModeDataArgs.Builder args = new RCDeviceModeDataArgs.Builder().SetData(ByteString.CopyFrom(compressedBuffer)).SetEncrypted(effectorModel.dataIsPrivate);
                this.RemoteControlRequest("rcProModeUpdateToBeUploadedData", args.Build().ToByteArray());
            }
            catch (Exception ex)
            {
                // Any serialization or compression failure goes to CommExceptionHandler, and
                // nothing is sent.
                this.CommExceptionHandler("RemoteClient.UpdateToBeUploadedData()...出现异常,关闭连接:" + ex.Message);
            }
        }

        public void ProModeProModeUploadData()
        {
            this.RemoteControlRequest("rcProModeUploadData", null);
        }

        /// <summary>
        /// Each mode is serialized and compressed and added to the request. An empty input list
        /// sends an empty request.
        /// </summary>
        public void EasyModeUploadMultiPresetData(List<MDeviceMode> deviceModeList)
        {
            RCMultiDeviceModesArgs.Builder args = new RCMultiDeviceModesArgs.Builder();
            for (int i = 0; i < deviceModeList.Count; i++)
            {
                MDeviceMode deviceMode = deviceModeList[i];
                Byte[] tempBuffer = this.effectorSeralizer.CurrEffectorSeralizeToBinary(deviceMode.effector, false);
                Byte[] compressedBuffer = CompressHelper.Compress(tempBuffer);
                // Each mode is compressed on its own, so the remote side decompresses each entry
                // separately; order follows the input list.
                RCDeviceModeArgs.Builder tempModeArgs = new RCDeviceModeArgs.Builder().SetName(deviceMode.modeName).SetData(ByteString.CopyFrom(compressedBuffer)).SetEncrypted(deviceMode.effector.isSupportDataEncryption && deviceMode.effector.dataIsPrivate);
                args.AddDeviceMode(tempModeArgs.Build());
            }
            this.RemoteControlRequest("rcEasyModeUploadMultiPresetData", args.Build().ToByteArray());
        }
        #endregion - - - - - - Network Communication - - - - - -

        #region - - - - - - MasterClient Operation - - - - - -

        /// <summary>
        /// Like every command here, this is sent only while connected.
        /// </summary>
        public void ForcedDisconnect()
        {
            this.RemoteControlRequest("rcForcedDisconnect", null);
        }

        public void ReadSystemSatatus()
        {
            this.RemoteControlRequest("rcReadSystemSatatus", null);
        }

        #endregion - - - - - - MasterClient Operation - - - - - -

        #region - - - - - - Communication Event - - - - - -

        /// <summary>
        /// Rebuilds a local event from the remote side's RCCommEvent and publishes it on
        /// localEventBus. Unknown names and failed parses are only logged, so the caller hears
        /// nothing of them.
        /// </summary>
        private void RCCommEventResponseHandler(Byte[] buffer)
        {
            RCCommEvent message = RCCommEvent.ParseFrom(buffer);
            if (this.deserializeToEventBusArgsCallbackMap.ContainsKey(message.EventName))
            {
                EventBusArgs e = this.deserializeToEventBusArgsCallbackMap[message.EventName].Invoke(message.Args.ToByteArray());
                // A null result means the callback caught a parse or conversion error.
                if (e != null)
                {
                    this.localEventBus.NotifyObeserver(e);
                }
                else
                {
                    LogHelper.WriteInfo("LocalClient.DeserializeToEventBusArgs()...Deserialize Failed!", message.EventName);
                }
            }
            else
            {
                LogHelper.WriteInfo("LocalClient.DeserializeToEventBusArgs()...{0} does not support Deserialize!", message.EventName);
            }
        }
        /// <summary>
        /// The remote status number is cast straight to CommState, so both sides must use the same
        /// numbering.
        /// </summary>
        private static EventBusArgs ParseDataToCommStateChangedArgs(Byte[] buffer)
        {
            try
            {
                RCCommStateChangedArgs args = RCCommStateChangedArgs.ParseFrom(buffer);
                CommState param = (CommState)args.CommStatus;
                CommStateChangedArgs e = new CommStateChangedArgs(param);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static EventBusArgs ParseDataToCommProgressUpdatedArgs(Byte[] buffer)
        {
            try
            {
                RCCommProgressUpdatedArgs args = RCCommProgressUpdatedArgs.ParseFrom(buffer);
                CommProgressUpdatedArgs e = new CommProgressUpdatedArgs(args.Msg, args.End, args.ProgressIncrement, args.Failed);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static EventBusArgs ParseDataToCommLoadEffectorModelCompletedArgs(Byte[] buffer)
        {
            try
            {
                RCCommLoadEffectorModelCompletedArgs args = RCCommLoadEffectorModelCompletedArgs.ParseFrom(buffer);
                // Narrowed to Int16 first and then cast to DeviceModel, so only the low 16 bits
                // carry over.
                DeviceModel param = (DeviceModel)(Int16)args.EffectorModel;
                LoadEffectorModelCompletedArgs e = new LoadEffectorModelCompletedArgs(param);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a CommResult from the process number, cast to CommProcess, and the success flag.
        /// </summary>
        private EventBusArgs ParseDataToCommCompletedArgs(Byte[] buffer)
        {
            try
            {
                RCCommCompletedArgs args = RCCommCompletedArgs.ParseFrom(buffer);
                CommResult param = new CommResult((CommProcess)args.Process, args.Success);
                CommCompletedArgs e = new CommCompletedArgs(param);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Expects exactly one level/ratio pair per channel of a QuadChannelLimiterStatus.
        /// </summary>
        private EventBusArgs ParseDataToCommOutputLimiterStatusLoadedArgs(Byte[] buffer)
        {
            try
            {
                RCCommOutputLimiterStatusLoadedArgs args = RCCommOutputLimiterStatusLoadedArgs.ParseFrom(buffer);
                // For example, a payload with 3 or 5 entries returns null and is logged as a
                // failed parse, so no event is published.
                if (args.StatusCount != 4)
                {
                    return null;
                }
                QuadChannelLimiterStatus param = new QuadChannelLimiterStatus();
                for (Int32 i = 0; i < 4; i++)
                {
                    param[i].level = args.StatusList[i].Level;
                    param[i].ratio = args.StatusList[i].Ratio;
                }
                OutputLimiterStatusLoadedArgs e = new OutputLimiterStatusLoadedArgs(param);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The payload is compressed: it is decompressed first and then deserialized into an
        /// effector model.
        /// </summary>
        private EventBusArgs ParseDataToCommLoadDataCompletedArgs(Byte[] buffer)
        {
            try
            {
                RCLoadDataCompletedArgs args = RCLoadDataCompletedArgs.ParseFrom(buffer);
                CommProcess param = (CommProcess)(args.CommProcess);
                Byte[] decompressedBuffer = CompressHelper.Decompress(args.Data.ToByteArray());
                // Unlike the other data handlers, this one uses DeseralizeToNextEffectorFromBuffer
                // with true.
                EffectorModelBase effectorModel = this.effectorSeralizer.DeseralizeToNextEffectorFromBuffer(decompressedBuffer, true);
                LoadDataCompletedArgs e = new LoadDataCompletedArgs(param, effectorModel);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private EventBusArgs ParseDataToCommCallDeviceModeCompletedArgs(Byte[] buffer)
        {
            try
            {
                RCCallDeviceModeCompletedArgs args = RCCallDeviceModeCompletedArgs.ParseFrom(buffer);
                CommProcess param = (CommProcess)(args.CommProcess);
                Byte[] decompressedBuffer = CompressHelper.Decompress(args.Data.ToByteArray());
                // After deserializing, the model's deviceModeCallIndex.initV is overwritten with
                // the index the remote side reported.
                EffectorModelBase effectorModel = this.effectorSeralizer.DeseralizeToCurrEffectorFromBuffer(decompressedBuffer, false);
                effectorModel.system.deviceModeCallIndex.initV = (Int16)args.DeviceModeCallIndex;
                CallDeviceModeCompletedArgs e = new CallDeviceModeCompletedArgs(param, effectorModel);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses the packing done in UpdateToBeUploadedData: decompress, deserialize, then
        /// restore the privacy flag.
        /// </summary>
        private EventBusArgs ParseDataToCommUploadDataCompletedArgs(Byte[] buffer)
        {
            try
            {
                RCDeviceModeDataArgs args = RCDeviceModeDataArgs.ParseFrom(buffer);
                Byte[] decompressedBuffer = CompressHelper.Decompress(args.Data.ToByteArray());
                EffectorModelBase effectorModel = this.effectorSeralizer.DeseralizeToCurrEffectorFromBuffer(decompressedBuffer, false);
                // The flag is only ever set here, never cleared; an encrypted payload for a model
                // without encryption support stays non-private.
                if (effectorModel.isSupportDataEncryption && args.Encrypted)
                {
                    effectorModel.dataIsPrivate = true;
                }
                UploadDataCompletedArgs e = new UploadDataCompletedArgs(effectorModel);
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards a local effector event to the remote client as "rcCommEventRequest". Types with
        /// no serializer are logged and dropped.
        /// </summary>
        public void SendEffectorEvent(EventBusArgs e)
        {
            if (this.rcConnected)
            {
                Byte[] buffer = EventBusArgsSerialize(e);
                if (buffer != null)
                {
                    this.RemoteControlRequest("rcCommEventRequest", buffer);
                }
                else
                {
                    LogHelper.WriteInfo("EventBusArgs type: {0} Serialize Failed!", e.type);
                }
            }
        }
        /// <summary>
        /// Turns one of five event types into an RCCommEvent whose name starts with "Comm" and
        /// whose args are the nested protobuf bytes; any other type returns null.
        /// </summary>
        private static Byte[] EventBusArgsSerialize(EventBusArgs e)
        {
            RCCommEvent.Builder message = new RCCommEvent.Builder();
            switch (e.type)
            {
                case EventType.DataParamChanged:
                    {
                        // The as-cast relies on e's runtime class matching its type tag.
                        DataParamChangedArgs args = e as DataParamChangedArgs;
                        RCDataParamChangedArgs.Builder argsBuilder = new RCDataParamChangedArgs.Builder().SetModuleIndex(args.param.moduleIndex).SetAddr(args.param.addr).SetMax(args.param.max).SetValue(args.param.v);
                        message.EventName = "CommDataParamChanged";
                        message.SetArgs(ByteString.CopyFrom(argsBuilder.Build().ToByteArray()));
                        return message.Build().ToByteArray();
                    }
                case EventType.EQChanged:
                    {
                        EQChangedArgs args = e as EQChangedArgs;
                        EQ eq = args.eq;
                        RCEQChangedArgs.Builder argsBuilder = new RCEQChangedArgs.Builder().SetModuleIndex(args.moduleIndex).SetEqIndex(eq.index).SetEqType(eq.typeIndex).SetEqFreq(eq.freqIndex).SetEqGain(eq.gainIndex).SetEqQ(eq.qIndex_).SetEqS(eq.sIndex_);
                        message.EventName = "CommEQChanged";
                        message.SetArgs(ByteString.CopyFrom(argsBuilder.Build().ToByteArray()));
                        return message.Build().ToByteArray();
                    }
                case EventType.PasswordChanged:
                    {
                        PasswordChangedArgs args = e as PasswordChangedArgs;
                        RCPasswordChangedArgs.Builder argsBuilder = new RCPasswordChangedArgs.Builder().SetAddr(args.addr).SetPassword(args.passowrd);
                        message.EventName = "CommPasswordChanged";
                        message.SetArgs(ByteString.CopyFrom(argsBuilder.Build().ToByteArray()));
                        return message.Build().ToByteArray();
                    }
                case EventType.SaveDeviceMode:
                    {
                        SaveDeviceModeArgs args = e as SaveDeviceModeArgs;
                        RCSaveDeviceModeArgs.Builder argsBuilder = new RCSaveDeviceModeArgs.Builder().SetModeIndex(args.modeIndex).SetModeName(args.modeName);
                        message.EventName = "CommSaveDeviceMode";
                        message.SetArgs(ByteString.CopyFrom(argsBuilder.Build().ToByteArray()));
                        return message.Build().ToByteArray();
                    }
                case EventType.UpdateModuleAllData:
                    {
                        UpdateModuleAllDataArgs args = e as UpdateModuleAllDataArgs;
                        RCUpdateModuleAllDataArgs.Builder argsBuilder = new RCUpdateModuleAllDataArgs.Builder().SetModuleIndex(args.moduleIndex);
                        // Each entry is widened to Int32 for the protobuf list; for example, three
                        // entries become a three-item DataList in the same order.
                        List<Int32> tempDataList = new List<Int32>(args.dataList.Count);
                        for (Int32 i = 0; i < args.dataList.Count; i++)
                        {
                            tempDataList.Add((Int32)args.dataList[i]);
                        }
                        argsBuilder.AddRangeDataList(tempDataList);
                        message.EventName = "CommUpdateModuleAllData";
                        message.SetArgs(ByteString.CopyFrom(argsBuilder.Build().ToByteArray()));
                        return message.Build().ToByteArray();
                    }
                // A null return makes SendEffectorEvent log the type and send nothing.
                default:
                    return null;
            }
        }
        #endregion - - - - - - Communication Event - - - - - -
    }
}
