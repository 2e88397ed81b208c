/*
 * Static helpers for formatting bytes and integers as hexadecimal text and for comparing byte
 * sequences at a given offset or at the end of a list. The methods are independent of each other
 * except for the string overload of CheckBinaryData, which delegates to the byte overload.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARDENIA.Comm.FirmwareUpgrade
{
#pragma warning disable
    public class Utils
    {
        public static String ByteToHexString(byte data)
        {
            // "X" drops leading zeros and PadLeft restores the width, so 10 gives "0x0A".
            return "0x" + data.ToString("X").PadLeft(2, '0');
        }

        public static String Uint16ToHexString(UInt16 data)
        {
            return "0x" + data.ToString("X").PadLeft(4, '0');
        }

        public static String Uint32ToHexString(UInt32 data)
        {
            return "0x" + data.ToString("X").PadLeft(8, '0');
        }
        
        /// <summary>
        /// The separator is appended after every byte, including the last, so {0x01, 0xAB} gives
        /// "01 AB ". A null or empty array gives "".
        /// </summary>
        public static String ByteArrayToHexStr(Byte[] bytes, String span = " ") 
        {
            StringBuilder builder = new StringBuilder();

            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("X").PadLeft(2, '0'));
                    builder.Append(span);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 检查二进制数据是否是指定协议或字段开头
        /// </summary>
        /// <param name="checkedData">待检查的二进制数据</param>
        /// <param name="offset">待检查的起始偏移地址</param>
        /// <param name="data">用来检查的二进制数据</param>
        /// <returns></returns>
        public static Boolean CheckBinaryData(byte[] checkedData, int offset, byte[] data)
        {
            // There is no bounds check: checkedData must hold offset + data.Length bytes or
            // indexing throws. An empty data array returns true.
            for (int i = 0; i < data.Length; i++)
            {
                if (checkedData[i + offset] != data[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static Boolean CheckBinaryData(byte[] checkedData, int offset, String text)
        {
            // Text is encoded as ASCII, so non-ASCII characters are compared as '?'.
            byte[] strByte = System.Text.Encoding.ASCII.GetBytes(text);
            return CheckBinaryData(checkedData, offset, strByte);
        }

        /// <summary>
        /// 检查字节列表的最后是否是指定的字节数组
        /// </summary>
        /// <param name="list">字节列表</param>
        /// <param name="byteArray">用来检查的字节数组</param>
        /// <returns></returns>
        public static Boolean CheckByteListLastData(List<byte> list, byte[] byteArray)
        {
            byte[] listData = list.ToArray();
            // Aligns byteArray with the end of the list. For example, list [1,2,3,4] and [3,4]
            // gives true. A byteArray longer than the list gives false.
            if (byteArray.Length <= listData.Length)
            {
                for (int i = 0; i < byteArray.Length; i++)
                {
                    if (byteArray[i] != listData[listData.Length - byteArray.Length + i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查字节列表的最后是否是指定的字节数组
        /// </summary>
        /// <param name="list">字节列表</param>
        /// <param name="byteArray">用来检查的字节数组</param>
        /// <param name="length">检查字节数组的长度</param>
        /// <returns></returns>
        public static Boolean CheckByteListLastData(List<byte> list, byte[] byteArray, int length)
        {
            byte[] listData = list.ToArray();
            // Only the first length bytes of byteArray are compared, but they stay aligned with
            // the list's tail as if the whole array were there. For list […,A,B,C], array [A,B,C]
            // and length 2, A and B are checked against the third and second bytes from the end.
            // byteArray must be strictly longer than length.
            if (byteArray.Length <= listData.Length && byteArray.Length > length)
            {
                for (int i = 0; i < byteArray.Length && i < length; i++)
                {
                    if (byteArray[i] != listData[listData.Length - byteArray.Length + i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public static Boolean CompareByteArray(byte[] data1, byte[] data2)
        {
            if (data1.Length != data2.Length)
                return false;                
            for (int i = 0; i < data1.Length; i++)
            {
                if (data1[i] != data2[i]) 
                    return false;
            }
            return true;
        }

        public static Boolean CompareByteArray(byte[] data1, int index, byte[] data2)
        {
            // True when data2 appears in data1 starting at index. A match that would run past
            // data1's end returns false.
            if (data1.Length < index + data2.Length)
                return false;
            for (int i = 0; i < data2.Length; i++)
            {
                if (data1[index + i] != data2[i])
                    return false;
            }
            return true;
        }
    }
}
