/*
 * Frames a message as its ToByteBuf payload, then a byte-sum checksum of that payload. A two-byte
 * big-endian length prefix counting payload plus checksum goes at the front.
 */
using System;
using System.Collections.Generic;

namespace GARDENIA.RemoteControl.Protocol
{
    class FrameEncoder
    {
        public static byte[] Encode(CommMessage message)
        {
            List<byte> buffer = message.ToByteBuf();

            byte checksumByte = ChecksumHelper.CalcChecksum(buffer.ToArray());
            buffer.Add(checksumByte);

            byte[] length = BufferLengthHelper.EncodeToDualByte(buffer.Count);
            buffer.InsertRange(0, length);

            return buffer.ToArray();
        }
    }
}
