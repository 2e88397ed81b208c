/*
 * Queues central-control commands and sends them one at a time to the serial-port device from a
 * background worker. Public setters build a command and call AddCmdToQueue, which enqueues it and
 * sets sendCmdEvent. The worker waits on that event and the stop event, and each wake runs
 * SendCmdFromQueue. That method encodes one command, sends it with SyncSend, judges the reply from
 * the receive buffer shared with the device, and re-signals while commands remain. StartService
 * must open the port before commands are accepted, and StopService clears the queue and ends the
 * worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using GARDENIA.Tools;
using System.IO.Ports;
using GARDENIA.Core;
using GARDENIA.Comm.CommDevices.HID;
using System.Windows.Forms;

namespace GARDENIA.Comm.CentralControl {
    public class CentralControlService {
        BackgroundWorker bgwSendCmd;                            // 后台命令处理线程
        /// <summary>
        /// The same list is handed to the device, which fills it; SendCmdFromQueue reads it after
        /// each SyncSend.
        /// </summary>
        private readonly List<byte> _recvBuffer = new List<byte>(); //接收缓冲区

        public bool isRunning {
            get {
                return ccSerialPort != null && ccSerialPort.IsOpen;
            }
        }

        private Queue<CentralControlCmd> cmdQueue = new Queue<CentralControlCmd>();                                         //所有的命令优先放入命令队列
        EventWaitHandle[] events = new EventWaitHandle[] {                                          // Create an array of events to wait for
                new AutoResetEvent (false),
                new AutoResetEvent (false)
        };

        private EventWaitHandle stopEvent {                   // Declare a thread stop event
            get {
                return events[0];
            }
        }
        private EventWaitHandle sendCmdEvent {                   // Declare a command send event
            get {
                return events[1];
            }
        }
        CentralControlSerialPortDevice ccSerialPort = null;
        private volatile bool stopRequested = false;

        public CentralControlService() {
            // Initialize background workers
            bgwSendCmd = new BackgroundWorker();
            bgwSendCmd.DoWork += new DoWorkEventHandler(bgwSendCmd_DoWork);
            bgwSendCmd.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwSendCmd_RunWorkerCompleted);
            
            ccSerialPort = new CentralControlSerialPortDevice(CentralControlProtocol.CheckResponseIsCompleted, _recvBuffer);
        }

        void bgwSendCmd_DoWork(object sender, DoWorkEventArgs e) {
            bool finished = false;
            do {
                // WaitAny returns the lowest index among signalled events, so a pending stop is
                // seen before a pending send.
                int waitResult = EventWaitHandle.WaitAny(events); // Wait for either of the events to be set
                switch (waitResult) {
                    case 0:                                 // The stop event was set. (停止工作信号量)
                        // The stop event ends the loop only when stopRequested is true; otherwise
                        // the wake is ignored and the loop waits again.
                        finished = stopRequested;
                        break;

                    case 1:                                 // 命令执行信号量
                        try {
                            SendCmdFromQueue();
                        } catch (Exception ex) {
                            LogHelper.WriteDebug("SendCmdFromQueue.... Exception: ", ex);
                        }
                        break;

                    default:                                //出现未知情况
                        finished = true;
                        break;
                }
            } while (!finished);
        }

        private void bgwSendCmd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            lock (bgwSendCmd) {
                // Restarts the worker if it ended while no stop was requested, for example after
                // an unknown wait result.
                if (!stopRequested && !bgwSendCmd.IsBusy) bgwSendCmd.RunWorkerAsync();
            }
        }

        private void SendCmdFromQueue() {
            CentralControlCmd cmd;
            lock (cmdQueue) {
                if (cmdQueue.Count == 0) return;

                cmd = cmdQueue.Dequeue();
            }
            if (cmd == null) return;

            byte[] cmdBytes = CentralControlProtocol.GetCommand(cmd);
            if (cmdBytes == null) return;

            if (!ccSerialPort.IsOpen) return;
            ccSerialPort.SyncSend(cmdBytes);

            // The verdict uses the bytes in the shared buffer when SyncSend returns, whether it
            // returned on a complete reply or on timeout.
            if (CentralControlProtocol.CheckResponseIsOK(cmdBytes, _recvBuffer.ToArray())) {
                Log.OutputLine("发送成功");
            } else {
                Log.OutputLine("发送失败！");
            }

            // 经过测试，FA204在连续发送的时候会阻塞导致返回成功和失败值不准确。
            lock (cmdQueue) {
                // sendCmdEvent is auto-reset, so several enqueues before the worker wakes leave a
                // single signal. Setting it again here gives each queued command its own pass;
                // three queued commands take three wakes.
                if (cmdQueue.Count > 0) sendCmdEvent.Set();
            }
        }

        public bool StartService(string portName) {

            // The worker is started before the port is opened, and it keeps running if Open
            // returns false.
            lock (bgwSendCmd) {
                stopRequested = false;
                stopEvent.Reset();
                if (!bgwSendCmd.IsBusy) {
                    bgwSendCmd.RunWorkerAsync();
                }
            }
            ccSerialPort.portName = portName;
            return ccSerialPort.Open();
        }

        public void StopService() {
            lock (cmdQueue) {
                cmdQueue.Clear();
            }
            // Set before the stop event so the worker reads true when it wakes. CancelWait then
            // releases a SyncSend that may be waiting for a reply.
            stopRequested = true;
            ccSerialPort.CancelWait();
            stopEvent.Set();
            Thread.Sleep(32);
            ccSerialPort.Close();
        }

        // 每个控制命令的参数请看协议文档和CentralControlCmd的定义.
        public void SetMusicVolume(byte data) {
            CentralControlCmd cmd = new CentralControlCmd(CentralControlProtocol.Commmand.SetMusicVolume, data);
            AddCmdToQueue(cmd);
        }

        public void SetMicVolume(byte data) {
            CentralControlCmd cmd = new CentralControlCmd(CentralControlProtocol.Commmand.SetMicVolume, data);
            AddCmdToQueue(cmd);
        }

        public void SetEffectVolume(byte data) {
            CentralControlCmd cmd = new CentralControlCmd(CentralControlProtocol.Commmand.SetEffectVolume, data);
            AddCmdToQueue(cmd);
        }

        public void RecallPresetMode(byte data) {
            CentralControlCmd cmd = new CentralControlCmd(CentralControlProtocol.Commmand.RecallPreset, data);
            AddCmdToQueue(cmd);
        }

        public void SetMusicInputPort(byte data) {
            CentralControlCmd cmd = new CentralControlCmd(CentralControlProtocol.Commmand.SetMusicInputPort, data);
            AddCmdToQueue(cmd);
        }
    

        private void AddCmdToQueue(CentralControlCmd cmd) {
            // Commands are dropped silently while the port is not open.
            if (!isRunning)
                return;

            lock (cmdQueue) {
                cmdQueue.Enqueue(cmd);
            }
            sendCmdEvent.Set();
        }
    }
}
