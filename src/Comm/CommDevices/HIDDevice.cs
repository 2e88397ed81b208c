/*
 * Connects CommDevice to a USB HID device chosen by its path. Outgoing data is split into HID
 * packets and written in order, and each incoming report is unwrapped to its payload and appended
 * to the base receive buffer. Open creates a named mutex from a hash of the path and fails if that
 * name already exists, so only one holder at a time opens a given device. Close and failed opens
 * release the mutex.
 */
using System;
using System.Collections.Generic;
using GARDENIA.Comm.CommDevices.HID;
using System.Threading;
using GARDENIA.Tools;
using System.Security.Cryptography;
using GARDENIA.Core;

namespace GARDENIA.Comm.CommDevices {
    public class HIDDevice : CommDevice {
        private HID.HIDDevice hid = new HID.HIDDevice();
        private Mutex mutex;
        private bool createdNewMutex = false;

        public int hid_index { get; set; }
        public override string connectionInfo {
            get {
                // The index is shown one-based, so index 0 reads "USB HID 1".
                return string.Format("USB HID {0}", hid_index + 1); 
            }
        }

        public HIDDevice(CommProtocolDetector detector_, List<byte> recvBuffer_)
            : base(detector_, recvBuffer_) {
            hid.DataReceived += new HID.HIDDevice.DataReceivedEvent(hid_DataReceived);
        }

        public string devicePath {
            get { return hid.devicePath; }
            // Ignored while the device is connected, so the path has to be set before Open.
            set {
                if (!hid.deviceConnected)
                    hid.devicePath = value;
            }
        }

        private void hid_DataReceived(byte[] data) {
            try {
                LogHelper.WriteDebug("HIDDevice.Recv(). Data Received OK : {0}", Utils.ByteArrayToHexStr(data, " "));

                // Reports that do not parse to a payload are logged and dropped instead of being
                // added to the buffer.
                byte[] payloadData = HIDProtocol.ParsePayloadData(data);
                if (payloadData != null) {
                    AppendRecvData(payloadData);
                }
                else {
                    LogHelper.WriteDebug("HIDDevice.Recv()... ParsePayloadData Error:{0}", Utils.ByteArrayToHexStr(data, " "));
                }
            } catch (Exception ex) {
                LogHelper.WriteDebug("HIDDevice.hid_DataReceived()... Exception: ", ex);
            }
        }

        public bool IsOpen {
            get {
                return hid.deviceConnected; 
            }
        }
        public override bool Open() {
            if (IsOpen)
                return true;

            try {
                if (string.IsNullOrEmpty(hid.devicePath)) {
                    return false;
                }

                //通过命名的mutex防止其他进程打开
                string md5Str = HashHelper.GetStringMD5(hid.devicePath);
                // The mutex is created but never acquired, and its existence marks the device as
                // open. createdNew is false while any handle to that name is still open, in this
                // process or in another.
                mutex = new Mutex(false, md5Str, out createdNewMutex);
                //不是最新创建的，说明已经被有其他进程创建了。则关闭刚刚创建的Mutex当做打开失败
                if (!createdNewMutex) {
                    CloseMutex();
                    LogHelper.WriteDebug("hid设备:{0}被其他进程打开，本次打开失败！", hid.devicePath);
                    return false;
                }

                LogHelper.WriteDebug("HIDDevice.Open()... Open Path: \"{0}\"", hid.devicePath);
                bool result = hid.InitDevice();
                hid.WriteTimeout = writeTimeout;

                //如果hid打开不成功，则释放mutex
                if (!result) {
                    CloseMutex();
                }

                LogHelper.WriteDebug("HIDDevice.Open(). Open Path: \"{0}\" {1}.", hid.devicePath, result ? "OK" : "Failed");
                return result;
            } catch (Exception ex) {
                // The exception may come after the mutex was made or the device was started, so
                // both are released.
                CloseMutex();

                hid.Close();

                LogHelper.WriteDebug("HIDDevice.Open()... Exception: {0}", ex);
                return false;
            }
        }
        private void CloseMutex() {
            // Setting the field to null lets Close and the failure paths call this more than once.
            if (mutex != null && !mutex.SafeWaitHandle.IsClosed) {
                mutex.Close();
                mutex = null;
            }
        }

        public override void Close() {
            // The mutex is released first, even when the device is no longer connected, so the
            // name is always freed.
            CloseMutex();
            if (IsOpen) {
                try {
                    LogHelper.WriteDebug("HIDDevice.Close()...");

                    hid.Close();

                    LogHelper.WriteDebug("HIDDevice.Close(). OK");
                } catch (Exception ex) {
                    LogHelper.WriteDebug("HIDDevice.Close()... Exception: ", ex);
                }
            }
        }

        protected override void Send(byte[] data) {
            if (!IsOpen)
                return;
            try {
                LogHelper.WriteDebug("HIDDevice.Send()... Send Data : {0}", Utils.ByteArrayToHexStr(data, " "));

                // SplitData decides the packet sizes. Packets go out in order, and an exception
                // stops the remaining packets and is only logged.
                List<byte[]> packets = HIDProtocol.SplitData(data);
                foreach (var packet in packets) {
                    hid.Write(packet);
                }
                LogHelper.WriteDebug("HIDDevice.Send(). Send Data (Length: {0}) OK.", data.Length);
            } catch (Exception ex) {
                LogHelper.WriteDebug("HIDDevice.Send().... Exception: ", ex);
            }
        }


        /// <summary>
        /// Lists the connected HID interfaces that match the two fixed IDs passed here.
        /// </summary>
        public static HID.HIDDevice.InterfaceDetails[] GetValidDevices() {
            return HID.HIDDevice.GetConnectedDevices(0x2E3C, 0x5745);
        }
    }
}
