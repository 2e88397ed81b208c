/*
 * Derives a code below 1,000,000 from the first four machine-ID bytes, read as a host-order
 * unsigned integer and reduced modulo that limit. With fewer than four bytes it falls back to a
 * random value that differs between calls. CheckCode tests only that range.
 */
using GARDENIA.RemoteControl.Message;
using GARDENIA.RemoteControl.Protocol;
using GARDENIA.Tools;
using System;

namespace GARDENIA.RemoteControl.Utility
{
    class SignatureCodeHelper
    {
        const int maxID = 1000000;

        public static uint GetCode()
        {
            byte[] id = MachineIDHelper.Value;
            if (id.Length >= 4)
                return BitConverter.ToUInt32(id, 0) % maxID;

            Random rand = new Random();
            return (uint)rand.Next(maxID);
        }

        public static bool CheckCode(uint id)
        {
            return id < maxID;
        }
    }
}
