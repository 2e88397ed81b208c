/*
 * Parses one frame from the start of a receive buffer. The frame is a two-byte big-endian length,
 * then a two-byte name length, the UTF-8 name, optional data and a one-byte additive checksum. It
 * returns null while the buffer is still too short, throws on a bad length or checksum, and
 * otherwise builds a CommMessage. GetFrameLength gives the number of bytes that frame occupied.
 */
using GARDENIA.Tools;
using System;

namespace GARDENIA.RemoteControl.Protocol
{
    class FrameDecoder
    {
        const int MinDataLength = 4; //包含一个byte的消息名字，消息长度占两个byte, 消息名字长度占两个byte，检验字节占一个byte

        const int ChecksumFieldLength = 1;
        const int LengthFieldLength = 2;

        public static CommMessage Decode(byte[] buffer)
        {
            if (buffer.Length <= LengthFieldLength) //长度位置不够，数据还未接收完全，当前不处理
                return null;

            int index = 2;//最开始两个字节是长度，由[3]来处理，这里从真正数据开始

            int dataLength = BufferLengthHelper.DualByteDecodeToLength(buffer);
            if (dataLength < MinDataLength)
                throw new Exception("数据长度错误");

            // For example, a length field of 12 needs at least 14 bytes in the buffer, and any
            // bytes past that are ignored here.
            if (buffer.Length < index + dataLength) //数据还未接收完全，当前不处理  [3]
                return null;

            int checksumFieldIndex = index + dataLength - ChecksumFieldLength;
            byte checksumCheck = buffer[checksumFieldIndex];

            int checksumIndex = dataLength - ChecksumFieldLength;
            // The checksum covers every byte between the length field and the checksum byte. For a
            // length of 12 it sums indices 2 to 12 and compares the result with index 13.
            if (ChecksumHelper.CalcChecksum(buffer, checksumIndex, index) != checksumCheck)
                throw new Exception("数据校验错误");

            int messageNameLength = BufferLengthHelper.DualByteDecodeToLength(buffer, index);
            // For "handshake" without data, 12 - (2 + 9 + 1) gives 0.
            int dataFieldLength = dataLength - (LengthFieldLength + messageNameLength + ChecksumFieldLength);
            if (messageNameLength == 0 || dataFieldLength < 0)
                throw new Exception("消息长度错误");

            string messageName = StringBufferHelper.BytesDncodeToString(buffer, index + LengthFieldLength, messageNameLength);

            byte[] data = null;
            // A frame with no data yields null data rather than an empty array.
            if (dataFieldLength > 0)
            {
                data = new byte[dataFieldLength];
                
                int dataFieldIndex = index + LengthFieldLength + messageNameLength;
                Array.Copy(buffer, dataFieldIndex, data, 0, dataFieldLength);
            }
            return new CommMessage(messageName, data);
        }

        public static int GetFrameLength(CommMessage message)
        {
            return message.bufferLength + ChecksumFieldLength + LengthFieldLength;
        }
    }
}
