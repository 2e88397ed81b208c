/*
 * Builds command frames for a firmware-upgrade link and decodes the response frames that come
 * back. Every command starts from GetCmd, which allocates the whole frame and writes the FD CC
 * header, the length field and the command byte. The Get...Cmd methods then chain the Fill
 * helpers, each of which writes one field and returns the next free index. On the receive side,
 * CheckResponseIsCompleted gates ParseResponse on a growing byte list, and the payload can then be
 * decoded field by field or mapped to a status enum. All members are static and no state is
 * shared.
 */
using System;
using System.Collections.Generic;

namespace GARDENIA.Comm.FirmwareUpgrade
{
    public class FirmwareUpgradeProtocol
    {
        #region -- Constants --

        /// <summary>
        /// Outgoing frames start with CmdHeader1/CmdHeader2; incoming frames are only accepted when
        /// they start with ResponseHeader1/ResponseHeader2.
        /// </summary>
        public const byte CmdHeader1 = 0xFD;
        public const byte CmdHeader2 = 0xCC;
        public const byte ResponseHeader1 = 0xFB;
        public const byte ResponseHeader2 = 0xEE;
        /// <summary>
        /// Number of image bytes copied into each download frame.
        /// </summary>
        private const int Size4K = 4096;
        /// <summary>
        /// Byte offsets inside a frame. The length field is two bytes long (indices 2 and 3), and
        /// its value counts the command byte plus the payload, so a whole frame is CmdIndex +
        /// length bytes.
        /// </summary>
        protected enum CmdFrame
        {
            Header1Index = 0,
            Header2Index = 1,
            LengthIndex = 2,
            CmdIndex = 4,
            PayloadIndex = 5
        }

        /// <summary>
        /// Command codes written at CmdIndex of a request and read back from CmdIndex of a
        /// response.
        /// </summary>
        public enum FUCommmand : byte
        {
            ReadState               = 0x00,
            ReadRegister            = 0x01,
            WriteRegister           = 0x02,
            SetBaudRate             = 0x03,
            DSPPowerControl         = 0x04,
            ClearDSPRecvBuffer      = 0x05,

            DSPControlDirectly      = 0x10,

            DSPPreDownload          = 0x11,
            DSPDownload             = 0x12,
            DSPEndDownload          = 0x13,

            MCUExternalFlashDownload = 0x20,            // 功放芯片flash下载
            MCUExternalFlashUpload = 0x21,              // FW下载，升级通知该指令给功放主控，FW会通过该指令把dsp_bin文件写入Flash中

            WriteMCUProgrammingParams = 0x22,
            ReadMCUProgrammingParams = 0x23,
            ReadMCUUID = 0x24,                          // 读取MCU UID

            LoadApp                 = 0xD0,             // 跳转到某个app

            MCUResetToBootloader    = 0xE0,             // 复位到Bootloader
            ReadMCUPrototype        = 0xE1,
            ReadMCUVersion          = 0xE2,
            MCUClearPresetData      = 0xE3,
            MCUMuteControl          = 0xE4,
        }

        /// <summary>
        /// The Get...StatusCode helpers match received status words against these values, and any
        /// word not listed here becomes the UNKONOWN_ERROR member.
        /// </summary>
        public enum PreDownloadStatusCode : uint
        {
            IAP_DSP_PRE_DOWNLOAD_STATUS_OK                              = 0x00,
            IAP_DSP_PRE_DOWNLOAD_STATUS_CMD_LENGTH_ERROR                = 0x100,
            IAP_DSP_PRE_DOWNLOAD_STATUS_CMD_RETRIES_ERROR               = 0x101,
            IAP_DSP_PRE_DOWNLOAD_STATUS_CMD_DSP_INDEX_ERROR             = 0x102,
            IAP_DSP_PRE_DOWNLOAD_STATUS_CMD_DSP_POWER_RESET_DURATION_ERROR = 0x103,
            IAP_DSP_PRE_DOWNLOAD_STATUS_CMD_DSP_BAUDRATE_ERROR          = 0x104,
            IAP_DSP_PRE_DOWNLOAD_STATUS_CMD_DSP_IMAGE_SIZE_ERROR        = 0x105,

