/*
 * Adapts a .NET serial port to the CommDevice interface, fixed at 57600 baud, 8 data bits, one
 * stop bit and no parity, starting on COM1. Arriving bytes raise DataReceived, which calls Recv;
 * Recv drains what is buffered and hands it to the base class through AppendRecvData. Open, Close
 * and Send log their failures and swallow them, so callers learn of an Open failure only from its
 * false result. The port name can change only while the port is closed. Static helpers list the
 * system's port names, optionally keeping only those that can actually be opened.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using GARDENIA.Core;
using GARDENIA.Tools;

namespace GARDENIA.Comm.CommDevices {
    class SerialPort : CommDevice {
        private static readonly string defPortName = "COM1";
        private static readonly int baudRate = 57600;
        private static readonly int dataBits = 8;
        private static readonly StopBits stopBits = StopBits.One;
        private static readonly Parity parity = Parity.None;

        public override string connectionInfo {
            get { return portName; }
        }

        /// <summary>
        /// Holds all port settings and state; connectionInfo and portName both report its name.
        /// </summary>
        private System.IO.Ports.SerialPort sp = new System.IO.Ports.SerialPort();

        public SerialPort(CommProtocolDetector detector_, List<byte> recvBuffer_) : base(detector_, recvBuffer_) {
            // Subscribed once in the constructor, before any Open, so data arriving after the
            // first Open is delivered; SerialPort raises this event on a secondary thread.
            sp.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
            sp.PortName = defPortName;
            sp.BaudRate = baudRate;
            sp.DataBits = dataBits;
            sp.StopBits = stopBits;
            sp.Parity = parity;
            sp.WriteTimeout = CommDevice.writeTimeout;
        }
        
        public string portName {
            get { return sp.PortName; }
            set {
                // While open, an assignment is silently ignored: setting "COM3" while COM1 is open
                // leaves COM1, so callers must Close first.
                if (!sp.IsOpen) { sp.PortName = value; }
                
            }
        }/*端口号名称*/
        
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            System.IO.Ports.SerialPort serialPort = (System.IO.Ports.SerialPort)sender;
            try {
                // Exceptions are logged and swallowed here so a failed read never propagates out
                // of the event thread.
                if(IsOpen && serialPort.BytesToRead > 0) {
                    Recv();
                }
            } catch(Exception exc) {
                LogHelper.WriteDebug("SerialPort.serialPort_DataReceived()... Exception: ", exc);
            }
        }

        public bool IsOpen {
            get { return sp.IsOpen; }
        }

        private int RecvBufferCount {
            get { return sp.BytesToRead; }
        }

        public void Recv() {    // 该函数不对缓冲区的权限做控制。
            // Snapshot of the bytes available now; bytes arriving later raise another DataReceived
            // event.
            int count = RecvBufferCount;
            if(count > 0) {
                LogHelper.WriteDebug("SerialPort.Recv()... Receive Data (Length: {0})", count);

                byte[] buffer = new byte[count];
                int readCount = sp.Read(buffer, 0, count);
                // Read may return fewer bytes than requested, e.g. 10 available but 7 read, so the
                // array is trimmed to 7 to avoid appending trailing zeros.
                if (readCount < count) Array.Resize(ref buffer, readCount);

                LogHelper.WriteDebug("SerialPort.Recv(). Data Received OK : {0}", Utils.ByteArrayToHexStr(buffer, " "));

                AppendRecvData(buffer);
            }
        }

        public override bool Open() {
            // Repeated calls on an open port succeed without reopening.
            if(IsOpen) {
                return true;
            }
            
            try {
                LogHelper.WriteDebug("SerialPort.Open()... Open Port: \"{0}\"", sp.PortName);
                sp.Open();
                LogHelper.WriteDebug("SerialPort.Open(). Open Port: \"{0}\" OK.", sp.PortName);
                return true;
            } catch(Exception exc) {
                LogHelper.WriteDebug("SerialPort.Open()... Exception: ", exc);
                // Any open failure, such as a port in use or absent, yields false.
                return false;
            }
        }

        public override void Close() {
            if(IsOpen) {
                try {
                    LogHelper.WriteDebug("SerialPort.Close()...");
                    sp.Close();
                    LogHelper.WriteDebug("SerialPort.Close(). OK");
                } catch(Exception exc) {
                    LogHelper.WriteDebug("SerialPort.Close()... Exception: ", exc);
                }
            }
        }

        protected override void Send(byte[] data) {
            // Data sent while closed is dropped silently; write timeouts use
            // CommDevice.writeTimeout and are logged, not thrown.
            if(!IsOpen) {
                return;
            }

            try {
                LogHelper.WriteDebug("SerialPort.Send()... Send Data : {0}", Utils.ByteArrayToHexStr(data, " "));
                sp.Write(data, 0, data.Length);
                LogHelper.WriteDebug("SerialPort.Send(). Send Data (Length: {0}) OK.", data.Length);
            } catch (Exception exc) {
                LogHelper.WriteDebug("SerialPort.Send().... Exception: ", exc);
            }
        }

        public static string[] GetValidPorts(bool all) {
            string[] names = System.IO.Ports.SerialPort.GetPortNames();

            // With all set, every reported name is returned without probing.
            if (all) { return names; }

            List<string> list = new List<string>();
            // One probe instance is reused; each name that fails to open is left out of the
            // result.
            System.IO.Ports.SerialPort sp = new System.IO.Ports.SerialPort();
            foreach (var name in names) {
                sp.PortName = name;
                try {
                    sp.Open();
                    sp.Close();
                    list.Add(name);
                } catch (Exception) {
                }
            }

            return list.ToArray();
        }

        public static string[] GetOrderedPortName(string lastPort) {
            string[] portNames = GetValidPorts(false);

            return portNames;
        }
    }
}
