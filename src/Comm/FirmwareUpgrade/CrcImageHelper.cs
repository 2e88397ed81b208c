/*
 * Locates records inside a firmware image and computes the CRC-32 used to validate it. GetFDL
 * reads a code byte next to the chip keyword and turns it into a base offset. GetBK3288EnvAddr
 * looks for the env keyword at two fixed distances below that offset. TLV_Find searches from there
 * for the keyword and walks the type-length-value records after it until one has the wanted type.
 * CheckCRC is a byte-wise CRC-32 that computes each table entry on demand instead of keeping a
 * table.
 */
using System;
using System.Text;

namespace GARDENIA.Comm.FirmwareUpgrade
{
    public class CrcImageHelper
    {
        public const string ChipKeyword = "BK3288";
        public const string EnvAddrKeyword = "BK328801";
        /// <summary>
        /// Width of the window, counted from the caller's startIndex, that is searched for the env
        /// keyword and walked for TLV records.
        /// </summary>
        private const int TLV_BUFFER_SIZE = 4096;
        const UInt16 TLV_TYPE_BASE_INFO = 0xBA10; // BaseInfo
        //-----------------------------------------------------------
        /// <summary>
        /// CRC32校验
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private static UInt32 crc_table(UInt32 index)
        {
            // 0xEDB88320 is the bit-reversed CRC-32 polynomial. Eight shift-and-conditional-XOR
            // rounds produce the value a precomputed 256-entry table would hold at this index, and
            // the work is repeated for every byte.
            uint t = 0xEDB88320u;
            uint n = index;
            for (int i = 0; i < 8; i++)
            {
                n = ((n & 0x01) != 0) ? (t ^ (n >> 1)) : (n >> 1);
            }
            return n;
        }
        //-----------------------------------------------------------
        /// <summary>
        /// 计算 CRC32
        /// </summary>
        /// <param name="crc"></param>
        /// <param name="buffer"></param>
        /// <param name="index"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static UInt32 CheckCRC(UInt32 crc, byte[] buffer, int index, int length)
        {
            // Reflected update: the low byte of the register XOR the data byte selects the entry,
            // and the register shifts right by 8. The caller supplies the start value and no final
            // inversion is applied, so with a start of 0xFFFFFFFF the result is the bitwise
            // complement of the usual CRC-32. Passing a result back in continues the CRC over a
            // following range.
            for (int i = index; i < index + length; i++)
            {
                crc = (crc_table((byte)(crc ^ buffer[i])) ^ (crc >> 8));
            }
            return crc;
        }
        //-----------------------------------------------------------
        public static int GetFDL(byte[] data)
        {
            // The chip keyword may sit at 256 or at 272. Either way the code byte is 9 positions
            // past its start (265 or 281). If neither position holds the keyword, the method
            // returns 0.
            int offset = 0;
            //3288 的是256开始， 3278 的是272开始
            if (Utils.CheckBinaryData(data, 0 + 256, ChipKeyword))
            {
                offset = data[265];
            }
            else if (Utils.CheckBinaryData(data, 0 + 272, ChipKeyword))
            {
                offset = data[281];
            }
            else
            {
                return 0;
            }
            //从Bin读取信息
            switch (offset)
            {
                // Codes 1, 2 and 4 map to 0x80000, 0x100000 and 0x400000, and any other code maps
                // to 0x200000. For example, a code byte of 0x02 yields 0x100000.
                case 0x01:
                    return 0x80000;
                case 0x02:
                    return 0x100000;
                case 0x04:
                    return 0x400000;
                default:
                    return 0x200000;
            }
        }
        //-----------------------------------------------------------
        public static int GetBK3288EnvAddr(byte[] data)
        {
            // The env keyword is looked for 0x5000 below the GetFDL value first, then 0x2000
            // below. With the default 0x200000 that means 0x1FB000, then 0x1FE000. The result -1
            // covers both a missing chip keyword and a missing env keyword.
            int tlvBaseIndex = GetFDL(data);
            if (tlvBaseIndex == 0)
            {
                return -1;
            }
            //以下兼容 BK3278
            if (Utils.CheckBinaryData(data, tlvBaseIndex - 0x5000, EnvAddrKeyword))
            {
                return tlvBaseIndex - 0x5000;
            }
            else if (Utils.CheckBinaryData(data, tlvBaseIndex - 0x2000, EnvAddrKeyword))
            {
                return tlvBaseIndex - 0x2000;
            }
            return -1;
        }
        //-----------------------------------------------------------
        // 基础信息
        public static TLV_Type TLV_FindBaseInfo(byte[] buffer, int startIndex)
        {
            return TLV_Find(TLV_TYPE_BASE_INFO, buffer, startIndex);
        }
        //-----------------------------------------------------------
        public static TLV_Type TLV_Find(UInt16 tlvType, byte[] buffer, int startIndex)
        {
            // Records start right after the env keyword. Each is a 2-byte type, a 2-byte length
            // and that many value bytes. The first record whose type matches is returned with its
            // own copy of the value.
            int offset = TLV_GetFirst(buffer, startIndex);
            if (offset < 0)
            {
                return null;
            }
            int index = offset;
            TLV_Type tlv = new TLV_Type();
            tlv.type = BitConverter.ToUInt16(buffer, index);
            tlv.length = BitConverter.ToUInt16(buffer, index + 2);
            tlv.value = new byte[tlv.length];
            Array.Copy(buffer, index + 4, tlv.value, 0, tlv.length);
            if (tlv.type == tlvType)
            {
                return tlv;
            }
            //遍历直到边界
            while (true)
            {
                TLV_Type tlvNext = new TLV_Type();
                // Steps past the previous header and value. The walk returns null once the next
                // header would start 4091 or more bytes past startIndex, so a type that never
                // appears ends the search at the window edge.
                int nextIndex = index + 4 + tlv.length;
                if (nextIndex - startIndex >= (TLV_BUFFER_SIZE - 5))
                {
                    return null;//出界了
                }
                tlvNext.type = BitConverter.ToUInt16(buffer, nextIndex);
                tlvNext.length = BitConverter.ToUInt16(buffer, nextIndex + 2);
                tlvNext.value = new byte[tlvNext.length];
                Array.Copy(buffer, nextIndex + 4, tlvNext.value, 0, tlvNext.length);
                if (tlvNext.type == tlvType)
                {
                    return tlvNext;
                }
                index = nextIndex;
                tlv = tlvNext;
            }
        }
        //-----------------------------------------------------------
        public static int TLV_GetFirst(byte[] buffer, int startIndex)
        {
            // Searches the 4096-byte window from startIndex. Returns the index just after the
            // keyword, or -1 if the keyword is absent or ends at or past the last byte of the
            // buffer.
            int index = FindFromBuffer(buffer, startIndex, TLV_BUFFER_SIZE, EnvAddrKeyword);
            if (index < 0 || index + Encoding.ASCII.GetBytes(EnvAddrKeyword).Length >= buffer.Length)
            {
                return -1;
            }
            return index + Encoding.ASCII.GetBytes(EnvAddrKeyword).Length;
        }
        //-----------------------------------------------------------
        public static int FindFromBuffer(byte[] buffer, int startIndex, int size, string target)
        {
            byte[] targetAscii = Encoding.ASCII.GetBytes(target);
            // Candidate starts run from startIndex up to, but not including, startIndex + size
            // minus the target length. The scan also stops once a match would reach the last byte
            // of the buffer, and the first match wins.
            for (int i = startIndex; i < size + startIndex - targetAscii.Length; i++)
            {
                if (i + targetAscii.Length >= buffer.Length)
                {
                    break;
                }
                if (Utils.CompareByteArray(buffer, i, targetAscii))
                {
                    return i;
                }
            }
            return -1;
        }
        //-----------------------------------------------------------
    }

    /// <summary>
    /// TLV 数据项
    /// </summary>
    public class TLV_Type
    {
        /// <summary>
        /// One decoded record. value holds length bytes copied out of the image, so later changes
        /// to the image do not reach it.
        /// </summary>
        public UInt16 type { get; set; }
        public UInt16 length { get; set; }
        public byte[] value { get; set; }
    }
}
