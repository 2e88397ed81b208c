/*
 * Translates between the VX effector parameter model and the lists of 16-bit values that make up
 * the device's non-system module frames, and extracts per-channel limiter status from
 * system-module read responses. On receive, ParseNonSystemModuleData validates a decrypted frame
 * and checks that its module index matches the one requested. It then turns the payload into a
 * short array through GetModuleData2ShortList and dispatches to a per-module parser, which copies
 * values in a fixed order into the model's initV fields. On send, GetNonSystemModuleData
 * dispatches to a builder that reads the model's v fields in the same order and inserts zeros
 * wherever the parser skips padding. The parameter address enums give each parameter's position
 * within those layouts, and eqAddrDict gives the address where each module's EQ group starts.
 */
using System.Collections.Generic;
using GARDENIA.Common;
using GARDENIA.Effectors.VX;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Misc;
using GARDENIA.Tools;

namespace GARDENIA.Comm.VXComm
{
    /// <summary>
    /// All members declared here are static, so an instance carries no state of its own beyond what
    /// the base class holds.
    /// </summary>
    class VXCommProtocol : CommProtocolBase
    {
        #region Module Addr index
        /// <summary>
        /// Module indices as carried in frames. ParseNonSystemModuleData reads the index as a short
        /// at offset 5, and both dispatch switches use its low byte. GetModuleName repeats these
        /// values as literal case labels, so renumbering one here means updating it there too.
        /// </summary>
        public const byte musicModuleIndex           = 0;
        public const byte micModuleIndex             = 1;
        public const byte dEffectModuleIndex         = 2;
        public const byte echoModuleIndex            = 3;
        public const byte reverbModuleIndex          = 4;
        public const byte mainOutputModuleIndex      = 5;
        public const byte aux1ModuleIndex            = 6;
        public const byte aux2ModuleIndex            = 7;
        public const byte surOutputModuleIndex       = 8;
        #endregion

        #region Module Data Length
        /// <summary>
        /// Minimum number of shorts each parser accepts. A shorter list makes the parser return
        /// false before it touches the model, and any extra trailing values are ignored.
        /// </summary>
        public const int musicModuleDataLength = 89;
        public const int micModuleDataLength = 83;
        public const int dEffectModuleDataLength = 5;
        public const int echoModuleDataLength = 41;
        public const int reverbModuleDataLength = 15;

        /// <summary>
        /// Main and surround outputs share one layout and one builder but have different minimums,
        /// 70 and 60. Aux1 and aux2 both use auxModuleDataLength.
        /// </summary>
        public const int mainOutputModuleDataLength = 70;
        public const int auxModuleDataLength = 57;
        public const int surOutputModuleDataLength = 60;
        #endregion
        
        /// <summary>
        /// The limiter payload must be exactly this length. The parser reads eight values from it,
        /// two per channel for four channels.
        /// </summary>
        private const byte OutputLimiterStatusDataLength = 32;

        public VXCommProtocol()
        {
        }

        #region Convert bytes To LimiterStatusData
        /// <summary>
        /// 解析读取的limiter状态数据
        /// </summary>
        /// <param name="buffer"/>
        /// <returns></returns>
        public static QuadChannelLimiterStatus ParseOutputLimiterStatusData(byte[] buffer)
        {
            // Only read responses of the system module are read as limiter status.
            if (buffer[4] != ReadCmd || buffer[5] != DefaultSystemModuleIndex)
                return null;

            // Frames that fail the base-class response check yield null rather than partially
            // filled status.
            if (!CheckReadResponseIsOk(buffer))
                return null;

            // The address byte at offset 6 must be the system status address, otherwise the frame
            // is ignored.
            if (buffer[(byte)DataFrame.DataAddressIndex] != (byte)SystemCommProtocol.SystemParamAddr.systemStatus)
                return null;

            // A null payload, or any length other than OutputLimiterStatusDataLength, yields null.
            var data = GetSystemModuleData(buffer);
            if (data == null || data.Length != OutputLimiterStatusDataLength)
                return null;

            // idx advances once per read, so channel i takes the values at positions 2i and 2i+1;
            // for example, channel 2 reads positions 4 and 5.
            int idx = 0;
            var lsd = new QuadChannelLimiterStatus();
            for (int i = 0; i < 4; ++i)
            {
                // Only the magnitude of the first value is kept, so a reading of -6.5 is stored as
                // 6.5.
                var dB = System.Math.Abs(Get32Float(data, idx++));
                var ratio = Get32Float(data, idx++);

                lsd[i].linearValue = dB;
                lsd[i].ratio = ratio;
            }
            // A null return from any earlier check means the buffer was not a complete limiter
            // status response. A non-null result has all four channels filled.
            return lsd;
        }
        #endregion