            IAP_DSP_PRE_DOWNLOAD_STATUS_CHECK_LINK_ERROR                = 0x200,
            IAP_DSP_PRE_DOWNLOAD_STATUS_STAY_BOOT_ROM_ERROR             = 0x201,
            IAP_DSP_PRE_DOWNLOAD_STATUS_GPIO15_PULL_UP_ERROR            = 0x202,
            IAP_DSP_PRE_DOWNLOAD_STATUS_SET_BAUDRATE_ERROR              = 0x203,
            IAP_DSP_PRE_DOWNLOAD_STATUS_GET_FLASH_MID_ERROR             = 0x204,
            IAP_DSP_PRE_DOWNLOAD_STATUS_GET_FLASH_INFO_ERROR            = 0x205,
            IAP_DSP_PRE_DOWNLOAD_STATUS_FLASH_BOOT_UNPROTECT_ERROR      = 0x206,
            IAP_DSP_PRE_DOWNLOAD_STATUS_FLASH_ERASE_ERROR               = 0x207,            
            IAP_DSP_PRE_DOWNLOAD_STATUS_UNKONOWN_ERROR                  = 0xFFFFFFFF
        }

        public enum DownloadStatusCode : uint
        {
            IAP_DSP_DOWNLOAD_STATUS_OK                          = 0x00,
            IAP_DSP_DOWNLOAD_STATUS_CMD_LENGTH_ERROR            = 0x100,
            IAP_DSP_DOWNLOAD_STATUS_CMD_DSP_INDEX_ERROR         = 0x101,
            IAP_DSP_DOWNLOAD_STATUS_CMD_ADDRESS_ERROR           = 0x102,

            IAP_DSP_DOWNLOAD_STATUS_CMD_WRITE_FLASH_ERROR       = 0x200,
            IAP_DSP_DOWNLOAD_STATUS_UNKONOWN_ERROR              = 0xFFFFFFFF,
        }

        public enum MCUFlashDownloadStatusCode : uint
        {
            IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_OK                        = 0x00,
            IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_CMD_LENGTH_ERROR          = 0x100,
            IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_CMD_DSP_INDEX_ERROR       = 0x101,
            IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_CMD_ADDRESS_ERROR         = 0x102,

            IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_CMD_WRITE_FLASH_ERROR     = 0x200,

            IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_UNKONOWN_ERROR            = 0xFFFFFFFF,
        }
        #endregion

        #region -- Nest Class --

        /// <summary>
        /// One decoded response: the command byte cast to FUCommmand, which need not be a defined
        /// member, and the payload bytes that follow it.
        /// </summary>
        public class FUResponse
        {
            public readonly FUCommmand cmd;
            public readonly byte[] payloadData;

            public FUResponse(FUCommmand cmd_, byte[] payloadData_)
            {
                cmd = cmd_;
                payloadData = payloadData_;
            }
        }

        #endregion "-- Nest Class --"

        #region -- Command --

        /// <summary>
        /// Payload is two little-endian uint32 values, 8 bytes in all. That makes a 13-byte frame
        /// whose length field is 9.
        /// </summary>
        public static byte[] GetUpdateBaudRateCmd(uint baudRate, uint delay)
        {
            byte[] cmd = GetCmd(FUCommmand.SetBaudRate, sizeof(uint) * 2);

            int index = (int)CmdFrame.PayloadIndex;
            index = FillUint32ToBuffer(cmd, index, baudRate);
            index = FillUint32ToBuffer(cmd, index, delay);

            return cmd;
        }

        /// <summary>
        /// Five uint32 fields in the order given, 20 payload bytes, so the frame is 25 bytes long.
        /// </summary>
        public static byte[] GetDSPPreDownloadCmd(uint retries, uint dspIndex, uint powerResetDuration, uint dspBaudRate, uint imageBufferLength)
        {
            byte[] cmd = GetCmd(FUCommmand.DSPPreDownload, sizeof(uint) * 5);

            int index = (int)CmdFrame.PayloadIndex;
            index = FillUint32ToBuffer(cmd, index, retries);
            index = FillUint32ToBuffer(cmd, index, dspIndex);
            index = FillUint32ToBuffer(cmd, index, powerResetDuration);
            index = FillUint32ToBuffer(cmd, index, dspBaudRate);
            index = FillUint32ToBuffer(cmd, index, imageBufferLength);

            return cmd;
        }

        public static byte[] GetDSPEndDownloadCmd(uint srcBinSize, uint targetCRC)
        {
            byte[] cmd = GetCmd(FUCommmand.DSPEndDownload, sizeof(uint) * 2);

            int index = (int)CmdFrame.PayloadIndex;
            index = FillUint32ToBuffer(cmd, index, srcBinSize);
            index = FillUint32ToBuffer(cmd, index, targetCRC);
            return cmd;
        }

