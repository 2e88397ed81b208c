/*
 * Holds the inputs for one image download: image path, port name, baud rate and the image bytes.
 */
using System;

namespace GARDENIA.Comm.FirmwareUpgrade
{
    //-----------------------------------------------------------
    /// <summary>
    /// 下载Task
    /// </summary>
    public class DownloadTask
    {
        public string CrcImageFilePath { get; set; } //下载CRC文件路径
        public string CommPortName { get; set; }     //端口
        public UInt32 CommBaudRate { get; set; }     //波特率
        public byte[] fileBuffer { get; set; }       //数据体
        public DownloadTask()
        {
            // Stays 115200 unless a caller sets another rate.
            CommBaudRate = 115200;
        }
    }
}
