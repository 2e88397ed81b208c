/*
 * Encodes and decodes the FX device's wire data. It validates read responses, turns the
 * system-status reply into a DeviceStatus of normalized levels, and converts the EQ and
 * extended-function modules between FXEffectorModel objects and flat short lists in both
 * directions. Parsing and building dispatch on the module index; only 0x01 and 0x02 are handled,
 * and any other index makes a parse return false and a build throw. The enums and eqAddrDict give
 * parameter addresses within each module.
 */
using System;
using System.Collections.Generic;

using GARDENIA.Common;
using GARDENIA.Effectors.FX;
using GARDENIA.Effectors.FX.Modules;
using GARDENIA.Misc;
using GARDENIA.Tools;


namespace GARDENIA.Comm.FXComm
{
    internal class FXCommProtocol : CommProtocolBase
    {
        #region Common
        //FE KX 协议
        #region Module Index
        public const byte cylelinEqModuleIndex = 0x01;
        /// <summary>
        /// Each module index is both the value a read reply must echo back and the key that
        /// GetModuleName maps to a localized label.
        /// </summary>
        public const byte cylelinExtendedFunctionIndex = 0x02;
        public const byte musicModuleIndex = 0x03;
        public const byte micModuleIndex = 0x04;
        public const byte echoModuleIndex = 0x05;
        public const byte reverbModuleIndex = 0x06;
        public const byte mainOutputModuleIndex = 0x07;
        public const byte aux1ModuleIndex = 0x08;
        public const byte aux2ModuleIndex = 0x09;
        public const byte surOutputModuleIndex = 0x0A;

        #endregion

        #region Module Data Length
        /// <summary>
        /// These lengths count shorts, not bytes. The EQ and extended parsers reject a data list
        /// shorter than their constant. The extended parser reads exactly 13 values and ignores any
        /// excess.
        /// </summary>
        public const int cylelinEQModuleDataLength = 157;
        public const int cylelinExtendedModuleDataLength = 13; //(1 + 6 + 6) = 13个short
        public const int musicModuleDataLength = 79;
        public const int micModuleDataLength = 87;
        public const int echoModuleDataLength = 41;
        public const int reverbModuleDataLength = 15;
        public const int outputModuleDataLength = 80;
        #endregion
        #endregion

        protected static Localization localization = Config.GetInstance().localization;

        #region /***** parse read device status data *****/
        /// <summary>
        /// 服务器属性(ADDRESS: 160)        
        /// </summary> 
        private const byte SystemStatusDataLength = 88;

        /// <summary>
        /// Divisors that map a raw 32-bit reading to a ratio. 2147483647 is 2^31 − 1 and 33554432
        /// is 2^25, so a raw limiter value of 1073741824 normalizes to about 0.5 and a raw
        /// compressor value of 33554432 to exactly 1.0.
        /// </summary>
        public const uint LimiterReference_0dB = 2147483647u;
        public const uint CompressorReference_0dB = 33554432u;
        public const uint LevelReference_0dB = 2147483647u;

        /// <summary>
        /// Returns null as soon as any check fails: header bytes, read-response check, index byte
        /// or payload size. Only a fully matching reply yields a DeviceStatus. No length is tested
        /// before the header test, so a buffer shorter than seven bytes throws
        /// IndexOutOfRangeException there.
        /// </summary>
        public static GARDENIA.Common.DeviceStatus ParseSystemStatusData(byte[] buffer)
        {
            if (buffer[4] != 0xA0 || buffer[5] != 0x00)
                return null;//不是分析读取系统模块数据命令

            if (!CheckReadResponseIsOk(buffer))//校验不成功时跳出
                return null;

            byte index = buffer[6];
            if (index != 0x29)
                return null;

            //读取下位机实际数据
            byte[] rawSystemData = GetSystemModuleData(buffer);
            // The payload must be exactly 88 bytes, that is 22 four-byte words. The reads below
            // take words 0 through 17 (bytes 0–71).
            if (rawSystemData == null || rawSystemData.Length != SystemStatusDataLength)
                return null;

            DeviceStatus deviceStatus = new DeviceStatus();
            // dataIndex counts 32-bit words, not bytes, and advances after each read. The fields
            // therefore come in fixed order: 5 limiter words, 1 compressor word, 8 output-level
            // words, 2 music-input words and 2 mic-input words.
            int dataIndex = 0;
            for (int i = 0; i < 5; i++)
            {
                deviceStatus.ouputLimiter[i] = ParseNormlizeLinearLevelFromBuffer(rawSystemData, dataIndex++, LimiterReference_0dB);
            }
            deviceStatus.micCompressor = ParseNormlizeLinearLevelFromBuffer(rawSystemData, dataIndex++, CompressorReference_0dB);
            for (int i = 0; i < 8; i++)
            {
                // Output levels are multiplied by 4 after normalization, so a raw word of
                // 536870912 (about 0.25 of the reference) is stored as about 1.0.
                deviceStatus.outputLevel[i] = ParseNormlizeLinearLevelFromBuffer(rawSystemData, dataIndex++, LevelReference_0dB) * 4;
            }
            for (int i = 0; i < 2; i++)
            {
                deviceStatus.musicInputLevel[i] = ParseNormlizeLinearLevelFromBuffer(rawSystemData, dataIndex++, LevelReference_0dB);
            }
            for (int i = 0; i < 2; i++)
            {
                deviceStatus.micInputLevel[i] = ParseNormlizeLinearLevelFromBuffer(rawSystemData, dataIndex++, LevelReference_0dB);
            }
            return deviceStatus;
        }

