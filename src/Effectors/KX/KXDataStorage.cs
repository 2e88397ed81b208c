/*
 * Serializes a KX effector model to XML and rebuilds it from XML, through a file, a byte buffer or
 * a stream. Writing runs from CreateEffectorXmlDoc to one Create*Node method per block, then to
 * shared helpers for levels, filters, limiters, compressors and EQ groups, and ends in
 * CreateParamNode, which emits a param element whose text is a number or string. Reading runs from
 * LoadFromStream through a name-to-parser table to per-module parsers. These match children by
 * element name and name attribute and write into the initV or index fields of a copy of the temp
 * model. ParseText2Short turns any unparseable text into -1, so most parsers treat a negative
 * number as "keep the current value". The isContainAllSystemData flag decides, on both sides,
 * whether the system module carries only eight volume and input params or the full set with mode
 * names, passwords and device data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GARDENIA.Core;
using GARDENIA.Common;
using GARDENIA.Effectors.KX.Modules;
using GARDENIA.Misc;

namespace GARDENIA.Effectors.KX
{
    /// <summary>
    /// Converts a KXEffectorModel to and from an XML document. The root is named GARDENIA and
    /// carries model and version attributes. Under it sits one module element per block, each
    /// holding param, level, eqGroup, limiter or compressor children that are matched by their name
    /// attribute.
    /// </summary>
    public class KXDataStorage
    {

        /// <summary>
        /// Read from the Config singleton once, when the class's static fields are first
        /// initialised.
        /// </summary>
        public static Localization localization = Config.GetInstance().localization;

        #region 字符串定义

        /// <summary>
        /// Name of the document element. LoadFromStream compares it with the root's LocalName, so a
        /// namespace prefix on the root does not block a match; the model and version attributes
        /// must also match exactly.
        /// </summary>
        internal const string rootNodeName = "GARDENIA";
        internal const string modelAttr = "model";
        internal const string versionAttr = "version";
        /// <summary>
        /// Written into every saved root and compared as an exact string on load, so a file whose
        /// version attribute differs in any way, such as "1.00", is rejected. CreateEffectorXmlDoc
        /// also passes it to CreateXmlDeclaration, which accepts only "1.0" as the XML version, so
        /// changing this value would make every save throw.
        /// </summary>
        internal const string version = "1.0";

        //  模型的节点
        private const string musicModule = "music";
        /// <summary>
        /// Values of the name attribute on module elements. LoadFromStream dispatches on them, so
        /// renaming one makes files written before the rename lose that block on load with no
        /// error.
        /// </summary>
        private const string micModule = "mic";
        private const string dEffectModule = "dEffect";
        private const string echoModule = "echo";
        private const string reverbModule = "reverb";
        private const string mainOutputModule = "mainOutput";
        private const string aux1OutputModule = "aux1Output";
        private const string aux2OutputModule = "aux2Output";
        private const string surOutputModule = "surOutput";
        /// <summary>
        /// Internal, unlike the other module names. The system block is parsed outside the callback
        /// table, by a path that also takes the isContainAllSystemData flag.
        /// </summary>
        internal const string systemModule = "system";

        /// <summary>
        /// Param names inside the music module. workMode and workSelect map to ShortParam values,
        /// and the two HPF names map to filter frequency indexes.
        /// </summary>
        private const string workModeNode = "workMode";
        private const string workSelectNode = "workSelect";
        private const string singHPFFreqNode = "singHPFFreq";
        private const string discoHPFFreqNode = "discoHPFFreq";

        //  模块节点
        internal const string moduleNode = "module";
        //  单个参数节点
        internal const string paramNode = "param";
        /// <summary>
        /// Tells sibling elements apart: module, param, level, outputLevel, outputChannel and named
        /// eqGroup elements all carry it. Parsers match on its value rather than on position, and
        /// when a name repeats, the last valid occurrence wins.
        /// </summary>
        internal const string nameAttr = "name";
        //  均衡器组节点
        internal const string eqGroupNode = "eqGroup";
        private const string eqListNode = "eqList";
        private const string eqNode = "eq";
        /// <summary>
        /// Used on eq elements as the band position in eqList, and on modeName elements as the slot
        /// in deviceModeList. Both readers check the bounds before indexing.
        /// </summary>
        private const string indexAttr = "index";
        private const string typeAttr = "type";
        private const string freqAttr = "freq";
        private const string gainAttr = "gain";
        private const string qAttr = "q";
        private const string sAttr = "s";
        /// <summary>
        /// Param names inside every eqGroup element, written before the eqList child. eqIsPass is
        /// stored in the group's eqPassIndex.
        /// </summary>
        private const string currEQIndexAttr = "currEQIndex";
        private const string eqIsPassAttr = "eqIsPass";
        //  压缩器节点
        internal const string compressorNode = "compressor";
        /// <summary>
        /// thresholdAttr, attackAttr and releaseAttr appear in both compressor and limiter
        /// elements; ratioAttr appears only in compressor.
        /// </summary>
        internal const string thresholdAttr = "threshold";
        internal const string attackAttr = "attack";
        internal const string releaseAttr = "release";
        internal const string ratioAttr = "ratio";
        //  限制器节点
        internal const string limiterNode = "limiter";
        /// <summary>
        /// Despite the suffix, these are param names inside a limiter element, not element names.
        /// </summary>
        internal const string clipThresholdNode = "clipThreshold";
        internal const string clipReleaseNode = "clipRelease";
        //  电平节点
        private const string levelNode = "level";
        /// <summary>
        /// Same text as levelNode: a level element contains a param whose name is also "level",
        /// next to a phase param.
        /// </summary>
        private const string levelAttr = "level";
        private const string phaseAttr = "phase";
        //  不同输出节点不同的输出电平节点
        private const string outputLevelNode = "outputLevel";
        //  滤波器节点
        private const string filterModeAttr = "mode";
        private const string filterTypeAttr = "type";
        /// <summary>
        /// lpfType is written for the mic, echo and reverb blocks, and hpfType for echo and reverb.
        /// </summary>
        private const string hpfTypeAttr = "hpfType";
        private const string lpfTypeAttr = "lpfType";
        /// <summary>
        /// Name attributes for the music module's two EQ groups. They are the only eqGroup elements
        /// written with a name, and ParseMusicModule ignores an unnamed or differently named group.
        /// </summary>
        private const string singEQGroupAttr = "singEQGroup";
        private const string discoEQGroupAttr = "discoEQGroup";

        //  Mic通用参数
        private const string micInputAttr = "micInput";
        /// <summary>
        /// The constant's name and the text written to files differ, so search saved files for
        /// "noiseGate".
        /// </summary>
        private const string micNoiseGateAttr = "noiseGate";
        /// <summary>
        /// hPFFreq and lPFFreq are reused as param names by the mic, echo and reverb blocks.
        /// </summary>
        private const string hPFFreqAttr = "hPFFreq";
        private const string fbeAttr = "fbe";
        //  回声参数
        private const string echoLevelAttr = "echoLevel";
        private const string directLevelAttr = "directLevel";
        private const string lPFFreqAttr = "lPFFreq";
        private const string lPFQAttr = "lPFQ";
        private const string preDelayAttr = "preDelay";
        private const string delayTimeAttr = "delayTime";
        private const string repeatAttr = "repeat";
        private const string rChDelayTimeAttr = "rChDelayTime";
        private const string rChPreDelayAttr = "rChPreDelay";
        //  混响参数
        private const string reverbLevelAttr = "reverbLevel";
        /// <summary>
        /// Damping params, written and read only by the reverb block.
        /// </summary>
        private const string bassDampAttr = "bassDamp";
        private const string trebleDampAttr = "trebleDamp";

        //  music输出电平节点
        private const string singAttr = "sing";
        private const string discoAttr = "disco";
        /// <summary>
        /// Together with echoLevelAttr and reverbLevelAttr, these name the four outputLevel
        /// elements that every output module writes.
        /// </summary>
        private const string musicLevelAttr = "musicLevel";
        private const string micLevelAttr = "micLevel";
        //  滤波器节点
        private const string hpfNode = "hpf";
        private const string lpfNode = "lpf";
        //  输出通道节点
        private const string outputChannelNode = "outputChannel";
        /// <summary>
        /// Values of the name attribute on outputChannel elements. Stereo outputs write the left
        /// and right names and mono outputs only the mono one; each parser ignores the other kind.
        /// </summary>
        private const string leftChannel = "leftChannel";
        private const string rightChannel = "rightChannel";
        private const string monoChannel = "monoChannel";
        private const string leftChDelayAttr = "leftChDelay";
        private const string rightChDelayAttr = "rightChDelay";
        private const string leftChMuteAttr = "leftChMute";
        private const string rightChMuteAttr = "rightChMute";
        /// <summary>
        /// Params of each outputChannel element, alongside phaseAttr.
        /// </summary>
        private const string delayAttr = "delay";
        private const string muteAttr = "mute";

        //  系统模块节点
        private const string musicStartVolumeAttr = "musicStartVolume";
        private const string musicMaxVolumeAttr = "musicMaxVolume";
        private const string micStartVolumeAttr = "micStartVolume";
        private const string micMaxVolumeAttr = "micMaxVolume";
        private const string effectStartVolumeAttr = "effectStartVolume";
        private const string effectMaxVolumeAttr = "effectMaxVolume";
        private const string timbreAttr = "timbre";

        /// <summary>
        /// modeNameList holds one modeName element per entry in deviceModeList, each with an index
        /// attribute and the name as text.
        /// </summary>
        private const string modeNameListNode = "modeNameList";
        private const string modeNameNode = "modeName";
        private const string deviceModeSaveIndexAttr = "deviceModeSaveIndex";
        private const string deviceModeCallIndexAttr = "deviceModeCallIndex";

        private const string musicInputGainAttr = "musicInputGain";
        /// <summary>
        /// Passwords are stored as raw element text, not as shorts; the reader copies the text into
        /// systemPasswordInit and keyboardLockPasswordInit.
        /// </summary>
        private const string systemPasswordAttr = "systemPassword";
        private const string keyboardLockPasswordAttr = "keyboardLockPassword";
        private const string systemUserAttr = "systemUser";
        private const string isLockKeyboardAttr = "isLockKeyboard";
        private const string musicInputPortAttr = "musicInputPort";
        private const string isEnableRemoteControlAttr = "isEnableRemoteControl";

        private const string musicVolumeAttr = "musicVolume";
        private const string micVolumeAttr = "micVolume";
        private const string effectVolumeAttr = "effectVolume";
        private const string musicMuteAttr = "musicMute";
        private const string micMuteAttr = "micMute";
        private const string effectMuteAttr = "effectMute";
        /// <summary>
        /// The reader requires deviceId text that Utils.HexStringToByteArray turns into exactly
        /// four bytes. The two flags that follow are written as shorts through
        /// DataConverter.Bool2Short.
        /// </summary>
        private const string deviceIdAttr = "deviceId";
        private const string deviceIsActivatedAttr = "deviceIsActivated";
        private const string deviceModelAttr = "deviceModel";
        private const string dataIsPrivateAttr = "dataIsPrivate";

        #endregion

        /// <summary>
        /// Builds the whole document in memory, then writes it to filePath; XmlDocument.Save
        /// replaces an existing file. The model string is stored on the root and must be passed
        /// unchanged to LoadFromFile or Buffer2Effector to read the file back.
        /// </summary>
        public static void SaveToFile(KXEffectorModel effector, string model, string filePath, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = CreateEffectorXmlDoc(effector, model, isContainAllSystemData);
            xmldoc.Save(filePath);
        }

        /// <summary>
        /// Opens the file read-only and always parses with isContainAllSystemData false, so only
        /// the eight always-written system params are applied, even if the file holds the full set.
        /// Throws when the root name, model or version does not match.
        /// </summary>
        public static KXEffectorModel LoadFromFile(string filePath, string model)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            KXEffectorModel effector = LoadFromStream(fileStream, model, false);
            // The document is fully loaded into memory by this point, so closing the stream here
            // does not affect the returned model.
            fileStream.Close();
            return effector;
        }

        /// <summary>
        /// Parses a buffer produced by Effector2Buffer or read from a file. To get the full system
        /// set back, pass the same flag used when writing; with false, only the eight
        /// always-written system params are applied.
        /// </summary>
        public static KXEffectorModel Buffer2Effector(byte[] buffer, string model, bool isContainAllSystemData = false)
        {
            MemoryStream memoryStream = new MemoryStream(buffer);
            return LoadFromStream(memoryStream, model, isContainAllSystemData);
        }

        /// <summary>
        /// Builds the same document as SaveToFile but writes it to memory; ToArray returns just the
        /// bytes written, whatever the stream's capacity.
        /// </summary>
        public static byte[] Effector2Buffer(KXEffectorModel effector, string model, bool isContainAllSystemData = false)
        {
            XmlDocument xmldoc = CreateEffectorXmlDoc(effector, model, isContainAllSystemData);
            MemoryStream memoryStream = new MemoryStream();
            xmldoc.Save(memoryStream);
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Common shape of the module parsers, so LoadFromStream can look them up by module name.
        /// Each callback writes into the effector passed in.
        /// </summary>
        private delegate void ParseModuleDataCallback(XmlElement ele, KXEffectorModel effector);

        #region 从文件或者buffer中解析预设矩阵效果器参数

        private static KXEffectorModel LoadFromStream(Stream stream, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the document
            // refers to.
            xmldoc.XmlResolver = null;
            xmldoc.Load(stream);
            // Maps module name attributes to parsers. The system module is left out because its
            // parser needs the flag and a SystemModuleBase; module names found in neither place
            // are skipped.
            Dictionary<string, ParseModuleDataCallback> parseCallbacks = new Dictionary<string, ParseModuleDataCallback>()
            {
                { musicModule, ParseMusicModule },
                { micModule, ParseMicModule },
                { echoModule, ParseEchoModule },
                { reverbModule, ParseReverbModule },
                { mainOutputModule, ParseMainOutputModule },
                { aux1OutputModule, ParseAux1OutputModule },
                { aux2OutputModule, ParseAux2OutputModule },
                { surOutputModule, ParseSurOutputModule }
            };
            // The root must be named GARDENIA and carry model and version values equal to the
            // caller's model and the version constant; every other case falls through to the throw
            // at the end.
            if (xmldoc.DocumentElement != null && xmldoc.DocumentElement.LocalName == rootNodeName)
            {
                XmlElement root = xmldoc.DocumentElement;
                if (root.HasAttribute(modelAttr) && root.GetAttribute(modelAttr) == model &&
                    root.HasAttribute(versionAttr) && root.GetAttribute(versionAttr) == version)
                {
                    // Loading starts from the temp model. Any field the file omits, or whose value
                    // is skipped, keeps the value GetTempModel supplies.
                    // A copy, so that each load returns its own model.
                    KXEffectorModel effector = new KXEffectorModel();
                    effector.CopyFrom(KXEffectorModel.GetTempModel(), true);
                    // Modules are applied in document order. If two module elements share a name,
                    // the later one overwrites what the earlier one set.
                    foreach (XmlElement moduleNode in root.ChildNodes)
                    {
                        if (moduleNode.Name == KXDataStorage.moduleNode)
                        {
                            string moduleName = moduleNode.GetAttribute(nameAttr);
                            if (parseCallbacks.ContainsKey(moduleName))
                            {
                                parseCallbacks[moduleName](moduleNode, effector);
                            }
                            else if (moduleName == systemModule)
                            {
                                ParseSystemParam(moduleNode, effector.system, isContainAllSystemData);
                            }
                        }
                    }
                    return effector;
                }
            }
            // Reached when the root, model or version check fails; callers get a plain Exception
            // with no message instead of a model.
            throw new Exception();
        }

        /// <summary>
        /// Builds the root and its nine module elements in a fixed order: music, mic, echo, reverb,
        /// the main, aux1, aux2 and sur outputs, then system. Reading does not depend on this
        /// order, because modules are matched by name.
        /// </summary>
        private static XmlDocument CreateEffectorXmlDoc(KXEffectorModel effector, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration(version, "utf-8", null);
            xmldoc.AppendChild(xmldecl);
            XmlElement root = xmldoc.CreateElement(rootNodeName);
            xmldoc.AppendChild(root);
            root.SetAttribute(modelAttr, model);
            root.SetAttribute(versionAttr, version);

            root.AppendChild(CreateMusicNode(xmldoc, effector.music));
            root.AppendChild(CreateMicNode(xmldoc, effector.mic));
            root.AppendChild(CreateEchoNode(xmldoc, effector.echo));
            root.AppendChild(CreateReverbNode(xmldoc, effector.reverb));
            // Main and sur outputs are stereo, with left and right channels; aux1 and aux2 are
            // mono. The writer here and the parser table must agree on which kind each name is.
            root.AppendChild(CreateStereoOutputNode(xmldoc, effector.mainOutput, mainOutputModule));
            root.AppendChild(CreateMonoOutputNode(xmldoc, effector.aux1Output, aux1OutputModule));
            root.AppendChild(CreateMonoOutputNode(xmldoc, effector.aux2Output, aux2OutputModule));
            root.AppendChild(CreateStereoOutputNode(xmldoc, effector.surOutput, surOutputModule));
            root.AppendChild(CreateSystemNode(xmldoc, effector.system, isContainAllSystemData));

            return xmldoc;
        }

        #endregion

        #region music模块

        /// <summary>
        /// Routes param children to ParseMusicParam and the two named eqGroup children to the
        /// matching EQGroup; anything else under the module is ignored.
        /// </summary>
        private static void ParseMusicModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            MusicModule music = effector.music;
            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    ParseMusicParam(node, music);
                }
                else if (node.Name == eqGroupNode)
                {
                    string eqGroupName = node.GetAttribute(nameAttr);
                    if (eqGroupName == singEQGroupAttr)
                    {
                        ParseEQGroup(node, music.singEQGroup);
                    }
                    else if (eqGroupName == discoEQGroupAttr)
                    {
                        ParseEQGroup(node, music.discoEQGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one music param. Text such as "abc" or "40000" fails to parse as a short and
        /// comes back as -1, and it is dropped like any negative number, so the temp-model value
        /// stays. Example: text "3" under workMode sets music.wm.initV to 3.
        /// </summary>
        private static void ParseMusicParam(XmlElement dataEle, MusicModule music)
        {
            string paramName = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value < 0)
            {
                return;
            }
            switch (paramName)
            {
                case workModeNode:
                    music.wm.initV = value;
                    break;
                case workSelectNode:
                    music.ws.initV = value;
                    break;
                // The HPF entries store a frequency index directly on the filter, not in a
                // ShortParam's initV.
                case singHPFFreqNode:
                    music.singHPF.freqIndex = value;
                    break;
                case discoHPFFreqNode:
                    music.discoHPF.freqIndex = value;
                    break;
            }
        }

        /// <summary>
        /// Emits four params and then the two named EQ groups. wm and ws go through the ShortParam
        /// overload, which writes their v values; the HPF frequencies are written as plain shorts.
        /// </summary>
        private static XmlElement CreateMusicNode(XmlDocument xmldoc, MusicModule music)
        {
            XmlElement musicNode = CreateModuleNode(xmldoc, musicModule);
            musicNode.AppendChild(CreateParamNode(xmldoc, workModeNode, music.wm));
            musicNode.AppendChild(CreateParamNode(xmldoc, workSelectNode, music.ws));
            musicNode.AppendChild(CreateParamNode(xmldoc, singHPFFreqNode, music.singHPF.freqIndex));
            musicNode.AppendChild(CreateParamNode(xmldoc, discoHPFFreqNode, music.discoHPF.freqIndex));
            musicNode.AppendChild(CreateEQGroupElement(xmldoc, music.singEQGroup, singEQGroupAttr));
            musicNode.AppendChild(CreateEQGroupElement(xmldoc, music.discoEQGroup, discoEQGroupAttr));
            return musicNode;
        }

        #endregion

        #region Mic模块

        /// <summary>
        /// Writes noise gate, fbe, the compressor element, the filter params and an unnamed
        /// eqGroup; ParseMicModule reads the eqGroup whatever its name.
        /// </summary>
        private static XmlElement CreateMicNode(XmlDocument xmldoc, MicModule mic)
        {
            XmlElement micNode = CreateModuleNode(xmldoc, micModule);
            micNode.AppendChild(CreateParamNode(xmldoc, micNoiseGateAttr, mic.micNoiseGate));
            micNode.AppendChild(CreateParamNode(xmldoc, fbeAttr, mic.fbe));
            micNode.AppendChild(CreateCompressorNode(xmldoc, mic.compressor));
            micNode.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, mic.hpf.freqIndex));
            micNode.AppendChild(CreateParamNode(xmldoc, lPFFreqAttr, mic.lpf.freqIndex));
            micNode.AppendChild(CreateParamNode(xmldoc, lpfTypeAttr, mic.lpf.typeParam));
            micNode.AppendChild(CreateEQGroupElement(xmldoc, mic.eqGroup));
            return micNode;
        }

        /// <summary>
        /// Dispatches by element name only: params, the compressor and the eqGroup. A second
        /// eqGroup element is parsed into the same mic.eqGroup and overwrites what the first set.
        /// </summary>
        private static void ParseMicModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            MicModule mic = effector.mic;
            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    ParseMicParam(node, mic);
                }
                else if (node.Name == compressorNode)
                {
                    ParseCompressorElement(node, mic.compressor);
                }
                else if (node.Name == eqGroupNode)
                {
                    ParseEQGroup(node, mic.eqGroup);
                }
            }
        }

        /// <summary>
        /// Applies one mic param and skips negative or unparseable text. Noise gate and fbe go to
        /// ShortParam.initV; the filter entries set index fields on mic.hpf and mic.lpf.
        /// </summary>
        private static void ParseMicParam(XmlElement dataEle, MicModule mic)
        {
            string paramName = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value < 0)
            {
                return;
            }
            switch (paramName)
            {
                case micNoiseGateAttr:
                    mic.micNoiseGate.initV = value;
                    break;
                case fbeAttr:
                    mic.fbe.initV = value;
                    break;
                case hPFFreqAttr:
                    mic.hpf.freqIndex = value;
                    break;
                case lPFFreqAttr:
                    mic.lpf.freqIndex = value;
                    break;
                case lpfTypeAttr:
                    mic.lpf.typeIndex = value;
                    break;
            }
        }

        #endregion

        #region Echo模块

        /// <summary>
        /// Handles three kinds of child: params, the two level elements told apart by their name
        /// attribute, and an eqGroup. A level element with any other name is ignored.
        /// </summary>
        private static void ParseEchoModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            EchoModule echo = effector.echo;

            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    ParseEchoParam(node, echo);
                }
                else if (node.Name == levelNode)
                {
                    string levelName = node.GetAttribute(nameAttr);
                    if (levelName == echoLevelAttr)
                    {
                        ParseLevelElement(node, echo.echoLevel);
                    }
                    else if (levelName == directLevelAttr)
                    {
                        ParseLevelElement(node, echo.directLevel);
                    }
                }
                else if (node.Name == eqGroupNode)
                {
                    ParseEQGroup(node, echo.eqGroup);
                }
            }
        }

        /// <summary>
        /// Applies one echo param. Filter names set index fields of highPassFilter and
        /// lowPassFilter, and the delay and repeat names set initV. Example: text "120" under
        /// delayTime gives echo.delayTime.initV = 120, while "-1" leaves it unchanged.
        /// </summary>
        private static void ParseEchoParam(XmlElement dataEle, EchoModule echo)
        {
            string paramName = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value < 0)
            {
                return;
            }
            switch (paramName)
            {
                case hPFFreqAttr:
                    echo.highPassFilter.freqIndex = value;
                    break;
                case hpfTypeAttr:
                    echo.highPassFilter.typeIndex = value;
                    break;
                case lPFFreqAttr:
                    echo.lowPassFilter.freqIndex = value;
                    break;
                case lpfTypeAttr:
                    echo.lowPassFilter.typeIndex = value;
                    break;
                case preDelayAttr:
                    echo.preDelay.initV = value;
                    break;
                case delayTimeAttr:
                    echo.delayTime.initV = value;
                    break;
                case repeatAttr:
                    echo.repeat.initV = value;
                    break;
                case rChDelayTimeAttr:
                    echo.rChDelayTime.initV = value;
                    break;
                case rChPreDelayAttr:
                    echo.rChPreDelay.initV = value;
                    break;
            }
        }

        /// <summary>
        /// Writes the levels first, then filter indexes, timing params and the unnamed eqGroup.
        /// This order is what appears in files but has no effect on reading.
        /// </summary>
        private static XmlElement CreateEchoNode(XmlDocument xmldoc, EchoModule echo)
        {
            XmlElement echoNode = CreateModuleNode(xmldoc, echoModule);
            echoNode.AppendChild(CreateLevelNode(xmldoc, echoLevelAttr, echo.echoLevel));
            echoNode.AppendChild(CreateLevelNode(xmldoc, directLevelAttr, echo.directLevel));
            echoNode.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, echo.highPassFilter.freqIndex));
            echoNode.AppendChild(CreateParamNode(xmldoc, hpfTypeAttr, echo.highPassFilter.typeIndex));
            echoNode.AppendChild(CreateParamNode(xmldoc, lPFFreqAttr, echo.lowPassFilter.freqIndex));
            echoNode.AppendChild(CreateParamNode(xmldoc, lpfTypeAttr, echo.lowPassFilter.typeIndex));
            echoNode.AppendChild(CreateParamNode(xmldoc, preDelayAttr, echo.preDelay));
            echoNode.AppendChild(CreateParamNode(xmldoc, delayTimeAttr, echo.delayTime));
            echoNode.AppendChild(CreateParamNode(xmldoc, repeatAttr, echo.repeat));
            echoNode.AppendChild(CreateParamNode(xmldoc, rChDelayTimeAttr, echo.rChDelayTime));
            echoNode.AppendChild(CreateParamNode(xmldoc, rChPreDelayAttr, echo.rChPreDelay));
            echoNode.AppendChild(CreateEQGroupElement(xmldoc, echo.eqGroup));
            return echoNode;
        }

        #endregion

        #region Reverb模块

        /// <summary>
        /// Same shape as the echo parser without the eqGroup branch: params plus reverbLevel and
        /// directLevel elements. Unmatched elements are skipped.
        /// </summary>
        private static void ParseReverbModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            ReverbModule reverb = effector.reverb;

            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    ParseReverbParam(node, reverb);
                }
                else if (node.Name == levelNode)
                {
                    string levelName = node.GetAttribute(nameAttr);
                    if (levelName == reverbLevelAttr)
                    {
                        ParseLevelElement(node, reverb.reverbLevel);
                    }
                    else if (levelName == directLevelAttr)
                    {
                        ParseLevelElement(node, reverb.directLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Eight names are recognised. Negative or unparseable text leaves the temp-model value in
        /// place, and unknown names fall through the switch with no effect.
        /// </summary>
        private static void ParseReverbParam(XmlElement dataEle, ReverbModule reverb)
        {
            string paramName = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value < 0)
            {
                return;
            }
            switch (paramName)
            {
                case delayTimeAttr:
                    reverb.delayTime.initV = value;
                    break;
                case preDelayAttr:
                    reverb.preDelay.initV = value;
                    break;
                case hPFFreqAttr:
                    reverb.highPassFilter.freqIndex = value;
                    break;
                case hpfTypeAttr:
                    reverb.highPassFilter.typeIndex = value;
                    break;
                case lPFFreqAttr:
                    reverb.lowPassFilter.freqIndex = value;
                    break;
                case lpfTypeAttr:
                    reverb.lowPassFilter.typeIndex = value;
                    break;
                case bassDampAttr:
                    reverb.bassDamp.initV = value;
                    break;
                case trebleDampAttr:
                    reverb.trebleDamp.initV = value;
                    break;
            }
        }

        /// <summary>
        /// Matches ParseReverbModule and ParseReverbParam name for name; a new reverb field needs
        /// an entry on both sides to survive a save and load.
        /// </summary>
        private static XmlElement CreateReverbNode(XmlDocument xmldoc, ReverbModule reverb)
        {
            XmlElement reverbNode = CreateModuleNode(xmldoc, reverbModule);
            reverbNode.AppendChild(CreateLevelNode(xmldoc, reverbLevelAttr, reverb.reverbLevel));
            reverbNode.AppendChild(CreateLevelNode(xmldoc, directLevelAttr, reverb.directLevel));
            reverbNode.AppendChild(CreateParamNode(xmldoc, delayTimeAttr, reverb.delayTime));
            reverbNode.AppendChild(CreateParamNode(xmldoc, preDelayAttr, reverb.preDelay));
            reverbNode.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, reverb.highPassFilter.freqIndex));
            reverbNode.AppendChild(CreateParamNode(xmldoc, hpfTypeAttr, reverb.highPassFilter.typeIndex));
            reverbNode.AppendChild(CreateParamNode(xmldoc, lPFFreqAttr, reverb.lowPassFilter.freqIndex));
            reverbNode.AppendChild(CreateParamNode(xmldoc, lpfTypeAttr, reverb.lowPassFilter.typeIndex));
            reverbNode.AppendChild(CreateParamNode(xmldoc, bassDampAttr, reverb.bassDamp));
            reverbNode.AppendChild(CreateParamNode(xmldoc, trebleDampAttr, reverb.trebleDamp));
            return reverbNode;
        }

        #endregion

        #region MainOutput模块

        /// <summary>
        /// Main and sur share one stereo parser and differ only in which model field receives the
        /// values.
        /// </summary>
        private static void ParseMainOutputModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            ParseStereoOutputModule(moduleNode, effector.mainOutput);
        }

        private static void ParseSurOutputModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            ParseStereoOutputModule(moduleNode, effector.surOutput);
        }

        /// <summary>
        /// outputChannel children named for the left or right channel go to that channel. Every
        /// other child, including outputLevel, hpf, lpf, limiter and eqGroup elements, is passed to
        /// ParseOutputBaseModule, which ignores names it does not know.
        /// </summary>
        private static void ParseStereoOutputModule(XmlElement moduleNode, StereoOutputModule output)
        {
            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == outputChannelNode)
                {
                    string chName = node.GetAttribute(nameAttr);
                    if (chName == leftChannel)
                    {
                        ParseOutputChannelElement(node, output.leftChannel);
                    }
                    else if (chName == rightChannel)
                    {
                        ParseOutputChannelElement(node, output.rightChannel);
                    }
                }
                else
                {
                    ParseOutputBaseModule(node, output);
                }
            }
        }

        /// <summary>
        /// Aux modules are mono: one shared parser fills whichever MonoOutputModule is passed in.
        /// </summary>
        private static void ParseAux1OutputModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            ParseMonoOutputModule(moduleNode, effector.aux1Output);
        }

        private static void ParseAux2OutputModule(XmlElement moduleNode, KXEffectorModel effector)
        {
            ParseMonoOutputModule(moduleNode, effector.aux2Output);
        }

        /// <summary>
        /// Works like the stereo parser but accepts only the mono channel name; a left or right
        /// channel element in an aux module is dropped.
        /// </summary>
        private static void ParseMonoOutputModule(XmlElement moduleNode, MonoOutputModule output)
        {
            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == outputChannelNode)
                {
                    string chName = node.GetAttribute(nameAttr);
                    if (chName == monoChannel)
                    {
                        ParseOutputChannelElement(node, output.monoChannel);
                    }
                }
                else
                {
                    ParseOutputBaseModule(node, output);
                }
            }
        }

        /// <summary>
        /// Handles the children that every output module has. An outputLevel element picks one of
        /// four OutputLevel fields by its name attribute; hpf, lpf, limiter and eqGroup elements
        /// are matched by element name.
        /// </summary>
        private static void ParseOutputBaseModule(XmlElement ele, OutputBaseModule output)
        {
            if (ele.Name == outputLevelNode)
            {
                string modName = ele.GetAttribute(nameAttr);
                if (modName == musicLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.musicLevel);
                }
                else if (modName == micLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.micLevel);
                }
                else if (modName == echoLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.echoLevel);
                }
                else if (modName == reverbLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.reverbLevel);
                }
            }
            else if (ele.Name == hpfNode)
            {
                ParseOutputFilterNode(ele, output.hpf);
            }
            else if (ele.Name == lpfNode)
            {
                ParseOutputFilterNode(ele, output.lpf);
            }
            else if (ele.Name == limiterNode)
            {
                ParseLimiterElement(ele, output.limiter);
            }
            else if (ele.Name == eqGroupNode)
            {
                ParseEQGroup(ele, output.eqGroup);
            }
        }

        /// <summary>
        /// Reads the type and freq params of an hpf or lpf element into the filter's index fields.
        /// </summary>
        private static void ParseOutputFilterNode(XmlElement dataEle, XPFilterBase filter)
        {
            foreach (XmlElement node in dataEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        break;
                    }
                    if (paramName == filterTypeAttr)
                    {
                        filter.typeIndex = value;
                    }
                    else if (paramName == freqAttr)
                    {
                        filter.freqIndex = value;
                    }
                }
            }
        }

        /// <summary>
        /// Each outputLevel element holds two level children, sing and disco, and each is parsed by
        /// ParseLevelElement into the matching Level of the OutputLevel.
        /// </summary>
        private static void ParseOutputLevelParam(XmlElement dataEle, OutputLevel outputLevel)
        {
            foreach (XmlElement node in dataEle.ChildNodes)
            {
                if (node.Name == levelNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    if (paramName == singAttr)
                    {
                        ParseLevelElement(node, outputLevel.singLevel);
                    }
                    else if (paramName == discoAttr)
                    {
                        ParseLevelElement(node, outputLevel.discoLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Output elements are built as four outputLevel elements, then hpf, lpf and limiter from
        /// CreateOutputBaseNode, then the channel elements, then the unnamed eqGroup.
        /// </summary>
        private static XmlElement CreateStereoOutputNode(XmlDocument xmldoc, StereoOutputModule output, string name)
        {
            XmlElement outputNode = CreateOutputBaseNode(xmldoc, output, name);
            AppendOutput(xmldoc, outputNode, output);
            outputNode.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
            return outputNode;
        }

        /// <summary>
        /// Same as the stereo writer, with a single mono channel element.
        /// </summary>
        private static XmlElement CreateMonoOutputNode(XmlDocument xmldoc, MonoOutputModule output, string name)
        {
            XmlElement outputNode = CreateOutputBaseNode(xmldoc, output, name);
            AppendAux(xmldoc, outputNode, output);
            outputNode.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
            return outputNode;
        }

        /// <summary>
        /// The channel names written here are the ones ParseStereoOutputModule compares against.
        /// </summary>
        private static void AppendOutput(XmlDocument xmldoc, XmlElement outputEle, StereoOutputModule output)
        {
            outputEle.AppendChild(CreateOutputChannelNode(xmldoc, leftChannel, output.leftChannel));
            outputEle.AppendChild(CreateOutputChannelNode(xmldoc, rightChannel, output.rightChannel));
        }

        private static void AppendAux(XmlDocument xmldoc, XmlElement outputEle, MonoOutputModule output)
        {
            outputEle.AppendChild(CreateOutputChannelNode(xmldoc, monoChannel, output.monoChannel));
        }

        /// <summary>
        /// Creates the module element with its name and the children that both output kinds share;
        /// callers append the channel and EQ elements after these.
        /// </summary>
        private static XmlElement CreateOutputBaseNode(XmlDocument xmldoc, OutputBaseModule output, string name)
        {
            XmlElement outputNode = CreateModuleNode(xmldoc, name);
            outputNode.AppendChild(CreateOutputLevelNode(xmldoc, output.musicLevel, musicLevelAttr));
            outputNode.AppendChild(CreateOutputLevelNode(xmldoc, output.micLevel, micLevelAttr));
            outputNode.AppendChild(CreateOutputLevelNode(xmldoc, output.echoLevel, echoLevelAttr));
            outputNode.AppendChild(CreateOutputLevelNode(xmldoc, output.reverbLevel, reverbLevelAttr));

            outputNode.AppendChild(CreateOutputFilterNode(xmldoc, output.hpf, hpfNode));
            outputNode.AppendChild(CreateOutputFilterNode(xmldoc, output.lpf, lpfNode));
            outputNode.AppendChild(CreateLimiterNode(xmldoc, output.limiter));
            return outputNode;
        }

        #endregion

        #region System模块

        /// <summary>
        /// Applies a system module element to the given SystemModuleBase in one of two modes, then
        /// calls UpdateCurrVolume. It is internal, so other code in the assembly can parse a system
        /// element on its own.
        /// </summary>
        internal static void ParseSystemParam(XmlElement dataEle, SystemModuleBase system, bool isContainAllSystemData)
        {
            if (isContainAllSystemData)
            {
                // Full mode: twenty ShortParams keyed by param name, matched in any order among
                // the children.
                Dictionary<string, ShortParam> sysParamDict = new Dictionary<string, ShortParam>()
                {
                    { musicStartVolumeAttr, system.musicStartVolume },
                    { musicMaxVolumeAttr, system.musicMaxVolume },
                    { micStartVolumeAttr, system.micStartVolume },
                    { micMaxVolumeAttr, system.micMaxVolume },
                    { effectStartVolumeAttr, system.effectStartVolume },
                    { effectMaxVolumeAttr, system.effectMaxVolume },
                    { timbreAttr, system.timbreControl },
                    { musicVolumeAttr, system.musicVolume },
                    { micVolumeAttr, system.micVolume },
                    { effectVolumeAttr, system.effectVolume },
                    { musicMuteAttr, system.musicMute },
                    { micMuteAttr, system.micMute },
                    { effectMuteAttr, system.effectMute },
                    { deviceModeSaveIndexAttr, system.deviceModeSaveIndex },
                    { deviceModeCallIndexAttr, system.deviceModeCallIndex },
                    { musicInputGainAttr, system.musicInputGain },
                    { systemUserAttr, system.user },
                    { isLockKeyboardAttr, system.isLockKeyboard },
                    { musicInputPortAttr, system.musicInputPort },
                    { isEnableRemoteControlAttr, system.isEnableRemote }
                };

                foreach (XmlElement node in dataEle.ChildNodes)
                {
                    if (node.Name == paramNode)
                    {
                        string paramName = node.GetAttribute(nameAttr);
                        // Table params are handled here and the loop moves on; names not in the
                        // table fall to the switch below, which handles text, byte and flag
                        // values.
                        if (sysParamDict.ContainsKey(paramName))
                        {
                            short value = ParseText2Short(node.InnerText);
                            // Negative or unparseable values are skipped, leaving the field at its
                            // temp-model value.
                            if (value < 0)
                            {
                                continue;
                            }
                            sysParamDict[paramName].initV = value;
                            continue;
                        }

                        switch (paramName)
                        {
                            // Passwords are taken as raw text, without parsing, and go to the Init
                            // fields.
                            case systemPasswordAttr:
                                system.systemPasswordInit = node.InnerText;
                                break;
                            case keyboardLockPasswordAttr:
                                system.keyboardLockPasswordInit = node.InnerText;
                                break;
                            case deviceIdAttr:
                                // The hex text must decode to exactly four bytes; a null result or
                                // any other length leaves system.deviceId as it was. Array.Copy
                                // writes into the existing array, so deviceId must already hold at
                                // least four bytes.
                                byte[] buffer = Utils.HexStringToByteArray(node.InnerText);
                                if (buffer == null || buffer.Length != 4)
                                {
                                    break;
                                }
                                Array.Copy(buffer, system.deviceId, 4);
                                break;
                            case deviceIsActivatedAttr:
                                // The parsed short, which is -1 when the text is not a number,
                                // goes straight to Short2Bool.
                                short value = ParseText2Short(node.InnerText);
                                system.deviceIsActivated = DataConverter.Short2Bool(value);
                                break;
                            case dataIsPrivateAttr:
                                short dataIsPrivate = ParseText2Short(node.InnerText);
                                system.dataIsPrivate = DataConverter.Short2Bool(dataIsPrivate);
                                break;
                        }
                    }
                    else if (node.Name == modeNameListNode)
                    {
                        foreach (XmlElement modeNameNode in node.ChildNodes)
                        {
                            if (modeNameNode.Name == KXDataStorage.modeNameNode)
                            {
                                // The index attribute selects a slot in deviceModeList and must
                                // lie in [0, deviceModeCount).
                                short value = ParseText2Short(modeNameNode.GetAttribute(indexAttr));
                                if (value < 0 || value >= system.deviceModeCount)
                                {
                                    break;
                                }
                                string val = modeNameNode.InnerText;
                                // Names are cut to 20 characters: a 25-character name keeps only
                                // its first 20.
                                if (val.Length > 20)
                                {
                                    val = val.Substring(0, 20);
                                }
                                system.deviceModeList[value] = val;
                            }
                        }
                    }
                }
            }
            else
            {
                // Reduced mode: only the eight params that CreateSystemNode always writes, which
                // is the set LoadFromFile reads.
                Dictionary<string, ShortParam> sysParamDict = new Dictionary<string, ShortParam>()
                {
                    { musicStartVolumeAttr, system.musicStartVolume },
                    { musicMaxVolumeAttr, system.musicMaxVolume },
                    { micStartVolumeAttr, system.micStartVolume },
                    { micMaxVolumeAttr, system.micMaxVolume },
                    { effectStartVolumeAttr, system.effectStartVolume },
                    { effectMaxVolumeAttr, system.effectMaxVolume },
                    { timbreAttr, system.timbreControl },
                    { musicInputPortAttr, system.musicInputPort }
                };

                // Stops at the first child that is not a param. In a full save the eight
                // always-written params come first and modeNameList follows, so reading such a
                // file this way still picks up all eight.
                foreach (XmlElement node in dataEle.ChildNodes)
                {
                    if (node.Name != paramNode)
                    {
                        break;
                    }
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        break;
                    }
                    // Valid param names outside the eight, such as musicVolume, are passed over
                    // without ending the loop.
                    if (sysParamDict.ContainsKey(paramName))
                    {
                        sysParamDict[paramName].initV = value;
                    }
                }
            }
            // Runs after either branch, once every parsed value is in place.
            system.UpdateCurrVolume();
        }

        /// <summary>
        /// Writes the eight shared params first and, when the flag is set, the mode name list
        /// followed by the extended params. Keeping the eight shared params first matters, because
        /// the reduced reader stops at the first child that is not a param.
        /// </summary>
        internal static XmlElement CreateSystemNode(XmlDocument xmldoc, SystemModuleBase system, bool isContainAllSystemData)
        {
            XmlElement systemNode = CreateModuleNode(xmldoc, systemModule);
            systemNode.AppendChild(CreateParamNode(xmldoc, musicStartVolumeAttr, system.musicStartVolume));
            systemNode.AppendChild(CreateParamNode(xmldoc, musicMaxVolumeAttr, system.musicMaxVolume));
            systemNode.AppendChild(CreateParamNode(xmldoc, micStartVolumeAttr, system.micStartVolume));
            systemNode.AppendChild(CreateParamNode(xmldoc, micMaxVolumeAttr, system.micMaxVolume));
            systemNode.AppendChild(CreateParamNode(xmldoc, effectStartVolumeAttr, system.effectStartVolume));
            systemNode.AppendChild(CreateParamNode(xmldoc, effectMaxVolumeAttr, system.effectMaxVolume));
            systemNode.AppendChild(CreateParamNode(xmldoc, timbreAttr, system.timbreControl));
            systemNode.AppendChild(CreateParamNode(xmldoc, musicInputPortAttr, system.musicInputPort));
            if (isContainAllSystemData)
            {
                systemNode.AppendChild(CreateModeNameListElement(xmldoc, system.deviceModeList));
                systemNode.AppendChild(CreateParamNode(xmldoc, deviceModeSaveIndexAttr, system.deviceModeSaveIndex));
                systemNode.AppendChild(CreateParamNode(xmldoc, deviceModeCallIndexAttr, system.deviceModeCallIndex));
                systemNode.AppendChild(CreateParamNode(xmldoc, musicInputGainAttr, system.musicInputGain));
                systemNode.AppendChild(CreateParamNode(xmldoc, systemPasswordAttr, system.systemPassword));
                systemNode.AppendChild(CreateParamNode(xmldoc, keyboardLockPasswordAttr, system.keyboardLockPassword));
                systemNode.AppendChild(CreateParamNode(xmldoc, systemUserAttr, system.user));
                systemNode.AppendChild(CreateParamNode(xmldoc, isLockKeyboardAttr, system.isLockKeyboard));
                systemNode.AppendChild(CreateParamNode(xmldoc, isEnableRemoteControlAttr, system.isEnableRemote));
                systemNode.AppendChild(CreateParamNode(xmldoc, musicVolumeAttr, system.musicVolume));
                systemNode.AppendChild(CreateParamNode(xmldoc, micVolumeAttr, system.micVolume));
                systemNode.AppendChild(CreateParamNode(xmldoc, effectVolumeAttr, system.effectVolume));
                systemNode.AppendChild(CreateParamNode(xmldoc, musicMuteAttr, system.musicMute));
                systemNode.AppendChild(CreateParamNode(xmldoc, micMuteAttr, system.micMute));
                systemNode.AppendChild(CreateParamNode(xmldoc, effectMuteAttr, system.effectMute));
                // Written under the deviceId name; the reader expects text that
                // HexStringToByteArray decodes to four bytes.
                systemNode.AppendChild(CreateParamNode(xmldoc, deviceIdAttr, system.deviceIdCode));
                // The two flags are stored as shorts through Bool2Short and read back through
                // Short2Bool.
                systemNode.AppendChild(CreateParamNode(xmldoc, deviceIsActivatedAttr, DataConverter.Bool2Short(system.deviceIsActivated)));
                systemNode.AppendChild(CreateParamNode(xmldoc, dataIsPrivateAttr, DataConverter.Bool2Short(system.dataIsPrivate)));
            }
            return systemNode;
        }

        /// <summary>
        /// Writes one modeName element per array entry, with the array position as the index
        /// attribute and the name as text. On reading, entries at or beyond deviceModeCount are
        /// dropped and names longer than 20 characters are cut.
        /// </summary>
        private static XmlElement CreateModeNameListElement(XmlDocument xmldoc, string[] deviceModeList)
        {
            XmlElement nameListNode = xmldoc.CreateElement(modeNameListNode);
            for (int i = 0; i < deviceModeList.Length; i++)
            {
                XmlElement node = xmldoc.CreateElement(modeNameNode);
                node.SetAttribute(indexAttr, i.ToString());
                node.InnerText = deviceModeList[i];
                nameListNode.AppendChild(node);
            }
            return nameListNode;
        }

        #endregion

        #region 节点解析

        /// <summary>
        /// Applies delay, mute and phase params to the channel's ShortParams. A negative or
        /// unparseable value skips only that param, and the loop goes on.
        /// </summary>
        private static void ParseOutputChannelElement(XmlElement channelEle, OutputChannel outputChannel)
        {
            foreach (XmlElement node in channelEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        continue;
                    }
                    switch (paramName)
                    {
                        case delayAttr:
                            outputChannel.delay.initV = value;
                            break;
                        case muteAttr:
                            outputChannel.mute.initV = value;
                            break;
                        case phaseAttr:
                            outputChannel.phase.initV = value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Produces the outputChannel element whose name attribute the stereo and mono parsers
        /// match on.
        /// </summary>
        private static XmlElement CreateOutputChannelNode(XmlDocument xmldoc, string name, OutputChannel outputChannel)
        {
            XmlElement channelNode = xmldoc.CreateElement(outputChannelNode);
            channelNode.SetAttribute(nameAttr, name);
            channelNode.AppendChild(CreateParamNode(xmldoc, delayAttr, outputChannel.delay));
            channelNode.AppendChild(CreateParamNode(xmldoc, muteAttr, outputChannel.mute));
            channelNode.AppendChild(CreateParamNode(xmldoc, phaseAttr, outputChannel.phase));
            return channelNode;
        }

        /// <summary>
        /// Filter elements carry no name attribute; ParseOutputBaseModule matches on the element
        /// name itself, hpf or lpf.
        /// </summary>
        private static XmlElement CreateOutputFilterNode(XmlDocument xmldoc, XPFilterBase filter, string name)
        {
            XmlElement filterNode = xmldoc.CreateElement(name);
            filterNode.AppendChild(CreateParamNode(xmldoc, filterTypeAttr, filter.typeIndex));
            filterNode.AppendChild(CreateParamNode(xmldoc, freqAttr, filter.freqIndex));
            return filterNode;
        }

        /// <summary>
        /// Writes the sing and disco levels under one named outputLevel element, the shape
        /// ParseOutputLevelParam reads.
        /// </summary>
        private static XmlElement CreateOutputLevelNode(XmlDocument xmldoc, OutputLevel outputLevel, string name)
        {
            XmlElement levelNode = xmldoc.CreateElement(outputLevelNode);
            levelNode.SetAttribute(nameAttr, name);
            levelNode.AppendChild(CreateLevelNode(xmldoc, singAttr, outputLevel.singLevel));
            levelNode.AppendChild(CreateLevelNode(xmldoc, discoAttr, outputLevel.discoLevel));
            return levelNode;
        }

        /// <summary>
        /// Reads the level and phase params of a level element into the Level's ShortParams. Echo,
        /// reverb and every outputLevel use it, so a change here affects all of them.
        /// </summary>
        private static void ParseLevelElement(XmlElement levelEle, Level level)
        {
            foreach (XmlElement node in levelEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        continue;
                    }
                    switch (paramName)
                    {
                        case levelAttr:
                            level.level.initV = value;
                            break;
                        case phaseAttr:
                            level.phase.initV = value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes level.level and level.phase through the ShortParam overload, so their current v
        /// values are saved.
        /// </summary>
        private static XmlElement CreateLevelNode(XmlDocument xmldoc, string name, Level level)
        {
            XmlElement levelNode = xmldoc.CreateElement(KXDataStorage.levelNode);
            levelNode.SetAttribute(nameAttr, name);
            levelNode.AppendChild(CreateParamNode(xmldoc, levelAttr, level.level));
            levelNode.AppendChild(CreateParamNode(xmldoc, phaseAttr, level.phase));
            return levelNode;
        }

        /// <summary>
        /// Reads five params: the three shared with the compressor, plus clipThreshold and
        /// clipRelease. The element-name guard makes the method do nothing when it is given any
        /// other element.
        /// </summary>
        private static void ParseLimiterElement(XmlElement limiterEle, Limiter limiter)
        {
            if (limiterEle.Name != limiterNode)
            {
                return;
            }
            foreach (XmlElement node in limiterEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        continue;
                    }
                    switch (paramName)
                    {
                        case thresholdAttr:
                            limiter.threshold.initV = value;
                            break;
                        case attackAttr:
                            limiter.attack.initV = value;
                            break;
                        case releaseAttr:
                            limiter.release.initV = value;
                            break;
                        case clipThresholdNode:
                            limiter.clipThreshold.initV = value;
                            break;
                        case clipReleaseNode:
                            limiter.clipRelease.initV = value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same five names that ParseLimiterElement reads.
        /// </summary>
        private static XmlElement CreateLimiterNode(XmlDocument xmldoc, Limiter limiter)
        {
            XmlElement limiterEle = xmldoc.CreateElement(limiterNode);
            limiterEle.AppendChild(CreateParamNode(xmldoc, thresholdAttr, limiter.threshold));
            limiterEle.AppendChild(CreateParamNode(xmldoc, attackAttr, limiter.attack));
            limiterEle.AppendChild(CreateParamNode(xmldoc, releaseAttr, limiter.release));
            limiterEle.AppendChild(CreateParamNode(xmldoc, clipThresholdNode, limiter.clipThreshold));
            limiterEle.AppendChild(CreateParamNode(xmldoc, clipReleaseNode, limiter.clipRelease));
            return limiterEle;
        }

        /// <summary>
        /// Reads four params into the compressor's ShortParams, with the same skip rule for
        /// negative or unparseable values.
        /// </summary>
        private static void ParseCompressorElement(XmlElement compressorEle, Compressor compressor)
        {
            if (compressorEle.Name != compressorNode)
            {
                return;
            }
            foreach (XmlElement node in compressorEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        continue;
                    }
                    switch (paramName)
                    {
                        case thresholdAttr:
                            compressor.threshold.initV = value;
                            break;
                        case attackAttr:
                            compressor.attack.initV = value;
                            break;
                        case releaseAttr:
                            compressor.release.initV = value;
                            break;
                        case ratioAttr:
                            compressor.ratio.initV = value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the compressor element that the mic module carries, with the four names
        /// ParseCompressorElement reads.
        /// </summary>
        private static XmlElement CreateCompressorNode(XmlDocument xmldoc, Compressor compressor)
        {
            XmlElement limiterEle = xmldoc.CreateElement(compressorNode);
            limiterEle.AppendChild(CreateParamNode(xmldoc, thresholdAttr, compressor.threshold));
            limiterEle.AppendChild(CreateParamNode(xmldoc, attackAttr, compressor.attack));
            limiterEle.AppendChild(CreateParamNode(xmldoc, releaseAttr, compressor.release));
            limiterEle.AppendChild(CreateParamNode(xmldoc, ratioAttr, compressor.ratio));
            return limiterEle;
        }

        /// <summary>
        /// Writes the group's current EQ index and pass index, then an eqList with one eq element
        /// per entry in eqGroup.eqList. The name attribute is added only when a non-empty name is
        /// passed, which only the music module's groups do.
        /// </summary>
        internal static XmlElement CreateEQGroupElement(XmlDocument xmldoc, EQGroup eqGroup, string name = "")
        {
            XmlElement eqGroupEle = xmldoc.CreateElement(eqGroupNode);
            if (!string.IsNullOrEmpty(name))
            {
                eqGroupEle.SetAttribute(nameAttr, name);
            }
            eqGroupEle.AppendChild(CreateParamNode(xmldoc, currEQIndexAttr, eqGroup.currEQIndex));
            eqGroupEle.AppendChild(CreateParamNode(xmldoc, eqIsPassAttr, eqGroup.eqPassIndex));

            XmlElement eqListEle = xmldoc.CreateElement(eqListNode);
            foreach (EQ eq in eqGroup.eqList)
            {
                eqListEle.AppendChild(CreateEQElement(xmldoc, eq));
            }
            eqGroupEle.AppendChild(eqListEle);
            return eqGroupEle;
        }

        /// <summary>
        /// Reads the two group params and every element under eqList. Bands are addressed by their
        /// index attribute, not by position, so a file may list fewer bands or list them in any
        /// order; bands it omits keep their temp-model values.
        /// </summary>
        internal static void ParseEQGroup(XmlElement eqGroupEle, EQGroup eqGroup)
        {
            foreach (XmlElement node in eqGroupEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        continue;
                    }
                    switch (paramName)
                    {
                        case currEQIndexAttr:
                            eqGroup.currEQIndex = value;
                            break;
                        case eqIsPassAttr:
                            eqGroup.eqPassIndex = value;
                            break;
                    }
                }
                else if (node.Name == eqListNode)
                {
                    foreach (XmlElement eqNode in node.ChildNodes)
                    {
                        ParseEQElement(eqNode, eqGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the band from the index attribute and checks it against eqBandCount before
        /// touching eqList. Example: with eqBandCount 10, index 9 is accepted and 10 is dropped; a
        /// missing or non-numeric index parses to -1, and the whole element is dropped.
        /// </summary>
        private static void ParseEQElement(XmlElement eqEle, EQGroup eqGroup)
        {
            if (eqEle.Name != eqNode)
            {
                return;
            }

            short index = ParseText2Short(eqEle.GetAttribute(indexAttr));
            if (index < 0 || index >= eqGroup.eqBandCount)
            {
                return;
            }

            foreach (XmlElement node in eqEle.ChildNodes)
            {
                if (node.Name == paramNode)
                {
                    string paramName = node.GetAttribute(nameAttr);
                    short value = ParseText2Short(node.InnerText);
                    if (value < 0)
                    {
                        continue;
                    }
                    switch (paramName)
                    {
                        case typeAttr:
                            eqGroup.eqList[index].typeIndex = value;
                            break;
                        case freqAttr:
                            eqGroup.eqList[index].freqIndex = value;
                            break;
                        case gainAttr:
                            eqGroup.eqList[index].gainIndex = value;
                            break;
                        case qAttr:
                            // qIndex_ and sIndex_ are stored under the short param names q and s.
                            eqGroup.eqList[index].qIndex_ = value;
                            break;
                        case sAttr:
                            eqGroup.eqList[index].sIndex_ = value;
                            break;
                    }
                }
            }
        }

        //  创建一个均衡器的XML节点
        private static XmlElement CreateEQElement(XmlDocument xmldoc, EQ eq)
        {
            XmlElement eqEle = xmldoc.CreateElement(eqNode);
            // ParseEQElement uses this attribute as the position in eqList, so eq.index must equal
            // the band's list position for a load to land on the same band.
            eqEle.SetAttribute(indexAttr, eq.index.ToString());
            eqEle.AppendChild(CreateParamNode(xmldoc, typeAttr, eq.typeIndex));
            eqEle.AppendChild(CreateParamNode(xmldoc, freqAttr, eq.freqIndex));
            eqEle.AppendChild(CreateParamNode(xmldoc, gainAttr, eq.gainIndex));
            eqEle.AppendChild(CreateParamNode(xmldoc, qAttr, eq.qIndex_));
            eqEle.AppendChild(CreateParamNode(xmldoc, sAttr, eq.sIndex_));
            return eqEle;
        }

        //  创建一个参数节点
        internal static XmlElement CreateParamNode(XmlDocument xmldoc, string name, ShortParam param)
        {
            // Writes the ShortParam's v value. The parsers assign what they read to initV, so a
            // saved and reloaded model carries the saved values in initV.
            return CreateParamNode(xmldoc, name, param.v);
        }

        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, short param)
        {
            // Numeric params end up as decimal text in the element body, which ParseText2Short
            // parses back on load.
            return CreateParamNode(xmldoc, name, param.ToString());
        }

        /// <summary>
        /// Base of the overload chain: one param element with the name attribute and the value as
        /// inner text.
        /// </summary>
        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, string value)
        {
            XmlElement paramEle = xmldoc.CreateElement(paramNode);
            paramEle.SetAttribute(nameAttr, name);
            paramEle.InnerText = value;
            return paramEle;
        }

        //  创建一个模块节点
        internal static XmlElement CreateModuleNode(XmlDocument xmldoc, string moduleName)
        {
            // Every module element carries its name in the name attribute, which LoadFromStream
            // uses to dispatch.
            XmlElement moduleEle = xmldoc.CreateElement(moduleNode);
            moduleEle.SetAttribute(nameAttr, moduleName);
            return moduleEle;
        }

        #endregion

        #region 辅助函数

        /// <summary>
        /// Returns the parsed short, or -1 when the text is not a valid short, including numbers
        /// outside -32768..32767 such as "40000". Because -1 is also a real parse result, callers
        /// cannot tell "-1" from bad text, and most of them skip every negative value.
        /// </summary>
        internal static short ParseText2Short(string txt)
        {
            short s;
            if (short.TryParse(txt, out s))
            {
                return s;
            }
            return -1;
        }

        #endregion
    }
}
