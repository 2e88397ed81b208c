/*
 * MXCommProtocol describes how each module of the MX effector lays out its block of short values,
 * and converts between device read replies and an MXEffectorModel. Nested enums give each
 * parameter's offset inside a module block, constants give module indices and minimum block
 * lengths, and two dictionaries map module indices to EQ offsets and DEQ parameter types to DEQ
 * offsets. ParseNonSystemModuleData validates a decrypted reply, turns its payload into a short
 * list and dispatches it to a per-module parser that assigns model fields. GetNonSystemModuleData
 * dispatches to a builder that emits the same order from the model's v values. Each parser and
 * builder pair must keep identical order and padding, or every later parameter shifts.
 */
using System;
using System.Collections.Generic;

using GARDENIA.Core;
using GARDENIA.Effectors.MX;
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Misc;
using GARDENIA.Tools;

namespace GARDENIA.Comm.MXComm
{
    /// <summary>
    /// Every member of this type is static, a constant or a nested enum, so it is used without an
    /// instance.
    /// </summary>
    class MXCommProtocol : CommProtocolBase
    {
        // 公共参数地址
        public enum MusicParamAddr : int
        {
            workMode = 0,
            workSelect = 1,
            eq = 2,
            eqPass = 3,
        }
        /// <summary>
        /// Offset 1 is unused: the mic parser skips it and the builder writes a zero there, which
        /// places hpfFreq at 0 and fbe at 2.
        /// </summary>
        public enum MicParamAddr : int
        {
            hpfFreq = 0,
            fbe = 2,
            noiseGate = 3,
            eq = 4,
            eqPass = 5,
        }
        /// <summary>
        /// The whole DEQ block is read from offset 0 by ParseDataList2DEQGroup and written by
        /// AppendDEQGroup2DataBuffer. These offsets are reached through eqAddrDict and
        /// deqParamAddrDict.
        /// </summary>
        public enum DeqParamAddr : int
        {
            eq = 0,
            deqIsPass = 1,
            dcm = 7,
            attack = 8,
            release = 9,
            threshold = 10,
            ratio = 11,
            dm = 12,
        }
        /// <summary>
        /// Offsets 11 to 13 are unused. After rChPreDelay at 10, the parser skips three values and
        /// the builder writes three zeros, so the EQ group begins at 14.
        /// </summary>
        public enum EchoParamAddr : int
        {
            echoLevelPhase = 0,
            echoLevel = 1,
            directLevelPhase = 2,
            directLevel = 3,
            echoHpfFreq = 4,
            echoLpfFreq = 5,
            echoPreDelay = 6,
            echoDelay = 7,
            echoRepeat = 8,
            echoRChDelay = 9,
            echoRChPreDelay = 10,
            eq = 14,
            eqPass = 15,
        }
        /// <summary>
        /// The order matches ParseReverbModuleData and GetReverbModuleData one to one. reverbTime
        /// at 4 is stored in the model's delayTime. The 14 entries equal reverbModuleDataLength.
        /// </summary>
        public enum ReverbParamAddr : int
        {
            reverbMicLevelPhase = 0,
            reverbMicLevel = 1,
            directMicLevelPhase = 2,
            directMicLevel = 3,
            reverbTime = 4,
            reverbPreDelay = 5,
            reverbMicHPF = 6,
            reverbMicLPF = 7,
            reverbMusicLevelPhase = 8,
            reverbMusicLevel = 9,
            reverbMusicHPF = 10,
            reverbMusicLPF = 11,
            reverbBassDamp = 12,
            reverbTrebleDamp = 13,
        }
        /// <summary>
        /// Implicit numbering runs from musicSingLevel = 0 to mode = 26, 27 entries in all. That is
        /// the index ParseOutputBaseData returns and the length of the list GetOutputBaseData
        /// builds.
        /// </summary>
        public enum OutputBaseParamAddr : int
        {
            musicSingLevel = 0,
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
            hpfQ,
            lpfMode,
            lpfFreq,
            lpfQ,
            attack,
            release,
            threshold,
            ratio,
            mode,
        }
        /// <summary>
        /// This layout continues after the shared base. leftChDelay = 27, rightChDelay = 28, the
        /// two mutes are 29 and 30, eqControlMode is 31, and eq is 32, where the main and surround
        /// parsers start the left EQ group.
        /// </summary>
        public enum OutputParamAddr : int
        {
            leftChDelay = OutputBaseParamAddr.mode + 1,
            rightChDelay,
            leftChMute,
            rightChMute,
            eqControlMode,
            eq,
            eqPass,
        }
        /// <summary>
        /// Aux blocks add only delay = 27 and mute = 28 after the base, which puts eq at 29, where
        /// ParseAuxOutputModuleData starts its EQ group.
        /// </summary>
        public enum AuxParamAddr : int
        {
            delay = OutputBaseParamAddr.mode + 1,
            mute,
            eq,
            eqPass,
        }