        #region Parse data flow, Analyze protocol command.
        /// <summary>
        /// 获取模块名称。
        /// </summary>
        /// <param name="moduleIndex">模块索引</param>
        /// <returns></returns>
        public static string GetModuleName(byte moduleIndex)
        {
            // Cases 0 to 8 are the literal values of the module index constants. Any other index
            // returns an empty string instead of throwing, unlike GetNonSystemModuleData.
            switch (moduleIndex)
            {
                case 0: return localization["comm.musicModule"];            // "音源"
                case 1: return localization["comm.micModule"];              // "话筒"
                case 2: return localization["comm.dEffectModule"];          // "动态效果器"
                case 3: return localization["comm.echoModule"];             // "回声效果器"
                case 4: return localization["comm.reverbModule"];           // "混响效果器"
                case 5: return localization["comm.mainOutputModule"];       // "主输出"
                case 6: return localization["comm.aux1OutputModule"];       // "辅输出1"
                case 7: return localization["comm.aux2OutputModule"];       // "辅输出2"
                case 8: return localization["comm.surOutputModule"];        // "环绕输出"
                default: return string.Empty;
            }
        }
        /// <summary>
        /// 将接收的数据解析到源类相应的参数变量中。
        /// </summary>
        /// <param name="index"/>
        /// <param name="decryptedReceivedData">Receive data.</param>
        /// <param name="effector">效果器参数模型.</param>
        /// <returns></returns>
        public static bool ParseNonSystemModuleData(short index, byte[] decryptedReceivedData, VXEffectorModel effector)
        {
            // Frames shorter than 10 bytes, or whose byte at offset 4 is not 0xA0, return false
            // without logging.
            if (decryptedReceivedData.Length < 10 || decryptedReceivedData[4] != 0xA0)
                return false;

            // This is the only rejection in this method that is logged before returning false,
            // apart from the unknown-index case in the switch below.
            if (!CheckReadResponseIsOk(decryptedReceivedData))
            {
                LogHelper.WriteInfo("Data verification failed!");
                return false;
            }

            // The two bytes from offset 5 must equal the index the caller asked for, so a response
            // for another module cannot overwrite the wrong part of the model.
            var moduleIndex = GetShortFromDualBytes(decryptedReceivedData, 5);
            if (moduleIndex != index)
                return false;

            // Each case picks the parser and the sub-model it fills. Aux1 and aux2 share one
            // parser, while main and surround fill the same OutputModule type but go through
            // different length checks.
            var dataList = GetModuleData2ShortList(decryptedReceivedData);

            switch ((byte)moduleIndex)
            {
                case musicModuleIndex:          return ParseMusicModuleData(dataList, effector.music);
                case micModuleIndex:            return ParseMicModuleData(dataList, effector.mic);
                case dEffectModuleIndex:        return ParseDEffectModuleData(dataList, effector.dEffect);
                case echoModuleIndex:           return ParseEchoModuleData(dataList, effector.echo);
                case reverbModuleIndex:         return ParseReverbModuleData(dataList, effector.reverb);
                case mainOutputModuleIndex:     return ParseMainOutputModuleData(dataList, effector.mainOutput);
                case aux1ModuleIndex:           return ParseAuxOutputModuleData(dataList, effector.aux1Output);
                case aux2ModuleIndex:           return ParseAuxOutputModuleData(dataList, effector.aux2Output);
                case surOutputModuleIndex:      return ParseSurOutputModuleData(dataList, effector.surOutput);
                // An index with no matching module, such as 9, is logged and rejected.
                default:
                    LogHelper.WriteInfo("ParseNonSystemModuleData()...Failed!");
                    return false;
            }
        }
        /// <summary>
        /// 将效果器参数模型的参数对象转换为字节列表。
        /// </summary>
        /// <param name="moduleIndex"/>
        /// <param name="effector">效果器参数模型</param>
        /// <returns>通过通讯协议传输到DSP模块的数据</returns>
        public static List<short> GetNonSystemModuleData(short moduleIndex, VXEffectorModel effector)
        {
            // Mirrors the parse switch, so each builder must keep the same layout as the parser
            // paired with it. Main and surround outputs both serialise through GetOutputData.
            switch ((byte)moduleIndex)
            {
                case musicModuleIndex:          return GetMusicModuleData(effector.music);
                case micModuleIndex:            return GetMicModuleData(effector.mic);
                case dEffectModuleIndex:        return GetDEffectModuleData(effector.dEffect);
                case echoModuleIndex:           return GetEchoModuleData(effector.echo);
                case reverbModuleIndex:         return GetReverbModuleData(effector.reverb);
                case mainOutputModuleIndex:     return GetOutputData(effector.mainOutput);
                case aux1ModuleIndex:           return GetAuxOutputData(effector.aux1Output);
                case aux2ModuleIndex:           return GetAuxOutputData(effector.aux2Output);
                case surOutputModuleIndex:      return GetOutputData(effector.surOutput);
            }
            // An unknown index throws rather than returning null, so callers must pass one of the
            // nine module constants.
            throw new System.Exception("数据错误");
        }
        #endregion

