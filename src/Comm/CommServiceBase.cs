/*
 * Runs one connection to an audio device over USB HID, serial port, UDP or TCP. It loads the
 * device's data in, uploads changes to it, and keeps the link alive. Long jobs such as
 * connect-and-load, upload and mode recall run on one BackgroundWorker and talk to the device
 * synchronously. Single parameter edits arrive as EventBus events, are turned into commands, and
 * go into a CmdQueue that a second BackgroundWorker drains one command at a time. A timer adds
 * heartbeats to that queue. All traffic shares one receive buffer, one key pair and one idle
 * event, and every state change, progress step and result is reported back through the same
 * EventBus.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.ComponentModel;

using GARDENIA.Core;
using GARDENIA.Common;
using GARDENIA.Effectors;
using GARDENIA.Tools;
using GARDENIA.Misc;
using static GARDENIA.Comm.SystemCommProtocol;
using GARDENIA.Comm.CommDevices;

namespace GARDENIA.Comm
{
    /// <summary>
    /// Subclasses supply the device-specific parts: the system module, which parameters to load or
    /// upload, EQ and DEQ addresses, parsing of status data, and the hooks called when a job
    /// finishes.
    /// </summary>
    public abstract class CommServiceBase
    {
        /// <summary>
        /// Wait times below are passed either as the timeout argument to the device send or, for
        /// MaxWaitTime, to WaitHandle.WaitOne, where the value is in milliseconds.
        /// </summary>
        public const int MCommWaitTimeUnit = 2048;
        public const int ConnectDeviceWaitTime = 1024;
        public const int LoadNonSysteModuleWaitTime = 204800;
        public const int UploadNonSysteModuleWaitTime = 6144;
        public const int LoadSystemModuleDataWaitTime = 2048;
        public const int LoadDeviceModeWaitTime = 2048;
        public const int WriteSystemModuleDataWaitTime = 2048;
        public const int LoadDeviceActivationCodeWaitTime = 2048;
        public const int MaxWaitTime = 6144;
        /// <summary>
        /// Least time in milliseconds from the start of one queued Normal command to the next;
        /// SendCmdFromQueue sleeps away any shortfall.
        /// </summary>
        private const Int16 CmdSendingInterval = 28;
        /// <summary>
        /// Returned by connectionInfo whenever there is no live connection.
        /// </summary>
        private const string offLine = "Offline";
        /// <summary>
        /// Heartbeat or status-read failures in a row that are tolerated before the link is treated
        /// as lost; a single failed Normal command does not get this grace.
        /// </summary>
        private const int MaxCommConsecutiveFailedCount = 3;
        /// <summary>
        /// Static, so every instance reads the same connection settings and retry count.
        /// </summary>
        static Config config = Config.GetInstance();
        protected static Localization localization = Config.GetInstance().localization;
        /// <summary>
        /// Null whenever no transport is open. Each TryConnect method sets it before the handshake
        /// because SyncSendCmd sends through this field.
        /// </summary>
        protected CommDevice commDevice = null;
        /// <summary>
        /// Backing field; write it through the commState property so that observers are told of the
        /// change.
        /// </summary>
        private CommState _commState = CommState.Disconnected;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so heartbeat checks run in
        /// parallel with both workers.
        /// </summary>
        private System.Timers.Timer heartbeatTimer;
        /// <summary>
        /// Holds commands for bgwSendCmd; it is given sendCmdEvent in the constructor.
        /// </summary>
        private readonly CmdQueue cmdQueue;
        /// <summary>
        /// Runs one long job at a time (connect, upload, recall); see AsyncComm.
        /// </summary>
        private BackgroundWorker bgwComm;
        /// <summary>
        /// Long-lived sender loop; it starts on the first successful connect and only exits when
        /// stopEvent is signalled.
        /// </summary>
        private BackgroundWorker bgwSendCmd;
        public readonly EventBus commEvent;
        #region Properties
        /// <summary>
        /// Time of the last good exchange. SendHeartbeatMsg compares it with the current time so
        /// that no heartbeat goes out while real traffic is flowing.
        /// </summary>
        private DateTime _lastCommTimestamp = DateTime.Now;
        /// <summary>
        /// Key pair used to encrypt outgoing commands and decrypt received data. ClearKey resets it
        /// to 0 and InitRandKey replaces it after the device accepts a new key.
        /// </summary>
        private readonly CommKeyPair keyPair = new CommKeyPair();
        /// <summary>
        /// Overwritten by LoadEffectorModel when the device reports its model; until then this
        /// default is what LoadEffectorModelCompleted would publish.
        /// </summary>
        private DeviceModel _currModel = DeviceModel.M_Audio;

        /// <summary>
        /// Built from the protocol's three static checks and handed to every transport object,
        /// together with the shared receive buffer.
        /// </summary>
        private readonly CommProtocolDetector commProtocolDetector = new CommProtocolDetector( CommProtocolBase.CheckCommCmdType,
                                                                                                CommProtocolBase.CheckReadResponseIsCompleted,
                                                                                                CommProtocolBase.CheckWriteResponseIsOk );
        /// <summary>
        /// Shared with the transport object, which is built with this same list. Every read or
        /// clear here locks on the list itself.
        /// </summary>
        private readonly List<Byte> _recvBuffer = new List<byte>();
        public readonly CommProtocolBase commProtocol = new CommProtocolBase();
        /// <summary>
        /// Index 0 of events; the sender loop exits when this is signalled.
        /// </summary>
        private EventWaitHandle stopEvent { get { return events[0]; } }
        private EventWaitHandle sendCmdEvent { get { return events[1]; } }
        /// <summary>
        /// Manual-reset and initially set. It is reset while a queued command is in flight and set
        /// again afterwards, so waiters can tell that the link is idle.
        /// </summary>
        private ManualResetEvent commIdleEvent = new ManualResetEvent(true);

        /// <summary>
        /// True only in the Connected state; during Connecting (a blocking job) it is false, so
        /// event-driven edits, status reads and heartbeats are not queued.
        /// </summary>
        public bool isConnected
        {
            get { return _commState == CommState.Connected; }
        }

        /// <summary>
        /// The setter is private, so only this class moves the state machine.
        /// </summary>
        public CommState commState
        {
            get { return this._commState; }
            private set
            {
                // Setting the same state again raises no event; for example, OnCommFailed while
                // already Disconnected notifies nobody.
                if(this._commState != value)
                {
                    this._commState = value;
                    this.commEvent.NotifyObeserver(new CommStateChangedArgs(this._commState));
                }
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can inspect the bytes while the
        /// transport keeps appending to the live buffer.
        /// </summary>
        public List<Byte> recvBuffer
        {
            get
            {
                List<Byte> tmpData;
                lock( _recvBuffer )
                {
                    tmpData = new List<Byte>(_recvBuffer);
                }

                return tmpData;
            }
        }

        /// <summary>
        /// Decrypts a copy, never the shared buffer, so the response checks run on recvBuffer still
        /// see the raw bytes.
        /// </summary>
        public Byte[] decryptedReceivedData
        {
            get
            {
                Byte[] bufferData = null;

                lock(_recvBuffer)
                {
                    bufferData = _recvBuffer.ToArray();
                }

                // The third argument is passed through exactly as EncryptCmd receives it in
                // SyncSendCmd.
                CommProtocolBase.DecryptData(bufferData, keyPair, 7);

                return bufferData;
            }
        }

        /// <summary>
        /// Read fresh on every send, so a change to config.commRetries takes effect on the next
        /// command.
        /// </summary>
        private Retransmission currentRetransmission
        {
            get { return Int2Retransmission(config.commRetries); }
        }

        /// <summary>
        /// Falls back to the offline text when the link is not Connected, including while a
        /// blocking job holds the Connecting state.
        /// </summary>
        public string connectionInfo
        {
            get
            {
                if (isConnected && commDevice != null)
                {
                    return commDevice.connectionInfo;
                }
                return offLine;
            }
        }
        #endregion

        /// <summary>
        /// The order matters: bgwSendCmd_DoWork switches on the index that WaitAny returns, where 0
        /// means stop and 1 means send. WaitAny reports the lowest signalled index, so a stop
        /// request wins over a pending send.
        /// </summary>
        private EventWaitHandle[] events = new EventWaitHandle[]
        {
            new AutoResetEvent(false),
            new AutoResetEvent(false)
        };

        /// <summary>
        /// Field initializers, including the events array, run before this body, so sendCmdEvent
        /// already exists when the queue is built below.
        /// </summary>
        public CommServiceBase(EventBus commEvent_)
        {
            commEvent = commEvent_;

            bgwComm = new BackgroundWorker();
            bgwComm.DoWork += new DoWorkEventHandler(bgwComm_DoWork);

            bgwSendCmd = new BackgroundWorker();
            bgwSendCmd.DoWork += new DoWorkEventHandler(bgwSendCmd_DoWork);

            this.cmdQueue = new CmdQueue(this.sendCmdEvent);

            // Ticks every 2048 ms once started. SendHeartbeatMsg decides whether a heartbeat is
            // actually due.
            heartbeatTimer = new System.Timers.Timer(2048d);
            heartbeatTimer.Elapsed += new ElapsedEventHandler(this.heartbeatTimer_Tick);

            // From here on, parameter-change events on this bus are turned into device commands by
            // CommEventHandler.
            commEvent.RegisterHandler(new EventHandler<EventBusArgs>(CommEventHandler));
        }

        /// <summary>
        /// Subclass hook for key setup.
        /// </summary>
        abstract protected bool InitCommKey();

        /// <summary>
        /// Called by ConnectAndLoadData after the link is Connected and the sender worker is
        /// running.
        /// </summary>
        abstract protected void LoadDataCompleted(CommProcess commProcess);

        abstract protected void CallDeviceModeCompleted(CommProcess commProcess);

        abstract protected void UploadDataCompleted();

        /// <summary>
        /// Resets the key to 0 so that the connect sequence begins from a known key state.
        /// </summary>
        private void ClearKey()
        {
            keyPair.Update(0);
        }

        /// <summary>
        /// Draws two random bytes and maps them to 1..65534 as an unsigned value. The result is
        /// never 0 and so never equals the cleared key.
        /// </summary>
        static Int16 GenRandKey()
        {
            byte[] randomBytes = new byte[2];
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            // Example: a random value of 40000 gives 1 + 40000 % 65534 = 40001, which wraps to
            // -25535 when cast to Int16. Values up to 32767 stay positive.
            Int16 key = (Int16)(1 + BitConverter.ToUInt16(randomBytes, 0) % 65534);
            Byte lKey = CommProtocolBase.GetLowByte(key);
            Byte hKey = CommProtocolBase.GetHighByte(key);
            // A key whose two bytes are equal is replaced by a fixed constant.
            if (lKey == hKey)
            {
                key = 1919;
            }

            return key;
        }

        /// <summary>
        /// The public Async* methods only wrap a CommProcess, plus an optional argument, for
        /// bgwComm. They return at once, and the result arrives later as a CommCompletedArgs event.
        /// </summary>
        public void AsyncProModeConnectAndLoadData()
        {
            AsyncComm(new CommArge(CommProcess.ProModeConnectLoadData));
        }

        public void AsyncProModeUploadData2Device()
        {
            AsyncComm(new CommArge(CommProcess.ProModeUploadData));
        }

        public void AsyncProModeCallDeviceMode(Int16 modeIndex)
        {
            AsyncComm(new CommArge(CommProcess.ProModeCallDeviceMode, modeIndex));
        }

        public void AsyncEasyModeConnectAndLoadData()
        {
            AsyncComm(new CommArge(CommProcess.EasyModeConnectLoadData));
        }

        /// <summary>
        /// state is passed unchanged to the subclass's UploadMultiPresetData.
        /// </summary>
        public void AsyncEasyModeUploadMultiModeData(object state)
        {
            AsyncComm(new CommArge(CommProcess.EasyModeUploadMultiModeData, state));
        }

        public void AsyncEasyModeCallDeviceMode(Int16 modeIndex)
        {
            AsyncComm(new CommArge(CommProcess.EasyModeCallDeviceMode, modeIndex));
        }

        /// <summary>
        /// Runs on whichever thread raises the bus event. Each case builds one command and queues
        /// it; the Update methods drop the change when the link is not Connected.
        /// </summary>
        private void CommEventHandler(object sender, EventBusArgs e)
        {
            switch(e.type)
            {
                case EventType.DataParamChanged:
                    UpdateParam(((DataParamChangedArgs)e).param);
                    break;

                case EventType.EQChanged:
                    EQChangedArgs eqArgs = (EQChangedArgs)e;
                    UpdateEQ(eqArgs.moduleIndex, GetModuleEQAddr(eqArgs.moduleIndex), eqArgs.eq);
                    break;

                case EventType.DEQParamChanged:
                    DEQParamChangedArgs deqArgs = (DEQParamChangedArgs)e;
                    UpdateDEQ(deqArgs.moduleIndex, deqArgs.deq, deqArgs.paramType);
                    break;

                case EventType.PasswordChanged:
                    PasswordChangedArgs pcArgs = (PasswordChangedArgs)e;
                    UpdatePassowrd(pcArgs.addr, pcArgs.passowrd);
                    break;

                case EventType.SaveDeviceMode:
                    SaveDeviceModeArgs sdmArgs = (SaveDeviceModeArgs)e;
                    SaveDeviceMode(sdmArgs.modeIndex, sdmArgs.modeName);
                    break;

                    case EventType.UpdateModuleAllData:
                        UpdateModuleAllDataArgs umdaArgs = (UpdateModuleAllDataArgs)e;
                        UpdateNonSysteModuleData(umdaArgs.moduleIndex, umdaArgs.dataList);
                        break;

                case EventType.UpdateCustomDeviceInfoEnable:
                    UpdateCustomDeviceInfoEnableArgs ucdieArgs = (UpdateCustomDeviceInfoEnableArgs)e;
                    UpdateCustomDeviceInfoEnable(ucdieArgs.enable);
                    break;
                case EventType.UpdateCustomDeviceInfoData:
                    UpdateCustomDeviceInfoDataArgs ucdidArgs = (UpdateCustomDeviceInfoDataArgs)e;
                    UpdateCustomDeviceInfoData(ucdidArgs.efd, ucdidArgs.data);
                    break;

                // This event is received but needs no device command.
                case EventType.DEQParamUpdated:
                    break;
            }
        }

        /// <summary>
        /// Logs the change first, then queues it only when connected, so edits made offline or
        /// during a blocking job never reach the device.
        /// </summary>
        private void UpdateParam(ShortParam param)
        {
            Log.OutputLine("更新模块 {0} 参数地址:{1} 值:{2}", param.moduleIndex, param.addr, param.v);
            if(isConnected)
            {
                CommCmd cmd = commProtocol.GetWriteModuleParamCmd(param);
                cmdQueue.Push(cmd);
            }
        }

        private void UpdateEQ(byte moduleIndex, byte addr, EQ eq)
        {
            Log.OutputLine("更新模块 {0} EQ 参数地址:{1} 值:{2}", moduleIndex, addr, eq.ToString());
            if(isConnected)
            {
                CommCmd cmd = commProtocol.GetWriteEQParamCmd(moduleIndex, addr, eq);
                cmdQueue.Push(cmd);
            }
        }

        private void UpdateDEQ(byte moduleIndex, DEQ deq, DeqParamType type)
        {
            if (isConnected)
            {
                Byte addr = GetModuleDEQParamAddr(type);
                ShortParam param = deq.GetParam(type);
                CommCmd cmd = commProtocol.GetWriteDEQParamCmd(moduleIndex, addr, deq.index, param);
                cmdQueue.Push(cmd);
            }
        }

        private void UpdatePassowrd(byte addr, string passowrd)
        {
            if (isConnected)
            {
                CommCmd cmd = commProtocol.GetWritePasswordCmd(addr, passowrd);
                cmdQueue.Push(cmd);
            }
        }

        /// <summary>
        /// The two callbacks are run by SendCmdFromQueue just before and just after this command is
        /// sent, raising the save-started and save-completed events.
        /// </summary>
        private void SaveDeviceMode(Int16 modeIndex, string modeName)
        {
            if (isConnected)
            {
                CommCmd cmd = commProtocol.GetSaveDeviceModeCmd(modeIndex, modeName, StartSaveDeviceMode, SaveDeviceModeComplete);
                cmdQueue.Push(cmd);
            }
        }

        private void StartSaveDeviceMode()
        {
            commEvent.NotifyObeserver(new StartSaveModeArgs());
        }

        private void SaveDeviceModeComplete()
        {
            // Raised as soon as the send returns, before SendCmdFromQueue checks the device's
            // response.
            commEvent.NotifyObeserver(new SaveModeCompletedArgs());
        }

        private void UpdateNonSysteModuleData(Byte moduleIndex, List<Int16> dataList)
        {
            if (isConnected)
            {
                CommCmd cmd = commProtocol.UpdateNonSysteModuleDataCmd(moduleIndex, dataList);
                cmdQueue.Push(cmd);
            }
        }

        private void UpdateCustomDeviceInfoEnable(bool enable)
        {
            if (isConnected)
            {
                CommCmd cmd = commProtocol.UpdateCustomDeviceInfoEnableCmd(enable);
                cmdQueue.Push(cmd);
            }
        }

        /// <summary>
        /// The protocol builder may return null for this data, in which case nothing is queued.
        /// </summary>
        private void UpdateCustomDeviceInfoData(SystemCustomDeviceInfoData efd, Object data)
        {
            if (isConnected)
            {
                CommCmd cmd = commProtocol.UpdateCustomDeviceInfoData(efd, data);
                if (cmd != null)
                    cmdQueue.Push(cmd);
            }
        }

        /// <summary>
        /// Three gates must all pass: the queue is idle now (WaitOne(0) does not block), nothing is
        /// waiting, and more than 2112 ms have passed since the last good exchange.
        /// </summary>
        private void SendHeartbeatMsg()
        {
            if (isConnected)
            {

                if (!commIdleEvent.WaitOne(0)) return;

                if (cmdQueue.count > 0) return;
                // Example with a 2048 ms timer: after a success at t=0, the tick at 2048 ms is
                // skipped (2048 < 2112) and the tick at 4096 ms queues a heartbeat.
                if ((DateTime.Now - _lastCommTimestamp).TotalMilliseconds > 2112d)
                {
                    CommCmd cmd = commProtocol.GetHeartbeatCmd();
                    cmdQueue.Push(cmd);
                }
            }
        }

        /// <summary>
        /// Throws on null input, since data.Length is read first.
        /// </summary>
        public static byte[] CreateByteArrayCopy(byte[] data)
        {
            byte[] _out = new byte[data.Length];
            Array.Copy(data, _out, data.Length);
            return _out;
        }

        /// <summary>
        /// Sends nothing when no transport is open. Encryption works on a copy, so reused protocol
        /// arrays such as handshakeCmd are never touched.
        /// </summary>
        public void SyncSendCmd(byte[] cmd, int timeout, bool encrypt = true)
        {
            if (commDevice != null)
            {
                byte[] _cmd = CreateByteArrayCopy(cmd);
                if (encrypt)
                {
                    CommProtocolBase.EncryptCmd(_cmd, keyPair, 7);
                }
                commDevice.SyncSend(_cmd, timeout);
            }
        }

        /// <summary>
        /// Sends the command, then checks the response, and resends until it is good or the
        /// attempts run out. The loop runs once more than the integer value of the configured
        /// Retransmission; if that value is 2, up to 3 sends are made.
        /// </summary>
        public void SyncSendCmdAndRetransmission(byte[] cmd, Int32 timeout, bool encrypt = true)
        {
            int retransmission = (int)currentRetransmission;

            int i = 0;
            do
            {
                if (i > 0)
                {
                    LogHelper.WriteDebug("CommServiceBase.SyncSendCmdAndRetransmission()...Retransmission: {0}", i);
                }
                SyncSendCmd(cmd, timeout, encrypt);

                // The type is read from the caller's plain bytes, not from the encrypted copy that
                // was actually sent.
                var type = CommProtocolBase.CheckCommCmdType(cmd);
                if (CommCmdType.Read == type)
                {
                    if (CommProtocolBase.CheckReadResponseIsCompleted(this.recvBuffer))
                    {
                        return;
                    }
                }
                else if (CommCmdType.Write == type)
                {
                    if (CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
                    {
                        return;
                    }
                }
                else
                {
                    // A command that is neither Read nor Write is never accepted, so it is sent on
                    // every pass of the loop.
                    LogHelper.WriteDebug("CommServiceBase.SyncSendCmdAndRetransmission()...CommCmdType Error.");
                }
            } while (++i <= retransmission);
        }

        /// <summary>
        /// Only queues a status read when the queue is empty, so repeated polling cannot pile reads
        /// up behind real commands.
        /// </summary>
        public void ReadSystemSatatus()
        {
            if (isConnected && cmdQueue.isEmpty)
            {
                cmdQueue.Push(commProtocol.GetReadSystemStatusCmd());
            }
        }

        /// <summary>
        /// The order matters. Heartbeats stop first, then the sender loop is told to exit after its
        /// current command, then the link is closed. The last step waits up to MaxWaitTime ms for
        /// any in-flight command to finish.
        /// </summary>
        public void StopService()
        {
            heartbeatTimer.Stop();
            stopEvent.Set();
            Disconnect();
            commIdleEvent.WaitOne(MaxWaitTime);
        }

        /// <summary>
        /// While connected, it returns false at once if a Normal command is still queued. Otherwise
        /// it waits up to 512 ms for the in-flight command to finish.
        /// </summary>
        private bool CheckCanBeDisconnected()
        {
            if (isConnected)
            {
                if (cmdQueue.IsContainNormalCmd()) return false;
                if (!commIdleEvent.WaitOne(512)) return false;
            }

            return true;
        }

        /// <summary>
        /// Gives an in-flight command a short chance to finish before the link is torn down.
        /// </summary>
        public void ForcedDisconnect()
        {
            CheckCanBeDisconnected();
            Disconnect();
        }

        public void Disconnect()
        {
            // Resets the failure counter so that the next connection starts with full tolerance.
            commConsecutiveFailedCount = 0;

            heartbeatTimer.Stop();

            // This runs while the state is still not Disconnected, so DisconnectAndCloseDevice
            // still sends the offline command before closing.
            DisconnectAndCloseDevice();
            ClearRecvBuffer();
            ClearCmdQueue();

            // The state change event only fires if the state really changed; the disconnected
            // event below is raised on every call.
            commState = CommState.Disconnected;
            commEvent.NotifyObeserver(new ConnectionIsDisconnectedArgs());
        }

        #region backgroundWorker
        /// <summary>
        /// While a job is running, a new request is dropped, and no CommCompletedArgs is raised for
        /// it.
        /// </summary>
        private void AsyncComm(CommArge arge)
        {
            if (bgwComm.IsBusy)
            {
                return;
            }
            bgwComm.RunWorkerAsync(arge);
        }

        private void bgwComm_DoWork(object sender, DoWorkEventArgs e)
        {
            CommArge ca = e.Argument as CommArge;
            bool succeeded = false;
            switch(ca.process)
            {
                case CommProcess.ProModeConnectLoadData:
                    succeeded = ConnectAndLoadData(CommProcess.ProModeConnectLoadData);
                    break;

                case CommProcess.ProModeUploadData:
                    succeeded = ProModeUploadAllModuleData();
                    break;

                case CommProcess.ProModeCallDeviceMode:
                    // The Async wrappers for the two CallDeviceMode cases box an Int16, so this
                    // unboxing cast matches.
                    succeeded = CallDeviceMode(CommProcess.ProModeCallDeviceMode, (Int16)ca.state);
                    break;

                case CommProcess.EasyModeConnectLoadData:
                    succeeded = ConnectAndLoadData(CommProcess.EasyModeConnectLoadData);
                    break;

                case CommProcess.EasyModeUploadMultiModeData:
                    succeeded = EasyModeUploadMultiData(ca.state);
                    break;

                case CommProcess.EasyModeCallDeviceMode:
                    succeeded = CallDeviceMode(CommProcess.EasyModeCallDeviceMode, (Int16)ca.state);
                    break;

                // An unknown process still reports completion below, with succeeded left false.
                default:
                    break;
            }

            // Raised once per job, on success and on failure, from the worker thread.
            commEvent.NotifyObeserver(new CommCompletedArgs(new CommResult(ca.process, succeeded)));
        }

        /// <summary>
        /// Sleeps until the stop event or the send event is signalled. One signal sends at most one
        /// command; SendCmdFromQueue signals again while more remain.
        /// </summary>
        private void bgwSendCmd_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isClose = false;
            do
            {
                int id = WaitHandle.WaitAny(events);
                switch (id)
                {
                    case 0:// close event
                        isClose = true;
                        break;

                    case 1:// come cmd to be send
                        // An exception from one send is logged and the loop keeps running, so
                        // later commands are still processed.
                        try
                        {
                            SendCmdFromQueue();
                        }
                        catch(Exception exception)
                        {
                            LogHelper.WriteDebug("SendCmdFromQueue.... Exception: ", exception);
                        }
                        break;

                    default:
                        isClose = true;
                        break;
                }
            } while (!isClose);
        }
        #endregion

        /// <summary>
        /// Each step must succeed before the next: open a transport and handshake, read the device
        /// model, then load all module data. Any failure closes the device and returns false.
        /// </summary>
        public bool ConnectAndLoadData(CommProcess commProcess)
        {
            commState = CommState.Connecting;

            // Cleared before any traffic, so the model and module reads that follow use the
            // cleared key.
            ClearKey();

            if (!OpenDeviceAndTryConnect())
            {
                UpdateConnectDeviceFailedProgress();
                OnCommFailed();
                return false;
            }

            if (!LoadEffectorModel(commProcess))
            {
                UpdateConnectDeviceFailedProgress();
                OnCommFailed();
                return false;
            }
            // Observers learn the model before the module data loads, so they can prepare for it.
            LoadEffectorModelCompleted();

            if (!LoadAllModuleData(commProcess))
            {
                UpdateConnectDeviceFailedProgress();
                OnCommFailed();
                return false;
            }

            // The timestamp is reset before heartbeats start, so the first tick does not find the
            // link stale at once.
            ClearRecvBuffer();
            _lastCommTimestamp = DateTime.Now;
            StartHeartbeat();
            commState = CommState.Connected;
            // The sender worker survives later disconnects, so on a reconnect it is already
            // running and is not started twice.
            if (!bgwSendCmd.IsBusy)
            {
                bgwSendCmd.RunWorkerAsync();
            }

            // Subclass hook, called only after the state is Connected and queued commands can
            // flow.
            LoadDataCompleted(commProcess);

            return true;
        }

        /// <summary>
        /// Writes a fresh random key to the device unencrypted. The local key pair switches only
        /// after the device confirms the write, so both sides change key together.
        /// </summary>
        public bool InitRandKey()
        {
            Int16 rKey = GenRandKey();
            byte[] cmd = commProtocol.GetWriteSystemDataCmd(SystemParamAddr.randKey, rKey);

            UpdateCommProgress(localization["comm.loadDeviceInfo"]);

            SyncSendCmdAndRetransmission(cmd, WriteSystemModuleDataWaitTime, false);

            if (!CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
            {
                LogHelper.WriteInfo("Update random key failed!");
                UpdateCommProgress(localization["comm.checkResponseFailed"], true, 0, true);
                return false;
            }
            else
            {
                UpdateCommProgress(localization["comm.checkResponseSuccessful"], true);
                keyPair.Update(rKey);
            }

            return true;
        }

        /// <summary>
        /// The blocking jobs share one pattern. Setting Connecting stops new edits being queued,
        /// heartbeats stop, the loop waits for queued commands to drain, then it waits for the last
        /// one to finish. The device is then worked synchronously and the link is restored to
        /// Connected.
        /// </summary>
        private bool ProModeUploadAllModuleData()
        {
            commState = CommState.Connecting;

            StopHeartbeat();

            // To wait commQueue sent
            while (cmdQueue.isNotEmpty)
            {
                Thread.Sleep(10);
            }

            // To wait the last command completed
            bool _success = commIdleEvent.WaitOne(MaxWaitTime);
            // A Disconnected state here means a queued command failed during the wait and
            // OnConnectionInterrupted has already closed the link.
            if (_success == false || _commState == CommState.Disconnected)
            {
                LogHelper.WriteInfo("Connection has been interrupted!");
                UpdateUploadDataFailedProgress();
                return false;
            }

            // The ratio of 1 gives the upload its full progress share.
            if (!UploadNonSystemModuleData(CommProcess.ProModeUploadData, 1))
            {
                LogHelper.WriteInfo("UploadNonSystemModuleData()...Failed!");
                UpdateUploadDataFailedProgress();
                OnCommFailed();
                return false;
            }

            // Same restart sequence as in ConnectAndLoadData: fresh timestamp, then heartbeat,
            // then Connected.
            ClearRecvBuffer();
            _lastCommTimestamp = DateTime.Now;
            StartHeartbeat();
            commState = CommState.Connected;

            UploadDataCompleted();

            LogHelper.WriteInfo("CommServiceBase.ProModeUploadAllModuleData()...Completed.");
            return true;
        }

        /// <summary>
        /// Follows the same drain-and-block pattern as ProModeUploadAllModuleData. It writes the
        /// mode index, then reloads only the non-system module data, because the recalled mode
        /// replaces those values.
        /// </summary>
        private bool CallDeviceMode(CommProcess commProcess, Int16 index)
        {
            commState = CommState.Connecting;

            StopHeartbeat();

            // To wait commQueue sent
            while (cmdQueue.isNotEmpty)
            {
                Thread.Sleep(10);
            }

            // To wait the last command completed
            bool _success = commIdleEvent.WaitOne(MaxWaitTime);
            if (_success == false || _commState == CommState.Disconnected)
            {
                LogHelper.WriteInfo("Connection has been interrupted!");
                UpdateCallDeviceModeFailedProgress();
                return false;
            }
            if (!UpdateDeviceModeCall(commProcess, index))
            {
                OnCommFailed();
                UpdateCallDeviceModeFailedProgress();
                return false;
            }

            if (!LoadAllNonDeviceModeData(commProcess))
            {
                OnCommFailed();
                UpdateCallDeviceModeFailedProgress();
                return false;
            }

            ClearRecvBuffer();
            _lastCommTimestamp = DateTime.Now;
            StartHeartbeat();
            commState = CommState.Connected;

            CallDeviceModeCompleted(commProcess);

            return true;
        }

        /// <summary>
        /// Same drain-and-block pattern; the subclass does the work in UploadMultiPresetData. No
        /// completion hook is called, only the CommCompletedArgs raised by bgwComm_DoWork.
        /// </summary>
        private bool EasyModeUploadMultiData(object state)
        {
            commState = CommState.Connecting;

            StopHeartbeat();

            // To wait commQueue sent
            while (cmdQueue.isNotEmpty)
            {
                Thread.Sleep(10);
            }

            // To wait the last command completed
            bool _success = commIdleEvent.WaitOne(MaxWaitTime);
            if (_success == false || _commState == CommState.Disconnected)
            {
                LogHelper.WriteInfo("Connection has been interrupted!");
                UpdateUploadDataFailedProgress();
                return false;
            }

            if (!UploadMultiPresetData(state))
            {
                UpdateUploadDataFailedProgress();
                OnCommFailed();
                return false;
            }

            ClearRecvBuffer();
            _lastCommTimestamp = DateTime.Now;
            StartHeartbeat();
            commState = CommState.Connected;

            return true;
        }

        /// <summary>
        /// Sends one queued command and judges its response by type. A failed Normal command drops
        /// the link at once, while heartbeat and status failures need MaxCommConsecutiveFailedCount
        /// misses in a row. The idle event is cleared for the whole exchange.
        /// </summary>
        private void SendCmdFromQueue()
        {
            CommCmd cmd = cmdQueue.Pop();
            // An empty queue returns before the idle event is touched, so idle stays set.
            if (cmd == null)
            {
                return;
            }

            bool isFailed = false;

            commIdleEvent.Reset();

            DateTime bcTime = DateTime.Now;
            if(cmd.StartSendCmd != null)
            {
                cmd.StartSendCmd();
            }

            // Only Normal commands get retries; heartbeat and status reads are sent once, and
            // misses are counted instead.
            if (cmd.type == CmdType.Normal)
            {
                SyncSendCmdAndRetransmission(cmd.cmd, cmd.commWaitTime);
            }
            else
            {
                SyncSendCmd(cmd.cmd, cmd.commWaitTime);
            }

            if (cmd.SendCmdComplete != null)
            {
                cmd.SendCmdComplete();
            }

            // A Normal command must get a good write response even when it was retried above.
            // Otherwise the link is treated as interrupted, which also empties the queue.
            if (cmd.type == CmdType.Normal)
            {
                if (!CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
                {
                    isFailed = true;
                    OnConnectionInterrupted();
                }
                else
                {
                    _lastCommTimestamp = DateTime.Now;
                    DateTime ecTime = _lastCommTimestamp;
                    TimeSpan ts = ecTime - bcTime;
                    // Pacing example: if send and reply took 10 ms, the thread sleeps 28 - 10 = 18
                    // ms before the next command can start.
                    if (ts.Milliseconds < CmdSendingInterval)
                    {
                        Int32 iSleepTime = CmdSendingInterval - ts.Milliseconds;
                        Thread.Sleep(iSleepTime);
                        LogHelper.WriteDebug("CommServiceBase.SendCmdFromQueue()...Sleep:{0}", iSleepTime);
                    }
                }
            }
            else// Heartbeat and ReadSystemStatus
            {
                if (cmd.type == CmdType.Heartbeat)
                {
                    if (!CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
                    {
                        // The counter is shared with status reads, so a mix of three failed
                        // heartbeats and status reads in a row is enough.
                        if (++commConsecutiveFailedCount >= MaxCommConsecutiveFailedCount)
                        {
                            LogHelper.WriteDebug("CommServiceBase.SendCmdFromQueue()...Heartbeat detection failed!");
                            commConsecutiveFailedCount = 0;

                            isFailed = true;
                            OnConnectionInterrupted();
                        }
                    }
                    else
                    {
                        commConsecutiveFailedCount = 0;
                        _lastCommTimestamp = DateTime.Now;
                    }
                }
                else if (cmd.type == CmdType.ReadSystemStatus)
                {
                    // A complete response resets the counter. If the subclass then cannot parse
                    // it, the link is dropped at once.
                    if (CommProtocolBase.CheckReadResponseIsCompleted(this.recvBuffer))
                    {
                        commConsecutiveFailedCount = 0;

                        _lastCommTimestamp = DateTime.Now;
                        bool isSuccessful = ParseSystemStatusData(decryptedReceivedData);
                        if (!isSuccessful)
                        {
                            isFailed = true;
                            OnConnectionInterrupted();
                        }
                    }
                    else
                    {
                        if (++commConsecutiveFailedCount >= MaxCommConsecutiveFailedCount)
                        {
                            LogHelper.WriteDebug("CommServiceBase.SendCmdFromQueue()...Read system status failed!");
                            isFailed = true;
                            commConsecutiveFailedCount = 0;
                            OnConnectionInterrupted();
                        }
                    }
                }
            }

            // Clearing the buffer before setting idle means the next command starts with an empty
            // buffer. Any waiter released by the idle event sees it cleared.
            ClearRecvBuffer();
            commIdleEvent.Set();
            // The send event resets once it is consumed, so several pushes may have produced only
            // one wake-up. Signalling again here keeps draining until the queue is empty.
            if (!isFailed && cmdQueue.isNotEmpty)
            {
                sendCmdEvent.Set();
            }
        }

        abstract protected byte GetModuleEQAddr(byte moduleIndex);


        abstract protected byte GetModuleDEQParamAddr(DeqParamType paramType);

        /// <summary>
        /// Reads the device-model parameter and parses it into _currModel. On failure it reports a
        /// non-final failure step, then the parser's error text as the final failed message.
        /// </summary>
        private bool LoadEffectorModel(CommProcess commProcess)
        {
            SystemModuleBase system = GetSystemModule();

            SystemParamComment pc =  new SystemParamComment(SystemParamAddr.deviceModel, localization["comm.deviceModel"]);
            Byte[] cmd = commProtocol.GetReadSystemDataCmd(pc.param);

            UpdateCommProgress(string.Format(localization["comm.loadSystemXData"], pc.comment), false, 0);

            SyncSendCmdAndRetransmission(cmd, LoadSystemModuleDataWaitTime);

            string strError = string.Empty;
            // _currModel is passed by ref and set by the parser.
            if (!commProtocol.ParseEffectorModelData(decryptedReceivedData, ref _currModel, ref strError))
            {
                UpdateCommFailedProgress(false);
                UpdateCommProgress(strError, true, 0, true);
                return false;
            }

            UpdateCommSuccessProgress(GetLoadSystemModuleDataProgressIncrease(commProcess));

            return true;
        }

        /// <summary>
        /// Subclass hook for loading every non-system module; its result decides whether connect
        /// and recall go on.
        /// </summary>
        abstract protected bool LoadNonSystemModuleData(CommProcess commProcess);

        /// <summary>
        /// progressRatio scales the progress this upload reports; callers here pass 1.
        /// </summary>
        abstract protected bool UploadNonSystemModuleData(CommProcess commProcess, float progressRatio = 1);

        abstract protected bool UploadMultiPresetData(object state);

        /// <summary>
        /// Start and Stop only toggle the timer; a stopped timer raises no further ticks.
        /// </summary>
        private void StartHeartbeat()
        {
            heartbeatTimer.Start();
        }
        private void StopHeartbeat()
        {
            heartbeatTimer.Stop();
        }

        private void ClearRecvBuffer()
        {
            lock (_recvBuffer)
            {
                _recvBuffer.Clear();
            }
        }

        private void ClearCmdQueue()
        {
            cmdQueue.Clear();
        }

        /// <summary>
        /// Sends the offline command with zero wait time before closing, but only if the state is
        /// not yet Disconnected. Callers therefore run this before they change the state.
        /// </summary>
        private void DisconnectAndCloseDevice()
        {
            if (commDevice != null)
            {
                if (_commState != CommState.Disconnected)
                {
                    SyncSendCmd(commProtocol.OfflineCmd, 0);
                }
                commDevice.Close();
                commDevice = null;
            }
        }

        /// <summary>
        /// Used when a job fails. Unlike Disconnect and OnConnectionInterrupted, it leaves the
        /// queue and heartbeat timer alone and raises only the state change event.
        /// </summary>
        public void OnCommFailed()
        {
            DisconnectAndCloseDevice();
            ClearRecvBuffer();
            this.commState = CommState.Disconnected;
        }

        /// <summary>
        /// Counts heartbeat or status-read misses in a row; reset on any success, on any disconnect
        /// and when the limit is reached.
        /// </summary>
        private int commConsecutiveFailedCount = 0;

        private void OnConnectionInterrupted()
        {
            LogHelper.WriteInfo("OnConnectionInterrupted()...");

            // Reset even when the state check below finds the link already down.
            commConsecutiveFailedCount = 0;

            // Runs if the link was Connected, or Connecting during a blocking process. An
            // interruption reported while a process drains the queue closes the link, and the
            // process then gives up.
            if (isConnected || _commState == CommState.Connecting)
            {
                StopHeartbeat();

                DisconnectAndCloseDevice();
                ClearRecvBuffer();
                ClearCmdQueue();

                commState = CommState.Disconnected;
                commEvent.NotifyObeserver(new CommInterruptedArgs());
            }
        }

        #region LoadModuleData
        /// <summary>
        /// The order matters: non-system data first, then system parameters, then mode names. The
        /// name loop reads system.deviceModeCount as it stands after the system parameters have
        /// been loaded.
        /// </summary>
        private bool LoadAllModuleData(CommProcess commProcess)
        {
            if (!LoadNonSystemModuleData(commProcess))
            {
                return false;
            }

            if (!LoadSystemModuleData(commProcess))
            {
                return false;
            }

            if (!LoadDeviceAllModeName(commProcess, GetSystemModule()))
            {
                return false;
            }

            Log.OutputLine("LoadAllModuleData()成功!");
            return true;
        }

        /// <summary>
        /// A recall reloads only the non-system data; system parameters and mode names stay as they
        /// were.
        /// </summary>
        private bool LoadAllNonDeviceModeData(CommProcess commProcess)
        {
            if (!LoadNonSystemModuleData(commProcess))
            {
                return false;
            }

            return true;
        }
        #endregion

        private void LoadEffectorModelCompleted()
        {
            commEvent.NotifyObeserver(new LoadEffectorModelCompletedArgs(_currModel));
        }

        /// <summary>
        /// Reads each system parameter the subclass lists for this process, one synchronous request
        /// each. The first parse failure stops the load. ConstraintParam runs only after every
        /// parameter has been read.
        /// </summary>
        private bool LoadSystemModuleData(CommProcess commProcess)
        {
            SystemModuleBase system = GetSystemModule();
            // Throws for any process other than the two connect-and-load cases and
            // ProModeCallDeviceMode.
            SystemParamComment[] paramComments = GetSystemParamsForLoad(commProcess);
            foreach (var pc in paramComments)
            {
                var _cmd = commProtocol.GetReadSystemDataCmd(pc.param, system.moduleIndex);
                UpdateCommProgress(string.Format(localization["comm.loadSystemXData"], pc.comment));
                SyncSendCmdAndRetransmission(_cmd, LoadSystemModuleDataWaitTime);

                if (!commProtocol.ParseSystemData(decryptedReceivedData, system))
                {
                    UpdateCommFailedProgress();
                    return false;
                }

                UpdateCommSuccessProgress(GetLoadSystemModuleDataProgressIncrease(commProcess));
            }

            system.ConstraintParam();

            return true;
        }

        /// <summary>
        /// Indices run from 0 while the progress text counts from 1. With 4 modes, indices 0 to 3
        /// are read and shown as 1 to 4; with 0 modes nothing is read and the result is true.
        /// </summary>
        private bool LoadDeviceAllModeName(CommProcess commProcess, SystemModuleBase system)
        {
            for (short index = 0; index < system.deviceModeCount; index++)
            {
                var _cmd = commProtocol.GetReadDeviceModeName(index, system.moduleIndex);
                UpdateCommProgress(string.Format(localization["comm.loadSystemModeXNameData"], index + 1));
                SyncSendCmdAndRetransmission(_cmd, LoadDeviceModeWaitTime);

                if (!commProtocol.ParseSystemModeNameData(index, decryptedReceivedData, system))
                {
                    LogHelper.WriteInfo("ParsSystemModeNameData()...Failed!");
                    UpdateCommFailedProgress();
                    return false;
                }

                UpdateCommSuccessProgress(GetLoadDeviceModeNameProgressIncrease(commProcess));
            }

            return true;
        }

        /// <summary>
        /// A single read-and-parse step into the system module, reporting its progress share on
        /// success.
        /// </summary>
        private bool LoadDeviceActivationCode(CommProcess commProcess, SystemModuleBase system)
        {
            var _cmd = commProtocol.GetReadDeviceActivationCode();
            UpdateCommProgress(localization["comm.loadSystemData"]);
            SyncSendCmdAndRetransmission(_cmd, LoadDeviceActivationCodeWaitTime);

            if (!commProtocol.ParseDeviceActivationCodeData(decryptedReceivedData, system))
            {
                UpdateCommFailedProgress();
                return false;
            }

            UpdateCommSuccessProgress(GetLoadDeviceActivationCodeProgressIncrease(commProcess));

            return true;
        }

        #region UploadModuleData
        /// <summary>
        /// Writes each value the subclass lists and stops at the first write the device does not
        /// confirm. Example: with progressRatio 0.5, each parameter adds 0.01 * 0.5 = 0.005 to the
        /// progress.
        /// </summary>
        public bool UploadSysteModuleData(CommProcess commProcess, float progressRatio = 1)
        {
            LogHelper.WriteInfo("CommServiceBase.UploadSysteModuleData()...{0}", commProcess.ToString());
            var system = GetSystemModule();
            var systemParamComments = GetSystemParamsForUpload(system);
            foreach (var pc in systemParamComments)
            {
                UpdateCommProgress(string.Format(localization["comm.uploadSystemXData"], pc.comment));
                var _cmd = commProtocol.GetWriteSystemDataCmd(pc.param, pc.value);
                SyncSendCmdAndRetransmission(_cmd, WriteSystemModuleDataWaitTime);
                if (!CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
                {
                    UpdateCommFailedProgress();
                    return false;
                }

                UpdateCommSuccessProgress(GetUploadSysteModuleDataProgressIncrease(commProcess) * progressRatio);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Writes the mode index to the device. Only after the device confirms is the index stored
        /// as the system module's deviceModeCallIndex.initV, so the local copy never runs ahead of
        /// the device.
        /// </summary>
        public bool UpdateDeviceModeCall(CommProcess commProcess, Int16 modeIndex)
        {
            UpdateCommProgress(localization["comm.updateDeviceModeIndexData"]);
            var cmd = commProtocol.GetWriteSystemDataCmd(SystemParamAddr.deviceModeCall, modeIndex);
            SyncSendCmdAndRetransmission(cmd, WriteSystemModuleDataWaitTime);
            if (!CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
            {
                UpdateCommFailedProgress();
                return false;
            }

            UpdateCommSuccessProgress(GetUpdateDeviceModeCallProgressIncrease(commProcess));

            SystemModuleBase system = GetSystemModule();
            system.deviceModeCallIndex.initV = modeIndex;

            ClearRecvBuffer();
            return true;
        }

        #region GetProgressIncrease
        /// <summary>
        /// The progress helpers return the share of the progress bar one step adds for a given
        /// process. Unlisted processes add 0, so their steps report success without moving the bar.
        /// </summary>
        protected float GetLoadSystemModuleDataProgressIncrease(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData:
                    return 0.01f;

                case CommProcess.ProModeCallDeviceMode:
                    return 0.02f;

                case CommProcess.EasyModeConnectLoadData:
                    return 0.033f;

                case CommProcess.EasyModeCallDeviceMode:
                    return 0.04f;

                default:
                    return 0;
            }
        }

        protected float GetUpdateDeviceModeCallProgressIncrease(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeCallDeviceMode:
                    return 0.19f;

                case CommProcess.EasyModeCallDeviceMode:
                    return 0.47f;

                case CommProcess.EasyModeUploadMultiModeData:
                    return 0.025f;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// The same share for every process; the argument is not read.
        /// </summary>
        protected float GetUploadSysteModuleDataProgressIncrease(CommProcess commProcess)
        {
            return 0.01f;
        }

        protected float GetLoadDeviceActivationCodeProgressIncrease(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData:
                    return 0.04f;

                case CommProcess.EasyModeConnectLoadData:
                    return 0.033f;

                default:
                    return 0;
            }
        }

        protected float GetLoadDeviceModeNameProgressIncrease(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData:
                    return 0.02f;

                case CommProcess.EasyModeConnectLoadData:
                    return 0.033f;

                default:
                    return 0;
            }
        }
        #endregion

        /// <summary>
        /// A connection method of 0 first resets the connection settings. The enabled transports
        /// are then tried in a fixed order (USB HID, serial, UDP, TCP), and the first good
        /// handshake wins.
        /// </summary>
        private bool OpenDeviceAndTryConnect()
        {
            if(config.connectionMethod == 0)
            {
                config.ResetConnectionMethod();
            }

            if (config.connectionViaUSB && TryConnectByUSB_HID())
            {
                return true;
            }
            if (config.connectionViaRS232 && TryConnectBySerialPort())
            {
                return true;
            }
            if (config.connectionViaUDP && TryConnectByUdp())
            {
                return true;
            }
            if (config.connectionViaTCP && TryConnectViaTcp())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Kept only in memory, so after the first success in this session that port is tried
        /// first.
        /// </summary>
        string lastValidPort = string.Empty;

        /// <summary>
        /// Tries each candidate port in turn with a single SerialPort object, changing only
        /// portName. Example with ports COM1, COM3 and COM5, default COM3 and last good port COM5
        /// in automatic mode: COM3, COM1, COM5 becomes COM5, COM3, COM1.
        /// </summary>
        private bool TryConnectBySerialPort()
        {
            string[] ports = GARDENIA.Comm.CommDevices.SerialPort.GetValidPorts(false);
            if (ports.Length == 0)
            {
                UpdateCommProgress(string.Format(localization["comm.noPortAvailable"]), true);
                return false;
            }

            List<string> validPorts = new List<string>(ports);
            if (validPorts.Contains(config.default_SerialPort))
            {
                // Manual mode narrows the list to the default port alone, and only when that port
                // is present; otherwise all found ports stay.
                if (config.isSpManualMode)
                {
                    validPorts.Clear();
                    validPorts.Add(config.default_SerialPort);
                }
                else if (validPorts[0] != config.default_SerialPort)
                {
                    validPorts.Remove(config.default_SerialPort);
                    validPorts.Insert(0, config.default_SerialPort);
                }
            }

            // The last port that worked is moved to the front, ahead of the default port.
            if (!String.IsNullOrEmpty(lastValidPort) && validPorts.Contains(lastValidPort) && validPorts[0] != lastValidPort)
            {
                validPorts.Remove(lastValidPort);
                validPorts.Insert(0, lastValidPort);
            }

            if (commDevice != null)
            {
                commDevice.Close();
                commDevice = null;
            }
            var serialPort = new GARDENIA.Comm.CommDevices.SerialPort(commProtocolDetector, _recvBuffer);


            // Must be set before ConnectDevice, because the handshake is sent through commDevice.
            commDevice = serialPort;
            foreach (var port in validPorts)
            {
                serialPort.portName = port;
                UpdateCommProgress(string.Format(localization["comm.openPort"], port));
                bool succ = serialPort.Open();
                if (succ)
                {
                    UpdateCommSuccessProgress(0);
                    bool succed = ConnectDevice();
                    if (succed)
                    {
                        lastValidPort = port;
                        return true;
                    }
                    // A port that opened but failed the handshake is closed before the next one is
                    // tried.
                    serialPort.Close();
                }
                else
                {
                    UpdateCommFailedProgress();
                }
            }

            // After every candidate has failed, no transport is left assigned.
            commDevice = null;
            return false;
        }

        /// <summary>
        /// Opens one UDP endpoint taken from the config and performs the handshake. Any failure
        /// leaves commDevice null.
        /// </summary>
        private bool TryConnectByUdp()
        {
            CloseCommDevice();

            GARDENIA.Comm.CommDevices.UDPDevice UDP = new GARDENIA.Comm.CommDevices.UDPDevice(commProtocolDetector, _recvBuffer);
            UDP.UpdateRemoteEP(config.udp_ip, config.udp_port);
            commDevice = UDP;

            UpdateCommProgress(string.Format(string.Format(localization["comm.initUdpClient"], config.udp_ip, config.udp_port)));
            bool succ = UDP.Open();
            if (succ)
            {
                UpdateCommSuccessProgress(0);
                bool succed = ConnectDevice();
                if (succed)
                {
                    return true;
                }
                UDP.Close();
            }
            else
            {
                UpdateCommFailedProgress();
            }

            commDevice = null;
            return false;
        }
        /// <summary>
        /// Connect device by TCP client
        /// </summary>
        /// <returns></returns>
        private bool TryConnectViaTcp()
        {
            // Same pattern as the UDP attempt, using the configured TCP address and port.
            CloseCommDevice();

            GARDENIA.Comm.CommDevices.TCPDevice TCP = new GARDENIA.Comm.CommDevices.TCPDevice(commProtocolDetector, _recvBuffer);
            TCP.UpdateRemoteEP(config.tcp_ip, config.tcp_port);
            commDevice = TCP;

            UpdateCommProgress(string.Format(string.Format(localization["comm.initTcpClient"], config.tcp_ip, config.tcp_port)));
            bool succ = TCP.Open();
            if (succ)
            {
                UpdateCommSuccessProgress(0);
                bool succed = ConnectDevice();
                if (succed)
                {
                    return true;
                }
                TCP.Close();
            }
            else
            {
                UpdateCommFailedProgress();
            }

            commDevice = null;
            return false;
        }

        /// <summary>
        /// Tries each HID device found, reusing one HIDDevice object with its path and index
        /// changed per attempt, and stops at the first that passes the handshake.
        /// </summary>
        private bool TryConnectByUSB_HID()
        {
            var validDevices = HIDDevice.GetValidDevices();

            if (validDevices.Length == 0)
            {
                UpdateCommProgress(string.Format(localization["comm.noUSBHIDAvailable"]), true);
                return false;
            }

            if (commDevice != null)
            {
                commDevice.Close();
                commDevice = null;
            }

            var hidDevice = new HIDDevice(commProtocolDetector, _recvBuffer);

            commDevice = hidDevice;
            foreach (var validDevice in validDevices)
            {
                hidDevice.devicePath = validDevice.devicePath;
                hidDevice.hid_index = validDevice.index;

                UpdateCommProgress(string.Format(localization["comm.openPort"], hidDevice.connectionInfo));

                bool succ = hidDevice.Open();
                if (succ)
                {
                    UpdateCommSuccessProgress(0);
                    bool succed = ConnectDevice();
                    if (succed)
                    {
                        return true;
                    }
                    hidDevice.Close();
                }
                else
                {
                    UpdateCommFailedProgress();
                }
            }

            commDevice = null;
            return false;
        }

        private void CloseCommDevice()
        {
            if(commDevice != null)
            {
                commDevice.Close();
                commDevice = null;
            }
        }

        /// <summary>
        /// The handshake is sent unencrypted, and a good write response counts as connected.
        /// Success adds 0.01 to the progress; failure adds nothing.
        /// </summary>
        private bool ConnectDevice()
        {
            UpdateCommProgress(localization["comm.sendConnectionRequest"]);
            SyncSendCmdAndRetransmission(commProtocol.handshakeCmd, ConnectDeviceWaitTime, false);

            if (CommProtocolBase.CheckWriteResponseIsOk(this.recvBuffer))
            {
                UpdateCommProgress(localization["comm.checkResponseSuccessful"], true, 0.01f);
                return true;
            }

            UpdateCommProgress(localization["comm.checkResponseFailed"], true, 0f);

            return false;
        }

        /// <summary>
        /// Subclass hook that fills custom device info into the given system module.
        /// </summary>
        protected abstract bool LoadCustomDeviceInfo(SystemModuleBase system);

        private void heartbeatTimer_Tick(object sender, EventArgs e)
        {
            SendHeartbeatMsg();
        }

        /// <summary>
        /// All progress reporting goes through the event bus. isEnd closes the current step,
        /// progressIncrement advances the bar, and isFailed marks the step as failed.
        /// </summary>
        public void UpdateCommProgress(string msg, bool isEnd = false, float progressIncrement = 0, bool isFailed = false)
        {
            commEvent.NotifyObeserver(new CommProgressUpdatedArgs(msg, isEnd, progressIncrement, isFailed));
        }

        public void UpdateCommFailedProgress(bool isEnd = true)
        {
            commEvent.NotifyObeserver(new CommProgressUpdatedArgs(localization["comm.failed"], isEnd, 0, true));
        }

        public void UpdateCommSuccessProgress(float progressIncrement)
        {
            commEvent.NotifyObeserver(new CommProgressUpdatedArgs(localization["comm.successful"], true, progressIncrement));
        }

        /// <summary>
        /// The failure helpers each raise a final failed step with a process-specific message and
        /// no progress.
        /// </summary>
        protected void UpdateConnectDeviceFailedProgress()
        {
            commEvent.NotifyObeserver(new CommProgressUpdatedArgs(localization["comm.failedToLoadData"], true, 0, true));
        }

        public void UpdateUploadDataFailedProgress()
        {
            commEvent.NotifyObeserver(new CommProgressUpdatedArgs(localization["comm.failedToUploadData"], true, 0, true));
        }

        public void UpdateCallDeviceModeFailedProgress()
        {
            commEvent.NotifyObeserver(new CommProgressUpdatedArgs(localization["comm.failedToCallModeData"], true, 0, true));
        }

        /// <summary>
        /// Picks the list of system parameters to read for a process; both connect-and-load modes
        /// use the same list.
        /// </summary>
        private SystemParamComment[] GetSystemParamsForLoad(CommProcess commProcess)
        {
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData:
                    return GetSystemParamsForConnectAndLoad();

                case CommProcess.ProModeCallDeviceMode:
                    return GetSystemParamsForRecall();

                case CommProcess.EasyModeConnectLoadData:
                    return GetSystemParamsForConnectAndLoad();

                // Reached, for example, by an Easy mode recall, since no list is defined for it
                // here.
                default:
                    throw new Exception("GetSystemParamsForLoad()...数据错误!");
            }
        }

        #region DefaultAbstractMethod
        /// <summary>
        /// Returns the system module that loads and uploads read from and write into.
        /// </summary>
        abstract protected SystemModuleBase GetSystemModule();

        /// <summary>
        /// Gets the decrypted status response; returning false makes the caller treat the link as
        /// interrupted.
        /// </summary>
        abstract protected bool ParseSystemStatusData(Byte[] data);

        abstract protected SystemParamComment[] GetSystemParamsForConnectAndLoad();
        abstract protected SystemParamComment[] GetSystemParamsForRecall();
        /// <summary>
        /// Each entry pairs a parameter with the value to write, taken from the given system
        /// module.
        /// </summary>
        abstract protected SystemParamCommentValue[] GetSystemParamsForUpload(SystemModuleBase system);
        #endregion

        /// <summary>
        /// Maps the configured retry count to the enum: 0, 1 and 2 map directly, and any other
        /// value, including negatives, falls back to One.
        /// </summary>
        private static Retransmission Int2Retransmission(int value)
        {
            switch (value)
            {
                case 0:
                    return Retransmission.None;

                case 1:
                    return Retransmission.One;

                case 2:
                    return Retransmission.Two;

                default:
                    return Retransmission.One;
            }
        }
    }
}
