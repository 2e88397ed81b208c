/*
 * Builds and parses the byte frames of a device protocol. Each frame holds header 0xFC, an
 * identity byte, a little-endian length, a read (0xA0) or write (0xA7) command byte, a module
 * index, a data address, an optional payload and a trailing one-byte checksum. Outgoing builders
 * start from GetReadCmd or GetWriteCmd, fill module, address and payload, and call GenCheckSum
 * last. The CommCmd wrappers then pair the bytes with an integer key that packs address, sub-index
 * and module into separate bit ranges. Parse methods validate responses through
 * CheckReadResponseIsOk, extract the payload with GetSystemModuleData and store decoded values
 * into a SystemModuleBase.
 */
using System;
using System.Text;
using System.Collections.Generic;

using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Tools;
using GARDENIA.Effectors;


namespace GARDENIA.Comm
{
    /// <summary>
    /// The only instance state is two readonly bytes, the system module index and the identity.
    /// Every instance therefore produces identical frames for identical arguments, and the static
    /// helpers need no instance at all.
    /// </summary>
    public class CommProtocolBase
    {
        #region 常量
        // 通信数据帧为 --- 帧头 + 地址 + 长度 + 命令类型 + 功能类型 + 数据类型 + 数据地址 + 有效数据 + 校验
        protected enum DataFrame : uint {
            HeaderIndex     = 0, // 帧头 位置
            IdentityIndex   = 1, // 识别码
            LengthLowIndex  = 2, // 长度低8位
            LengthHighIndex = 3, // 长度高8位
            CmdTypeIndex    = 4, // 命令类型
            ModuleIndex     = 5, // 功能类型

            DataAddressIndex= 6, // 数据地址

            ValidDataStartIndex = 7 // 首字节有效数据开始索引
            // --- 有效数据 ---
            // --- 校验码 ---
        };

        // 通信数据帧通用偏移地址
        protected const byte Header             = 0xFC; // 帧头 
        /// <summary>
        /// Byte 4 of every frame is one of these two values. CheckCommCmdType and the parse guards
        /// use it to tell reads from writes.
        /// </summary>
        protected const byte ReadCmd            = 0xA0; // 读取命令
        /// <summary>
        /// Write frames use the same layout as reads and differ only in this command byte.
        /// </summary>
        protected const byte WriteCmd           = 0xA7; // 写入命令

        // 读模块命令
        protected const byte ReadModuleCmdLength= 10; // 读模块命令长度
        // 读系统数据命令长度
        protected const byte ReadSystemParamCmdLength = 8;
        // 读系统命令长度
        protected const byte ReadSystemModeNameParamCmdLength = 10;

        /// <summary>
        /// At 10 bytes this leaves a two-byte payload at offsets 7–8 before the checksum at offset
        /// 9.
        /// </summary>
        protected const byte ReadActivationCodeCmdLength = 10;

        // 连接命令长度
        protected const byte ConnectCmdLength = 10;
        // 读命令最小长度
        protected const byte ReadCmdMinLength = 8;
        // 写命令最小长度
        protected const byte WriteCmdMinLength= 10;
        // 读应答数据最小长度
        protected const byte ReadResponseMinLength = 10;

        // 通用读数据命令长度
        protected const byte DefReadDataCmdLength = 10;
        // 通用写数据命令长度
        protected const byte DefWriteDataCmdLength = 10;
        //命令头4字节位置
        protected const byte BeforCmdLength= 4;

        /// <summary>
        /// An 8-byte read holds only the seven header bytes plus the checksum, so it carries no
        /// payload. A 10-byte frame carries a two-byte payload at 7–8.
        /// </summary>
        protected const byte ReadSysCmdLength= 8; //读参数命令
        /// <summary>
        /// Ten bytes give one little-endian short of payload at 7–8, as GetWriteSystemDataCmd fills
        /// it.
        /// </summary>
        protected const byte WriteSysCmdLength = 10; //写参数命令
        /// <summary>
        /// Twelve bytes leave a four-byte payload (offsets 7–10) before the checksum.
        /// </summary>
        protected const byte WriteSysKeyCmdLength = 12; //写参数命令

        //前级处理
        protected const byte SystemFrontLevelDataTotalLength = 13;
        //末级/分路处理
        protected const byte SystemEndLevelDataTotalLength = 17;
        /// <summary>
        /// Stride of one level slot. Get24BitFixedPointAbs and Get32Float multiply their slot index
        /// by this value to find the slot's first byte.
        /// </summary>
        protected const byte SystemLevelDataLength = 4;

        /// <summary>
        /// Same value as DataFrame.ValidDataStartIndex. The builders and parsers use the constant
        /// and the enum member interchangeably.
        /// </summary>
        protected const byte ModuleValidDataStartIndex = 7; // 功能模块数据有效数据开始索引
        protected const byte ValidDataStartIndex = 7; //有效数据起始位置
        protected const byte ReadSystemResponseDataIndex = 6; // 系统参数有效数据起始位置

        /// <summary>
        /// Two payload bytes that carry a target module or sub-index ahead of the data block. The
        /// frame lengths in GetWriteNonSysteModuleCmd, GetWriteCustomDeviceInfoEnableCmd and
        /// GetWriteCustomDeviceInfoDataCmd include them.
        /// </summary>
        protected const byte ModuleIndexLength = 2; // 设备模块索引值长度（字节）
                                                 
        //写模块参数
        protected const byte WriteModuleParamCmdLength = 10; //写模块参数命令长度
        /// <summary>
        /// 20 = 7 header bytes + 12 bytes from EQ2ByteBuffer (six shorts) + 1 checksum.
        /// </summary>
        protected const byte WriteEQCmdLength = 20;
        /// <summary>
        /// 12 = 7 header bytes + 4 payload bytes (sub-index plus value) + 1 checksum.
        /// </summary>
        protected const byte WriteModuleDEQParamCmdLength = 12;
        /// <summary>
        /// 信号相加中的0dBu信号电平值
        /// </summary>
        protected const float ZerodBuLevel = -512;

        // 连接状态地址
        protected const byte ConnectionStateAddr = 0x30;

        // 单双字数据大小
        protected const int SingleDataSize = 2;
        protected const int DualDataSize = 4;

        public const int HeartbeatTimerInterval = 2048; // 心跳定时器周期 ms
        public const int TimerError = 64;
        /// <summary>
        /// Evaluates to 2048 + 64 = 2112 ms. Every CommCmd built here passes
        /// HeartbeatTimerInterval, not this sum.
        /// </summary>
        public const int HeartbeatInterval = HeartbeatTimerInterval + TimerError; // 心跳周期 ms

        public const int WriteDeviceModeWaitTime = 2048; // 设备模式写入时，屏蔽读写指令，等待屏蔽，保证其写入完成 ms

        /// <summary>
        /// Written into byte 1 of every outgoing frame. CalcCheckSum XORs the frame's byte 1 into
        /// the result, so this value also shapes every checksum.
        /// </summary>
        private const byte DefaultIdentity = 0xFA; // 默认识别码
        public const byte DefaultSystemModuleIndex = 0; // 默认系统模块索引