        /// <summary>
        /// This is resolved once, when the type is first initialised; GetModuleName reads every
        /// display name from it.
        /// </summary>
        protected static Localization localization = Config.GetInstance().localization;

        // 通讯模块地址表@20191130
        public const byte musicModuleIndex = 0;
        public const byte micModuleIndex = 1;
        public const byte musicDeqModuleIndex = 2;
        public const byte micDeqModuleIndex = 3;
        public const byte echoModuleIndex = 4;
        /// <summary>
        /// Reverb is the only non-system module with no entry in eqAddrDict, in line with
        /// ReverbParamAddr having no eq member.
        /// </summary>
        public const byte reverbModuleIndex = 5;
        public const byte mainOutputModuleIndex = 6;
        public const byte aux1ModuleIndex = 7;
        public const byte aux2ModuleIndex = 8;
        public const byte surOutputModuleIndex = 9;
        /// <summary>
        /// The system index has no case in GetModuleName, in either dispatch switch or in
        /// eqAddrDict. Its name is therefore empty, parsing it returns false and building it
        /// throws.
        /// </summary>
        public const byte systemModuleIndex = 10;

        // module data length
        public const int musicModuleDataLength = 96;        // 数据长度
        public const int micModuleDataLength = 81;          // 数据长度
        public const int deqModuleDataLength = 37;          // 数据长度
        public const int echoModuleDataLength = 41;         // 数据长度
        public const int reverbModuleDataLength = 14;       // 数据长度
        /// <summary>
        /// The lengths are minimums: parsers reject shorter lists but accept longer ones. The main
        /// and surround outputs share this value of 116 because they read the same layout.
        /// </summary>
        public const int dualChOutputModuleDataLength = 116;// 数据长度
        public const int auxModuleDataLength = 66;          // 数据长度

        // eq地址映射表
        public static readonly Dictionary<byte, byte> eqAddrDict = new Dictionary<byte, byte>()
        {
            { musicModuleIndex, (byte)MusicParamAddr.eq },
            { micModuleIndex, (byte)MicParamAddr.eq },
            { musicDeqModuleIndex, (byte)DeqParamAddr.eq },
            { micDeqModuleIndex, (byte)DeqParamAddr.eq },
            { echoModuleIndex, (byte)EchoParamAddr.eq },
            { mainOutputModuleIndex, (byte)OutputParamAddr.eq },
            { aux1ModuleIndex, (byte)AuxParamAddr.eq },
            { aux2ModuleIndex, (byte)AuxParamAddr.eq },
            { surOutputModuleIndex, (byte)OutputParamAddr.eq },
        };

