/*
 * Converts the device's module parameters to and from word lists, and decodes the status reply.
 * Each module's parameters sit in one list in a fixed order with zero padding: the Parse methods
 * walk it with a running index and write initV, and the Get methods append each v in the same
 * order, padding the same slots with zeros. ParseNonSystemModuleData checks the reply marker, the
 * checksum and the patch index, then picks a module parser by index; GetNonSystemModuleData picks
 * the matching builder. ParseSystemStatusData reads 4-byte raw values and divides each by a 0 dB
 * reference to give normalized levels.
 */
using System.Collections.Generic;
using GARDENIA.Misc;
using GARDENIA.Tools;
using GARDENIA.Effectors.KX;
using GARDENIA.Common;
using System;
using GARDENIA.Effectors.KX.Modules;

namespace GARDENIA.Comm.KXComm
{
    class KXCommProtocol : CommProtocolBase
    {
        //KX Module index  ------------------------------
        public const byte musicModuleIndex = 0;
        /// <summary>
        /// Index 2 is not used; GetModuleName and both dispatch methods handle only 0, 1 and 3
        /// through 8.
        /// </summary>
        public const byte micModuleIndex = 1;
        public const byte echoModuleIndex = 3;
        public const byte reverbModuleIndex = 4;
        public const byte mainOutputModuleIndex = 5;
        public const byte aux1ModuleIndex = 6;
        public const byte aux2ModuleIndex = 7;
        public const byte surOutputModuleIndex = 8;

        //ParamAddr  ------------------------------
        public enum MusicParamAddr : int
        {
            /// <summary>
            /// These values are parameter slot numbers inside a module's data list, as counted by
            /// the matching parser and builder.
            /// </summary>
            workMode = 0x00,
            workSelect = 0x01,
            hpfFreq = 0x02,
            eq = 0x03,
            eqPass = 0x04,
        }

        public enum MicParamAddr : int
        {
            micInput = 0x00,
            fbe = 0x01,
            attack = 0x02,
            release = 0x03,
            threshold = 0x04,
            ratio = 0x05,
            hpfFreq = 0x06,
            lpfFreq = 0x07,
            lpfType = 0x08,
            noiseGate = 0x09, // Microphone Gate
            eq = 0x0a,
            eqPass = 0x0b,
        }

        /// <summary>
        /// Slot 0x0d has no name. ParseEchoModuleData steps over it and GetEchoModuleData fills it
        /// with one zero, so the EQ starts at index 14 (0x0e).
        /// </summary>
        public enum EchoParamAddr : int
        {
            echoLevelPhase = 0x00,
            echoLevel = 0x01,
            directLevelPhase = 0x02,
            directLevel = 0x03,
            echoHpfFreq = 0x04,
            echoHpfType = 0x05,
            echoLpfFreq = 0x06,
            echoLpfType = 0x07,
            echoPreDelay = 0x08,
            echoDelay = 0x09,
            echoRepeat = 0x0a,
            echoRChDelay = 0x0b,
            echoRChPreDelay = 0x0c,
            eq = 0x0e,
            eqPass = 0x0f,
        }

        /// <summary>
        /// Slots 0x0a and 0x0b are empty. The parser skips them with index += 2 and the builder
        /// writes two zeros, which puts bassDamp at 12 (0x0c).
        /// </summary>
        public enum ReverbParamAddr : int
        {
            reverbMicLevelPhase = 0x00,
            reverbMicLevel = 0x01,
            directMicLevelPhase = 0x02,
            directMicLevel = 0x03,
            reverbTime = 0x04,
            reverbPreDelay = 0x05,
            reverbMicHPF = 0x06,
            reverbMicHPFType = 0x07,
            reverbMicLPF = 0x08,
            reverbMicLPFType = 0x09,
            // -- 空0x0a --
            // -- 空0x0b --
            reverbBassDamp = 0x0c,
            reverbTrebleDamp = 0x0d,
        }

        public enum OutputBaseParamAddr : int
        {

