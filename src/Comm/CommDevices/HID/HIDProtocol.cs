using System;
using System.Collections.Generic;

namespace GARDENIA.Comm.CommDevices.HID
{
    // Link bytes travel in fixed-size HID reports: [report ID 0][payload length][payload...],
    // one report per chunk of up to PayloadSize bytes.
    public static class HIDProtocol
    {
        public const int ReportLength = 65; // report ID + 64 data bytes
        private const int HeaderLength = 2;
        public const int PayloadSize = ReportLength - HeaderLength;

        public static List<byte[]> SplitData(byte[] data)
        {
            var packets = new List<byte[]>();
            for (int offset = 0; offset < data.Length; offset += PayloadSize)
            {
                int count = Math.Min(PayloadSize, data.Length - offset);
                byte[] packet = new byte[ReportLength];
                packet[1] = (byte)count;
                Array.Copy(data, offset, packet, HeaderLength, count);
                packets.Add(packet);
            }
            return packets;
        }

        // Returns null when the report is too short for the length it declares or carries nothing.
        public static byte[] ParsePayloadData(byte[] report)
        {
            if (report == null || report.Length < HeaderLength)
            {
                return null;
            }
            int count = report[1];
            if (count == 0 || count > report.Length - HeaderLength)
            {
                return null;
            }
            byte[] payload = new byte[count];
            Array.Copy(report, HeaderLength, payload, 0, count);
            return payload;
        }
    }
}