        /// <summary>
        /// The layout is two work values, then the sing and disco HPF frequency indices, the sing
        /// EQ group, ten padding values, the disco EQ group, and finally the private-parameter
        /// flag. GetMusicModuleData writes the same order.
        /// </summary>
        private static bool ParseMusicModuleData(short[] dataList, MusicModule music)
        {
            if (dataList.Length < musicModuleDataLength)
                return false;

            var idx = 0;
            music.wm.initV          = dataList[idx++];
            music.ws.initV          = dataList[idx++];
            music.singHPF.freqIndex = dataList[idx++];
            music.discoHPF.freqIndex = dataList[idx++];


            // ParseDataList2EQGroup advances idx by ref past the whole group, so the group's size
            // decides where the padding and the disco group begin.
            ParseDataList2EQGroup(dataList, ref idx, music.singEQGroup);
            // Must match the ten zeros GetMusicModuleData appends. Changing one without the other
            // shifts the disco EQ group and the flag.
            idx += 10; // zero padding;
            ParseDataList2EQGroup(dataList, ref idx, music.discoEQGroup);
            music.dataIsPrivateParam = dataList[idx++];

            return true;
        }
        /// <summary>
        /// Six scalar values occupy positions 0 to 5, and the EQ group starts at position 6, the
        /// value of MicParamAddr.eq.
        /// </summary>
        private static bool ParseMicModuleData(short[] dataList, MicModule mic)
        {
            if (dataList.Length < micModuleDataLength)
                return false;

            var idx = 0;
            mic.compressor.attack.initV    = dataList[idx++];
            mic.compressor.release.initV   = dataList[idx++];
            mic.compressor.threshold.initV = dataList[idx++];
            mic.compressor.ratio.initV     = dataList[idx++];
            mic.hpf.freqIndex        = dataList[idx++];
            mic.fbe.initV            = dataList[idx++];

            ParseDataList2EQGroup(dataList, ref idx, mic.eqGroup);

            return true;
        }
        private static bool ParseDEffectModuleData(short[] dataList, DEffectModule dEffect)
        {
            if (dataList.Length < dEffectModuleDataLength)
                return false;

            var idx = 0;
            dEffect.attack.initV = dataList[idx++];
            dEffect.release.initV = dataList[idx++];
            dEffect.threshold.initV = dataList[idx++];
            dEffect.ratio.initV = dataList[idx++];
            dEffect.dGain.initV = dataList[idx++];

            return true;
        }
        /// <summary>
        /// Twelve scalars fill positions 0 to 11. lpf.qIndex comes last instead of beside
        /// lpf.freqIndex, matching EchoParamAddr.echoLpfQ at 11.
        /// </summary>
        private static bool ParseEchoModuleData(short[] dataList, EchoModule echo)
        {
            if (dataList.Length < echoModuleDataLength)
                return false;

            int idx = 0;
            echo.echoLevel.phase.initV = dataList[idx++];
            echo.echoLevel.level.initV = dataList[idx++];
            echo.directLevel.phase.initV = dataList[idx++];
            echo.directLevel.level.initV = dataList[idx++];
            echo.hpf.freqIndex = dataList[idx++];
            echo.lpf.freqIndex = dataList[idx++];
            echo.preDelay.initV = dataList[idx++];
            echo.delayTime.initV = dataList[idx++];
            echo.repeat.initV = dataList[idx++];
            echo.rChDelayTime.initV = dataList[idx++];
            echo.rChPreDelay.initV = dataList[idx++];
            echo.lpf.qIndex = dataList[idx++];
            // Two padding values bring idx from 12 to 14, which is EchoParamAddr.eq.
            // GetEchoModuleData writes two zeros in the same place.
            idx += 2; // zero padding;

            ParseDataList2EQGroup(dataList, ref idx,echo.eqGroup);

            return true;
        }
        /// <summary>
        /// Reverb has no EQ group, so its layout is fixed at 15 values: 8 parameters at positions 0
        /// to 7, 4 padding values at 8 to 11, then bass damp, treble damp and the private flag at
        /// 12 to 14.
        /// </summary>
        private static bool ParseReverbModuleData(short[] dataList, ReverbModule reverb)
        {
            if (dataList.Length < reverbModuleDataLength)
                return false;

            int idx = 0;
            reverb.reverbLevel.phase.initV    = dataList[idx++];
            reverb.reverbLevel.level.initV    = dataList[idx++];
            reverb.directLevel.phase.initV    = dataList[idx++];
            reverb.directLevel.level.initV    = dataList[idx++];
            reverb.delayTime.initV            = dataList[idx++];
            reverb.preDelay.initV             = dataList[idx++];
            reverb.micHpfFreq.initV           = dataList[idx++];
            reverb.micLpfFreq.initV           = dataList[idx++];
            // Positions 8 to 11 are the reverbMusic* entries of ReverbParamAddr. They are skipped
            // here and sent as zeros by GetReverbModuleData.
            idx += 4; // zero padding;
            reverb.bassDamp.initV             = dataList[idx++];
            reverb.trebleDamp.initV           = dataList[idx++];
            reverb.dataIsPrivateParam         = dataList[idx++];

            return true;
        }
        /// <summary>
        /// Base values fill positions 0 to 26 and the channel delays and mutes fill 27 to 30. The
        /// skipped eqControlMode sits at 31, and the EQ group begins at 32, matching
        /// OutputParamAddr.eq.
        /// </summary>
        private static bool ParseMainOutputModuleData(short[] dataList, OutputModule output)
        {
            if (dataList.Length < mainOutputModuleDataLength)
                return false;

            var idx = ParseOutputBaseData(dataList, output);
            output.leftChDelay.initV    = dataList[idx++];
            output.rightChDelay.initV   = dataList[idx++];
            output.leftChMute.initV     = dataList[idx++];
            output.rightChMute.initV    = dataList[idx++];
            // eqControlMode is not stored in the model, and the builder sends zero in its place,
            // so a nonzero value received here does not round-trip.
            ++idx; // skip eqControlMode
            ParseDataList2EQGroup(dataList, ref idx, output.eqGroup);
            output.dataIsPrivateParam   = dataList[idx++];

            return true;
        }
        /// <summary>
        /// After the 27 base values come delay at 27 and mute at 28. The EQ group therefore starts
        /// at 29, matching AuxParamAddr.eq; aux outputs have no eqControlMode slot.
        /// </summary>
        private static bool ParseAuxOutputModuleData(short[] dataList, AuxOutputModule output)
        {
            if (dataList.Length < auxModuleDataLength)
                return false;

            var idx = ParseOutputBaseData(dataList, output);
            output.delay.initV = dataList[idx++];
            output.mute.initV = dataList[idx++];
            ParseDataList2EQGroup(dataList, ref idx, output.eqGroup);
            output.dataIsPrivateParam = dataList[idx++];

            return true;
        }
        /// <summary>
        /// Uses the same layout as the main output and differs only in the minimum length it
        /// requires.
        /// </summary>
        private static bool ParseSurOutputModuleData(short[] dataList, OutputModule output)
        {
            if (dataList.Length < surOutputModuleDataLength)
                return false;

            int idx = ParseOutputBaseData(dataList, output);
            output.leftChDelay.initV = dataList[idx++];
            output.rightChDelay.initV = dataList[idx++];
            output.leftChMute.initV = dataList[idx++];
            output.rightChMute.initV = dataList[idx++];
            ++idx; // skip eqControlMode
            ParseDataList2EQGroup(dataList, ref idx, output.eqGroup);
            output.dataIsPrivateParam = dataList[idx++];

            return true;
        }
        /// <summary>
        /// Fills the 27 values common to every output module and returns 27 as the next index.
        /// These are the music, mic, echo and reverb levels, each as sing level, disco level, sing
        /// phase and disco phase, then HPF and LPF type, frequency and Q, then five limiter values.
        /// </summary>
        private static int ParseOutputBaseData(short[] dataList, OutputBaseModule output)
        {
            var idx = 0;
            output.musicLevel.singLevel.level.initV = dataList[idx++];
            output.musicLevel.discoLevel.level.initV = dataList[idx++];
            output.musicLevel.singLevel.phase.initV = dataList[idx++];
            output.musicLevel.discoLevel.phase.initV = dataList[idx++];

            output.micLevel.singLevel.level.initV = dataList[idx++];
            output.micLevel.discoLevel.level.initV = dataList[idx++];
            output.micLevel.singLevel.phase.initV = dataList[idx++];
            output.micLevel.discoLevel.phase.initV = dataList[idx++];

            output.echoLevel.singLevel.level.initV = dataList[idx++];
            output.echoLevel.discoLevel.level.initV = dataList[idx++];
            output.echoLevel.singLevel.phase.initV = dataList[idx++];
            output.echoLevel.discoLevel.phase.initV = dataList[idx++];

            output.reverbLevel.singLevel.level.initV = dataList[idx++];
            output.reverbLevel.discoLevel.level.initV = dataList[idx++];
            output.reverbLevel.singLevel.phase.initV = dataList[idx++];
            output.reverbLevel.discoLevel.phase.initV = dataList[idx++];

            output.hpf.typeIndex = dataList[idx++];
            output.hpf.freqIndex = dataList[idx++];
            output.hpf.qIndex = dataList[idx++];

            output.lpf.typeIndex = dataList[idx++];
            output.lpf.freqIndex = dataList[idx++];
            output.lpf.qIndex = dataList[idx++];

            output.limiter.attack.initV = dataList[idx++];
            output.limiter.release.initV = dataList[idx++];
            output.limiter.threshold.initV = dataList[idx++];
            output.limiter.clipThreshold.initV = dataList[idx++];
            output.limiter.clipRelease.initV = dataList[idx++];

            return idx;
        }



