/*
 * Serial-port link used for firmware upgrade, configured for 57600 baud, 8 data bits, no parity
 * and one stop bit, on COM1 until changed. Incoming bytes arrive through the port's DataReceived
 * event and are read in full by Recv. Recv hands them to FirmwareUpgradeDevice.AppendRecvData,
 * which adds them to the shared receive buffer and may release a waiting SyncSend. Send is the
 * base class's transport, and it, Open and Close log failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using GARDENIA.Core;
using GARDENIA.Tools;

namespace GARDENIA.Comm.FirmwareUpgrade {
    public class FUSerialPortDevice : FirmwareUpgradeDevice {
        private const int writeBufferSize = 64 * 1024;

        private static readonly string defPortName = "COM1";
        private static readonly int baudRate = 57600; 
        private static readonly int dataBits = 8;
        private static readonly StopBits stopBits = StopBits.One;
        private static readonly Parity parity = Parity.None;
        
        SerialPort sp = new SerialPort();
        
        public FUSerialPortDevice(CheckResponseIsCompletedDelegate checkResponseIsCompletedCallback_, List<byte> recvBuffer_)
            : base(checkResponseIsCompletedCallback_, recvBuffer_) {

            sp.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
            sp.PortName = defPortName;
            sp.BaudRate = baudRate;
            sp.DataBits = dataBits;
            sp.StopBits = stopBits;
            sp.Parity = parity;
            sp.WriteBufferSize = writeBufferSize;
            // This is 2048 ms, inherited from FirmwareUpgradeDevice. A longer write raises a
            // timeout inside Send, which logs it.
            sp.WriteTimeout = writeTimeout;
        }

        /// <summary>
        /// Runs on a serial-port thread rather than the caller's, so exceptions are caught and
        /// logged here.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            SerialPort spSender = (SerialPort)sender;
            try {
                if (IsOpen && spSender.BytesToRead > 0)
                    Recv();
            } catch (Exception ex) {
                LogHelper.WriteDebug("FUSerialPortDevice.serialPort_DataReceived()... Exception: ", ex);
            }
        }

        public override string connectionInfo { 
            get { 
                return portName; 
            } 
        }

        /// <summary>
        /// While the port is open, the setter leaves the name unchanged without any error, so close
        /// the port first to switch ports.
        /// </summary>
        public string portName {
            get { return sp.PortName; }
            set {
                if (!sp.IsOpen)
                    sp.PortName = value;
            }
        }

        /// <summary>
        /// Follows the same rule as portName: the value is ignored while the port is open.
        /// </summary>
        public int BaudRate {
            get { return sp.BaudRate; }
            set {
                if (!sp.IsOpen)
                    sp.BaudRate = value;
            }
        }

        public bool IsOpen {
            get {
                return sp.IsOpen;
            }
        }

        private int RecvBufferCount {
            get {
                return sp.BytesToRead;
            }
        }

        /// <summary>
        /// Returns true for a port that is already open. A failure, such as a port name that does
        /// not exist or is in use, returns false with the exception logged.
        /// </summary>
        public override bool Open() {
            if (IsOpen)
                return true;

            try {
                LogHelper.WriteDebug("FUSerialPortDevice.Open()... Open Port: \"{0}\"", sp.PortName);
                sp.Open();
                LogHelper.WriteDebug("FUSerialPortDevice.Open(). Open Port: \"{0}\" OK.", sp.PortName);
                return true;
            } catch (Exception ex) {
                LogHelper.WriteDebug("FUSerialPortDevice.Open()... Exception: ", ex);
                return false;
            }
        }

        public override void Close() {
            if (IsOpen) {
                try {
                    LogHelper.WriteDebug("FUSerialPortDevice.Close()...");
                    sp.Close();
                    LogHelper.WriteDebug("FUSerialPortDevice.Close(). OK");
                } catch (Exception ex) {
                    LogHelper.WriteDebug("FUSerialPortDevice.Close()... Exception: ", ex);
                }
            }
        }

        /// <summary>
        /// A closed port or a failed write sends nothing and throws nothing, so the caller's
        /// SyncSend simply waits out its timeout.
        /// </summary>
        protected override void Send(byte[] data) {
            if (!IsOpen)
                return;

            try {
                LogHelper.WriteDebug("FUSerialPortDevice.Send()... Send Data : {0}", Utils.ByteArrayToHexStr(data, " "));
                sp.Write(data, 0, data.Length);
                LogHelper.WriteDebug("FUSerialPortDevice.Send(). Send Data (Length: {0}) OK.", data.Length);
            } catch (Exception ex) {
                LogHelper.WriteDebug("FUSerialPortDevice.Send().... Exception: ", ex);
            }
        }

        public void Recv() {
            int bufferCount = RecvBufferCount; 
            if (bufferCount > 0) {
                LogHelper.WriteDebug("FUSerialPortDevice.Recv()... Receive Data (Length: {0})", bufferCount);

                byte[] bytes = new byte[bufferCount];
                int readCount = sp.Read(bytes, 0, bufferCount);
                // Read can deliver fewer bytes than BytesToRead promised. Shrinking the array, say
                // from 12 to 9, keeps unread slots from being appended as zero bytes.
                if (readCount < bufferCount)
                    Array.Resize(ref bytes, readCount);

                LogHelper.WriteDebug("FUSerialPortDevice.Recv(). Data Received OK : {0}", Utils.ByteArrayToHexStr(bytes, " "));

                //为应用层派发事件是一个相对耗时的操作，所以先完成缓冲区的读取后再进行派发事件的操作
                AppendRecvData(bytes);
            }
        }
    }
}