            /// <summary>
            /// The 25 slots 0x00 to 0x18 match the order in which ParseOutputBaseData reads and
            /// GetOutputBaseData writes, so the base block ends at index 25 (0x19), where the
            /// channel fields begin.
            /// </summary>
            musicSingLevel = 0x00,
            musicDiscoLevel = 0x01,
            musicSingLevelPhase = 0x02,
            musicDiscoLevelPhase = 0x03,

            micSingLevel = 0x04,
            micDiscoLevel = 0x05,
            micSingLevelPhase = 0x06,
            micDiscoLevelPhase = 0x07,

            echoSingLevel = 0x08,
            echoDiscoLevel = 0x09,
            echoDingLevelPhase = 0x0a,
            echoDiscoLevelPhase = 0x0b,

            reverbSingLevel = 0x0c,
            reverbDiscoLevel = 0x0d,
            reverbSingLevelPhase = 0x0e,
            reverbDiscoLevelPhase = 0x0f,

            hpfMode = 0x10,
            hpfFreq = 0x11,
            lpfMode = 0x12,
            lpfFreq = 0x13,

            attack = 0x14,
            release = 0x15,
            threshold = 0x16,
            clipThreshold = 0x17,
            clipRelease = 0x18,

            eq = 0x20,
            eqPass = 0x21,
        }

        public enum OutputParamAddr : int
        {
            // MainOut|AUX1|AUX2|
            leftChDelay = 0x19,
            /// <summary>
            /// A stereo module uses 0x19 to 0x1e for its two channels. Slot 0x1f is padding, so the
            /// EQ starts at 0x20.
            /// </summary>
            leftChMute = 0x1a,
            leftChPhase = 0x1b,
            // | MainOut | SurOut |
            rightChDelay = 0x1c,
            rightChMute = 0x1d,
            rightChPhase = 0x1e,
        }

        /// <summary>
        /// A mono output reuses the first three channel slots, 0x19 to 0x1b, and pads 0x1c to 0x1f
        /// with four zeros, so its EQ also starts at 0x20.
        /// </summary>
        public enum AuxParamAddr : int
        {
            delay = 0x19,
            mute = 0x1a,
            phase = 0x1b,
        }

        // MusicModule 79 * 4 Byte
        public const int musicModuleDataLength = 79;
        // MicModule 87 * 4 Byte
        public const int micModuleDataLength = 87;
        // EchoModule 41 * 4 Byte
        public const int echoModuleDataLength = 41;
        //ReverberatorModule 15 * 4 Byte
        public const int reverbModuleDataLength = 15;

        /// <summary>
        /// Both output parsers require at least this many entries, whether the module is stereo or
        /// mono.
        /// </summary>
        public const int outputModuleDataLength = 80; // 64 + 16
        //SystemStatusData 88 Byte
        const byte SystemStatusDataLength = 88;

        //系统参数------------------------------
        public const uint LimiterReference_0dB = 0x7FFFFFFF; // Ref - Dsp
        /// <summary>
        /// 0x02000000 is 2^25, so a raw compressor value of 0x02000000 gives 1.0 and 0x01000000
        /// gives 0.5.
        /// </summary>
        public const uint CompressorReference_0dB = 0x02000000; // GAIN_0_dB
        public const uint LevelReference_0dB = 0x7FFFFFFF; // Ref - Dsp    

        /// <summary>
        /// Read once from the configuration singleton when the class is first used; GetModuleName
        /// looks up every name in it.
        /// </summary>
        protected static GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

        public KXCommProtocol()
            : base()
        {
        }