        // 动态范围控制参数地址映射表
        public static readonly Dictionary<DeqParamType, byte> deqParamAddrDict = new Dictionary<DeqParamType, byte>()
        {
            { DeqParamType.DeqIsPass, (byte)DeqParamAddr.deqIsPass },
            { DeqParamType.DCM, (byte)DeqParamAddr.dcm },
            { DeqParamType.Attack, (byte)DeqParamAddr.attack },
            { DeqParamType.Release, (byte)DeqParamAddr.release },
            { DeqParamType.Threshold, (byte)DeqParamAddr.threshold },
            { DeqParamType.Ratio, (byte)DeqParamAddr.ratio },
            { DeqParamType.DM, (byte)DeqParamAddr.dm },
        };

        /// <summary>
        /// Names are looked up by localisation key. The system index and any unknown index give an
        /// empty string rather than an error.
        /// </summary>
        public static string GetModuleName(byte moduleIndex)
        {
            switch (moduleIndex)
            {
                case musicModuleIndex: return localization["comm.musicModule"];
                case micModuleIndex: return localization["comm.micModule"];
                case musicDeqModuleIndex: return localization["comm.musicDeqModule"];
                case micDeqModuleIndex: return localization["comm.micDeqModule"];
                case echoModuleIndex: return localization["comm.echoModule"];
                case reverbModuleIndex: return localization["comm.reverbModule"];
                case mainOutputModuleIndex: return localization["comm.mainOutputModule"];
                case aux1ModuleIndex: return localization["comm.aux1OutputModule"];
                case aux2ModuleIndex: return localization["comm.aux2OutputModule"];
                case surOutputModuleIndex: return localization["comm.surOutputModule"];
                default: return string.Empty;
            }
        }

        /// <summary>
        /// index is the module the caller asked for. The method returns false without touching the
        /// model if the reply is shorter than 10 bytes, if byte 4 is not 0xA0, if
        /// CheckReadResponseIsOk fails, or if the reply names a different module.
        /// </summary>
        public static bool ParseNonSystemModuleData(short index, byte[] decryptedReceivedData, MXEffectorModel effector)
        {
            if (decryptedReceivedData.Length < 0x0A)
            {
                return false;
            }

            // Any value other than 0xA0 at byte 4 is refused here, without the log line that a
            // failed verification writes.
            if (decryptedReceivedData[0x04] != 0xA0)
            {
                return false;
            }

            if (!CheckReadResponseIsOk(decryptedReceivedData))
            {
                LogHelper.WriteInfo("Data verification failed!");
                return false;
            }

            // 分析获取的通信数据
            int tmpIndex = GetShortFromDualBytes(decryptedReceivedData, 0x05);
            // The reply's module index is the short formed from the two bytes at offset 5. For
            // example, a request for the echo module (4) succeeds only if those bytes decode to 4;
            // a reply for any other module is dropped.
            if (tmpIndex != index)
            {
                return false;
            }

            // 获取模块的数据列表
            short[] dataList = GetModuleData2ShortList(decryptedReceivedData);

            // The music and mic DEQ modules share ParseDeqModuleData, and aux 1 and aux 2 share
            // the aux parser. Main and surround outputs have separate parsers that read the same
            // layout.
            switch ((byte)tmpIndex)
            {
                case musicModuleIndex:
                    return ParseMusicModuleData(dataList, effector.music);
                case micModuleIndex:
                    return ParseMicModuleData(dataList, effector.mic);
                case musicDeqModuleIndex:
                    return ParseDeqModuleData(dataList, effector.musicDeq);
                case micDeqModuleIndex:
                    return ParseDeqModuleData(dataList, effector.micDeq);
                case echoModuleIndex:
                    return ParseEchoModuleData(dataList, effector.echo);
                case reverbModuleIndex:
                    return ParseReverbModuleData(dataList, effector.reverb);
                case mainOutputModuleIndex:
                    return ParseMainOutputModuleData(dataList, effector.mainOutput);
                case aux1ModuleIndex:
                    return ParseAuxOutputModuleData(dataList, effector.aux1Output);
                case aux2ModuleIndex:
                    return ParseAuxOutputModuleData(dataList, effector.aux2Output);
                case surOutputModuleIndex:
                    return ParseSurOutputModuleData(dataList, effector.surOutput);
                // The system index and any unknown value end here, logging the failure and
                // returning false.
                default:
                    LogHelper.WriteInfo("ParseNonSystemModuleData()...Failed!");
                    return false;
            }
        }

