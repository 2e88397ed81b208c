/*
 * Static helpers for clamping numbers to a range, formatting bytes and integers as upper-case hex
 * text, and parsing hex text back to bytes. They also strip a prefix or suffix after removing
 * spaces and lowercasing. TestEQUtils logs the text form of every EQ and filter frequency index
 * through DataUtils. None of the helpers keeps state beyond the "0x" prefix constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;

namespace GARDENIA.Core
{
    internal class TestEQUtils
    {
        public static void TestEQFreq2String()
        {
            for (int i = 0; i < DataUtils.eqFreqList.Length; i++)
            {
                GARDENIA.Tools.LogHelper.WriteDebug(DataUtils.EQFreq2String(i));
            }
        }

        public static void TestFilterIndex2String()
        {
            for (int i = 0; i < DataUtils.filterFreqList.Length; i++)
            {
                GARDENIA.Tools.LogHelper.WriteDebug(DataUtils.FilterIndex2String(i));
            }
        }
    }

    public class Utils
    {
        private const string HexStringPrefix = "0x";

        /// <summary>
        /// Max is applied last, so max wins when min exceeds max. Example: (15, 0, 10) gives 10 and
        /// (-3, 0, 10) gives 0.
        /// </summary>
        public static short ConstrainValue(short value, short min, short max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static short ConstrainMax(short value, short max)
        {
            // Clamps to 0..max; a negative max returns max.
            return Math.Min(Math.Max(value, (short)0), max);
        }

        public static int ConstrainValue(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static int ConstrainMax(int value, int max)
        {
            return Math.Min(Math.Max(value, 0), max);
        }

        public static float ConstrainValue(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static double ConstrainValue(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static string PhaseToStr(bool phase)
        {
            return phase ? "+" : "-";
        }

        /// <summary>
        /// 将字节数组转为十六进制的字符串
        /// </summary>
        public static string ByteToHexStr(byte[] bytes)
        {
            StringBuilder returnStr = new StringBuilder();
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Format "X" gives upper-case digits without padding, so PadLeft makes 0x0A
                    // read "0A" and not "A"; a null array gives an empty string.
                    returnStr.Append(bytes[i].ToString("X").PadLeft(2, '0'));
                }
            }
            return returnStr.ToString();
        }

        /// <summary>
        /// 将十六进制字符串转换成字节数组
        /// </summary>
        /// <param name="hexSring">十六进制字符串组成的字符串</param>
        public static byte[] HexStringToByteArray(string hexSring)
        {
            // Spaces are removed before digits are paired. Trim runs outside the try, so a null
            // string throws rather than returning null.
            hexSring = hexSring.Trim().Replace(" ", "");
            // Integer division drops a trailing odd digit, so "ABC" yields one byte, 0xAB.
            byte[] byteArray = new byte[hexSring.Length / 2];
            try
            {
                for (int i = 0; i < byteArray.Length; i++)
                {
                    byteArray[i] = Convert.ToByte(hexSring.Substring(i * 2, 2), 16);
                }
            }
            catch (Exception)
            {
                // Any pair that is not valid hex makes the whole result null, not a partial array.
                return null;
            }
            return byteArray;
        }

        public static string ByteArrayToHexStr(byte[] bytes, string span = " ")
        {
            StringBuilder returnStr = new StringBuilder();
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr.Append(bytes[i].ToString("X").PadLeft(2, '0'));
                    // The separator follows every byte, including the last: {0x01, 0xAB} gives "01
                    // AB ".
                    returnStr.Append(span);
                }
            }
            return returnStr.ToString();
        }

        public static string ShortToHexStr(short number, string span = " ")
        {
            // Negative values print as 16-bit two's complement: -1 gives "0xFFFF" and 255 gives
            // "0x00FF".
            return HexStringPrefix + number.ToString("X").PadLeft(4, '0');
        }

        public static string Uint32ToHexStr(uint number, string span = " ")
        {
            return HexStringPrefix + number.ToString("X").PadLeft(8, '0');
        }

        public static string RemoveStringPrefix(string text, string prefix)
        {
            // Both strings lose spaces and are lowercased before comparing, so the result is
            // lowercase even with no match: ("0X 1A", "0x") gives "1a".
            text = text.Replace(" ", "");
            text = text.ToLower();
            prefix = prefix.Replace(" ", "");
            prefix = prefix.ToLower();
            if (prefix.Length > 0 && text.StartsWith(prefix))
            {
                int index = text.IndexOf(prefix);
                if (index == 0)
                {
                    text = text.Remove(index, prefix.Length);
                    return text;
                }
            }
            return text;
        }

        public static string RemoveStringSuffix(string text, string suffix)
        {
            text = text.Replace(" ", "");
            text = text.ToLower();
            suffix = suffix.Replace(" ", "");
            suffix = suffix.ToLower();
            if (text.EndsWith(suffix))
            {
                // Cuts at the first occurrence of the suffix, and only when it starts after index
                // 0: ("10 ms", "ms") gives "10", while "ms" alone or an empty suffix returns the
                // text as is.
                int index = text.IndexOf(suffix);
                if (index > 0)
                {
                    text = text.Remove(index);
                    return text;
                }
            }
            return text;
        }
    }
}
