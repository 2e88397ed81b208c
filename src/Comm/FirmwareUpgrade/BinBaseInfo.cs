/*
 * Decodes a BaseInfo TLV value into five fields, one per 4-byte slot, read in the machine's byte
 * order.
 */
using System;

namespace GARDENIA.Comm.FirmwareUpgrade
{
    /// <summary>
    /// BaseInfo
    /// </summary>
    public class BinBaseInfo
    {
        public UInt32 szSrcBin { get; set; }
        public UInt32 szWav { get; set; }
        public UInt16 szCfg { get; set; }
        public UInt32 crcSrcBin { get; set; }
        public UInt16 pid { get; set; }
        //-----------------------------------------------------------
        public static BinBaseInfo ParseFromBuffer(byte[] data)
        {
            int startIndex = 0;
            BinBaseInfo baseInfo = new BinBaseInfo();
            // The offset is 4 times the running counter, so the fields sit at 0, 4, 8, 12 and 16.
            // The two UInt16 fields use only the low two bytes of their slot, and reading pid
            // needs at least 18 bytes.
            baseInfo.szSrcBin = BitConverter.ToUInt32(data, 4 * startIndex++);
            baseInfo.szWav = BitConverter.ToUInt32(data, 4 * startIndex++);
            baseInfo.szCfg = BitConverter.ToUInt16(data, 4 * startIndex++);
            baseInfo.crcSrcBin = BitConverter.ToUInt32(data, 4 * startIndex++);
            baseInfo.pid = BitConverter.ToUInt16(data, 4 * startIndex++);
            return baseInfo;
        }
        //-----------------------------------------------------------
    }
}