        /// <summary>
        /// This builds the upload value list for one module. Unlike the parser, it throws for the
        /// system index or any unknown index instead of returning false.
        /// </summary>
        public static List<short> GetNonSystemModuleData(short moduleIndex, MXEffectorModel effector)
        {
            switch ((byte)moduleIndex)
            {
                case musicModuleIndex:
                    return GetMusicModuleData(effector.music);
                case micModuleIndex:
                    return GetMicModuleData(effector.mic);
                case musicDeqModuleIndex:
                    return GetDeqModuleData(effector.musicDeq);
                case micDeqModuleIndex:
                    return GetDeqModuleData(effector.micDeq);
                case echoModuleIndex:
                    return GetEchoModuleData(effector.echo);
                case reverbModuleIndex:
                    return GetReverbModuleData(effector.reverb);
                case mainOutputModuleIndex:
                    return GetOutputData(effector.mainOutput);
                case aux1ModuleIndex:
                    return GetAuxOutputData(effector.aux1Output);
                case aux2ModuleIndex:
                    return GetAuxOutputData(effector.aux2Output);
                case surOutputModuleIndex:
                    return GetOutputData(effector.surOutput);
                default:
                    throw new Exception("数据错误");
            }
        }

        #region 解析

        /// <summary>
        /// wm and ws take offsets 0 and 1 and the sing EQ group follows. The disco EQ group starts
        /// wherever ParseDataList2EQGroup leaves i.
        /// </summary>
        private static bool ParseMusicModuleData(short[] dataList, MusicModule music)
        {
            if (dataList.Length < musicModuleDataLength)
            {
                return false;
            }

            int i = 0;
            music.wm.initV = dataList[i++];
            music.ws.initV = dataList[i++];
            ParseDataList2EQGroup(dataList, ref i, music.singEQGroup);
            ParseDataList2EQGroup(dataList, ref i, music.discoEQGroup);

            return true;
        }

        private static bool ParseMicModuleData(short[] dataList, MicModule mic)
        {
            if (dataList.Length < micModuleDataLength)
            {
                return false;
            }

            int i = 0;
            mic.hpf.freqIndex = dataList[i++];
            // This skips unused offset 1, matching the zero that GetMicModuleData writes there.
            i++;
            mic.fbe.initV = dataList[i++];
            mic.noiseGate.initV = dataList[i++];
            ParseDataList2EQGroup(dataList, ref i, mic.eqGroup);

            return true;
        }

        private static bool ParseDeqModuleData(short[] dataList, DeqModule deq)
        {
            if (dataList.Length < deqModuleDataLength)
            {
                return false;
            }

            int i = 0;
            // The DEQ group helper reads the whole block starting from offset 0; nothing precedes
            // it.
            ParseDataList2DEQGroup(dataList, ref i, deq.deqGroup);

            return true;
        }

        private static bool ParseEchoModuleData(short[] dataList, EchoModule echo)
        {
            if (dataList.Length < echoModuleDataLength)
            {
                return false;
            }

            int i = 0;
            echo.echoLevel.phase.initV = dataList[i++];
            echo.echoLevel.level.initV = dataList[i++];
            echo.directLevel.phase.initV = dataList[i++];
            echo.directLevel.level.initV = dataList[i++];
            echo.hpf.freqIndex = dataList[i++];
            echo.lpf.freqIndex = dataList[i++];
            echo.preDelay.initV = dataList[i++];
            echo.delayTime.initV = dataList[i++];
            echo.repeat.initV = dataList[i++];
            echo.rChDelayTime.initV = dataList[i++];
            echo.rChPreDelay.initV = dataList[i++];
            // Skipping offsets 11 to 13 makes the EQ group start at EchoParamAddr.eq, which is 14.
            i += 3;
            ParseDataList2EQGroup(dataList, ref i, echo.eqGroup);

            return true;
        }