        /// <summary>
        /// Maps the identity code a device reports (two or four payload bytes) to a DeviceModel.
        /// ParseEffectorModelData rejects any code not among these 12 keys.
        /// </summary>
        static public readonly Dictionary<uint, DeviceModel> effectorModelMap = new Dictionary<uint, DeviceModel>()
        {
            { (uint)ProductsConfig.DeviceCommIdentity.Model_Cylelin_K19, DeviceModel.K19 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_V0, DeviceModel.V0 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_V5, DeviceModel.V5 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_M5Pro, DeviceModel.M5Pro },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_A100, DeviceModel.A100 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_E300, DeviceModel.E300 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_K320, DeviceModel.K320 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_K320_OEM_ELVIRA_ES5Pro, DeviceModel.K320_OEM_ELVIRA_ES5Pro },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_K220, DeviceModel.K220 },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_K220_OEM_ELVIRA_ES5Ultra, DeviceModel.K220_OEM_ELVIRA_ES5Ultra },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_K220_OEM_VELTAVIA_GARDENIA, DeviceModel.K220_OEM_VELTAVIA_GARDENIA },
            { (uint)ProductsConfig.DeviceCommIdentity.Model_VHi, DeviceModel.VHi }
        };
        #endregion

        #region 字段
        /// <summary>
        /// Readonly with no constructor assigning it, so it stays 0. All system-level frames put it
        /// at the module offset, and most command keys shift it into bits 16 and up.
        /// </summary>
        private readonly byte systemModuleIndex = DefaultSystemModuleIndex;
        /// <summary>
        /// Likewise fixed at its default; FillThe1st4Byte copies it into byte 1 of each frame.
        /// </summary>
        private readonly byte identity = DefaultIdentity;
        #endregion

        #region 属性
        // 握手参数设置指令
        public byte[] handshakeCmd
        {
            // Each get builds a fresh array. A caller may modify or encrypt the result without
            // affecting the next handshake frame.
            get
            {
                var cmd = GetControlConnectionCmd(SystemCommProtocol.ConnectionFlag.Connect);

                return cmd;
            }
        }

        // 心跳指令
        private byte[] heartbeatCmd
        {
            get
            {
                // Handshake, heartbeat and offline frames are identical apart from the flag byte
                // at offset 7, as GetControlConnectionCmd builds them.
                var cmd = GetControlConnectionCmd(SystemCommProtocol.ConnectionFlag.Online);

                return cmd;
            }
        }

        // 断开连接指令
        public byte[] OfflineCmd
        {
            get
            {
                var cmd = GetControlConnectionCmd(SystemCommProtocol.ConnectionFlag.Disconnect);

                return cmd;
            }
        }
        #endregion


        #region 发送指令
        /// <summary>
        /// 获取心跳指令对象（帧头+识别码+数据长度+指令+校验码）
        /// </summary>
        /// <returns></returns>
        public CommCmd GetHeartbeatCmd()
        {
            // The frame comes from the private heartbeatCmd property, a new 10-byte write to
            // address 0x30 on module 0.
            byte[] bytes = this.heartbeatCmd;

            // Key = 0x30 + (0 << 16) = 48, the same key any other command to address 0x30 on the
            // system module would get.
            int cmdKey = ConnectionStateAddr + (systemModuleIndex << 16);

            return new CommCmd(bytes, cmdKey, CmdType.Heartbeat, 0, HeartbeatTimerInterval);
        }




        public CommCmd GetReadSystemStatusCmd()
        {
            // An 8-byte read with no payload, addressed to the status parameter on module 0.
            byte[] bytes = GetReadSystemDataCmd(SystemCommProtocol.SystemParamAddr.systemStatus);

            // The address goes in the low byte and the module index in bits 16 and up, as in the
            // other keys.
            int cmdKey = (byte)SystemCommProtocol.SystemParamAddr.systemStatus + (systemModuleIndex << 16);

            return new CommCmd(bytes, cmdKey, CmdType.ReadSystemStatus, 0, HeartbeatTimerInterval);
        }



        // 获取写模块参数指令
        public CommCmd GetWriteModuleParamCmd(ShortParam param)
        {
            // Frame layout: header bytes 0–6, value little-endian at 7–8, checksum at 9.
            byte[] data = GetWriteCmd(WriteModuleParamCmdLength);
            data[(byte)DataFrame.ModuleIndex] = param.moduleIndex;
            data[(byte)DataFrame.DataAddressIndex] = param.addr;
            // For example, v = 0x0102 is sent as 02 then 01.
            data[ValidDataStartIndex] = GetLowByte(param.v);
            data[ValidDataStartIndex + 1] = GetHighByte(param.v);
            // Must run after every other byte is written. The checksum covers the header byte and
            // bytes 4 through length−2, so any later change to module, address or payload
            // invalidates it.
            GenCheckSum(data);

            // Layout example: addr 0x10 on module 3 gives 0x10 + 0x30000 = 0x30010. Bits 8–15 are
            // left free here, whereas the EQ and DEQ keys use them for a band index.
            int cmdKey = param.addr + (param.moduleIndex << 16); // 把地址和模块的指令值，通过与16进制进运算，保证所有指令不会重复

            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }

        public CommCmd GetWriteEQParamCmd(byte moduleIndex, byte addr, EQ eq)
        {
            byte[] data = GetWriteCmd(WriteEQCmdLength);
            data[(byte)DataFrame.ModuleIndex] = moduleIndex;
            data[(byte)DataFrame.DataAddressIndex] = addr;
            // EQ2ByteBuffer yields six shorts (index, type, frequency, gain, Q, S) as 12 bytes,
            // filling offsets 7–18. Offset 19 stays for the checksum.
            byte[] buff = EQ2ByteBuffer(eq);
            Array.Copy(buff, 0, data, ValidDataStartIndex, buff.Length);
            GenCheckSum(data);

            // Worked key: addr 0x12, band 3, module 2 gives 0x12 + 0x300 + 0x20000 = 0x20312.
            // Writes to different bands of the same address therefore get different keys.
            int cmdKey = addr + (eq.index << 8) + (moduleIndex << 16); // 把地址和模块的指令值，通过与16进制进运算，保证所有指令不会重复
            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }

        /// <summary>
        /// DEQ
        /// </summary>
        /// <param name="moduleIndex"></param>
        /// <param name="addr"></param>
        /// <param name="index"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public CommCmd GetWriteDEQParamCmd(byte moduleIndex, byte addr, short index, ShortParam param)
        {
            // A 12-byte frame: sub-index at 7–8, value at 9–10, checksum at 11.
            byte[] data = GetWriteCmd(WriteModuleDEQParamCmdLength);
            data[(byte)DataFrame.ModuleIndex] = moduleIndex;
            data[(byte)DataFrame.DataAddressIndex] = addr;
            // Only the low byte of index is sent, and offset 8 is forced to zero. The key below
            // still shifts the full index, so an index above 255 yields a key that differs from
            // what the frame carries.
            data[ValidDataStartIndex] = GetLowByte(index);
            data[ValidDataStartIndex + 1] = 0x00;
            data[ValidDataStartIndex + 2] = GetLowByte(param.v);
            data[ValidDataStartIndex + 3] = GetHighByte(param.v);

            GenCheckSum(data);

            int cmdKey = addr + (index << 8) + (moduleIndex << 16); // 把地址和模块的指令值，通过与16进制进运算，保证所有指令不会重复

            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }

        

        public CommCmd GetWritePasswordCmd(byte addr, string passowrd)
        {
            // 将 passowrd 转为 16 + 1 字节的数据
            byte[] block = SystemCommProtocol.PassowrdEncode2PassowrdData(passowrd);
            // Frame length is 7 header bytes + the encoded block + 1 checksum byte, so it grows
            // with the block. The length field then holds cmdLength − 4.
            int cmdLength = ValidDataStartIndex + block.Length + 1;
            byte[] data = GetWriteCmd(cmdLength);
            // Passwords always go to the system module, whatever address is passed.
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = addr;
            Array.Copy(block, 0, data, ValidDataStartIndex, block.Length);
            GenCheckSum(data);

            int cmdKey = addr + (systemModuleIndex << 16); // 把地址和模块的指令值，通过与16进制进运算，保证所有指令不会重复

            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }


        public CommCmd GetSaveDeviceModeCmd(
            short modeIndex, string modeName,
            CommCmd.VoidCallback StartSendCmd,
             CommCmd.VoidCallback SendCmdComplete)
        {
            // The module, address and name are fixed inside the byte-level overload below. Only
            // the address byte is read back here to form the key.
            byte[] data = GetSaveDeviceModeCmd(modeIndex, modeName);
            int cmdKey = data[(byte)DataFrame.DataAddressIndex] + (systemModuleIndex << 16);

            // This is the only builder here that forwards start and completion callbacks into the
            // CommCmd.
            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval, StartSendCmd, SendCmdComplete);
        }


        #region 非系统模块数据
        public CommCmd UpdateNonSysteModuleDataCmd(short moduleIndex, List<short> moduleData)
        {
            // The frame itself targets the system module at the download address. The real target
            // module travels in payload bytes 7–8.
            byte[] data = GetWriteNonSysteModuleCmd(moduleIndex, moduleData);
            // The key uses the target moduleIndex, not the frame's module byte (0). Updates for
            // different modules through the same address therefore stay distinct.
            int cmdKey = data[(byte)DataFrame.DataAddressIndex] + (moduleIndex << 16);
            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }
        #endregion

        #region 自定义设备信息
        public CommCmd UpdateCustomDeviceInfoEnableCmd(bool enable)
        {
            var data = GetWriteCustomDeviceInfoEnableCmd(enable);
            // Here bits 16–23 hold the frame's command byte (0xA7 for a write) instead of a module
            // index, giving address + 0xA70000.
            int cmdKey = data[(byte)DataFrame.DataAddressIndex] + (data[(byte)DataFrame.CmdTypeIndex] << 16);
            return new CommCmd(data, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }

        public CommCmd UpdateCustomDeviceInfoData(SystemCommProtocol.SystemCustomDeviceInfoData efd, object data)
        {
            var buffer = GetWriteCustomDeviceInfoDataCmd(efd, data);
            // GetWriteCustomDeviceInfoDataCmd returns null when SystemCommProtocol cannot convert
            // the value. This wrapper passes that null on instead of building a CommCmd.
            if (buffer == null)
                return null;
            // Key = address + (efd << 8) + (0xA7 << 16), so each info field at the same address
            // gets its own key.
            int cmdKey = buffer[(byte)DataFrame.DataAddressIndex] + (((short)efd) << 8) + (buffer[(byte)DataFrame.CmdTypeIndex] << 16);
            return new CommCmd(buffer, cmdKey, CmdType.Normal, 0, HeartbeatTimerInterval);
        }
        #endregion

        #endregion


        #region 通用解析方法            
        // 解析读取的系统数据
        private bool ParseSystemSingleData(byte addr, byte[] validData, SystemModuleBase system)
        {
            // Decoded from the first two payload bytes, low byte first. The scalar cases use it
            // directly, while the password, deviceId, model and firmware cases read validData as a
            // whole.
            short value = GetShortFromDualBytes(validData);

            switch (addr)
            {
                case (byte)SystemCommProtocol.SystemParamAddr.deviceModeSave: //初始保存一个有效的值，如果值小于0，说明没有读取到设备值，读取设备默认值
                    system.deviceModeSaveIndex.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.deviceModeCall: //初始化保存模式索引值
                    Log.OutputLine("当前设备模式索引 = {0}", value);
                    system.deviceModeCallIndex.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.musicInputGain:
                    system.musicInputGain.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.systemPassword:
                    byte[] passwordBlock = validData;
                    // A stored password is accepted only as exactly 6 payload bytes. Any other
                    // length returns false and leaves systemPasswordInit unchanged.
                    if (passwordBlock.Length == 6)
                    {
                        string password = SystemCommProtocol.PasswordDataDecode2Password(passwordBlock);
                        system.systemPasswordInit = password;
                    }
                    else
                    {
                        return false;
                    }

                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.keyboardLockPassword:
                    byte[] keyboardPasswordBlock = validData;
                    // The keyboard lock password must be exactly 4 bytes.
                    if (keyboardPasswordBlock.Length == 4)
                    {
                        string keyboardPassword = SystemCommProtocol.PasswordDataDecode2Password(keyboardPasswordBlock);
                        system.keyboardLockPasswordInit = keyboardPassword;
                    }
                    else
                    {
                        return false;
                    }

                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.musicStartVolume:
                    system.musicStartVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.musicMaxVolume:
                    system.musicMaxVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.micStartVolume:
                    system.micStartVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.micMaxVolume:
                    system.micMaxVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.effectStartVolume:
                    system.effectStartVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.effectMaxVolume:
                    system.effectMaxVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.user:
                    system.user.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.isLockKeyboard:
                    system.isLockKeyboard.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.musicInputPort:
                    system.musicInputPort.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.isEnableRomoteControl:
                    system.isEnableRemote.initV = value;
                    break;

                case (byte)SystemCommProtocol.SystemParamAddr.musicVolume:
                    system.musicVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.micVolume:
                    system.micVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.effectVolume:
                    system.effectVolume.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.timbre:
                    system.timbreControl.initV = value;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.musicMute:
                    if (system.musicMute != null)
                    {
                        // Only the low byte counts as the mute state. For example, a raw 0x0101 is
                        // stored as 1.
                        value &= 0xFF;
                        system.musicMute.initV = value;
                    }
                    else
                    {
                        // A system without a music mute parameter reports the frame as unhandled
                        // rather than throwing.
                        return false;
                    }

                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.micMute:
                    if (system.micMute != null)
                    {
                        value &= 0xFF;
                        system.micMute.initV = value;
                    }
                    else
                    {
                        return false;
                    }

                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.effectMute:
                    if (system.effectMute != null)
                    {
                        value &= 0xFF;
                        system.effectMute.initV = value;
                    }
                    else
                    {
                        return false;
                    }

                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.deviceId: // deviceId的初始值用作校验
                    byte[] deviceIdBlock = validData;
                    if (deviceIdBlock.Length == 4)
                    {
                        // Copies into the existing system.deviceId array instead of replacing it,
                        // so that array must already hold at least 4 bytes.
                        Array.Copy(deviceIdBlock, system.deviceId, 4);
                    }
                    else
                    {
                        return false;
                    }

                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.prototypeModel: //读取设备型号（只在初始化时使用，后期匹配）
                    // Exactly 16 ASCII bytes are required. Trailing NUL padding is stripped, so a
                    // 5-character model name padded with 11 zeros becomes a 5-character string.
                    if (validData.Length == 16)
                        system.devicePrototypeModel = Encoding.ASCII.GetString(validData).TrimEnd('\0');
                    else
                        return false;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.firmwareVersion:
                    // The four bytes are read little-endian into a uint by GetUintFromQuadBytes.
                    if (validData.Length == 4)
                        system.deviceFirmwareVersion = GetUintFromQuadBytes(validData);
                    else
                        return false;
                    break;
                case (byte)SystemCommProtocol.SystemParamAddr.firmwareBuildNumbers:
                    if (validData.Length == 4)
                        system.deviceFirmwareBuildNumber = GetUintFromQuadBytes(validData);
                    else
                        return false;
                    break;
                default:
                    // Addresses without a case are reported as not handled. The method returns
                    // true only after a value has been stored.
                    return false;
            }

            return true;
        }

        #region 应答命令解析
        /// <summary>
        /// 解析系统状态值
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public bool ParseSystemData(byte[] buffer, SystemModuleBase system)
        {
            // Rejects frames shorter than 10 bytes, non-read frames and frames whose module byte
            // differs from this system's module. Only then is the checksum worth computing.
            if (buffer.Length < ReadResponseMinLength
                || buffer[(byte)DataFrame.CmdTypeIndex] != ReadCmd
                || buffer[(byte)DataFrame.ModuleIndex] != system.moduleIndex)
            {
                return false;
            }

            // 检验帧有效性
            if (!CheckReadResponseIsOk(buffer))
            {
                LogHelper.WriteInfo("Failed to detect response data!");
                return false;
            }

            // 获取系统参量地址
            byte addr = buffer[(byte)DataFrame.DataAddressIndex];

            // 获取优效数据
            byte[] validData = GetSystemModuleData(buffer);

            // Every address handled by ParseSystemSingleData needs at least one short of payload.
            // Shorter payloads stop here, before the switch.
            if (validData == null || validData.Length < SingleDataSize)
            {
                return false;
            }

            return ParseSystemSingleData(addr, validData, system);
        }

        /// <summary>
        /// 解析设备型号响应数据帧
        /// </summary>
        /// <param name="buffer">响应数据缓存</param>
        /// <param name="effectorModel">解析保存的设备型号</param>
        /// <returns>设备型号是否存在于 DeviceModel 枚举中</returns>
        public bool ParseEffectorModelData(byte[] buffer, ref DeviceModel effectorModel, ref string errorMessage)
        {
            // Compares against this instance's fixed systemModuleIndex (0) rather than a module on
            // a passed system object.
            if (buffer.Length < ReadResponseMinLength
                || buffer[(byte)DataFrame.CmdTypeIndex] != ReadCmd
                || buffer[(byte)DataFrame.ModuleIndex] != systemModuleIndex)
            {
                return false;
            }

            // 检验帧有效性
            if (!CheckReadResponseIsOk(buffer))
            {
                LogHelper.WriteInfo("Failed to detect response data!");
                return false;
            }

            // 获取系统参量地址
            byte addr = buffer[(byte)DataFrame.DataAddressIndex];

            // Only a response to the device-model address is parsed; every other address returns
            // false.
            if (addr != (byte)SystemCommProtocol.SystemParamAddr.deviceModel)
            {
                return false;
            }

            // 获取有效数据
            byte[] payload = GetReadResponsePayload(buffer);

            // Sentinel that stays only if neither accepted payload length matches, and that branch
            // returns before using it.
            uint validInfo = uint.MaxValue;

            // Accepts a 2- or 4-byte identity code and reads it with BitConverter in the
            // platform's byte order. Any other payload length is logged and rejected.
            if (payload.Length == 2)
            {
                validInfo = BitConverter.ToUInt16(payload, 0);
            }
            else if (payload.Length == 4)
            {
                validInfo = BitConverter.ToUInt32(payload, 0);
            }
            else
            {
                LogHelper.WriteInfo("Response data length error!");
                return false;
            }
            // The code must be a key of effectorModelMap. A listed model can still fail
            // AppConfig.DeviceModelIsSupported, in which case effectorModel is already set when
            // false is returned.
            if (effectorModelMap.ContainsKey(validInfo))
            {
                effectorModel = effectorModelMap[validInfo];
                var isSupported = AppConfig.DeviceModelIsSupported(effectorModel);
                if (!isSupported)
                {
                    // The user-facing message formats only the low 16 bits of the code through the
                    // short cast. The log line below prints the full 32-bit value.
                    errorMessage = string.Format(Config.GetInstance().localization["comm.unsupportedDeviceModelIdentity"], Utils.ShortToHexStr((short)validInfo, " "));
                    LogHelper.WriteInfo("Unsupported device model : {0} !", effectorModel.ToString());
                }
                return isSupported;
            }
            else
            {
                errorMessage = string.Format(Config.GetInstance().localization["comm.unknownDeviceModelIdentity"], Utils.ShortToHexStr((short)validInfo, " "));
                LogHelper.WriteInfo("The device model code data ( {0} ) is incorrect !", Utils.Uint32ToHexStr(validInfo, " "));
                return false;
            }
        }

        /// <summary>
        /// 相加0dBu的信号数据
        /// </summary>
        /// <param name="amp1"></param>
        /// <param name="amp2"></param>
        /// <returns></returns>
        static private float SignalAdd(float amp1, float amp2)
        {
            // Adds two linear amplitudes and converts the sum to a level. If one side is exactly
            // zero, the other side is used alone. Any other mix (both zero, or a negative value)
            // yields the −512 floor.
            if (amp1 > 0 && amp2 > 0) // 相加大于0dBu
            {
                return GetFloatLevelData(amp1 + amp2);
            }
            else if(amp1 > 0 && amp2 == 0) // 左右声道 有一路处于无信号状态
            {
                return GetFloatLevelData(amp1);
            }
            else if (amp2 > 0 && amp1 == 0 )
            {
                return GetFloatLevelData(amp2);
            }
            else
            {
                return ZerodBuLevel;
            }
        }

        /// <summary>
        /// Unlike Get32Float, startIndex here is a raw byte offset, not a slot number.
        /// </summary>
        static private float GetFloatAbsData(byte[] levelData, int startIndex)
        {
            return Math.Abs(BitConverter.ToSingle(levelData, startIndex));
        }

        /// <summary>
        /// Zero maps to the −512 floor, because Log10(0) would give negative infinity.
        /// </summary>
        static private float GetFloatLevelData(float rawData)
        {
            if (rawData == 0)
            {
                return ZerodBuLevel;
            }

            // The factor is just under 1, so amp is a hair below rawData.
            float amp = rawData * 2147483392f / 2147483648f;
            // Worked example: rawData 0.1 gives 20 × log10(0.1) + 14 = −20 + 14 ≈ −6.
            float level = 20 * (float)Math.Log10(Math.Abs(amp)) + 14;

            return level;
        }

        static private float Get24BitFixedPointAbs(byte[] levelData, int startIndex)
        {
            // Reads bytes 1–3 of the 4-byte slot at startIndex × 4 and ignores byte 0. Byte 3 is
            // cast to sbyte so the 24-bit value is sign-extended. For slot 1 this uses bytes 5, 6
            // and 7.
            int level1 = levelData[SystemLevelDataLength * startIndex + 1];
            int level2 = levelData[SystemLevelDataLength * startIndex + 2] << 8;// 左移运算
            int level3 = ((sbyte)levelData[SystemLevelDataLength * startIndex + 3]) << 16;
            int level = level1 + level2 + level3;

            // The absolute value is divided by 8388608, giving 0..1. Slot bytes xx 00 00 40 give
            // 4194304 → 0.5, and xx 00 00 C0 gives −4194304 → also 0.5.
            return (float)Math.Abs(level) / 8388608;
        }

        static protected float Get32Float(byte[] levelData, int startIndex)
        {
            // Here startIndex counts 4-byte slots: slot 2 reads the float at byte offset 8.
            return BitConverter.ToSingle(levelData, startIndex * SystemLevelDataLength);
        }

        /// <summary>
        /// 获取24位无符号定点小数的dB值
        /// </summary>
        /// <param name="levelData"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        static private float Get24BitFixedPointIndB(byte[] levelData, int startIndex)
        {
            float amp = Get24BitFixedPointAbs(levelData, startIndex);

            if (amp == 0)
            {
                return ZerodBuLevel;
            }

            // Example: amplitude 0.5 gives 20 × log10(0.5) ≈ −6.02.
            float level = (float)(20 * Math.Log10(amp));

            return level;
        }

        /// <summary>
        /// 获取32位Float小数的dBu值
        /// </summary>
        /// <param name="levelData"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        static private float GetFloatIndBu(byte[] levelData, int startIndex)
        {
            // The float is scaled by the same divisor as the 24-bit path. The result gets no +14
            // offset, unlike Get24BitFixedPointIndBu.
            float amp = Math.Abs(Get32Float(levelData, startIndex)) / 8388608;

            if (amp == 0)
            {
                return ZerodBuLevel;
            }

            float level = (float)(20 * Math.Log10(amp));

            return level;
        }

        /// <summary>
        /// 以dBu为单位
        /// </summary>
        /// <param name="levelData"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        static private float Get24BitFixedPointIndBu(byte[] levelData, int startIndex)
        {
            float amp = Get24BitFixedPointAbs(levelData, startIndex);

            if (amp == 0)
            {
                return ZerodBuLevel;
            }


            // Same dB value as Get24BitFixedPointIndB plus 14. Amplitude 0.5 gives about −6.02 +
            // 14 ≈ 7.98.
            float level = (float)(20 * Math.Log10(amp) + 14);

            return level;
        }

        // 解析功能模块数据方法
        public bool ParseDeviceActivationCodeData(byte[] buffer, SystemModuleBase system)
        {
            // Same guard as ParseSystemData: at least 10 bytes, read command, and a module
            // matching the system's.
            if (buffer.Length < ReadResponseMinLength
                || buffer[(byte)DataFrame.CmdTypeIndex] != ReadCmd
                || buffer[(byte)DataFrame.ModuleIndex] != system.moduleIndex)
            {
                return false;
            }

            // 检验帧有效性
            if (!CheckReadResponseIsOk(buffer))
            {
                LogHelper.WriteInfo("Failed to detect response data!");
                return false;
            }

            // 获取模块数据地址
            byte addr = buffer[(byte)DataFrame.DataAddressIndex];

            if (addr != (byte)SystemCommProtocol.SystemParamAddr.activationCode)
            {
                return false;
            }

            // 获取有效数据
            byte[] validData = GetSystemModuleData(buffer);

            // The activation payload must be exactly 8 bytes: two input words at 0–3 and two
            // expected check words at 4–7, each read low byte first.
            if (validData == null || validData.Length != 8)
            {
                return false;
            }

            // 计算设备激活检验码
            ushort code11 = (ushort)((validData[0] | validData[1] << 8));
            ushort code12 = (ushort)((validData[2] | validData[3] << 8));
            ushort code21 = 0x1A56;
            ushort code22 = 0x2157;

            // The second check swaps the roles of the two input words and of the two constants, so
            // both words influence both checks.
            ushort checkBit1 = CalcCheckCode(code11, code12, code21, code22);
            ushort checkBit2 = CalcCheckCode(code12, code11, code22, code21);

            ushort codeData11 = (ushort)((validData[4] | validData[5] << 8));
            ushort codeData12 = (ushort)((validData[6] | validData[7] << 8));

            // Returning true only means the frame was parsed. deviceIsActivated holds whether both
            // computed words matched the device's words.
            system.deviceIsActivated = ((checkBit1 == codeData11) && (checkBit2 == codeData12));
            return true;
        }
        /// <summary>
        /// Checks neither the header nor the checksum. Only GetSystemModuleData's length and
        /// read-command checks apply before the payload is used.
        /// </summary>
        public bool ParseCustomDeviceInfoEnable(byte[] buffer, SystemModuleBase system)
        {
            // 获取模块有效数据
            byte[] validData = GetSystemModuleData(buffer);

            if (validData == null || validData.Length < SingleDataSize)
            {
                return false;
            }
            // Any nonzero short counts as enabled; for example, payload 02 00 sets
            // isEnableCustomModel to true.
            system.extendedFunctionState.isEnableCustomModel = GetShortFromDualBytes(validData) != 0;
            return true;
        }

        /// <summary>
        /// Like ParseCustomDeviceInfoEnable, this parser runs no header or checksum check of its
        /// own.
        /// </summary>
        public bool ParseSystemExtendedFunctionData(short index, byte[] buffer, SystemModuleBase system)
        {
            // 获取模块有效数据
            byte[] validData = GetSystemModuleData(buffer);

            if (validData == null || validData.Length < SingleDataSize)
            {
                return false;
            }
            // An index matching no case falls through and returns true without changing anything.
            switch (index)
            {
                case (short)SystemCommProtocol.SystemCustomDeviceInfoData.custom_manufacturer_data:
                    // Each custom text field must be exactly 20 ASCII bytes, with trailing NULs
                    // trimmed off.
                    if (validData.Length == 20)
                        system.extendedFunctionData.custom_manufacturer = Encoding.ASCII.GetString(validData).TrimEnd('\0');
                    else
                        return false;
                    break;
                case (short)SystemCommProtocol.SystemCustomDeviceInfoData.custom_device_model_data:
                    if (validData.Length == 20)
                        system.extendedFunctionData.custom_device_model = Encoding.ASCII.GetString(validData).TrimEnd('\0');
                    else
                        return false;
                    break;
                case (short)SystemCommProtocol.SystemCustomDeviceInfoData.custom_device_version_data:
                    if (validData.Length == 20)
                        system.extendedFunctionData.custom_device_version = Encoding.ASCII.GetString(validData).TrimEnd('\0');
                    else
                        return false;
                    break;
                case (short)SystemCommProtocol.SystemCustomDeviceInfoData.custom_device_description_data:
                    if (validData.Length == 20)
                        system.extendedFunctionData.custom_device_description = Encoding.ASCII.GetString(validData).TrimEnd('\0');
                    else
                        return false;
                    break;
            }
            return true;
        }

        public bool ParseSystemModeNameData(short index, byte[] buffer, SystemModuleBase system)
        {

            if (buffer.Length < ReadResponseMinLength
                || buffer[(byte)DataFrame.CmdTypeIndex] != ReadCmd
                || buffer[(byte)DataFrame.ModuleIndex] != system.moduleIndex)
            {
                return false;
            }

            // 检验帧有效性
            if (!CheckReadResponseIsOk(buffer))
            {
                LogHelper.WriteInfo("Failed to detect response data!");
                return false;
            }


            // 获取模块有效数据
            byte[] validData = GetSystemModuleData(buffer);

            // A mode name must arrive as exactly 20 payload bytes.
            if (validData.Length != 20)
            {
                return false;
            }

            // The decoded name is trimmed on both sides and stored under the caller's index.
            // Nothing here bounds-checks that index.
            system.deviceModeList[index] = SystemCommProtocol.StringDataDecode2String(validData).Trim();

            return true;
        }

        #endregion

        #endregion

        #region 指令编码
        // 获取读取功能模块指令
        public byte[] GetReadModuleCmd(short moduleIndex)
        {
            // A 10-byte read aimed at the system module's upload address. The module to upload is
            // named in the payload, not in the module byte.
            byte[] data = GetReadCmd(ReadModuleCmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.deviceDataUpload2Pc;
            // Only the low byte of moduleIndex is sent; offset 8 is fixed at zero.
            data[(byte)DataFrame.ValidDataStartIndex] = GetLowByte(moduleIndex);
            data[(byte)DataFrame.ValidDataStartIndex + 1] = 0;
            GenCheckSum(data);

            return data;
        }

        public byte[] GetWriteNonSysteModuleCmd(short moduleIndex, List<short> moduleData)
        {
            byte[] dataBlock = DataList2ByteList(moduleData);
            // Length = 7 header bytes + 2 module-index bytes + 2 bytes per short + 1 checksum.
            // Three shorts give 7 + 2 + 6 + 1 = 16 bytes, with the data at 9–14 and the checksum
            // at 15.
            int cmdLength = ValidDataStartIndex + ModuleIndexLength + dataBlock.Length + 1;
            byte[] data = GetWriteCmd(cmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.pcDataDownload2Device; // 写模块数据地址
            // Only the low byte of the target module is sent, so indices above 255 wrap in the
            // frame.
            data[ValidDataStartIndex] = GetLowByte(moduleIndex); // 目标模块索引低8位
            data[ValidDataStartIndex + 1] = 0;

            Array.Copy(dataBlock, 0, data, ValidDataStartIndex + ModuleIndexLength, dataBlock.Length);
            GenCheckSum(data);

            return data;
        }

        public byte[] GetWriteCustomDeviceInfoEnableCmd(bool enable)
        {
            var flag = DataConverter.Bool2Short(enable);
            // 10 + 2 = 12 bytes: the flag at 7–8, two zero bytes at 9–10, and the checksum at 11.
            int cmdLength = DefWriteDataCmdLength + ModuleIndexLength;
            byte[] data = GetWriteCmd(cmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.customDeviceInfoEnable;
            data[ValidDataStartIndex] = GetLowByte(flag);
            data[ValidDataStartIndex + 1] = GetHighByte(flag);

            // This pair is always zero. It keeps the payload at four bytes.
            data[ValidDataStartIndex + 2] = GetLowByte((short)0);
            data[ValidDataStartIndex + 3] = GetHighByte((short)0);
            GenCheckSum(data);

            return data;
        }
        public byte[] GetWriteCustomDeviceInfoDataCmd(SystemCommProtocol.SystemCustomDeviceInfoData efd, object data)
        {
            var dataBlock = SystemCommProtocol.CustomDeviceInfoDataConvertToBytes(efd, data);
            // A null from the converter ends the build, and no frame is allocated.
            if (dataBlock == null)
                return null;
            // Same sizing as GetWriteNonSysteModuleCmd: header, a two-byte field id, the converted
            // block, then the checksum.
            int cmdLength = ValidDataStartIndex + ModuleIndexLength + dataBlock.Length + 1;
            byte[] cmd = GetWriteCmd(cmdLength);
            cmd[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            cmd[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.customDeviceInfoData;
            // Both bytes of the field id are sent here, unlike the read side, which sends only the
            // low byte.
            cmd[ValidDataStartIndex] = GetLowByte((short)efd);
            cmd[ValidDataStartIndex + 1] = GetHighByte((short)efd);

            Array.Copy(dataBlock, 0, cmd, ValidDataStartIndex + ModuleIndexLength, dataBlock.Length);
            GenCheckSum(cmd);
            return cmd;
        }
        // 获取读取系统数据
        public byte[] GetReadSystemDataCmd(SystemCommProtocol.SystemParamAddr addr, byte moduleIndex = DefaultSystemModuleIndex)
        {
            // Eight bytes with no payload. Only the module byte, which can be overridden, and the
            // address vary.
            byte[] data = GetReadCmd(ReadSysCmdLength);
            data[(byte)DataFrame.ModuleIndex] = moduleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)addr;
            GenCheckSum(data);

            return data;
        }

        /// <summary>
        ///  将系统工作模式名称回调到控制器
        /// </summary>
        /// <param name="modeIndex">工作模式索引</param>
        /// <param name="modeName">工作模式名称</param>
        /// <returns>数据帧数组</returns>
        public byte[] GetSaveDeviceModeCmd(short modeIndex, string modeName)
        {
            // Fixed size: 7 header bytes, the mode index at 7–8, a name area at 9–28 and the
            // checksum at 29. An encoded name longer than 20 bytes would make Array.Copy throw.
            int cmdLength = 30; // 写模式
            byte[] data = GetWriteCmd(cmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.deviceModeSave;
            data[ValidDataStartIndex] = GetLowByte(modeIndex);
            data[ValidDataStartIndex + 1] = GetHighByte(modeIndex);
            byte[] block = SystemCommProtocol.StringEncode2BinaryData(modeName);
            // A shorter name leaves the rest of the 20-byte area at zero, from the new array.
            Array.Copy(block, 0, data, ValidDataStartIndex + 2, block.Length);

            GenCheckSum(data);

            return data;
        }

        public byte[] GetWriteSystemDataCmd(SystemCommProtocol.SystemParamAddr addr, short value)
        {
            // A 10-byte write whose only payload is the value, low byte first, at offsets 7–8.
            byte[] data = GetWriteCmd(WriteSysCmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)addr;
            data[ValidDataStartIndex] = GetLowByte(value);
            data[ValidDataStartIndex + 1] = GetHighByte(value);
            GenCheckSum(data);

            return data;
        }

        public byte[] GetReadCustomDeviceInfoEnable()
        {
            byte[] data = GetReadCmd(DefReadDataCmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.customDeviceInfoEnable;
            // The two payload bytes are explicitly zero, so this read carries an empty sub-index.
            data[(byte)DataFrame.ValidDataStartIndex] = 0;
            data[(byte)DataFrame.ValidDataStartIndex + 1] = 0;
            GenCheckSum(data);

            return data;
        }

        public byte[] GetReadDeviceExtendedFunctionData(short data_index)
        {
            byte[] data = GetReadCmd(DefReadDataCmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.customDeviceInfoData;
            // Only the low byte of data_index is sent, matching the index
            // ParseSystemExtendedFunctionData expects back.
            data[(byte)DataFrame.ValidDataStartIndex] = GetLowByte(data_index);
            data[(byte)DataFrame.ValidDataStartIndex + 1] = 0;
            GenCheckSum(data);

            return data;
        }

        public byte[] GetReadDeviceModeName(short index, byte moduleIndex = DefaultSystemModuleIndex)
        {
            // Like GetReadSystemDataCmd, the module byte can be overridden. The mode slot is the
            // low byte of index.
            byte[] data = GetReadCmd(ReadSystemModeNameParamCmdLength);
            data[(byte)DataFrame.ModuleIndex] = moduleIndex;
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.deviceModeName;
            data[(byte)DataFrame.ValidDataStartIndex] = GetLowByte(index);
            data[(byte)DataFrame.ValidDataStartIndex + 1] = 0;
            GenCheckSum(data);

            return data;
        }

        // 读取激活码
        public byte[] GetReadDeviceActivationCode()
        {
            byte[] data = GetReadCmd(ReadActivationCodeCmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex; //模块
            data[(byte)DataFrame.DataAddressIndex] = (byte)SystemCommProtocol.SystemParamAddr.activationCode;
            // The payload is two fixed bytes, not caller input, so every activation read frame is
            // identical.
            data[(byte)DataFrame.ValidDataStartIndex] = 0x34; 
            data[(byte)DataFrame.ValidDataStartIndex + 1] = 0x12;
            GenCheckSum(data);

            return data;
        }

        /// <summary>
        /// 获取控制设备连接指令
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private byte[] GetControlConnectionCmd(SystemCommProtocol.ConnectionFlag flag)
        {
            // Ten bytes to address 0x30: flag at 7, zero at 8, checksum at 9.
            byte[] data = GetWriteCmd(ConnectCmdLength);
            data[(byte)DataFrame.ModuleIndex] = systemModuleIndex;
            data[(byte)DataFrame.DataAddressIndex] = ConnectionStateAddr; // 写系统参数；地址 0x30
            // Only the low byte of the enum value fits in the frame.
            data[(byte)DataFrame.ValidDataStartIndex] = (byte)flag;
            data[(byte)DataFrame.ValidDataStartIndex + 1] = 0; // 数据
            GenCheckSum(data);

            return data;
        }

        /// <summary>
        /// 获取系统模块数据
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        static protected byte[] GetSystemModuleData(byte[] buffer)
        {
            // Returns null for a missing, short or non-read buffer, so callers must handle null as
            // well as short data.
            if (buffer == null
                || buffer.Length < ReadResponseMinLength
                || buffer[(byte)DataFrame.CmdTypeIndex] != ReadCmd) return null;

            // Worked example: length bytes 0A 00 give 10 + 4 = 14 bytes in the frame.
            int totalLength = GetShortFromDualBytes(buffer, (int)DataFrame.LengthLowIndex) + BeforCmdLength; // 反馈数据长度，由高8位和低8位数据组成，没有包含最开始的4位帧头（FC FA 0E 00）
            // Subtracting the checksum byte and the 7 header bytes leaves 14 − 1 − 7 = 6 payload
            // bytes, at offsets 7–12.
            int dataLength = totalLength - 1 - ValidDataStartIndex;
            if (dataLength <= 0) return null;

            byte[] data = new byte[dataLength];
            // The copy trusts the declared length. A buffer shorter than the frame it declares
            // makes Array.Copy throw, which is why most parsers run CheckReadResponseIsOk first.
            Array.Copy(buffer, ValidDataStartIndex, data, 0, dataLength);

            return data;
        }

        /// <summary>
        /// Same extraction and the same null cases as GetSystemModuleData; ParseEffectorModelData
        /// reads its identity code through this one.
        /// </summary>
        static protected byte[] GetReadResponsePayload(byte[] buffer)
        {
            if (buffer == null
                || buffer.Length < ReadResponseMinLength
                || buffer[(byte)DataFrame.CmdTypeIndex] != ReadCmd) return null;

            int totalLength = GetShortFromDualBytes(buffer, (int)DataFrame.LengthLowIndex) + BeforCmdLength; // 反馈数据长度，由高8位和低8位数据组成，没有包含最开始的4位帧头（FC FA 0E 00）
            int dataLength = totalLength - 1 - ValidDataStartIndex;
            if (dataLength <= 0) return null;

            byte[] data = new byte[dataLength];
            Array.Copy(buffer, ValidDataStartIndex, data, 0, dataLength);

            return data;
        }

        /// <summary>
        /// 获取读指令
        /// </summary>
        /// <param name="cmdLength"></param>
        /// <returns></returns>
        private byte[] GetReadCmd(int cmdLength)
        {
            // A zero-filled array whose first five bytes are set. The caller fills module, address
            // and payload, then calls GenCheckSum.
            byte[] data = new byte[cmdLength];
            FillThe1st5ReadCmd(data);

            return data;
        }

        /// <summary>
        /// 获取写指令
        /// </summary>
        /// <param name="cmdLength"></param>
        /// <returns></returns>
        private byte[] GetWriteCmd(int cmdLength)
        {
            // Same as GetReadCmd except that byte 4 is the write command.
            byte[] data = new byte[cmdLength];
            FillThe1st5WriteCmd(data);

            return data;
        }


        // 填充读指令前五个字节
        private void FillThe1st5ReadCmd(byte[] data)
        {
            // Order matters only in that both writes must come before GenCheckSum; the length is
            // taken from the already-sized array.
            FillThe1st4Byte(data);
            data[(byte)DataFrame.CmdTypeIndex] = ReadCmd;
        }

        // 填充写指令前五个字节
        private void FillThe1st5WriteCmd(byte[] data)
        {
            FillThe1st4Byte(data);
            data[(byte)DataFrame.CmdTypeIndex] = WriteCmd;
        }

        // 获取前四个字节
        private void FillThe1st4Byte(byte[] data)
        {
            // Sets the header, the identity and the length. The length is derived from the array
            // size, so the array must be allocated at its final length.
            data[(byte)DataFrame.HeaderIndex] = Header;
            data[(byte)DataFrame.IdentityIndex] = identity;
            // Example: a 10-byte frame stores 10 − 4 = 6 as 06 00.
            ushort length = (ushort)(data.Length - BeforCmdLength);
            data[(byte)DataFrame.LengthLowIndex] = GetLowByte(length); // 数据长度 body 长度
            data[(byte)DataFrame.LengthHighIndex] = GetHighByte(length);
        }
        #endregion

        #region 加密解密
        /// <summary>
        /// 计算指令
        /// </summary>
        /// <param name="cmd">指令头 + 数据 + 校验码</param>
        /// <param name="startIndex"></param>
        public static void EncryptCmd(byte[] cmd, CommKeyPair keyPair, int startIndex = (int)DataFrame.ValidDataStartIndex)
        {
            // Both keys are folded into one byte, and every covered byte is XORed with it.
            byte key = (byte)(keyPair.key1 ^ keyPair.key2);

            // Starts at offset 7 by default and stops before the last byte, so the header and the
            // checksum byte are left as they are.
            for (int i = startIndex; i < cmd.Length - 1; i++)
                cmd[i] = (byte)(cmd[i] ^ key);
        }


        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="data"></param>
        public static void DecryptData(byte[] data, CommKeyPair keyPair, int startIndex = (int)DataFrame.ValidDataStartIndex)
        {
            // Performs the same XOR as EncryptCmd, so either method undoes the other with the same
            // key pair and start index.
            byte key = (byte)(keyPair.key1 ^ keyPair.key2);

            for (int i = startIndex; i < data.Length - 1; i++)
                data[i] = (byte)(data[i] ^ key);
        }
        #endregion

        #region 数据转换
        /// <summary>
        /// Reads shorts in the exact order AppendEQGroup2DataBuffer writes them, advancing the
        /// caller's pointer. The caller can then continue with the next group at the returned
        /// position.
        /// </summary>
        static protected void ParseDataList2EQGroup(short[] data, ref int pointer, EQGroup eqGroup)
        {
            #region 读取 currEQIndex 和 eqPassIndex
            // Two header shorts come first: the current band index, then the pass/bypass index.
            eqGroup.currEQIndex = data[pointer++];
            eqGroup.eqPassIndex = data[pointer++];
            #endregion
            
            #region 读取 eqList
            // Consumes five shorts per band, 2 + 5 × eqBandCount in all. For 5 bands that is 27
            // shorts, and eqList must hold at least eqBandCount entries.
            for (int i = 0; i < eqGroup.eqBandCount; i++)
            {
                eqGroup.eqList[i].typeIndex = data[pointer++];
                eqGroup.eqList[i].freqIndex = data[pointer++];
                eqGroup.eqList[i].gainIndex = data[pointer++];
                eqGroup.eqList[i].qIndex_ = data[pointer++];
                eqGroup.eqList[i].sIndex_ = data[pointer++];
            }
            #endregion
        }

        /// <summary>
        /// Consumes 1 + 12 × eqBandCount shorts, in the order AppendDEQGroup2DataBuffer writes
        /// them; 4 bands take 49 shorts.
        /// </summary>
        static protected void ParseDataList2DEQGroup(short[] data, ref int pointer, DEQGroup deqGroup)
        {
            #region 读取 currEQIndex
            deqGroup.currEQIndex = data[pointer++];
            #endregion


            #region 读取 eqList
            for (int i = 0; i < deqGroup.eqBandCount; i++)
            {
                // Per band: pass flag, the five filter fields, then the six dynamic fields (CM,
                // attack, release, threshold, ratio, DM).
                deqGroup.deqList[i].deqIsPass.initV = data[pointer++];
                deqGroup.deqList[i].typeIndex = data[pointer++];
                deqGroup.deqList[i].freqIndex = data[pointer++];
                deqGroup.deqList[i].gainIndex = data[pointer++];
                deqGroup.deqList[i].qIndex_ = data[pointer++];
                deqGroup.deqList[i].sIndex_ = data[pointer++];
                deqGroup.deqList[i].deqCM.initV = data[pointer++];
                deqGroup.deqList[i].attack.initV = data[pointer++];
                deqGroup.deqList[i].release.initV = data[pointer++];
                deqGroup.deqList[i].threshold.initV = data[pointer++];
                deqGroup.deqList[i].ratio.initV = data[pointer++];
                deqGroup.deqList[i].deqDM.initV = data[pointer++];
            }
            #endregion
        }

        /// <summary>
        /// Each short becomes two bytes, low then high, so n shorts give 2n bytes.
        /// </summary>
        static private byte[] DataList2ByteList(List<short> dataList)
        {
            List<byte> data = new List<byte>();

            foreach (short item in dataList)
            {
                data.Add(GetLowByte(item));
                data.Add(GetHighByte(item));
            }

            return data.ToArray();
        }

        /// <summary>
        /// Reads little-endian shorts starting at offset 7 and ignores the length field, stopping
        /// when fewer than three bytes remain. A 14-byte buffer gives shorts from bytes 7–8, 9–10
        /// and 11–12, leaving byte 13 (checksum) out.
        /// </summary>
        static protected short[] GetModuleData2ShortList(byte[] buffer)
        {
            List<short> data = new List<short>();

            for (int i = (int)DataFrame.ValidDataStartIndex; i < buffer.Length - 2; i += 2)
            {
                data.Add(GetShortFromDualBytes(buffer, i));
            }

            return data.ToArray();
        }



        static protected void AppendEQGroup2DataBuffer(List<short> data, EQGroup eqGroup)
        {
            data.Add(eqGroup.currEQIndex);
            data.Add(eqGroup.eqPassIndex);
            // Writes every entry in eqList, while the parser reads eqBandCount bands. The two
            // sides stay aligned only if eqList holds exactly eqBandCount entries.
            foreach (EQ eq in eqGroup.eqList)
            {
                data.Add(eq.typeIndex);
                data.Add(eq.freqIndex);
                data.Add(eq.gainIndex);
                data.Add(eq.qIndex_);
                data.Add(eq.sIndex_);
            }
        }

        static protected void AppendDEQGroup2DataBuffer(List<short> data, DEQGroup deqGroup)
        {
            data.Add(deqGroup.currEQIndex);

            foreach (EQ eq in deqGroup.eqList)
            {
                // Each entry of eqList is cast to DEQ; an entry of any other type throws
                // InvalidCastException.
                DEQ deq = (DEQ)eq;
                // The .v current values are sent here, while the parser sets .initV on the same
                // objects.
                data.Add(deq.deqIsPass.v);
                data.Add(deq.typeIndex);
                data.Add(deq.freqIndex);
                data.Add(deq.gainIndex);
                data.Add(deq.qIndex_);
                data.Add(deq.sIndex_);
                data.Add(deq.deqCM.v);
                data.Add(deq.attack.v);
                data.Add(deq.release.v);
                data.Add(deq.threshold.v);
                data.Add(deq.ratio.v);
                data.Add(deq.deqDM.v);
            }
        }

        /// <summary>
        /// Six shorts in the order index, type, frequency, gain, Q, S give the 12 bytes
        /// GetWriteEQParamCmd expects.
        /// </summary>
        static private byte[] EQ2ByteBuffer(EQ eq)
        {
            List<short> dataList = new List<short>() {
                eq.index,
                eq.typeIndex,
                eq.freqIndex,
                eq.gainIndex,
                eq.qIndex_,
                eq.sIndex_
            };

            return ShortList2ByteList(dataList).ToArray();
        }
        /// <summary>
        /// Appends length zero shorts, which pad a data list to a fixed size; a length of 0 adds
        /// nothing.
        /// </summary>
        static protected void AppendZeros2DataBuffer(List<short> data, int length)
        {
            short[] zeros = new short[length];
            data.AddRange(zeros);
        }
        #endregion


        #region 检查返回帧
        public static CommCmdType CheckCommCmdType(byte[] data)
        {
            // Needs at least six bytes before looking at offset 4; shorter input is Unknown.
            if (data.Length > 5)
            {
                if (data[(byte)DataFrame.CmdTypeIndex] == ReadCmd) return CommCmdType.Read;
                if (data[(byte)DataFrame.CmdTypeIndex] == WriteCmd) return CommCmdType.Write;
            }

            return CommCmdType.Unknown;
        }

        /// <summary>
        /// 检查写指令是否返回正确
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static bool CheckWriteResponseIsOk(List<byte> bytes)
        {
            // A write is acknowledged only by exactly two bytes, FE then BB. Any extra byte or a
            // different length fails.
            byte[] bytesAarry = bytes.ToArray();

            if (bytesAarry.Length == 2 && bytesAarry[0] == 0xFE && bytesAarry[1] == 0xBB)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查读取指令是否返回正确
        /// </summary>
        /// <param name="byteArray"></param>

        protected static bool CheckReadResponseIsOk(byte[] byteArray)
        {
            List<byte> bytes = new List<byte>(byteArray);
            byte[] byteArray_2 = bytes.ToArray();
            int totalLength = byteArray_2.Length; // 总长度
            // Requires at least 10 bytes and the 0xFC header before trusting the length field.
            if (totalLength >= ReadResponseMinLength && byteArray_2[(byte)DataFrame.HeaderIndex] == Header)
            {
                short dataLength = GetShortFromDualBytes(byteArray_2, (int)DataFrame.LengthLowIndex);

                // The buffer may hold more than the declared frame. Only the first frame is
                // checked, and trailing bytes are ignored.
                if (dataLength + BeforCmdLength <= totalLength) // 检查反馈数据长度+4是否<=实际数据总长度
                {
                    // Example: a 20-byte buffer with length 10 gives a 14-byte frame, with its
                    // checksum at byte 13. Bytes 14–19 play no part.
                    int singleFrameLength = dataLength + BeforCmdLength;

                    int checkSumIndex = singleFrameLength - 1;

                    byte checkSumInBytes = byteArray_2[checkSumIndex];

                    byte[] dataToBeCalculated = new byte[singleFrameLength];
                    Array.Copy(byteArray_2, 0, dataToBeCalculated, 0, singleFrameLength);// 按单帧数据总长度复制

                    // CalcCheckSum treats the copied array's last byte as the checksum slot, so
                    // the copy must be cut to exactly one frame.
                    byte checkSum = CalcCheckSum(dataToBeCalculated);

                    if (checkSum == checkSumInBytes) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Answers only whether enough bytes have arrived for the declared frame; the checksum is
        /// not checked here.
        /// </summary>
        public static bool CheckReadResponseIsCompleted(List<byte> bytes)
        {
            byte[] byteArray = bytes.ToArray();
            int totalLength = byteArray.Length;
            if (totalLength >= ReadResponseMinLength && byteArray[(byte)DataFrame.HeaderIndex] == Header)
            {
                short dataLength = GetShortFromDualBytes(byteArray, (int)DataFrame.LengthLowIndex);

                // Example: length bytes 06 00 mean the frame is complete once 10 bytes are
                // present.
                return dataLength + BeforCmdLength <= totalLength;
            }

            return false;
        }
        #endregion

        #region 校检码
        // 计算并生成校验码
        private static void GenCheckSum(byte[] data)
        {
            // Overwrites the last byte. The array must already be at final length with all other
            // bytes set.
            data[data.Length - 1] = CalcCheckSum(data);
        }

        // 计算校验码
        private static byte CalcCheckSum(byte[] data)
        {
            // The sum starts with the header byte and then skips bytes 1–3 (identity and length).
            uint sum = data[(byte)DataFrame.HeaderIndex];

            // Adds bytes from offset 4 up to, but not including, the checksum slot.
            for (int i = (int)DataFrame.CmdTypeIndex; i <= data.Length - 2; i++)
            {
                sum += data[i];
            }

            byte sumLowByte = (byte)(sum & 0xFF);
            // Worked example for the read frame FC FA 04 00 A0 00 05: 0xFC + 0xA0 + 0x00 + 0x05 =
            // 0x1A1. Its low byte 0xA1 XOR 0xFA gives the checksum 0x5B.
            byte checkSum = (byte)(sumLowByte ^ data[(int)DataFrame.IdentityIndex]);

            return checkSum;
        }
        #endregion

        #region 基本数据类型与字节互转
        /// <summary>
        /// Same little-endian split as DataList2ByteList, returning the list instead of an array.
        /// </summary>
        private static List<byte> ShortList2ByteList(List<short> datas)
        {
            List<byte> bytes = new List<byte>();

            foreach (short item in datas)
            {
                bytes.Add(GetLowByte(item));
                bytes.Add(GetHighByte(item));
            }

            return bytes;
        }

        protected static short GetShortFromDualBytes(byte[] bytes, int index = 0)
        {
            // Needs two bytes from index onward; otherwise −1 is returned.
            if (index < bytes.Length - 1)
            {
                short lowByte = bytes[index];
                short highByte = bytes[index + 1];

                // Little-endian: bytes 02 01 give 0x0102 = 258. Bytes FF FF also give −1, so that
                // value alone cannot separate a real −1 from too few bytes.
                return (short)(lowByte | (highByte << 8));
            }

            return (-1);
        }

        protected static uint GetUintFromQuadBytes(byte[] bytes, int index = 0)
        {
            // Needs four bytes from index onward; otherwise uint.MaxValue is returned. Bytes 01 00
            // 00 00 give 1.
            if (index < bytes.Length - 3)
                return (uint)bytes[index] | ((uint)bytes[index + 1] << 8) | ((uint)bytes[index + 2] << 16) | ((uint)bytes[index + 3] << 24);
            return uint.MaxValue;
        }

        /// <summary>
        /// All steps wrap at 16 bits. Example: c1 = 1, c2 = 2, c3 = 4, c4 = 8 gives 1^4 = 5, 1 + 5
        /// = 6, 6^8 = 14 and 14 + 2 = 16.
        /// </summary>
        private static ushort CalcCheckCode(ushort c1, ushort c2, ushort c3, ushort c4)
        {
            ushort tmpBit1 = (ushort)(c1 ^ c3);
            ushort tmpBit2 = (ushort)((c1 + tmpBit1));
            ushort tmpBit3 = (ushort)((tmpBit2 ^ c4));
            ushort checkBit = (ushort)((tmpBit3 + c2));

            return checkBit;
        }

        /// <summary>
        /// For negative values the mask keeps the two's-complement byte: −2 gives 0xFE.
        /// </summary>
        public static byte GetLowByte(short value)
        {
            return (byte)(value & 0xFF);
        }
        public static byte GetHighByte(short value)
        {
            // The shift is arithmetic for short, so the mask matters: −2 gives 0xFF as its high
            // byte.
            return (byte)((value >> 8) & 0xFF);
        }
        /// <summary>
        /// Unsigned overloads used where lengths are stored as ushort, as in FillThe1st4Byte.
        /// </summary>
        public static byte GetLowByte(ushort value)
        {
            return (byte)(value & 0xFF);
        }
        public static byte GetHighByte(ushort value)
        {
            return (byte)((value >> 8) & 0xFF);
        }
        #endregion
    }
}