        /// <summary>
        /// Payload layout is dspIndex, then address, then one 4096-byte chunk, for a 4109-byte
        /// frame with length field 4105 (0x1009).
        /// </summary>
        public static byte[] GetDSPDownload4kCmd(uint dspIndex, uint address, byte[] buffer)
        {
            byte[] cmd = GetCmd(FUCommmand.DSPDownload, 4096 + sizeof(uint) * 2);

            int index = (int)CmdFrame.PayloadIndex;
            index = FillUint32ToBuffer(cmd, index, dspIndex);
            index = FillUint32ToBuffer(cmd, index, address);

            // address is both the value sent to the device and the source offset in buffer. For
            // example, address 0x1000 copies buffer[4096..8191]. buffer must hold at least address
            // + 4096 bytes or Array.Copy throws.
            Array.Copy(buffer, address, cmd, index, Size4K);
            return cmd;
        }

        /// <summary>
        /// Same layout and copy rule as GetDSPDownload4kCmd; only the command code differs.
        /// </summary>
        public static byte[] GetDSPDownload4kToMCUCmd(uint dspIndex, uint address, byte[] buffer)
        {
            byte[] cmd = GetCmd(FUCommmand.MCUExternalFlashDownload, 4096 + sizeof(uint) * 2);

            int index = (int)CmdFrame.PayloadIndex;
            index = FillUint32ToBuffer(cmd, index, dspIndex);
            index = FillUint32ToBuffer(cmd, index, address);

            Array.Copy(buffer, address, cmd, index, Size4K);
            return cmd;
        }

        /// <summary>
        /// Payload size comes from DspProgrammerDownloadParams.GetSize(). The fixed fields take 40
        /// bytes (4 + 8 + 7 × 4), and the remarks area follows them. Field order must stay
        /// identical to ParseDownloadParamsFromBuffer.
        /// </summary>
        public static byte[] GetWriteMCUProgrammingParamsCmd(DspProgrammerDownloadParams downloadParams)
        {
            byte[] cmd = GetCmd(FUCommmand.WriteMCUProgrammingParams, DspProgrammerDownloadParams.GetSize());

            int index = (int)CmdFrame.PayloadIndex;

            index = FillUint32ToBuffer(cmd, index, downloadParams.version);
            // The signed timestamp is reinterpreted as unsigned and written in host byte order by
            // FillUint64ToBuffer.
            index = FillUint64ToBuffer(cmd, index, (ulong)downloadParams.timeStamp);
            index = FillUint32ToBuffer(cmd, index, downloadParams.retries);
            index = FillUint32ToBuffer(cmd, index, downloadParams.dspPowerResetDuration);
            index = FillUint32ToBuffer(cmd, index, downloadParams.dspBaudRate);

            index = FillUint32ToBuffer(cmd, index, downloadParams.crcBinFileLength);
            index = FillUint32ToBuffer(cmd, index, downloadParams.crcBinSize);
            index = FillUint32ToBuffer(cmd, index, downloadParams.envAddr);
            index = FillUint32ToBuffer(cmd, index, downloadParams.binCrc);

            byte[] remarkData = System.Text.Encoding.UTF8.GetBytes(downloadParams.remarks);
            // Remarks are cut to at most 64 UTF-8 bytes. Shorter text leaves the rest of the area
            // as the zeros of the new array.
            int remarkLength = remarkData.Length < 64 ? remarkData.Length : 64;
            Array.Copy(remarkData, 0, cmd, index, remarkLength);

            return cmd;
        }

        public static byte[] GetReadMCUProgrammingParamsCmd()
        {
            byte[] cmd = GetCmd(FUCommmand.ReadMCUProgrammingParams, 0);
            return cmd;
        }

        public static byte[] GetReadMCUUIDCmd()
        {
            byte[] cmd = GetCmd(FUCommmand.ReadMCUUID, 0);
            return cmd;
        }

        #endregion "-- Command --"


        #region -- Response --

