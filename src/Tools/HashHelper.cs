/*
 * Computes MD5, SHA-1 and SHA-256 digests of byte arrays. A string helper hashes the string's
 * bytes in the system default encoding with MD5 and returns them as hex through a shared
 * converter.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace GARDENIA.Tools
{
    public class HashHelper
    {
        /// <summary>
        /// 计算字符串的Hash值
        /// </summary>
        /// <returns>Hash值</returns>
        public static String GetStringMD5(string str)
        {
            // Encoding.Default follows the machine's code page, so the same string can hash
            // differently on another system.
            byte[] mByte = Encoding.Default.GetBytes(str);
            byte[] resultbyte = MD5(mByte);
            return GARDENIA.Core.Utils.ByteToHexStr(resultbyte);
        }

        /// <summary>
        /// 计算Byte[]的Hash值, MD5摘要为32位
        /// </summary>
        /// <param name="data">待Hash的数据</param>
        public static byte[] MD5(Byte[] data)
        {
            // The digest is 16 bytes; the 32 in the summary is its hex length.
            MD5 md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(data);
        }

        /// <summary>
        /// 计算Byte[]的Hash值,SHA摘要为40位
        /// </summary>
        /// <param name="data">待Hash的数据</param>
        public static byte[] SHA1(Byte[] data)
        {
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            return sha1.ComputeHash(data);
        }

        /// <summary>
        /// 计算Byte[]的Hash值,SHA摘要为64位
        /// </summary>
        /// <param name="data">待Hash的数据</param>
        public static byte[] SHA256(Byte[] data)
        {
            SHA256 sha256 = new SHA256Managed();
            return sha256.ComputeHash(data);
        }
    }
}
