/*
 * Opens one HID device found by its path, writes output reports to it and reads its input reports
 * on a background thread. devicePath must be set before InitDevice, which opens the stream,
 * records both report lengths and starts ReadLoop; ReadLoop raises DataReceived on that thread
 * until a read fails. Close and a failing read both go through Detach, which clears the shared
 * stream field only if it still holds the stream being dropped, so a stream opened again in the
 * meantime stays in place.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using HidSharp;

namespace GARDENIA.Comm.CommDevices.HID
{
    // Raw HID link over HidSharp: reports are written as given (padded to the device's output
    // report length) and each input report read is raised through DataReceived.
    public class HIDDevice
    {
        public delegate void DataReceivedEvent(byte[] data);

        public class InterfaceDetails
        {
            public string devicePath;
            public int index;
        }

        private readonly object sync = new object();
        private HidStream stream;
        private int outputReportLength;
        /// <summary>
        /// Infinite by default, and kept here so a value set before InitDevice is applied when the
        /// stream opens.
        /// </summary>
        private int writeTimeout = Timeout.Infinite;

        public event DataReceivedEvent DataReceived;

        public string devicePath { get; set; }

        public bool deviceConnected
        {
            // True from a successful InitDevice until Close or a failed read detaches the stream.
            get { return stream != null; }
        }

        public int WriteTimeout
        {
            get { return writeTimeout; }
            set
            {
                writeTimeout = value;
                HidStream s = stream;
                if (s != null)
                {
                    s.WriteTimeout = value;
                }
            }
        }

        // index is the position in the list, used for display only.
        public static InterfaceDetails[] GetConnectedDevices(ushort vid, ushort pid)
        {
            return DeviceList.Local.GetHidDevices(vid, pid)
                .Select((d, i) => new InterfaceDetails { devicePath = d.DevicePath, index = i })
                .ToArray();
        }

        public bool InitDevice()
        {
            // Searches all HID devices, not one vendor/product pair, for the exact path; a path
            // that is no longer present makes InitDevice return false.
            HidDevice device = DeviceList.Local.GetHidDevices().FirstOrDefault(d => d.DevicePath == devicePath);
            HidStream s;
            if (device == null || !device.TryOpen(out s))
            {
                return false;
            }
            s.ReadTimeout = Timeout.Infinite;
            s.WriteTimeout = writeTimeout;
            // Kept for Write, which pads shorter data up to this length.
            outputReportLength = device.GetMaxOutputReportLength();
            int inputReportLength = device.GetMaxInputReportLength();
            lock (sync)
            {
                stream = s;
            }
            // The thread is handed its own reference s, so it keeps reading the stream it was
            // started with even if a later InitDevice replaces the field.
            new Thread(() => ReadLoop(s, inputReportLength)) { IsBackground = true, Name = "HID reader" }.Start();
            return true;
        }

        // Runs until the stream is closed or the device goes away.
        private void ReadLoop(HidStream s, int reportLength)
        {
            byte[] buffer = new byte[reportLength];
            try
            {
                while (true)
                {
                    // Blocks with no timeout until a report arrives; each report is copied out
                    // because the same buffer is reused for the next read.
                    int count = s.Read(buffer, 0, buffer.Length);
                    if (count > 0)
                    {
                        byte[] report = new byte[count];
                        Array.Copy(buffer, report, count);
                        DataReceived?.Invoke(report);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                Detach(s);
            }
        }

        public void Write(byte[] data)
        {
            HidStream s = stream;
            if (s == null)
            {
                throw new IOException("HID device is not open.");
            }
            // Data at or above the report length goes out unchanged; with an output length of 65,
            // 10 bytes of data become a 65-byte report whose bytes 10..64 are zero.
            byte[] report = data;
            if (data.Length < outputReportLength)
            {
                report = new byte[outputReportLength];
                Array.Copy(data, report, data.Length);
            }
            s.Write(report);
        }

        public void Close()
        {
            HidStream s = stream;
            if (s != null)
            {
                Detach(s);
            }
        }

        private void Detach(HidStream s)
        {
            lock (sync)
            {
                // A stream from an earlier open leaves the current field alone but is still closed
                // below.
                if (stream == s)
                {
                    stream = null;
                }
            }
            s.Close();
        }
    }
}
