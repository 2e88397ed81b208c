/*
 * Holds the settings for downloading a CRC BIN file to a DSP programmer: retry count, power-reset
 * duration, baud rate, the real and padded file sizes, an address, a CRC value and a remark
 * string. It also offers a field-by-field copy.
 */
using GARDENIA.Core;

namespace GARDENIA.Comm.FirmwareUpgrade
{
    public class DspProgrammerDownloadParams
    {
        //最大CRC BIN文件大小，单位字节，2048K字节
        public const uint MAX_CRC_BIN_FILE_SIZE = 2048 * 1024;

        public uint version { get; set; }
        public long timeStamp { get; set; }
        //重试次数
        public uint retries { set; get; }
        public uint dspPowerResetDuration { set; get; }
        //下载BIN文件的波特率
        public uint dspBaudRate { set; get; }
        //CRC BIN文件的实际大小
        public uint crcBinFileLength { set; get; }
        //CRCBin文件读出来后会做一个补全操作，该变量为实体CRC大小
        public uint crcBinSize { set; get; }
        public uint envAddr { set; get; }
        public uint binCrc { set; get; }
        public const int MaxRemarkLength = 64;
        public string remarks { set; get; }

        public DspProgrammerDownloadParams()
        {
            // remarks starts as an empty string rather than null.
            remarks = string.Empty;
        }

        public static int GetSize()
        {
            // Returns a constant 104 whatever the field values are, including the length of
            // remarks.
            return 104;
        }

        /// <summary>
        /// Copies all ten properties, and other must be non-null.
        /// </summary>
        public void CopyFrom(DspProgrammerDownloadParams other)
        {
            this.version = other.version;
            this.timeStamp = other.timeStamp;
            this.retries = other.retries;
            this.dspPowerResetDuration = other.dspPowerResetDuration;
            this.dspBaudRate = other.dspBaudRate;
            this.crcBinFileLength = other.crcBinFileLength;
            this.crcBinSize = other.crcBinSize;
            this.envAddr = other.envAddr;
            this.binCrc = other.binCrc;
            this.remarks = other.remarks;
        }
    }
}