        /// <summary>
        /// Returns null until a full frame is present. The bytes are read from the list but not
        /// removed, and anything after the frame is ignored.
        /// </summary>
        public static FUResponse ParseResponse(List<byte> buffer)
        {
            if (!CheckResponseIsCompleted(buffer))
            {
                return null;
            }

            byte[] rspData = buffer.ToArray();

            // Whole frame size is CmdIndex + length field. For example, a length field of 3 gives
            // 7 bytes.
            int responseLength = (int)CmdFrame.CmdIndex + BitConverter.ToUInt16(rspData, (int)CmdFrame.LengthIndex);
            byte command = rspData[(int)CmdFrame.CmdIndex];

            // Payload length is the length field minus the command byte, so a length field of 3
            // gives a 2-byte payload copied from offset 5.
            byte[] payloadData = new byte[responseLength - (int)CmdFrame.PayloadIndex];
            Array.Copy(rspData, (int)CmdFrame.PayloadIndex, payloadData, 0, payloadData.Length);

            return new FUResponse((FUCommmand)command, payloadData);
        }

        /// <summary>
        /// Reads the same layout that GetWriteMCUProgrammingParamsCmd writes, in the same order. It
        /// fills the object passed in and returns false, leaving that object untouched, unless
        /// buffer is exactly GetSize() bytes long.
        /// </summary>
        public static Boolean ParseDownloadParamsFromBuffer(byte[] buffer, DspProgrammerDownloadParams downloadParams)
        {
            if (buffer.Length != DspProgrammerDownloadParams.GetSize())
            {
                return false;
            }

            int index = 0;

            downloadParams.version = ParseUint32FromBuffer(buffer, ref index);
            downloadParams.timeStamp = (long)ParseUint64FromBuffer(buffer, ref index);
            downloadParams.retries = ParseUint32FromBuffer(buffer, ref index);
            downloadParams.dspPowerResetDuration = ParseUint32FromBuffer(buffer, ref index);
            downloadParams.dspBaudRate =  ParseUint32FromBuffer(buffer, ref index);
            
            downloadParams.crcBinFileLength = ParseUint32FromBuffer(buffer, ref index);
            downloadParams.crcBinSize = ParseUint32FromBuffer(buffer, ref index);
            downloadParams.envAddr = ParseUint32FromBuffer(buffer, ref index);
            downloadParams.binCrc = ParseUint32FromBuffer(buffer, ref index);
            // Always decodes a full 64 bytes, so zero padding comes back as '\0' characters at the
            // end of the string.
            downloadParams.remarks = System.Text.Encoding.UTF8.GetString(buffer, index, 64);            
            return true;
        }

        /// <summary>
        /// Copies buffer to the start of uid when it fits. Any remaining uid bytes are left as they
        /// were, and the method returns false without copying when buffer is longer than uid.
        /// </summary>
        public static Boolean ParseMCUUIDFromBuffer(byte[] buffer, byte[] uid)
        {
            if (buffer.Length > uid.Length)
            {
                return false;
            }
            
            Array.Copy(buffer, uid, buffer.Length);

            return true;
        }

        public static Boolean CheckResponseIsCompleted(List<byte> buffer)
        {
            // Fewer than 5 bytes cannot hold the header, the length and the command byte.
            if (buffer.Count < 5)
            {
                return false;
            }

            byte[] rspData = buffer.ToArray();
            if (rspData[(int)CmdFrame.Header1Index] == ResponseHeader1 && rspData[(int)CmdFrame.Header2Index] == ResponseHeader2)
            {
                UInt16 payloadLength = BitConverter.ToUInt16(rspData, (int)CmdFrame.LengthIndex);
                // Complete once the list holds at least CmdIndex + length bytes. A wrong header
                // returns false, so the caller must drop or resync those bytes itself.
                return ((int)CmdFrame.CmdIndex + payloadLength) <= rspData.Length;
            }
            return false;
        }

        #endregion

        #region -- redundancy --
        
        public static byte[] GetDSPDownloadCmd(byte dspIndex)
        {
            byte[] cmd = GetCmd(FUCommmand.DSPPreDownload, 0);
            return cmd;
        }
        public static byte[] GetDSPEndDownloadCmd()
        {
            byte[] cmd = GetCmd(FUCommmand.DSPPreDownload, 0);
            return cmd;
        }
        #endregion

        #region -- private method --

        /// <summary>
        /// Allocates header plus payload and fills only the first five bytes. The payload area is
        /// left zeroed for the caller to fill starting at PayloadIndex.
        /// </summary>
        private static byte[] GetCmd(FUCommmand command, int payloadLength)
        {
            int cmdLength = GetCmdLength(payloadLength);
            byte[] buffer = new byte[cmdLength];

            int index = 0;
            index = FillUint8ToBuffer(buffer, index, CmdHeader1);
            index = FillUint8ToBuffer(buffer, index, CmdHeader2);
            // The length value counts the command byte as well, so it is payloadLength + 1.
            index = FillUint16ToBuffer(buffer, index, (UInt16)(payloadLength + sizeof(byte)));
            index = FillUint8ToBuffer(buffer, index, (Byte)command);

            return buffer;
        }