        private static bool ParseReverbModuleData(short[] dataList, ReverbModule reverb)
        {
            if (dataList.Length < reverbModuleDataLength)
            {
                return false;
            }

            int i = 0;
            reverb.reverbLevel.phase.initV = dataList[i++];
            reverb.reverbLevel.level.initV = dataList[i++];
            reverb.directLevel.phase.initV = dataList[i++];
            reverb.directLevel.level.initV = dataList[i++];
            reverb.delayTime.initV = dataList[i++];
            reverb.preDelay.initV = dataList[i++];
            reverb.micHpfFreq.initV = dataList[i++];
            reverb.micLpfFreq.initV = dataList[i++];
            reverb.reverbMusicLevel.phase.initV = dataList[i++];
            reverb.reverbMusicLevel.level.initV = dataList[i++];
            reverb.musicHpfFreq.initV = dataList[i++];
            reverb.musicLpfFreq.initV = dataList[i++];
            reverb.bassDamp.initV = dataList[i++];
            reverb.trebleDamp.initV = dataList[i++];

            return true;
        }

        private static bool ParseMainOutputModuleData(short[] dataList, OutputModule output)
        {
            if (dataList.Length < dualChOutputModuleDataLength)
            {
                return false;
            }

            // i comes back as 27, so the next read lands on OutputParamAddr.leftChDelay. After
            // eqControlMode it is 32, the left EQ offset.
            int i = ParseOutputBaseData(dataList, output);
            output.leftChDelay.initV = dataList[i++];
            output.rightChDelay.initV = dataList[i++];
            output.leftChMute.initV = dataList[i++];
            output.rightChMute.initV = dataList[i++];
            output.eqControlMode.initV = dataList[i++];
            ParseDataList2EQGroup(dataList, ref i, output.leftEQGroup);
            // The five values between the two EQ groups are skipped; GetOutputData writes five
            // zeros in the same place.
            i += 5;
            ParseDataList2EQGroup(dataList, ref i, output.rightEQGroup);

            // 参数修正
            output.ConstraintParam();
            return true;
        }

        private static bool ParseAuxOutputModuleData(short[] dataList, AuxOutputModule output)
        {
            if (dataList.Length < auxModuleDataLength)
            {
                return false;
            }

            // Aux blocks reuse the base layout, so delay and mute are read from 27 and 28 and the
            // EQ group from 29.
            int i = ParseOutputBaseData(dataList, output);
            output.delay.initV = dataList[i++];
            output.mute.initV = dataList[i++];
            ParseDataList2EQGroup(dataList, ref i, output.eqGroup);

            return true;
        }

        /// <summary>
        /// This reads the same layout as ParseMainOutputModuleData and returns right after the
        /// second EQ group, without calling ConstraintParam.
        /// </summary>
        private static bool ParseSurOutputModuleData(short[] dataList, OutputModule output)
        {
            if (dataList.Length < dualChOutputModuleDataLength)
            {
                return false;
            }

            int i = ParseOutputBaseData(dataList, output);
            output.leftChDelay.initV = dataList[i++];
            output.rightChDelay.initV = dataList[i++];
            output.leftChMute.initV = dataList[i++];
            output.rightChMute.initV = dataList[i++];
            output.eqControlMode.initV = dataList[i++];
            ParseDataList2EQGroup(dataList, ref i, output.leftEQGroup);
            i += 5;
            ParseDataList2EQGroup(dataList, ref i, output.rightEQGroup);

            return true;
        }

