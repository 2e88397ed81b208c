/*
 * Draws four-digit codes from a cryptographic random source, checks their range and formats them
 * with leading zeros.
 */
using GARDENIA.Tools;
using System;
using System.Security.Cryptography;
using System.Text;

namespace GARDENIA.RemoteControl.Utility
{
    class VerificationCodeHelper
    {
        const int maxValue = 10000;

        public static uint GeneratorCode()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                // limit is the largest multiple of 10000 not above uint.MaxValue, which is
                // 4294960000. Draws at or above it are repeated so that each remainder from 0 to
                // 9999 is equally likely.
                uint limit = uint.MaxValue - uint.MaxValue % (uint)maxValue;
                uint value;
                do
                {
                    rng.GetBytes(bytes);
                    value = BitConverter.ToUInt32(bytes, 0);
                } while (value >= limit);
                return value % (uint)maxValue;
            }
        }

        public static bool CheckCode(uint code)
        {
            return code < maxValue;
        }

        public static string Code2String(uint code)
        {
            // For example, 42 becomes "0042".
            return code.ToString("D4");
        }
    }
}
