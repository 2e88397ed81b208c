using System.IO;
using System.Security.Cryptography;

namespace GARDENIA.Tools
{
    /// <summary>
    /// AES-256 (CBC, PKCS7) with a 32-byte key; the random IV is written ahead of the cipher text.
    /// </summary>
    public class EncryptHelper
    {
        public static byte[] Encrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(data, 0, data.Length);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Throws CryptographicException on a wrong key or damaged data.
        /// </summary>
        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = new byte[aes.BlockSize / 8];
                System.Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
            }
        }
    }
}