        /// <summary>
        /// index is a word index, not a byte index. The method reads that word and divides it by
        /// reference_0dB. Every call in this file passes the divisor explicitly rather than relying
        /// on the default.
        /// </summary>
        private static double ParseNormlizeLinearLevelFromBuffer(byte[] buffer, int index, uint reference_0dB = LimiterReference_0dB)
        {
            uint _32DummyValue = ParseUint32DataFromBuffer(buffer, index);
            return _32DummyValue / (double)reference_0dB;
        }

        private static uint ParseUint32DataFromBuffer(byte[] buffer, int index)
        {
            // The byte offset is index × 4, so word 17 starts at byte 68. BitConverter uses the
            // host's byte order, and it throws an ArgumentException when fewer than four bytes
            // remain at that offset.
            return BitConverter.ToUInt32(buffer, index * 4);
        }
        #endregion

        #region /***** model property *****/
        /// <summary>
        /// 模块名
        /// </summary>
        /// <returns></returns>
        public static string GetModuleName(byte moduleIndex)
        {
            // An unlisted index returns String.Empty rather than throwing, so progress text
            // formatted with it just shows a blank name.
            switch (moduleIndex)
            {
                case cylelinEqModuleIndex: return localization["comm.fiiOEQModule"];
                case cylelinExtendedFunctionIndex: return localization["comm.cyleLinExtendedModule"];
                case musicModuleIndex: return localization["comm.musicModule"];
                case micModuleIndex: return localization["comm.micModule"];
                case echoModuleIndex: return localization["comm.echoModule"];
                case reverbModuleIndex: return localization["comm.reverbModule"];
                case mainOutputModuleIndex: return localization["comm.mainOutputModule"];
                case aux1ModuleIndex: return localization["comm.aux1OutputModule"];
                case aux2ModuleIndex: return localization["comm.aux2OutputModule"];
                case surOutputModuleIndex: return localization["comm.surOutputModule"];
                default: return String.Empty;
            }
        }
        #endregion

        #region /***** Load & Upload *****/
        #region Load
        /// <summary>
        /// 解析加载的KX所有非系统模块数据
        /// </summary>
        /// <returns> 成功/失败 </returns>
        public static bool ParseNonSystemModuleData(short index, byte[] decryptedReceivedData, FXEffectorModel effector)
        {
            // Rejects replies under 10 bytes before any indexing, then requires byte 4 to be 0xA0.
            // Both of these return false without logging, unlike the failed response check below.
            if (decryptedReceivedData.Length < 10)
                return false;
            if (decryptedReceivedData[4] != 0xA0)
                return false;

            //校验响应数据
            if (!CheckReadResponseIsOk(decryptedReceivedData))
            {
                LogHelper.WriteInfo("Data verification failed!");
                return false;
            }
            // The module index is read as a two-byte value starting at offset 5. It must equal the
            // requested index, so a reply meant for a different module read is rejected.
            int moduleIndex = GetShortFromDualBytes(decryptedReceivedData, 5);
            //索引检测
            if (moduleIndex != index)
                return false;
            //数据处理 

            short[] dataList = GetModuleData2ShortList(decryptedReceivedData);
            // Only the EQ and extended indices are parsed. Any other index logs and returns false
            // even though the reply passed every check above.
            switch ((byte)moduleIndex)
            {
                case cylelinEqModuleIndex:
                    return ParseCylelinEQModuleData(dataList, effector.eqModule);
                case cylelinExtendedFunctionIndex:
                    return ParseCylelinExtendedModuleData(dataList, effector.extendedMoudle);
                default:
                    LogHelper.WriteInfo("ParseNonSystemModuleData()...Failed!");
                    return false;
            }
        }
        #endregion