        /// <summary>
        /// Returns null unless byte 4 is 160, byte 5 is 0, the read check passes, byte 6 equals
        /// echoModuleDataLength (41), and the extracted system block is exactly 88 bytes long. It
        /// then reads 18 consecutive 4-byte values: 5 limiters, 1 compressor, 8 output levels, 2
        /// music inputs and 2 mic inputs. The arrays in DeviceStatus must hold at least 5, 8, 2 and
        /// 2 entries.
        /// </summary>
        public static DeviceStatus ParseSystemStatusData(byte[] buffer)
        {
            if (buffer[4] != 160 || buffer[5] != 0)
                return null;

            if (!CheckReadResponseIsOk(buffer))
                return null;

            byte responseIndex = buffer[6];
            if (responseIndex != echoModuleDataLength)
                return null;

            byte[] systemModuleData = GetSystemModuleData(buffer);
            if (systemModuleData == null || systemModuleData.Length != SystemStatusDataLength)
                return null;

            DeviceStatus deviceStatus = new DeviceStatus();

            // Counts 4-byte words, not bytes; each read advances it by one.
            int pos = 0;
            //0-4 Ouput[1-6] Limit - Level
            for (int i = 0; i < 5; i++)
            {
                deviceStatus.ouputLimiter[i] = ParseNormlizeLinearLevelFromBuffer(systemModuleData, pos++, LimiterReference_0dB);
            }
            //Index：5 Note:03-26 - 从单精度浮点，改为整型输入  (uint)(targetGain*0x02000000)
            deviceStatus.micCompressor = ParseNormlizeLinearLevelFromBuffer(systemModuleData, pos++, CompressorReference_0dB);

            //6-13 Out1-8 Acc Level 
            for (int i = 0; i < 8; i++)
            {
                // Output levels are scaled by 4, so a raw 0x1FFFFFFF, which is about 0.25 of the
                // reference, comes out at about 1.0.
                deviceStatus.outputLevel[i] = ParseNormlizeLinearLevelFromBuffer(systemModuleData, pos++, LevelReference_0dB) * 4;
            }

            //14.15 MusicModule : Music Input Left[BE8EAEF2] / Right[BE8EAEF2]
            for (int i = 0; i < 2; i++)
            {
                deviceStatus.musicInputLevel[i] = ParseNormlizeLinearLevelFromBuffer(systemModuleData, pos++, LimiterReference_0dB);
            }
            // 16 MicModule : Mic In Left / Right
            for (int i = 0; i < 2; i++)
            {
                deviceStatus.micInputLevel[i] = ParseNormlizeLinearLevelFromBuffer(systemModuleData, pos++, LimiterReference_0dB);
            }
            // Only the first 72 of the 88 bytes (18 words) are decoded.
            return deviceStatus;
        }

        /// <summary>
        /// Divides the raw unsigned word by the reference. For example, a raw value of 0x3FFFFFFF
        /// with the limiter reference gives about 0.5.
        /// </summary>
        private static double ParseNormlizeLinearLevelFromBuffer(byte[] buffer, int index, uint reference_0dB = LimiterReference_0dB)
        {
            uint llevel = ParseUint32DataFromBuffer(buffer, index);
            return (double)llevel / reference_0dB;
        }

        private static UInt32 ParseUint32DataFromBuffer(byte[] buffer, int index)
        {
            // The word index is multiplied by 4 to get a byte offset, so index 6 reads bytes 24 to
            // 27 in the machine's byte order. An index whose word runs past the buffer makes
            // BitConverter throw.
            return BitConverter.ToUInt32(buffer, index * 4);
        }

        #region 非系统模块回复： 非系统数据生成，解析

