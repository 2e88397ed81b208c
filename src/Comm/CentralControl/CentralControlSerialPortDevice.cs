/*
 * Serial-port link for the central-control device at 57600 baud, 8 data bits, no parity and one
 * stop bit, using COM1 until the port is changed. The port's DataReceived handler calls Recv,
 * which drains the bytes waiting in the driver. Recv passes them to the base class's
 * AppendRecvData, where they join the shared receive buffer and may complete a pending SyncSend.
 * Send writes through the same port, and failures on open, close and write are logged and
 * swallowed rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using GARDENIA.Core;
using GARDENIA.Tools;

namespace GARDENIA.Comm.CentralControl {
    public class CentralControlSerialPortDevice : CentralControlDeviceBase {
        private const int writeBufferSize = 64 * 1024;

        private static readonly string defPortName = "COM1";
        private static readonly int baudRate = 57600; 
        private static readonly int dataBits = 8;
        private static readonly StopBits stopBits = StopBits.One;
        private static readonly Parity parity = Parity.None;
        
        SerialPort sp = new SerialPort();
        
        public CentralControlSerialPortDevice(CheckResponseIsCompletedDelegate checkResponseIsCompletedCallback_, List<byte> recvBuffer_)
            : base(checkResponseIsCompletedCallback_, recvBuffer_) {

            sp.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
            sp.PortName = defPortName;
            sp.BaudRate = baudRate;
            sp.DataBits = dataBits;
            sp.StopBits = stopBits;
            sp.Parity = parity;
            sp.WriteBufferSize = writeBufferSize;
            // writeTimeout comes from the base class as 2048 ms. A write that exceeds it throws
            // inside Send, where the exception is logged.
            sp.WriteTimeout = writeTimeout;
        }

        /// <summary>
        /// SerialPort raises this event on a worker thread, not the caller's. Any exception from
        /// reading is logged here so it does not escape that thread.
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

        public string portName {
            get { return sp.PortName; }
            // The new name is ignored while the port is open, so it takes effect only after Close
            // and a later Open.
            set {
                if (!sp.IsOpen)
                    sp.PortName = value;
            }
        }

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
        /// Returns true when the port is already open. It returns false if the port cannot be
        /// opened, such as a missing or busy port name, and the exception is only logged.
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
        /// Does nothing when the port is closed, and write errors are not rethrown. In either case
        /// SyncSend then waits out its full timeout with no reply.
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
                // Read may return fewer bytes than BytesToRead reported. Trimming the array keeps
                // unfilled zero bytes out of the receive buffer; for example, 10 reported and 7
                // read gives a 7-byte array.
                if (readCount < bufferCount) Array.Resize(ref bytes, readCount);

                LogHelper.WriteDebug("FUSerialPortDevice.Recv(). Data Received OK : {0}", Utils.ByteArrayToHexStr(bytes, " "));

                //为应用层派发事件是一个相对耗时的操作，所以先完成缓冲区的读取后再进行派发事件的操作
                AppendRecvData(bytes);
            }
        }
    }
}
