/*
 * Runs firmware-upgrade jobs over a HID or RS232 link on a background worker, and reports progress
 * text and completion through eventBus. StartWork passes a job to the worker, which calls one of
 * two methods. DspProgrammerDownload validates and pads the image, optionally writes it to MCU
 * flash in 4K blocks, then writes programming parameters derived from the image's BaseInfo record.
 * DspProgrammerParamsUpload reads those parameters and the MCU UID back. Each job opens one device
 * into fuDevice and closes it in finally. Every command goes out through SyncSend, and its reply
 * is parsed from _recvBuffer, the list InitPort hands to whichever device it creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARDENIA.Comm;
using System.ComponentModel;
using eLinker_Communication;


namespace GARDENIA.Comm.FirmwareUpgrade
{
    /// <summary>
    /// 固件升级服务
    /// </summary>
    public class FirmwareUpgradeService
    {
        public const int DefaultDSPBaudRate = 115200; // 默认DSP波特率是 115200
        public const int DefaultMCUBaudRate = 57600; // 默认MCU波特率是 57600
        /// <summary>
        /// Alias of DefaultDSPBaudRate, so changing that constant changes this one too.
        /// </summary>
        public const int DownloadDataMCUBaudRate = DefaultDSPBaudRate; // 下载数据时，MCU波特率
        //-----------------------------------------------------------------------
        public const int CommWaitTimeUnit = 1024; // 通讯等待时间单位
        //-----------------------------------------------------------------------
        ///<summary>
        /// 预下载阶段等待时间
        /// </summary>
        public const int PreDownloadWait = 16 * CommWaitTimeUnit;
        //-----------------------------------------------------------------------
        /// <summary>
        /// 下载 4K数据的等待时间
        /// </summary>
        public const int Download4KWait = 1 * CommWaitTimeUnit;
        //-----------------------------------------------------------------------
        public const int EndDownloadWait = 8 * CommWaitTimeUnit;
        //-----------------------------------------------------------------------
        ///<summary>
        /// 设置波特率 DSP需要 256微妙改波特率
        /// </summary>
        public const int SetBaudRateDelay = 256;
        //-----------------------------------------------------------------------
        public enum FlashOperateSize
        {
            /// <summary>
            /// Sizes in bytes: 65536, 32768, 4096 and 1024.
            /// </summary>
            Size64k = 0x10000,
            Size32k = 0x8000,
            Size4k = 0x1000,
            Size1k = 0x0400
        };
        //-----------------------------------------------------------------------
        private const uint Retries = 3;
        /// <summary>
        /// DSP index sent in the pre-download command.
        /// </summary>
        private const uint DspIndex = 0;
        //-----------------------------------------------------------------------
        private const uint DSPResetDuration = 256;
        //-----------------------------------------------------------------------
        ///<summary>
        /// 下载bin用较快的波特率
        /// </summary>
        private const uint DownloadBaudRate = 1000000;
        //-----------------------------------------------------------------------
        private const uint CrcFileLength = 2048U * 1024 - 4 * 1024; // 0x1FF000
        //-----------------------------------------------------------------------
        private const int Size4K = 4096;
        /// <summary>
        /// Fills the image tail up to the next 4096-byte boundary in CheckCrcFilePath.
        /// </summary>
        private const byte DefaultFillData = 0xff;
        //-----------------------------------------------------------------------
        private const int BIN_WRITE_START_ADDRESS = 4096;
        //-----------------------------------------------------------------------
        /// <summary>
        /// 后台线程
        /// </summary>
        private BackgroundWorker bgwComm;
        //-----------------------------------------------------------------------
        /// <summary>
        /// 当前操作设备
        /// </summary>
        protected FirmwareUpgradeDevice fuDevice = null;
        //-----------------------------------------------------------------------
        /// <summary>
        /// 接收缓存区
        /// </summary>
        private readonly List<byte> _recvBuffer = new List<byte>();
        //-----------------------------------------------------------------------
        /// <summary>
        /// 事件总线
        /// </summary>
        public readonly GARDENIA.Core.EventBus eventBus = new GARDENIA.Core.EventBus();
        //-----------------------------------------------------------------------
        public FirmwareUpgradeService()
        {
            // One worker is reused for every job, so only one job can run at a time (see
            // StartWork).
            bgwComm = new BackgroundWorker();
            bgwComm.DoWork += new DoWorkEventHandler(bgwComm_DoWork);
        }
        //-----------------------------------------------------------------------
        /// <summary>
        ///  DSP通讯线程
        /// </summary>
        private void bgwComm_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                bool completed = false;
                // A null or wrongly typed argument ends the job with no completion event. The
                // state casts below throw if the state does not match the process; the catch logs
                // that, again without a completion event.
                FirmwareUpgradeDSPProgrammerArgs jobArgs = e.Argument as FirmwareUpgradeDSPProgrammerArgs;
                if (jobArgs == null) return;
                switch (jobArgs.firmwareUpgradeProcess)
                {
                    case FirmwareUpgradeProcess.DSPProgrammerDownload:
                        {
                            completed = DspProgrammerDownload((DspProgrammerDownloadTask)(jobArgs.state));
                        }
                        break;
                    case FirmwareUpgradeProcess.DSPProgrammerParamsUpload:
                        {
                            completed = DspProgrammerParamsUpload((DspProgrammerParamsUploadTask)(jobArgs.state));
                        }
                        break;
                }

                // Raised on both success and failure. A process value matching neither case
                // reports completed = false.
                eventBus.NotifyObeserver(new GARDENIA.Core.FirmwareUpgradeCompletedArgs(jobArgs.firmwareUpgradeProcess, completed));
            }
            catch (Exception ex)
            {
                // Both job methods catch their own exceptions, so the exceptions that reach here
                // come from the casts above or from eventBus observers.
                Log.OutputLine("bgwComm_DoWork()...异常：", ex.Message);
            }
        }
        //-----------------------------------------------------------------------
        /// <summary>
        ///  DSP编程参数上传
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool DspProgrammerParamsUpload(DspProgrammerParamsUploadTask task)
        {
            // Closing first drops any device left over from an earlier job before the requested
            // port is opened. The finally block closes it again whatever the outcome.
            try
            {
                //------------------------------------------------------
                CloseCommDevice();
                //------------------------------------------------------
                if (!InitPort(task.commPort))
                {
                    return false;
                }
                //-----------------------------------------------------------------------
                //首先更新MCUProgrammingParams
                if (!DSP_ReadProgrammingParams(task.downloadParams))
                {
                    // A failed parameter read stops the job here, so the UID is read only after
                    // the parameters succeed.
                    return false;
                }
                //device uid
                if (!DSP_ReadDeviceId(task.deviceId))
                {
                    return false;
                }
                // Both reads filled objects owned by the task, so callers take the results from
                // the task rather than from this return value.
                GARDENIA.Tools.LogHelper.WriteInfo("发送数据完成");
                return true;
            }
            catch (Exception ex)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("DspProgrammerParamsUpload()...异常：{0}", ex.Message);
                return false;
            }
            finally
            {
                CloseCommDevice();
            }
        }
        //-----------------------------------------------------------------------
        /// <summary>
        ///  DSP编程下载
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool DspProgrammerDownload(DspProgrammerDownloadTask task)
        {
            // The image is checked and loaded into task.FileBuffer before any port is opened, so a
            // bad file never touches the device. Both later steps read that buffer, including the
            // params-only path, which still derives size, CRC and env address from the image.
            try
            {
                // 检测镜像文件
                if (!CheckCrcFilePath(task))
                {
                    OutputErrorInfoLine("CRC文件检测失败！");
                    return false;
                }
                //------------------------------------------------------
                CloseCommDevice();
                //------------------------------------------------------
                // 打开通讯端口
                if (!InitPort(task.commPort))
                {
                    return false;
                }
                //-----------------------------------------------------------------------
                //Step1 下载CRC.bin到MCU
                if (!task.isOnlyDownloadParams)
                {
                    // Skipped when only parameters are requested; the parameter write below runs
                    // in both cases.
                    if (!DSP_DownloadBinToMCUFlash(task))
                    {
                        return false;
                    }
                }
                //-----------------------------------------------------------------------
                //Step2 下载更新MCUProgrammingParams
                if (!DSP_WriteProgrammingParams(task))
                {
                    // A failure here happens after any image blocks were already written; nothing
                    // sent earlier is undone.
                    return false;
                }
                GARDENIA.Tools.LogHelper.WriteInfo("发送数据完成");
                return true;
            }
            catch (Exception ex)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("DspProgrammerDownload()...异常：{0}", ex.Message);
                return false;
            }
            finally
            {
                CloseCommDevice();
            }
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// 开始DSP编程通讯线程
        /// </summary>
        /// <param name="firmwareUpgradeArgs"></param>
        /// <returns></returns>
        public bool StartWork(FirmwareUpgradeDSPProgrammerArgs firmwareUpgradeArgs)
        {
            // Returns false instead of queueing when a job is already running. A started job's
            // result arrives later through the completion event.
            if (bgwComm.IsBusy) return false;
            bgwComm.RunWorkerAsync(firmwareUpgradeArgs);
            return true;
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// 检查整机控制镜像
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool CheckCrcFilePath(DspProgrammerDownloadTask task)
        {
            // Besides validating, this loads the padded image into task.FileBuffer, which every
            // later download step reads.
            if (!File.Exists(task.CrcImageFilePath))
            {
                GARDENIA.Tools.LogHelper.WriteInfo("文件 {0} 不存在！", Path.GetFileName(task.CrcImageFilePath));
                return false;
            }
            //-----------------------------------------------------------------------
            FileInfo fileInfo = new FileInfo(task.CrcImageFilePath);
            //读文件
            using (FileStream fstream = File.Open(task.CrcImageFilePath, FileMode.Open))
            {
                // 打开Bin文件，需要 Size % 4096 =0, 不足4k的填充 0xff
                int fileLength = (int)fstream.Length;
                // Rounds up to a multiple of 4096; for example, 10000 bytes becomes 12288. Lengths
                // already aligned, including 0, are left unchanged.
                if ((fileLength & (Size4K - 1)) != 0)
                {
                    fileLength = ((fileLength / Size4K) + 1) * Size4K;
                }
                if (fileLength < fstream.Length) fileLength = (int)fstream.Length;
                //输出文件
                task.FileBuffer = new byte[fileLength];
                // Whatever this single Read call leaves unfilled, including the rounding tail, is
                // set to 0xFF below.
                int readLength = fstream.Read(task.FileBuffer, 0, task.FileBuffer.Length);
                for (int i = readLength; i < fileLength; i++)
                {
                    task.FileBuffer[i] = DefaultFillData;
                }
            }
            //-----------------------------------------------------------------------
            if (task.FileBuffer == null || task.FileBuffer.Length < Size4K)
            {
                // Reached only for an empty file, because padding lifts any non-empty file to at
                // least 4096 bytes.
                GARDENIA.Tools.LogHelper.WriteInfo("CRC镜像文件 {0} 大小错误，不能小于4K！", fileInfo.Name);
                return false;
            }
            //-----------------------------------------------------------------------
            //查找 BK3288 芯片标识
            if (!Utils.CheckBinaryData(task.FileBuffer, 272, CrcImageHelper.ChipKeyword))
            {
                // Reached when the chip keyword is not at offset 272. GetFDL also accepts the
                // keyword at 256, but this check does not.
                GARDENIA.Tools.LogHelper.WriteInfo("CRC镜像文件 {0} 错误！", fileInfo.Name);
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("检测文件 {0} OK！", Path.GetFileName(fileInfo.Name));
            // Also sent to observers as progress text, unlike the log line above.
            OutputInfoLine("检测文件 {0} OK！", Path.GetFileName(fileInfo.Name));
            return true;
        }
        //-----------------------------------------------------------

        /// <summary>
        /// 下载CRC.bin
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool DSP_Download(DownloadTask task)
        {
            // The env address also serves as the start of the BaseInfo search. If GetBK3288EnvAddr
            // returns -1, that value is passed on as the start index.
            int tlv_BaseIndex = CrcImageHelper.GetBK3288EnvAddr(task.fileBuffer);
            TLV_Type baseTLV = CrcImageHelper.TLV_FindBaseInfo(task.fileBuffer, tlv_BaseIndex);
            if (baseTLV == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("查找 BaseInfo 失败");
                return false;
            }

            // szSrcBin, the first field of the BaseInfo value, sets how many bytes follow the
            // skipped first 4K.
            BinBaseInfo baseInfo = BinBaseInfo.ParseFromBuffer(baseTLV.value);

            // szSrcBin rounded up to whole 4K blocks. For example, 5000 gives 8192, so blocks go
            // to 0x1000 and 0x2000.
            int count = ((int)baseInfo.szSrcBin + Size4K - 1) / Size4K * Size4K;// 4K对齐
            int start = BIN_WRITE_START_ADDRESS; //跳过前面4K
            //下载循环
            for (int addr = start; addr < (start + count); addr += Size4K)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("Write Flash Sector...地址：{0}", Utils.Uint32ToHexString((uint)addr));
                if ((addr & (Size4K - 1)) == 0)
                {
                    {
                        if ((start + count - addr) >= Size4K)
                        {
                            GARDENIA.Tools.LogHelper.WriteInfo("Write Flash Sector...地址:{0}，长度4k...", Utils.Uint32ToHexString((uint)addr));
                            // Each call waits Download4KWait (1024) for its reply. A failure
                            // returns at once and no later blocks are sent.
                            if (!DSP_Download4K(DspIndex, (uint)addr, task.fileBuffer))
                            {
                                GARDENIA.Tools.LogHelper.WriteInfo("失败！");
                                return false;
                            }
                            GARDENIA.Tools.LogHelper.WriteInfo("OK");
                        }
                        else
                        {
                            GARDENIA.Tools.LogHelper.WriteInfo("无法处理尾部数据！");
                            return false;
                        }
                    }
                }
                else
                {
                    GARDENIA.Tools.LogHelper.WriteInfo("Bin文件Size没有4K对齐处理！");
                    return false;
                }
            }
            
            //-----------------------------------------------------------------------
            GARDENIA.Tools.LogHelper.WriteInfo("Write Flash Sector...（Env Config）地址:{0}，长度4k...", Utils.Uint32ToHexString((uint)tlv_BaseIndex));
            // Once the application blocks are done, the 4K block at the env address is sent, and
            // sector 0 follows last.
            if (!DSP_Download4K(DspIndex, (uint)tlv_BaseIndex, task.fileBuffer))
            {
                GARDENIA.Tools.LogHelper.WriteInfo("失败！");
                return false;
            }

            GARDENIA.Tools.LogHelper.WriteInfo("Write Flash Sector...（0-th Sector）地址:{0}，长度4k...", Utils.Uint32ToHexString(0));
            if (!DSP_Download4K(DspIndex, 0, task.fileBuffer))
            {
                GARDENIA.Tools.LogHelper.WriteInfo("失败！");
                return false;
            }
           
            return true;
        }

        //------------------------------------------------------------------


        /// <summary>
        /// 下载CRC.bin
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool DSP_DownloadBinToMCUFlash(DspProgrammerDownloadTask task)
        {
            // The BaseInfo record must be found before anything is sent. After that, the whole
            // padded image is written from address 0, not a szSrcBin-sized range.
            int tlv_BaseIndex = CrcImageHelper.GetBK3288EnvAddr(task.FileBuffer);
            TLV_Type baseTLV = CrcImageHelper.TLV_FindBaseInfo(task.FileBuffer, tlv_BaseIndex);
            if (baseTLV == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("查找 BaseInfo 失败");
                OutputErrorInfoLine("查找 BaseInfo 失败!");
                return false;
            }

            BinBaseInfo.ParseFromBuffer(baseTLV.value);

            //下载整个镜像
            int count = task.FileBuffer.Length;
            // FileBuffer is already a multiple of 4096 from CheckCrcFilePath, so this rounding
            // leaves the length unchanged. For example, a 12288-byte image goes out as blocks at
            // 0, 0x1000 and 0x2000.
            count = ((count + Size4K - 1) / Size4K * Size4K);
            int start = 0; //从头开始
            //下载循环
            for (int addr = start; addr < (start + count); addr += Size4K)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("Write Flash Sector...地址：{0}", Utils.Uint32ToHexString((uint)addr));
                if ((addr & (Size4K - 1)) == 0)
                {
                    {
                        if ((start + count - addr) >= Size4K)
                        {
                            GARDENIA.Tools.LogHelper.WriteInfo("Write Flash Sector...地址:{0}，长度4k...", Utils.Uint32ToHexString((uint)addr));
                            // Progress goes both to the log and to observers; the matching OK or
                            // error line completes the same output line.
                            OutputInfo("Write Flash Sector...地址:{0}，长度4k...", Utils.Uint32ToHexString((uint)addr));
                            // A failed block stops the loop, and no further blocks are sent.
                            if (!DSP_Download4KToMCU(DspIndex, (uint)addr, task.FileBuffer))
                            {
                                GARDENIA.Tools.LogHelper.WriteInfo("失败！");
                                OutputErrorInfoLine("失败！");
                                return false;
                            }
                            GARDENIA.Tools.LogHelper.WriteInfo("OK");
                            OutputInfoLine("OK");
                        }
                        else
                        {
                            GARDENIA.Tools.LogHelper.WriteInfo("无法处理尾部数据！");
                            OutputErrorInfoLine("无法处理尾部数据！");
                            return false;
                        }
                    }
                }
                else
                {
                    GARDENIA.Tools.LogHelper.WriteInfo("Bin文件Size没有4K对齐处理！");
                    OutputErrorInfoLine("Bin文件Size没有4K对齐处理！");
                    return false;
                }
            }
            OutputInfoLine("Download Bin 到 MCU Flash 成功.");

            return true;
        }


        /// <summary>
        /// 更新波特率 设置波特率需要放在首位
        /// </summary>
        /// <returns></returns>
        private bool UpdateBaudRate()
        {
            //没有这个就跳过
            if (fuDevice.GetType() != typeof(FUSerialPortDevice))
                return true;
            // The check above compares exact types, so a subclass of FUSerialPortDevice is skipped
            // as well, and a HID device returns true.
            FUSerialPortDevice device = (fuDevice as FUSerialPortDevice);
            // The command is sent with a zero wait at the current rate. The port is then reopened
            // at 115200, and the reply is awaited on the new rate.
            device.SyncSend(FirmwareUpgradeProtocol.GetUpdateBaudRateCmd(DefaultDSPBaudRate, DSPResetDuration), 0);
            device.Close();
            device.BaudRate = DefaultDSPBaudRate;
            // If reopening fails, the port stays closed while fuDevice still refers to it.
            if (!device.Open())
            {
                GARDENIA.Tools.LogHelper.WriteInfo("更新波特率，打开端口：{0} 波特率：{1} 失败！", device.portName, device.BaudRate);
                return false;
            }
            // Waits 5 units (5120), then parses whatever the device has put into _recvBuffer.
            device.WaitResponse(CommWaitTimeUnit * 5);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                return false;
            }
            // The reply must echo the requested rate and reset duration as two UInt32 values in an
            // 8-byte payload.
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.SetBaudRate || response.payloadData.Length != 8)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("设置波特率响应数据有误！");
                return false;
            }
            UInt32 baud = BitConverter.ToUInt32(response.payloadData, 0);
            UInt32 delay = BitConverter.ToUInt32(response.payloadData, 4);
            if (baud != DefaultDSPBaudRate || delay != DSPResetDuration)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("设置波特率响应数据有误！");
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("设置波特率 {0} 成功！", DefaultDSPBaudRate);
            return true;
        }
        //-----------------------------------------------------------------------
        ///<summary>
        /// DSP 预下载处理
        /// </summary>
        /// <returns></returns>
        private bool DSP_PreDownload()
        {
            // Sends retry count 3, DSP index 0, reset duration 256, the 1000000 download rate and
            // image length 0x1FF000 (2048 KB minus 4 KB), then waits 16 units (16384).
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetDSPPreDownloadCmd(Retries, DspIndex, DSPResetDuration, DownloadBaudRate, CrcFileLength), PreDownloadWait);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                return false;
            }
            // Expects a single UInt32 status; any code that maps to a nonzero status counts as
            // failure.
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.DSPPreDownload || response.payloadData.Length != 4)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                return false;
            }
            UInt32 code = BitConverter.ToUInt32(response.payloadData, 0x00);
            FirmwareUpgradeProtocol.PreDownloadStatusCode status = FirmwareUpgradeProtocol.GetPreDownloadStatusCode(code);
            if ((uint)status != 0)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("预下载错误代码：{0}！", Utils.Uint32ToHexString(code));
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("预下载成功.");
            return true;
        }
        //-----------------------------------------------------------------------
        ///<summary>
        /// DSP 结束下载
        /// </summary>
        /// <returns></returns>
        private bool DSP_EndDownload(DownloadTask task)
        {
            // Locates BaseInfo the same way as DSP_Download and rounds szSrcBin up to 4K the same
            // way.
            int tlv_BaseIndex = CrcImageHelper.GetBK3288EnvAddr(task.fileBuffer);
            TLV_Type baseTLV = CrcImageHelper.TLV_FindBaseInfo(task.fileBuffer, tlv_BaseIndex);
            if (baseTLV == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("查找 BaseInfo 失败");
                return false;
            }

            BinBaseInfo baseInfo = BinBaseInfo.ParseFromBuffer(baseTLV.value);

            int count = ((int)baseInfo.szSrcBin + Size4K - 1) / Size4K * Size4K;// 4K对齐
            // Calc CRC
            GARDENIA.Tools.LogHelper.WriteInfo("Check CRC...地址:{0}, 长度:{1}...", Utils.Uint32ToHexString(0), Utils.Uint32ToHexString((uint)count));
            // The CRC covers bytes 0 to count-1, starting from 0xFFFFFFFF with no final inversion
            // (see CheckCRC). It is sent along with count, and the reply gets 80 units (81920) to
            // arrive.
            UInt32 crc = UInt32.MaxValue;
            crc = CrcImageHelper.CheckCRC(crc, task.fileBuffer, 0, count);

            //-----------------------------------------------------------------------
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetDSPEndDownloadCmd((UInt32)count, crc), 80 * CommWaitTimeUnit);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                return false;
            }
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.DSPEndDownload || response.payloadData.Length != 4)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                return false;
            }
            UInt32 code = BitConverter.ToUInt32(response.payloadData, 0x00);
            // The end reply's status is decoded with the pre-download code mapping.
            FirmwareUpgradeProtocol.PreDownloadStatusCode status = FirmwareUpgradeProtocol.GetPreDownloadStatusCode(code);
            if ((uint)status != 0)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("结束下载错误代码：{0}！", Utils.Uint32ToHexString(code));
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("结束下载成功.");
            return true;
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// 下载4k
        /// </summary>
        /// <param name="dspIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private bool DSP_Download4K(uint dspIndex, uint address, byte[] buffer)
        {
            // The command carries the buffer and the target address. The reply's 8-byte payload
            // holds the echoed address followed by a status code, and both must match for success.
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetDSPDownload4kCmd(0, address, buffer), Download4KWait);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                return false;
            }
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.DSPDownload || response.payloadData.Length != 8)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                return false;
            }
            UInt32 flashAddres = BitConverter.ToUInt32(response.payloadData, 0x00);
            if (flashAddres != address)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("下载数据响应有误！");
                return false;
            }
            UInt32 code = BitConverter.ToUInt32(response.payloadData, 0x04);
            // Status is mapped through GetDownloadStatusCode, and only a result of 0 counts as
            // success.
            FirmwareUpgradeProtocol.DownloadStatusCode status = FirmwareUpgradeProtocol.GetDownloadStatusCode(code);
            if ((uint)status != 0)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("下载错误代码：{0}！", Utils.Uint32ToHexString(code));
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("下载数据成功，地址：{0}，长度：4K！", Utils.Uint32ToHexString(address));
            return true;
        }


        //-----------------------------------------------------------------------
        /// <summary>
        /// 下载4k
        /// </summary>
        /// <param name="dspIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private bool DSP_Download4KToMCU(uint dspIndex, uint address, byte[] buffer)
        {
            // Same exchange as DSP_Download4K, but with the MCU external-flash command, reply type
            // and status mapping.
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetDSPDownload4kToMCUCmd(0, address, buffer), Download4KWait);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                return false;
            }
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.MCUExternalFlashDownload || response.payloadData.Length != 8)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                return false;
            }
            UInt32 flashAddres = BitConverter.ToUInt32(response.payloadData, 0x00);
            if (flashAddres != address)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("下载数据响应有误！");
                return false;
            }
            UInt32 code = BitConverter.ToUInt32(response.payloadData, 0x04);
            FirmwareUpgradeProtocol.MCUFlashDownloadStatusCode status = FirmwareUpgradeProtocol.GetMCUFlashDownloadStatusCode(code);
            if ((uint)status != 0)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("下载错误代码：{0}！", Utils.Uint32ToHexString(code));
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("下载数据成功，地址：{0}，长度：4K！", Utils.Uint32ToHexString(address));
            return true;
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// 写入参数到 DSP
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool DSP_WriteProgrammingParams(DspProgrammerDownloadTask task)
        {
            OutputInfo("写入DSP编程下载参数...");
            // The parameter block is filled on the task before sending, so it keeps these values
            // even if the write fails: padded file length, env address, 4K-aligned szSrcBin and
            // its CRC.
            task.dspProgrammerDownloadParams.crcBinFileLength = (UInt32)task.FileBuffer.Length;

            //-----------------------------------------------------------------------
            //检查编程参数
            int tlv_BaseIndex = CrcImageHelper.GetBK3288EnvAddr(task.FileBuffer);
            TLV_Type baseTLV = CrcImageHelper.TLV_FindBaseInfo(task.FileBuffer, tlv_BaseIndex);
            if (baseTLV == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("查找 BaseInfo 失败");
                OutputErrorInfoLine("查找 BaseInfo 失败!");
                return false;
            }

            // Set only after the BaseInfo lookup succeeds, from the same address that search
            // started at.
            task.dspProgrammerDownloadParams.envAddr = (UInt32)tlv_BaseIndex;

            BinBaseInfo baseInfo = BinBaseInfo.ParseFromBuffer(baseTLV.value);

            // Unsigned rounding; for example, szSrcBin 0x12345 gives 0x13000.
            task.dspProgrammerDownloadParams.crcBinSize = ((baseInfo.szSrcBin + Size4K - 1) / Size4K * Size4K);// 4K对齐
            UInt32 crc = UInt32.MaxValue;
            // The CRC covers exactly crcBinSize bytes from offset 0. An image shorter than that
            // throws in CheckCRC, and the caller's catch turns that into failure.
            task.dspProgrammerDownloadParams.binCrc = CrcImageHelper.CheckCRC(crc, task.FileBuffer, 0, (int)task.dspProgrammerDownloadParams.crcBinSize);
            //-----------------------------------------------------------------------
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetWriteMCUProgrammingParamsCmd(task.dspProgrammerDownloadParams), Download4KWait);

            // The reply wait is Download4KWait (1024), the same as for one 4K block.
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                OutputErrorInfoLine("解析响应数据失败!");
                return false;
            }
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.WriteMCUProgrammingParams || response.payloadData.Length != 4)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                OutputErrorInfoLine("响应数据有误!");
                return false;
            }
            // Unlike the download replies, this status is compared to 0 directly, without a
            // mapping.
            UInt32 code = BitConverter.ToUInt32(response.payloadData, 0x00);
            if (code != 0)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("设置编程参数错误代码：{0}！", Utils.Uint32ToHexString(code));
                OutputErrorInfoLine("错误代码：{0}！", Utils.Uint32ToHexString(code));
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("写入DSP编程下载参数成功");
            OutputInfoLine("OK.");
            return true;
        }
        //-----------------------------------------------------------------------
        private bool DSP_ReadProgrammingParams(DspProgrammerDownloadParams downloadParams)
        {
            OutputInfo("读取DSP编程下载参数...");
            // The payload length is not checked here; ParseDownloadParamsFromBuffer validates it,
            // and its failure returns false without logging here.
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetReadMCUProgrammingParamsCmd(), Download4KWait);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                OutputErrorInfoLine("解析响应数据失败!");
                return false;
            }
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.ReadMCUProgrammingParams)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                OutputErrorInfoLine("响应数据有误!");
                return false;
            }
            if (!FirmwareUpgradeProtocol.ParseDownloadParamsFromBuffer(response.payloadData, downloadParams))
            {
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("读取DSP编程下载参数成功");
            OutputInfoLine("OK.");
            return true;
        }
        //-----------------------------------------------------------------------
        private bool DSP_ReadDeviceId(DeviceID deviceId)
        {
            OutputInfo("读取MCU UID...");
            // Waits Download4KWait (1024) for the UID reply.
            fuDevice.SyncSend(FirmwareUpgradeProtocol.GetReadMCUUIDCmd(), Download4KWait);
            FirmwareUpgradeProtocol.FUResponse response = FirmwareUpgradeProtocol.ParseResponse(_recvBuffer);
            if (response == null)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("解析响应数据失败");
                OutputErrorInfoLine("解析响应数据失败!");
                return false;
            }
            if (response.cmd != FirmwareUpgradeProtocol.FUCommmand.ReadMCUUID)
            {
                GARDENIA.Tools.LogHelper.WriteInfo("响应数据有误！");
                OutputErrorInfoLine("响应数据有误!");
                return false;
            }
            // Fills deviceId.uid in place. The success line prints the whole deviceId via
            // ToString.
            if (!FirmwareUpgradeProtocol.ParseMCUUIDFromBuffer(response.payloadData, deviceId.uid))
            {
                return false;
            }
            GARDENIA.Tools.LogHelper.WriteInfo("读取读取 MCU UID 成功");
            OutputInfoLine("OK. MCU UID = {0}", deviceId.ToString());
            return true;
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// 关闭当前通讯设备
        /// </summary>
        private void CloseCommDevice()
        {
            // Clearing fuDevice makes a second call do nothing. Every job calls this before
            // opening a port and again in finally.
            if (fuDevice != null)
            {
                OutputInfoLine("关闭通讯端口.");
                fuDevice.Close();
                fuDevice = null;
            }
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// 打开指定的通讯端口
        /// </summary>
        /// <param name="commPort"></param>
        /// <returns></returns>
        private bool InitPort(CommPort commPort)
        {
            // Both device kinds get the same completion check and the shared _recvBuffer, so the
            // reply parsers read whatever the active device received. fuDevice is set only after
            // Open succeeds, so it stays null if opening fails.
            if (commPort.type == eLinker_Communication.CommPortType.HIDD)
            {
                //打开HID设备
                HIDCommPort commHiddPort = commPort as HIDCommPort;
                FUHIDDevice dev = new FUHIDDevice(
                        new FirmwareUpgradeDevice.CheckResponseIsCompletedDelegate(FirmwareUpgradeProtocol.CheckResponseIsCompleted),
                        _recvBuffer
                    );
                dev.devicePath = commHiddPort.devicePath;
                if (!dev.Open())
                {
                    GARDENIA.Tools.LogHelper.WriteInfo("打开端口 {0} 失败！", commHiddPort.displayName);
                    OutputErrorInfoLine("打开端口 {0} 失败！", commHiddPort.displayName);
                    return false;
                }
                fuDevice = dev;
            }
            else if (commPort.type == eLinker_Communication.CommPortType.RS232)
            {
                RS232CommPort commSerialPort = (commPort as RS232CommPort);
                FUSerialPortDevice dev = new FUSerialPortDevice(
                        new FirmwareUpgradeDevice.CheckResponseIsCompletedDelegate(FirmwareUpgradeProtocol.CheckResponseIsCompleted),
                        _recvBuffer
                    );
                // Only the port name is set here; the baud rate is whatever FUSerialPortDevice
                // starts with.
                dev.portName = commSerialPort.portName;
                if (!dev.Open())
                {
                    GARDENIA.Tools.LogHelper.WriteInfo("打开端口 {0} 失败！", commSerialPort.displayName);
                    OutputErrorInfoLine("打开端口 {0} 失败！", commSerialPort.displayName);
                    return false;
                }
                fuDevice = dev;
            }
            else
            {
                // Other port types are rejected without opening anything, and no output event is
                // raised.
                GARDENIA.Tools.LogHelper.WriteInfo("不支持的设备端口：{0}！", commPort.type);
                return false;
            }
            OutputInfoLine("打开端口 {0} 成功.", commPort.displayName);
            return true;
        }
        //-----------------------------------------------------------------------
        #region 消息输出

        protected void OutputInfo(String format, params object[] arg)
        {
            // All four output helpers format with String.Format and publish on eventBus. The Line
            // variants append Environment.NewLine, and the Error variants set the error flag to
            // true.
            String message = String.Format(format, arg);
            eventBus.NotifyObeserver(new GARDENIA.Core.FirmwareUpgradeOutputArgs(message, false));
        }

        /// <summary>
        /// Used for messages that end a line, such as the OK after a block write.
        /// </summary>
        protected void OutputInfoLine(String format, params object[] arg)
        {
            String message = String.Format(format, arg) + Environment.NewLine;
            eventBus.NotifyObeserver(new GARDENIA.Core.FirmwareUpgradeOutputArgs(message, false));
        }

        protected void OutputErrorInfo(String format, params object[] arg)
        {
            String message = String.Format(format, arg);
            eventBus.NotifyObeserver(new GARDENIA.Core.FirmwareUpgradeOutputArgs(message, true));
        }

        /// <summary>
        /// Used for failures that observers should show as errors.
        /// </summary>
        protected void OutputErrorInfoLine(String format, params object[] arg)
        {
            String message = String.Format(format, arg) + Environment.NewLine;
            eventBus.NotifyObeserver(new GARDENIA.Core.FirmwareUpgradeOutputArgs(message, true));
        }
        #endregion
    }
}