        /// <summary>
        /// Index 2 and any value above 8 return an empty string, not a name.
        /// </summary>
        public static string GetModuleName(byte moduleIndex)
        {
            switch (moduleIndex)
            {
                case musicModuleIndex:
                    return localization["comm.musicModule"];
                case micModuleIndex:
                    return localization["comm.micModule"];
                case echoModuleIndex:
                    return localization["comm.echoModule"];
                case reverbModuleIndex:
                    return localization["comm.reverbModule"];
                case mainOutputModuleIndex:
                    return localization["comm.mainOutputModule"];
                case aux1ModuleIndex:
                    return localization["comm.aux1OutputModule"];
                case aux2ModuleIndex:
                    return localization["comm.aux2OutputModule"];
                case surOutputModuleIndex:
                    return localization["comm.surOutputModule"];
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns false when the reply is shorter than 10 bytes, when byte 4 is not 160, when the
        /// read check fails, when the patch index in bytes 5 and 6 differs from the requested
        /// index, or when the module parser rejects a list that is too short. Modules 5 and 8 use
        /// the stereo layout and modules 6 and 7 use the mono layout.
        /// </summary>
        public static bool ParseNonSystemModuleData(short index, byte[] decryptedReceivedData, KXEffectorModel effector)
        {
            // Index : [4], PatchIndex : [5 6]
            // Events Base + Value Bass .....
            if (decryptedReceivedData.Length < 10 || decryptedReceivedData[4] != 160)
                return false;

            // Event Checksum : [Length-5] ---- [Length-2]
            if (!CheckReadResponseIsOk(decryptedReceivedData))
            {
                LogHelper.WriteInfo("Data verification failed!");
                return false;
            }

            // Patch Index
            int patchIndex = GetShortFromDualBytes(decryptedReceivedData, 5);
            // This stops a reply for one module from being written into a different module when
            // replies arrive out of order.
            if (patchIndex != index)
                return false;

            // The word list is built only after the header checks pass and is handed to exactly
            // one module parser.
            short[] dataList = GetModuleData2ShortList(decryptedReceivedData);

            switch (patchIndex)
            {
                case musicModuleIndex:
                    return ParseMusicModuleData(dataList, effector.music);
                case micModuleIndex:
                    return ParseMicModuleData(dataList, effector.mic);
                case echoModuleIndex:
                    return ParseEchoModuleData(dataList, effector.echo);
                case reverbModuleIndex:
                    return ParseReverbModuleData(dataList, effector.reverb);
                case mainOutputModuleIndex:
                    return ParseStereoOutputModuleData(dataList, effector.mainOutput);
                case aux1ModuleIndex:
                    return ParseMonoOutputModuleData(dataList, effector.aux1Output);
                case aux2ModuleIndex:
                    return ParseMonoOutputModuleData(dataList, effector.aux2Output);
                case surOutputModuleIndex:
                    return ParseStereoOutputModuleData(dataList, effector.surOutput);
                default:
                    LogHelper.WriteInfo("ParseNonSystemModuleData()...Failed!");
                    return false;
            }
        }

        /// <summary>
        /// Builds the outgoing word list for one module with the same layouts the parsers read.
        /// Unlike the parser, an unknown index throws instead of returning false or an empty list.
        /// </summary>
        public static List<short> GetNonSystemModuleData(short moduleIndex, KXEffectorModel effector)
        {
            switch (moduleIndex)
            {
                case musicModuleIndex:
                    return GetMusicModuleData(effector.music);
                case micModuleIndex:
                    return GetMicModuleData(effector.mic);
                case echoModuleIndex:
                    return GetEchoModuleData(effector.echo);
                case reverbModuleIndex:
                    return GetReverbModuleData(effector.reverb);
                case mainOutputModuleIndex:
                    return GetStereoOutputData(effector.mainOutput);
                case aux1ModuleIndex:
                    return GetMonoOutputData(effector.aux1Output);
                case aux2ModuleIndex:
                    return GetMonoOutputData(effector.aux2Output);
                case surOutputModuleIndex:
                    return GetStereoOutputData(effector.surOutput);
                default:
                    throw new Exception("数据错误");
            }
        }

        #endregion

        #region MusicModule

        /// <summary>
        /// Maps each module index to the slot where its EQ data starts. The reverb index 4 has no
        /// entry because the reverb layout has no EQ.
        /// </summary>
        public static readonly Dictionary<byte, byte> eqAddrDict = new Dictionary<byte, byte>()
        {
            {0 ,(byte)MusicParamAddr.eq },
            {1 ,(byte)MicParamAddr.eq },
            {3,(byte)EchoParamAddr.eq},
            {5,(byte)OutputBaseParamAddr.eq},
            {6,(byte)OutputBaseParamAddr.eq},
            {7,(byte)OutputBaseParamAddr.eq},
            {8,(byte)OutputBaseParamAddr.eq},
        };

        /// <summary>
        /// The four header words are followed by the sing EQ group and the disco EQ group.
        /// ParseDataList2EQGroup advances index through ref, so the private-param flag is read from
        /// wherever the second group ends.
        /// </summary>
        private static bool ParseMusicModuleData(short[] dataList, Effectors.KX.Modules.MusicModule music)
        {
            if (dataList.Length < musicModuleDataLength)
                return false;

            int index = 0;

            // MusicModule : Work Mode and Work Select
            music.wm.initV = dataList[index++];
            music.ws.initV = dataList[index++];

            // MusicModule : Single Singer
            music.singHPF.freqIndex = dataList[index++];

            // MusicModule 'Disco'
            music.discoHPF.freqIndex = dataList[index++];

            // MusicModule : Single Singer EQ
            ParseDataList2EQGroup(dataList, ref index, music.singEQGroup);
            // MusicModule : Disco EQ
            ParseDataList2EQGroup(dataList, ref index, music.discoEQGroup);

            // Save Data IsPrivateParam
            music.dataIsPrivateParam = dataList[index++];
            return true;
        }

        #endregion

        #region Mic Module

        /// <summary>
        /// Ten fixed words come first, then the EQ group, which fills from index 10 onward.
        /// </summary>
        private static bool ParseMicModuleData(short[] dataList, Effectors.KX.Modules.MicModule mic)
        {
            if (dataList.Length < micModuleDataLength)
                return false;

            //Mic Module
            int index = 0;
            mic.micInput.initV = dataList[index++]; // mic Input
            mic.fbe.initV = dataList[index++]; // Fbe
            //Level Dynamic Range CompressorL
            mic.compressor.attack.initV = dataList[index++];
            mic.compressor.release.initV = dataList[index++];
            mic.compressor.threshold.initV = dataList[index++];
            mic.compressor.ratio.initV = dataList[index++];
            //mic HPF , LPF
            mic.highPassFilter.freqIndex = dataList[index++];
            mic.lowPassFilter.freqIndex = dataList[index++];
            mic.lowPassFilter.typeIndex = dataList[index++];
            mic.micNoiseGate.initV = dataList[index++]; // gate

            //EQ
            ParseDataList2EQGroup(dataList, ref index, mic.eqGroup);

            return true;
        }

        #endregion

        #region Echo Module


        /// <summary>
        /// Thirteen fixed words come first. The extra index++ steps over the unused slot 0x0d, and
        /// the EQ starts at 14.
        /// </summary>
        private static bool ParseEchoModuleData(short[] dataList, Effectors.KX.Modules.EchoModule echo)
        {
            if (dataList.Length < echoModuleDataLength)
                return false;

            int index = 0;
            //Echo Module
            echo.echoLevel.phase.initV = dataList[index++]; // micLePh

            //EchoLevel  phase
            echo.echoLevel.level.initV = dataList[index++];

            // DirectLevel
            echo.directLevel.phase.initV = dataList[index++]; // phase
            echo.directLevel.level.initV = dataList[index++];

            // echo:hpf lpf
            echo.highPassFilter.freqIndex = dataList[index++];
            echo.highPassFilter.typeIndex = dataList[index++];
            echo.lowPassFilter.freqIndex = dataList[index++];
            echo.lowPassFilter.typeIndex = dataList[index++];

            // echo : Time Module

            // Echo : Left Channel 
            echo.preDelay.initV = dataList[index++]; // echoPreDelay
            echo.delayTime.initV = dataList[index++]; //
            echo.repeat.initV = dataList[index++]; //

            // Echo : Right Channel 
            echo.rChDelayTime.initV = dataList[index++];
            echo.rChPreDelay.initV = dataList[index++];
            index++;

            // Echo : EQ
            ParseDataList2EQGroup(dataList, ref index, echo.eqGroup);
            return true;
        }

        #endregion

        #region Reverb Module

        /// <summary>
        /// The length check (15) equals the exact number of words read: 10 fields, 2 skipped slots,
        /// the 2 damp values and the flag.
        /// </summary>
        private static bool ParseReverbModuleData(short[] dataList, Effectors.KX.Modules.ReverbModule reverb)
        {
            if (dataList.Length < reverbModuleDataLength)
                return false;

            int index = 0;

            // Reverb Module : Wet and Dry volume
            reverb.reverbLevel.phase.initV = dataList[index++];
            reverb.reverbLevel.level.initV = dataList[index++];
            reverb.directLevel.phase.initV = dataList[index++];
            reverb.directLevel.level.initV = dataList[index++];

            // Reverb Module : Core Option
            reverb.delayTime.initV = dataList[index++];
            reverb.preDelay.initV = dataList[index++];
            reverb.highPassFilter.freqIndex = dataList[index++];
            reverb.highPassFilter.typeIndex = dataList[index++];
            reverb.lowPassFilter.freqIndex = dataList[index++];
            reverb.lowPassFilter.typeIndex = dataList[index++];
            index += 2; //空

            // Reverb Module : Core Option - Simulator
            reverb.bassDamp.initV = dataList[index++];
            reverb.trebleDamp.initV = dataList[index++];
            // Save Data IsPrivateParam
            reverb.dataIsPrivateParam = dataList[index++];
            return true;
        }
        #endregion

        #region Output Module Data

        /// <summary>
        /// The base block ends at 25. The six channel words take 25 to 30 and the index++ skips 31,
        /// so the EQ starts at 32 (0x20).
        /// </summary>
        private static bool ParseStereoOutputModuleData(short[] dataList, Effectors.KX.Modules.StereoOutputModule output)
        {
            if (dataList.Length < outputModuleDataLength)
                return false;
            int index = ParseOutputBaseData(dataList, output);

            //Left
            output.leftChannel.delay.initV = dataList[index++];
            output.leftChannel.mute.initV = dataList[index++];
            output.leftChannel.phase.initV = dataList[index++];

            //Right
            output.rightChannel.delay.initV = dataList[index++];
            output.rightChannel.mute.initV = dataList[index++];
            output.rightChannel.phase.initV = dataList[index++];
            index++;
            // EQ
            ParseDataList2EQGroup(dataList, ref index, output.eqGroup);

            // Save Data IsPrivateParam
            output.dataIsPrivateParam = dataList[index++];
            return true;
        }

        private static bool ParseMonoOutputModuleData(short[] dataList, Effectors.KX.Modules.MonoOutputModule output)
        {
            if (dataList.Length < outputModuleDataLength)
                return false;
            // The mono channel takes 25 to 27. The += 4 skips 28 to 31, so the EQ starts at 32,
            // the same offset as the stereo layout.
            int index = ParseOutputBaseData(dataList, output);

            //Mono
            output.monoChannel.delay.initV = dataList[index++];
            output.monoChannel.mute.initV = dataList[index++];
            output.monoChannel.phase.initV = dataList[index++];
            index += 4;

            // EQ
            ParseDataList2EQGroup(dataList, ref index, output.eqGroup);

            // Save Data IsPrivateParam
            output.dataIsPrivateParam = dataList[index++];
            return true;
        }

        /// <summary>
        /// Reads the 25 shared words in address order and returns 25, the index at which the caller
        /// continues.
        /// </summary>
        private static int ParseOutputBaseData(short[] dataList, Effectors.KX.Modules.OutputBaseModule output)
        {
            int index = 0;

            // MusicLevel
            output.musicLevel.singLevel.level.initV = dataList[index++];
            output.musicLevel.discoLevel.level.initV = dataList[index++];
            output.musicLevel.singLevel.phase.initV = dataList[index++];
            output.musicLevel.discoLevel.phase.initV = dataList[index++];

            // MicLevel
            output.micLevel.singLevel.level.initV = dataList[index++];
            output.micLevel.discoLevel.level.initV = dataList[index++];
            output.micLevel.singLevel.phase.initV = dataList[index++];
            output.micLevel.discoLevel.phase.initV = dataList[index++];

            // EchoLevel
            output.echoLevel.singLevel.level.initV = dataList[index++];
            output.echoLevel.discoLevel.level.initV = dataList[index++];
            output.echoLevel.singLevel.phase.initV = dataList[index++];
            output.echoLevel.discoLevel.phase.initV = dataList[index++];

            // ReverbLevel
            output.reverbLevel.singLevel.level.initV = dataList[index++];
            output.reverbLevel.discoLevel.level.initV = dataList[index++];
            output.reverbLevel.singLevel.phase.initV = dataList[index++];
            output.reverbLevel.discoLevel.phase.initV = dataList[index++];

            // HPF and  LPF
            output.highPassFilter.typeIndex = dataList[index++];
            output.highPassFilter.freqIndex = dataList[index++];
            output.lowPassFilter.typeIndex = dataList[index++];
            output.lowPassFilter.freqIndex = dataList[index++];

            // Level Limiter
            output.limiter.attack.initV = dataList[index++];
            output.limiter.release.initV = dataList[index++];
            output.limiter.threshold.initV = dataList[index++];
            output.limiter.clipThreshold.initV = dataList[index++];
            output.limiter.clipRelease.initV = dataList[index++];
            return index;
        }

        #endregion

        #region 参数转换

        /// <summary>
        /// Writes each parameter's current v, while the parsers fill initV. Reordering any Add here
        /// would move the following slots out of line with the parser.
        /// </summary>
        private static List<short> GetMusicModuleData(Effectors.KX.Modules.MusicModule music)
        {
            List<short> datalist = new List<short>();

            // MusicModule : Work Mode and Work Select
            datalist.Add(music.wm.v);
            datalist.Add(music.ws.v);

            // MusicModule : Single Singer
            datalist.Add(music.singHPF.freqIndex);

            // MusicModule 'Disco'
            datalist.Add(music.discoHPF.freqIndex);

            // MusicModule : Single Singer EQ · Disco EQ
            AppendEQGroup2DataBuffer(datalist, music.singEQGroup);
            AppendEQGroup2DataBuffer(datalist, music.discoEQGroup);

            datalist.Add(music.dataIsPrivateParam);

            return datalist;
        }

        private static List<short> GetMicModuleData(Effectors.KX.Modules.MicModule mic)
        {
            List<short> datalist = new List<short>();

            //Mic 
            datalist.Add(mic.micInput.v); // micInput
            datalist.Add(mic.fbe.v); // FBE

            //Level Dynamic Range CompressorL
            datalist.Add(mic.compressor.attack.v);
            datalist.Add(mic.compressor.release.v);
            datalist.Add(mic.compressor.threshold.v);
            datalist.Add(mic.compressor.ratio.v);

            //mic HPF , LPF
            datalist.Add(mic.hpf.freqIndex);
            datalist.Add(mic.lpf.freqIndex);
            datalist.Add(mic.lpf.typeIndex);

            datalist.Add(mic.micNoiseGate.v); // Gate

            AppendEQGroup2DataBuffer(datalist, mic.eqGroup);

            return datalist;
        }

        private static List<short> GetEchoModuleData(Effectors.KX.Modules.EchoModule echo)
        {
            List<short> datalist = new List<short>();

            //Echo Module
            datalist.Add(echo.echoLevel.phase.v); // micLePh

            //EchoLevel  phase
            datalist.Add(echo.echoLevel.level.v);

            // DirectLevel
            datalist.Add(echo.directLevel.phase.v); // phase
            datalist.Add(echo.directLevel.level.v);

            // echo:hpf lpf
            datalist.Add(echo.highPassFilter.freqIndex);
            datalist.Add(echo.highPassFilter.typeIndex);
            datalist.Add(echo.lowPassFilter.freqIndex);
            datalist.Add(echo.lowPassFilter.typeIndex);

            // echo : Time Module

            // Echo : Left Channel 
            datalist.Add(echo.preDelay.v); // echoPreDelay
            datalist.Add(echo.delayTime.v); //
            datalist.Add(echo.repeat.v); //

            // Echo : Right Channel 
            datalist.Add(echo.rChDelayTime.v);
            datalist.Add(echo.rChPreDelay.v);
            // The single zero fills slot 0x0d and keeps the EQ at slot 14.
            AppendZeros2DataBuffer(datalist, 1);

            // Echo : EQ
            AppendEQGroup2DataBuffer(datalist, echo.eqGroup);

            return datalist;
        }

        private static List<short> GetReverbModuleData(Effectors.KX.Modules.ReverbModule reverb)
        {
            List<short> datalist = new List<short>();

            // Reverb Module : Wet and Dry volume
            datalist.Add(reverb.reverbLevel.phase.v);
            datalist.Add(reverb.reverbLevel.level.v);
            datalist.Add(reverb.directLevel.phase.v);
            datalist.Add(reverb.directLevel.level.v);

            // Reverb Module : Core Option
            datalist.Add(reverb.delayTime.v);
            datalist.Add(reverb.preDelay.v);
            datalist.Add(reverb.highPassFilter.freqIndex);
            datalist.Add(reverb.highPassFilter.typeIndex);
            datalist.Add(reverb.lowPassFilter.freqIndex);
            datalist.Add(reverb.lowPassFilter.typeIndex);
            // The two zeros fill empty slots 0x0a and 0x0b, so bassDamp lands at 0x0c.
            AppendZeros2DataBuffer(datalist, 2);

            // Reverb Module : Core Option - Simulator
            datalist.Add(reverb.bassDamp.v);
            datalist.Add(reverb.trebleDamp.v);

            datalist.Add(reverb.dataIsPrivateParam);

            return datalist;
        }

        private static List<short> GetStereoOutputData(Effectors.KX.Modules.StereoOutputModule output)
        {
            List<short> datalist = GetOutputBaseData(output);


            datalist.Add(output.leftChannel.delay.v);
            datalist.Add(output.leftChannel.mute.v);
            datalist.Add(output.leftChannel.phase.v);

            datalist.Add(output.rightChannel.delay.v);
            datalist.Add(output.rightChannel.mute.v);
            datalist.Add(output.rightChannel.phase.v);
            // The zero fills slot 0x1f, so the EQ group starts at 0x20.
            AppendZeros2DataBuffer(datalist, 1);

            AppendEQGroup2DataBuffer(datalist, output.eqGroup);

            datalist.Add(output.dataIsPrivateParam);

            return datalist;
        }

        private static List<short> GetMonoOutputData(Effectors.KX.Modules.MonoOutputModule output)
        {
            List<short> datalist = GetOutputBaseData(output);

            datalist.Add(output.monoChannel.delay.v);
            datalist.Add(output.monoChannel.mute.v);
            datalist.Add(output.monoChannel.phase.v);
            // The four zeros fill slots 0x1c to 0x1f, where the stereo layout keeps its right
            // channel and padding.
            AppendZeros2DataBuffer(datalist, 4);

            AppendEQGroup2DataBuffer(datalist, output.eqGroup);

            datalist.Add(output.dataIsPrivateParam);

            return datalist;
        }

        /// <summary>
        /// Returns the 25 shared words in the same order that ParseOutputBaseData reads them,
        /// addresses 0x00 to 0x18.
        /// </summary>
        private static List<short> GetOutputBaseData(Effectors.KX.Modules.OutputBaseModule output)
        {
            return new List<short>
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

                output.highPassFilter.typeIndex,
                output.highPassFilter.freqIndex,
                output.lowPassFilter.typeIndex,
                output.lowPassFilter.freqIndex,

                output.limiter.attack.v,
                output.limiter.release.v,
                output.limiter.threshold.v,
                output.limiter.clipThreshold.v,
                output.limiter.clipRelease.v,
            };
        }

        #endregion

    }
}