        /// <summary>
        /// Frame size for a given payload, e.g. payload 8 gives 13 bytes.
        /// </summary>
        public static int GetCmdLength(int payloadLength)
        {
            return (int)CmdFrame.PayloadIndex + payloadLength;
        }

        private static int FillUint8ToBuffer(byte[] buffer, int index, byte data)
        {
            buffer[index] = (byte)(data & 0xFF);
            return index + sizeof(byte);
        }

        /// <summary>
        /// Writes the value explicitly little-endian: low byte first, then high byte.
        /// </summary>
        private static int FillUint16ToBuffer(byte[] buffer, int index, UInt16 data)
        {
            buffer[index] = (byte)(((UInt16)data) & 0xFF);
            buffer[index + sizeof(byte)] = (byte)(((UInt16)data >> 8) & (UInt16)0xFF);
            return index + sizeof(UInt16);
        }

        /// <summary>
        /// Little-endian regardless of the host, e.g. 0x12345678 becomes 78 56 34 12. Returns index
        /// + 4 so the calls can be chained.
        /// </summary>
        private static int FillUint32ToBuffer(byte[] buffer, int index, UInt32 data)
        {
            buffer[index] = (byte)(((UInt32)data) & (UInt32)0xFF);
            buffer[index + sizeof(byte)] = (byte)(((UInt32)data >> 8) & (UInt32)0xFF);
            buffer[index + sizeof(byte) * 2] = (byte)(((UInt32)data >> 16) & (UInt32)0xFF);
            buffer[index + sizeof(byte) * 3] = (byte)(((UInt32)data >> 24) & (UInt32)0xFF);
            return index + sizeof(UInt32);
        }

        private static int FillUint64ToBuffer(byte[] buffer, int index, UInt64 data)
        {
            // BitConverter writes in host byte order, unlike the 16- and 32-bit helpers.
            byte[] dataBuff = BitConverter.GetBytes(data);
            Array.Copy(dataBuff, 0, buffer, index, dataBuff.Length);
            return index + dataBuff.Length;
        }

        /// <summary>
        /// Advances index past the field before returning the value, so successive calls walk the
        /// buffer. BitConverter reads in host byte order.
        /// </summary>
        private static UInt32 ParseUint32FromBuffer(byte[] buffer, ref int index)
        {
            int tempIndex = index;
            index += sizeof(UInt32);
            return BitConverter.ToUInt32(buffer, tempIndex);
        }

        private static UInt64 ParseUint64FromBuffer(byte[] buffer, ref int index)
        {
            int tempIndex = index;
            index += sizeof(UInt64);
            return BitConverter.ToUInt64(buffer, tempIndex);
        }
        #endregion

        #region -- Utils --

        /// <summary>
        /// Linear scan over the enum's values. For example, 0x204 gives GET_FLASH_MID_ERROR, and an
        /// unlisted value such as 0x300 gives UNKONOWN_ERROR.
        /// </summary>
        public static PreDownloadStatusCode GetPreDownloadStatusCode(uint status)
        {
            foreach (PreDownloadStatusCode sc in Enum.GetValues(typeof(PreDownloadStatusCode)))
            {
                if ((UInt32)sc == status)
                {
                    return sc;
                }
            }
            return PreDownloadStatusCode.IAP_DSP_PRE_DOWNLOAD_STATUS_UNKONOWN_ERROR;
        }

        public static DownloadStatusCode GetDownloadStatusCode(uint status)
        {
            foreach (DownloadStatusCode sc in Enum.GetValues(typeof(DownloadStatusCode)))
            {
                if ((UInt32)sc == status)
                {
                    return sc;
                }
            }
            return DownloadStatusCode.IAP_DSP_DOWNLOAD_STATUS_UNKONOWN_ERROR;
        }

        public static MCUFlashDownloadStatusCode GetMCUFlashDownloadStatusCode(uint status)
        {
            foreach (MCUFlashDownloadStatusCode sc in Enum.GetValues(typeof(MCUFlashDownloadStatusCode)))
            {
                if ((UInt32)sc == status)
                {
                    return sc;
                }
            }
            return MCUFlashDownloadStatusCode.IAP_DSP_MCU_FLASH_DOWNLOAD_STATUS_UNKONOWN_ERROR;
        }

        #endregion
    }
}