        /// <summary>
        /// It reads the 27 shared values in OutputBaseParamAddr order. For each source that is sing
        /// level, disco level, sing phase, then disco phase, followed by the filters and the
        /// compressor. It returns the next index so callers continue at 27.
        /// </summary>
        private static int ParseOutputBaseData(short[] dataList, OutputBaseModule output)
        {
            int i = 0;
            output.musicLevel.singLevel.level.initV = dataList[i++];
            output.musicLevel.discoLevel.level.initV = dataList[i++];
            output.musicLevel.singLevel.phase.initV = dataList[i++];
            output.musicLevel.discoLevel.phase.initV = dataList[i++];
            output.micLevel.singLevel.level.initV = dataList[i++];
            output.micLevel.discoLevel.level.initV = dataList[i++];
            output.micLevel.singLevel.phase.initV = dataList[i++];
            output.micLevel.discoLevel.phase.initV = dataList[i++];
            output.echoLevel.singLevel.level.initV = dataList[i++];
            output.echoLevel.discoLevel.level.initV = dataList[i++];
            output.echoLevel.singLevel.phase.initV = dataList[i++];
            output.echoLevel.discoLevel.phase.initV = dataList[i++];
            output.reverbLevel.singLevel.level.initV = dataList[i++];
            output.reverbLevel.discoLevel.level.initV = dataList[i++];
            output.reverbLevel.singLevel.phase.initV = dataList[i++];
            output.reverbLevel.discoLevel.phase.initV = dataList[i++];
            // Filter settings are written to their type, frequency and Q index fields directly
            // rather than through initV.
            output.hpf.typeIndex = dataList[i++];
            output.hpf.freqIndex = dataList[i++];
            output.hpf.qIndex = dataList[i++];
            output.lpf.typeIndex = dataList[i++];
            output.lpf.freqIndex = dataList[i++];
            output.lpf.qIndex = dataList[i++];
            output.compressor.attack.initV = dataList[i++];
            output.compressor.release.initV = dataList[i++];
            output.compressor.threshold.initV = dataList[i++];
            output.compressor.ratio.initV = dataList[i++];
            output.compressor.mode.initV = dataList[i++];

            return i;
        }

        #endregion

        #region 获取

        /// <summary>
        /// The values are emitted in the order ParseMusicModuleData reads them, but from the
        /// current v values instead of initV.
        /// </summary>
        private static List<short> GetMusicModuleData(MusicModule music)
        {
            List<short> dataList = new List<short>();

            dataList.Add(music.wm.v);
            dataList.Add(music.ws.v);
            AppendEQGroup2DataBuffer(dataList, music.singEQGroup);
            AppendEQGroup2DataBuffer(dataList, music.discoEQGroup);

            return dataList;
        }

        private static List<short> GetMicModuleData(MicModule mic)
        {
            List<short> dataList = new List<short>();

            dataList.Add(mic.hpf.freqIndex);
            // This placeholder fills unused offset 1 so that fbe stays at 2, where the parser
            // expects it.
            AppendZeros2DataBuffer(dataList, 1);
            dataList.Add(mic.fbe.v);
            dataList.Add(mic.noiseGate.v);
            AppendEQGroup2DataBuffer(dataList, mic.eqGroup);

            return dataList;
        }

        private static List<short> GetDeqModuleData(DeqModule deq)
        {
            List<short> dataList = new List<short>();
            // The DEQ helper writes the entire block; no other values precede or follow it.
            AppendDEQGroup2DataBuffer(dataList, deq.deqGroup);
            return dataList;
        }

        private static List<short> GetEchoModuleData(EchoModule echo)
        {
            List<short> dataList = new List<short>();
            dataList.Add(echo.echoLevel.phase.v);
            dataList.Add(echo.echoLevel.level.v);
            dataList.Add(echo.directLevel.phase.v);
            dataList.Add(echo.directLevel.level.v);
            dataList.Add(echo.hpf.freqIndex);
            dataList.Add(echo.lpf.freqIndex);
            dataList.Add(echo.preDelay.v);
            dataList.Add(echo.delayTime.v);
            dataList.Add(echo.repeat.v);
            dataList.Add(echo.rChDelayTime.v);
            dataList.Add(echo.rChPreDelay.v);
            // Three zeros fill offsets 11 to 13, so the EQ group starts at 14 as the parser
            // expects.
            AppendZeros2DataBuffer(dataList, 3);
            AppendEQGroup2DataBuffer(dataList, echo.eqGroup);
            return dataList;
        }

