using System;
using System.Collections.Generic;
using System.Text;

namespace GARDENIA.RemoteControl.Protocol
{
    /// <summary>
    /// Writes a length as two bytes, high byte first, whatever the host byte order. For example, 12
    /// becomes 00 0C. Lengths outside 0..65535 do not fit in the field.
    /// </summary>
    class BufferLengthHelper
    {
        public static byte[] EncodeToDualByte(int length)
        {
            return BitConverter.GetBytes((UInt16)(System.Net.IPAddress.HostToNetworkOrder((Int16)(length))));
        }

        public static int DualByteDecodeToLength(byte[] buffer, int startIndex = 0)
        {
            return (UInt16)(System.Net.IPAddress.NetworkToHostOrder((Int16)(BitConverter.ToUInt16(buffer, startIndex))));
        }
    }

    class ChecksumHelper
    {
        /// <summary>
        /// Sums bytes modulo 256, with byte overflow wrapping on purpose. The loop stops at the end
        /// of the buffer, so a length that is too large sums fewer bytes instead of throwing.
        /// </summary>
        public static byte CalcChecksum(byte[] buffer, int length, int startIndex = 0)
        {
            byte checksum = 0;
            for (int i = startIndex; i < length + startIndex && i < buffer.Length; ++i)
                checksum += buffer[i];
            return checksum;
        }

        public static byte CalcChecksum(byte[] buffer, int startIndex = 0)
        {
            return CalcChecksum(buffer, buffer.Length - startIndex, startIndex);
        }

        public static byte CalcChecksum(byte[] buffer)
        {
            return CalcChecksum(buffer, buffer.Length, 0);
        }
    }

    public class CommMessage
    {
        public readonly string name;
        public readonly byte[] data;

        public CommMessage(string name_, byte[] data_ = null)
        {
            name = name_;
            data = data_;
        }

        /// <summary>
        /// Layout is a two-byte name length, the UTF-8 name, then the raw data. The checksum and
        /// outer length are added by FrameEncoder.
        /// </summary>
        public List<byte> ToByteBuf()
        {
            List<byte> buffer = new List<byte>();

            byte[] nameBytes = Encoding.UTF8.GetBytes(name);
            buffer.AddRange(BufferLengthHelper.EncodeToDualByte(nameBytes.Length));
            buffer.AddRange(nameBytes);

            if (data != null)
                buffer.AddRange(data);

            return buffer;
        }

        /// <summary>
        /// Uses the UTF-8 byte count, so it matches the bytes ToByteBuf writes for the name. A null
        /// data counts as zero bytes.
        /// </summary>
        public int bufferLength
        {
            get
            {
                int length = 2 + Encoding.UTF8.GetBytes(name).Length;
                if (data != null)
                    length += data.Length;
                return length;
            }
        }

        public void Print()
        {
            GARDENIA.Tools.LogHelper.WriteInfo("Message name: {0}, data: {1}",
                name, data != null ? GARDENIA.Core.Utils.ByteArrayToHexStr(data, " ") : "null");
        }
    }
}