        #region Upload
        /// <summary>
        /// 获取上传所有模块数据协议
        /// </summary>
        /// <param name="moduleIndex">数据index索引</param>
        /// <param name="effector">设备模型对象</param>
        /// <returns>数据协议列表数组</returns> 
        public static List<short> GetNonSystemModuleData(short moduleIndex, FXEffectorModel effector) 
        {
            // Throws for any index other than 0x01 or 0x02, so callers may pass only modules this
            // protocol can encode; unlike the parse path, there is no false return.
            switch ((byte)moduleIndex)
                {
                case cylelinEqModuleIndex:
                    return GetEQModuleData(effector.eqModule);
                case cylelinExtendedFunctionIndex:
                    return GetExtendedModuleData(effector.extendedMoudle);
                default:
                    throw new Exception("数据错误");
            }
        }
        #endregion

        #region EQ公共部分 CylelinEQ,
        private static bool ParseCylelinEQModuleData(short[] dataList, EQModule eqModule)
        {
            if (dataList.Length < cylelinEQModuleDataLength)
                return false;

            // Only the minimum length is checked here. index starts at 0 and is passed by ref, so
            // the shared EQ helper consumes the list from the front.
            int index = 0;
            CommProtocolBase.ParseDataList2EQGroup(dataList, ref index, eqModule.eqGroup);
            return true;
        }
        #endregion

        #region 扩展功能 ExtendedFunctionModule
        private static bool ParseCylelinExtendedModuleData(short[] dataList, ExtendedFunctionModule extendedModule)
        {
            if (dataList.Length < cylelinExtendedModuleDataLength)
                return false;
            int i = 0;
            // Values are read in the same 13-slot order that GetExtendedModuleData writes and
            // extendedFunctionParamAddr numbers (volume at 0, limiter threshold at 12). The parse
            // fills each parameter's initV, whereas the builder reads .v.
            extendedModule.volume.initV = dataList[i++];

            extendedModule.drcdre.attack.initV = dataList[i++];
            extendedModule.drcdre.release.initV = dataList[i++];
            extendedModule.drcdre.threshold.initV = dataList[i++];
            extendedModule.drcdre.ratio.initV = dataList[i++];
            extendedModule.drcdre.depth.initV = dataList[i++];

            extendedModule.compressor.attack.initV = dataList[i++];
            extendedModule.compressor.release.initV = dataList[i++];
            extendedModule.compressor.threshold.initV = dataList[i++];
            extendedModule.compressor.ratio.initV = dataList[i++];

            extendedModule.limiter.attack.initV = dataList[i++];
            extendedModule.limiter.release.initV = dataList[i++];
            extendedModule.limiter.threshold.initV = dataList[i++];
            return true;
        }
        #endregion

        #region EQ按键 Group ，
        /// <summary>
        /// 获取EQ上传数据列表
        /// </summary>
        /// <param name="eqModule"></param>
        /// <returns></returns>
        private static List<short> GetEQModuleData(EQModule eqModule)
        {
            // Starts from an empty list, so the result holds only what the shared helper appends
            // for the EQ group.
            List<short> dataList = new List<short>();
            CommProtocolBase.AppendEQGroup2DataBuffer(dataList, eqModule.eqGroup);
            return dataList;
        }
        #endregion

        #region 扩展功能按键
        private static List<short> GetExtendedModuleData(ExtendedFunctionModule extended){
            // Thirteen current .v values in fixed order. Reordering them would misalign the list
            // against the parse order and against extendedFunctionParamAddr.
            List<short> dataList = new List<short>()
            {
                extended.volume.v,
                extended.drcdre.attack.v,
                extended.drcdre.release.v,
                extended.drcdre.threshold.v,
                extended.drcdre.ratio.v,
                extended.drcdre.depth.v,
                extended.compressor.attack.v,
                extended.compressor.release.v,
                extended.compressor.threshold.v,
                extended.compressor.ratio.v,
                extended.limiter.attack.v,
                extended.limiter.release.v,
                extended.limiter.threshold.v,
                };
            return dataList;
        }
        #endregion
        #endregion