        /// <summary>
        /// Builders read each parameter's v field, whereas the parsers write initV. Each list order
        /// must match its parser exactly, because values are located by position alone.
        /// </summary>
        private static List<short> GetMusicModuleData(MusicModule music)
        {
            var dataList = new List<short>();
            dataList.Add(music.wm.v);
            dataList.Add(music.ws.v);
            dataList.Add(music.singHPF.freqIndex);
            dataList.Add(music.discoHPF.freqIndex);

            AppendEQGroup2DataBuffer(dataList, music.singEQGroup);
            // Ten zeros that the parser skips with idx += 10; they keep the disco EQ group in the
            // position the parser expects.
            AppendZeros2DataBuffer(dataList, 10);
            AppendEQGroup2DataBuffer(dataList, music.discoEQGroup);
            dataList.Add(music.dataIsPrivateParam);
            return dataList;
        }
        private static List<short> GetMicModuleData(MicModule mic)
        {
            var dataList = new List<short>();
            dataList.Add(mic.compressor.attack.v);
            dataList.Add(mic.compressor.release.v);
            dataList.Add(mic.compressor.threshold.v);
            dataList.Add(mic.compressor.ratio.v);
            dataList.Add(mic.hpf.freqIndex);
            dataList.Add(mic.fbe.v);

            AppendEQGroup2DataBuffer(dataList, mic.eqGroup);
            return dataList;
        }
        /// <summary>
        /// Unlike the other builders this one is public. It returns five values with no padding,
        /// matching dEffectModuleDataLength.
        /// </summary>
        public static List<short> GetDEffectModuleData(DEffectModule dEffect)
        {
            return new List<short>() {
                 dEffect.attack.v
                ,dEffect.release.v
                ,dEffect.threshold.v
                ,dEffect.ratio.v
                ,dEffect.dGain.v
            };
        }
        private static List<short> GetEchoModuleData(EchoModule echo)
        {
            var dataList = new List<short>();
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
            dataList.Add(echo.lpf.qIndex);
            // Zeros at positions 12 and 13 keep the EQ group at EchoParamAddr.eq.
            AppendZeros2DataBuffer(dataList, 2);
            AppendEQGroup2DataBuffer(dataList, echo.eqGroup);

            return dataList;
        }
        private static List<short> GetReverbModuleData(ReverbModule reverb)
        {
            var dataList = new List<short>();
            dataList.Add(reverb.reverbLevel.phase.v);
            dataList.Add(reverb.reverbLevel.level.v);
            dataList.Add(reverb.directLevel.phase.v);
            dataList.Add(reverb.directLevel.level.v);
            dataList.Add(reverb.delayTime.v);
            dataList.Add(reverb.preDelay.v);
            dataList.Add(reverb.micHpfFreq.v);
            dataList.Add(reverb.micLpfFreq.v);
            // Zeros fill the reverbMusic* positions 8 to 11, so bass damp lands at 12 as the
            // parser expects.
            AppendZeros2DataBuffer(dataList,4);
            dataList.Add(reverb.bassDamp.v);
            dataList.Add(reverb.trebleDamp.v);
            dataList.Add(reverb.dataIsPrivateParam);

            return dataList;
        }
        /// <summary>
        /// Shared by the main and surround outputs. After the 27 base values it appends the four
        /// channel values, a zero for eqControlMode at 31, the EQ group from 32, and then the
        /// private flag.
        /// </summary>
        private static List<short> GetOutputData(OutputModule output)
        {
            var dataList = GetOutputBaseData(output);
            dataList.Add(output.leftChDelay.v);
            dataList.Add(output.rightChDelay.v);
            dataList.Add(output.leftChMute.v);
            dataList.Add(output.rightChMute.v);
            AppendZeros2DataBuffer(dataList, 1); // eqControlMode
            AppendEQGroup2DataBuffer(dataList, output.eqGroup);
            dataList.Add(output.dataIsPrivateParam);

            return dataList;
        }
        /// <summary>
        /// After the 27 base values it appends delay and mute, the EQ group from 29, and the
        /// private flag.
        /// </summary>
        private static List<short> GetAuxOutputData(AuxOutputModule output)
        {
            var dataList = GetOutputBaseData(output);
            dataList.Add(output.delay.v);
            dataList.Add(output.mute.v);
            AppendEQGroup2DataBuffer(dataList, output.eqGroup);
            dataList.Add(output.dataIsPrivateParam);

            return dataList;
        }
        /// <summary>
        /// Returns a new list of the 27 base values in the order ParseOutputBaseData reads them, so
        /// both output builders can append their own values to it.
        /// </summary>
        private static List<short> GetOutputBaseData(OutputBaseModule output)
        {
            return new List<short>() {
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

                output.limiter.attack.v,
                output.limiter.release.v,
                output.limiter.threshold.v,
                output.limiter.clipThreshold.v,
                output.limiter.clipRelease.v
            };
        }