        private static List<short> GetReverbModuleData(ReverbModule reverb)
        {
            // Fourteen values in ReverbParamAddr order, the same count as reverbModuleDataLength.
            List<short> dataList = new List<short>()
            {
                reverb.reverbLevel.phase.v,
                reverb.reverbLevel.level.v,
                reverb.directLevel.phase.v,
                reverb.directLevel.level.v,
                reverb.delayTime.v,
                reverb.preDelay.v,
                reverb.micHpfFreq.v,
                reverb.micLpfFreq.v,
                reverb.reverbMusicLevel.phase.v,
                reverb.reverbMusicLevel.level.v,
                reverb.musicHpfFreq.v,
                reverb.musicLpfFreq.v,
                reverb.bassDamp.v,
                reverb.trebleDamp.v,
            };

            return dataList;
        }

        private static List<short> GetOutputData(OutputModule output)
        {
            // The base list already holds 27 entries, so the delays, mutes and control mode that
            // follow take offsets 27 to 31.
            List<short> dataList =  GetOutputBaseData(output);
            dataList.Add(output.leftChDelay.v);
            dataList.Add(output.rightChDelay.v);
            dataList.Add(output.leftChMute.v);
            dataList.Add(output.rightChMute.v);
            dataList.Add(output.eqControlMode.v);
            AppendEQGroup2DataBuffer(dataList, output.leftEQGroup);
            // Five zero fillers keep the right EQ group at the position where the output parsers
            // read it.
            AppendZeros2DataBuffer(dataList, 5);
            AppendEQGroup2DataBuffer(dataList, output.rightEQGroup);
            return dataList;
        }

        private static List<short> GetAuxOutputData(AuxOutputModule output)
        {
            // After the 27 base values, delay and mute land at 27 and 28, matching AuxParamAddr.
            List<short> dataList = GetOutputBaseData(output);
            dataList.Add(output.delay.v);
            dataList.Add(output.mute.v);
            AppendEQGroup2DataBuffer(dataList, output.eqGroup);
            return dataList;
        }

        /// <summary>
        /// A new list is created on each call, so GetOutputData and GetAuxOutputData can append
        /// their own tail values to it.
        /// </summary>
        private static List<short> GetOutputBaseData(OutputBaseModule output)
        {
            return new List<short>()
            {
                output.musicLevel.singLevel.level.v,
                output.musicLevel.discoLevel.level.v,
                output.musicLevel.singLevel.phase.v,
                output.musicLevel.discoLevel.phase.v,
                output.micLevel.singLevel.level.v,
                output.micLevel.discoLevel.level.v,
                output.micLevel.singLevel.phase.v,
                output.micLevel.discoLevel.phase.v,
                output.echoLevel.singLevel.level.v,
                output.echoLevel.discoLevel.level.v,
                output.echoLevel.singLevel.phase.v,
                output.echoLevel.discoLevel.phase.v,
                output.reverbLevel.singLevel.level.v,
                output.reverbLevel.discoLevel.level.v,
                output.reverbLevel.singLevel.phase.v,
                output.reverbLevel.discoLevel.phase.v,
                output.hpf.typeIndex,
                output.hpf.freqIndex,
                output.hpf.qIndex,
                output.lpf.typeIndex,
                output.lpf.freqIndex,
                output.lpf.qIndex,
                output.compressor.attack.v,
                output.compressor.release.v,
                output.compressor.threshold.v,
                output.compressor.ratio.v,
                output.compressor.mode.v,
            };
        }

        #endregion
    }
}