        #region /***** EQ Address *****/
        public enum EQParamAddr
        {
            eq = 0x00,
            eqPass = 0x01
        }
        /// <summary>
        /// Only the EQ module has an entry, mapped to address 0x00. FXCommService.GetModuleEQAddr
        /// throws for any other module index.
        /// </summary>
        public static readonly Dictionary<byte, byte> eqAddrDict = new Dictionary<byte, byte>()
        {
            { cylelinEqModuleIndex, (byte)EQParamAddr.eq }
        };
        #endregion

        #region /***** Param Address *****/
        /// <summary>
        /// Starts at 0x19, one past OutputBaseParamAddr.clipRelease (0x18), and counts up to
        /// rightChPhase at 0x1E.
        /// </summary>
        public enum OutputParamAddr
        {
            leftChDelay = 0x19,
            leftChMute,
            leftChPhase,
            rightChDelay,
            rightChMute,
            rightChPhase
        }
        /// <summary>
        /// Uses the same 0x19 start: delay is 0x19, mute 0x1A and phase 0x1B.
        /// </summary>
        public enum AuxParamAddr
        {
            delay = 0x19,
            mute,
            phase
        }
        public enum MusicParamAddr
        {
            workMode = 0x00,
            workSelect,
            hpfFreq,
            eq,
            eqPass
        }
        public enum MicParamAddr
        {
            micInput = 0x00,
            fbe,
            attack,
            release,
            threshold,
            ratio,
            hpfFreq,
            lpfFreq,
            lpfType,
            noiseGate,
            eq,
            eqPass
        }
        public enum EchoParamAddr
        {
            echoLevelPhase = 0x00,
            echoLevel,
            directLevelPhase,
            directLevel,
            echoHpfFreq,
            echoHpfType,
            echoLpfFreq,
            echoLpfType,
            echoPreDelay,
            echoDelay,
            echoRepeat,
            echoRChDelay,
            echoRChPreDelay,
            /// <summary>
            /// The explicit 0x0E leaves 0x0D unassigned after echoRChPreDelay (0x0C). eqPass
            /// follows at 0x0F.
            /// </summary>
            eq = 0x0e,
            eqPass
        }
        public enum ReverbParamAddr
        {
            reverbMicLevelPhase = 0x00,
            reverbMicLevel,
            directMicLevelPhase,
            directMicLevel,
            reverbTime,
            reverbPreDelay,
            reverbMicHPF,
            reverbMicHPFType,
            reverbMicLPF,
            reverbMicLPFType,
            /// <summary>
            /// The explicit 0x0C skips 0x0A and 0x0B after reverbMicLPFType (0x09).
            /// </summary>
            reverbBassDamp = 0x0c,
            reverbTrebleDamp
        }
        public enum OutputBaseParamAddr
        {
            musicSingLevel = 0x00,
            musicDiscoLevel,
            musicSingLevelPhase,
            musicDiscoLevelPhase,
            micSingLevel,
            micDiscoLevel,
            micSingLevelPhase,
            micDiscoLevelPhase,
            echoSingLevel,
            echoDiscoLevel,
            echoDingLevelPhase,
            echoDiscoLevelPhase,
            reverbSingLevel,
            reverbDiscoLevel,
            reverbSingLevelPhase,
            reverbDiscoLevelPhase,
            hpfMode,
            hpfFreq,
            lpfMode,
            lpfFreq,
            attack,
            release,
            threshold,
            clipThreshold,
            clipRelease,
            /// <summary>
            /// By implicit counting, clipRelease above falls at 0x18. eq jumps to 0x20 and eqPass
            /// is 0x21.
            /// </summary>
            eq = 0x20,
            eqPass
        }
        //EXTENDED
        public enum extendedFunctionParamAddr
        {
            /// <summary>
            /// Thirteen addresses, 0x00 to 0x0C, matching the extended module's list order slot for
            /// slot.
            /// </summary>
            volume = 0x00,
            dredrc_attack,
            dredrc_release,
            dredrc_threshold,
            dredrc_ratio,
            dredrc_depth,
            compressor_attack,
            compressor_release,
            compressor_threshold,
            compressor_ratio,
            limiter_attack,
            limiter_release,
            limiter_threshold
        }
        #endregion
    }
}