        /// <summary>
        /// Parameter addresses within the music module, used as eqAddrDict's music entry.
        /// </summary>
        public enum MusicParamAddr
        {
            workMode        = 0,
            workSelect      ,
            hpfFreq         ,
            eq              ,
            eqPass          ,
        }
        /// <summary>
        /// Mic addresses match the serialised positions: the six scalars at 0 to 5 and the EQ group
        /// at 6.
        /// </summary>
        public enum MicParamAddr
        {
            attack          = 0,
            release         ,
            threshold       ,
            ratio           ,
            hpfFreq         ,
            fbe             ,
            eq              ,
            eqPass          ,
        }
        public enum DEffectParamAddr
        {
            attack          = 0,
            release         ,
            threshold       ,
            ratio           ,
            dGain           ,
        }
        /// <summary>
        /// eq is pinned to 14 so that it skips the two padding positions in the echo layout and
        /// stays aligned with where the EQ group is serialised.
        /// </summary>
        public enum EchoParamAddr
        {
            echoLevelPhase      = 0,
            echoLevel           ,
            directLevelPhase    ,
            directLevel         ,
            echoHpfFreq         ,   // 4
            echoLpfFreq         ,   // 5
            echoPreDelay        ,   // 6
            echoDelay           ,   // 7
            echoRepeat          ,   // 8
            echoRChDelay        ,   // 9
            echoRChPreDelay     ,   // 10
            echoLpfQ            ,   // 11
            //zero padding 2, 12...13
            eq                  = 14,
            eqPass              ,   // 15
        }
        /// <summary>
        /// This enum also names positions 8 to 11, which the reverb parser skips and the builder
        /// sends as zeros.
        /// </summary>
        public enum ReverbParamAddr
        {
            reverbMicLevelPhase     = 0,
            reverbMicLevel          ,
            directMicLevelPhase     ,
            directMicLevel          ,
            reverbTime              ,
            reverbPreDelay          ,
            reverbMicHPF            ,
            reverbMicLPF            ,
            reverbMusicLevelPhase   ,
            reverbMusicLevel        ,
            reverbMusicHPF          ,
            reverbMusicLPF          ,
            reverbBassDamp          ,
            reverbTrebleDamp        ,
        }
        /// <summary>
        /// Addresses 0x00 to 0x1A cover the 27 base values shared by every output module.
        /// </summary>
        public enum OutputBaseParamAddr
        {
            musicSingLevel          = 0,
            musicDiscoLevel         ,
            musicSingLevelPhase     ,
            musicDiscoLevelPhase    ,
            micSingLevel            ,       //0x04
            micDiscoLevel           ,       //0x05
            micSingLevelPhase       ,       //0x06
            micDiscoLevelPhase      ,       //0x07
            echoSingLevel           ,       //0x08
            echoDiscoLevel          ,       //0x09
            echoDingLevelPhase      ,       //0x0A
            echoDiscoLevelPhase     ,       //0x0B
            reverbSingLevel         ,       //0x0C
            reverbDiscoLevel        ,       //0x0D
            reverbSingLevelPhase    ,       //0x0E
            reverbDiscoLevelPhase   ,       //0x0F
            hpfMode                 ,       //0x10
            hpfFreq                 ,       //0x11
            hpfQ                    ,       //0x12
            lpfMode                 ,       //0x13
            lpfFreq                 ,       //0x14
            lpfQ                    ,       //0x15
            attack                  ,       //0x16
            release                 ,       //0x17
            threshold               ,       //0x18
            ratio                   ,       //0x19
            mode                    ,       //0x1A
        }
        /// <summary>
        /// Starts right after OutputBaseParamAddr.mode (0x1A), so leftChDelay is 27 and eq is 32,
        /// the same positions GetOutputData uses.
        /// </summary>
        public enum OutputParamAddr
        {
            leftChDelay     = OutputBaseParamAddr.mode + 1,
            rightChDelay    ,
            leftChMute      ,
            rightChMute     ,
            eqControlMode   ,
            eq              ,
            eqPass          ,
        }
        /// <summary>
        /// Continues from the same base range as OutputParamAddr but has only delay and mute, so eq
        /// lands at 29 instead of 32.
        /// </summary>
        public enum AuxParamAddr
        {
            delay           = OutputBaseParamAddr.mode + 1, // 0x1B
            mute            ,                                    // 0x1C
            eq              ,                                    // 0x1D
            eqPass          ,
        }

        /// <summary>
        /// Maps a module index to the address where its EQ group starts; for example, the main
        /// output gives 32 and aux1 gives 29. dEffect and reverb have no entry, so using the
        /// indexer for them throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<byte, byte> eqAddrDict = new Dictionary<byte, byte>(){
            {musicModuleIndex      ,  (byte)MusicParamAddr.eq},
            {micModuleIndex        ,  (byte)MicParamAddr.eq},
            {echoModuleIndex       ,  (byte)EchoParamAddr.eq},

            {mainOutputModuleIndex ,  (byte)OutputParamAddr.eq},
            {aux1ModuleIndex       ,  (byte)AuxParamAddr.eq},
            {aux2ModuleIndex       ,  (byte)AuxParamAddr.eq},
            {surOutputModuleIndex  ,  (byte)OutputParamAddr.eq},
        };

        /// <summary>
        /// Set once from Config.GetInstance() when the type is initialised. GetModuleName reads it
        /// for every name lookup.
        /// </summary>
        protected static Localization localization = Config.GetInstance().localization;
    }
}
