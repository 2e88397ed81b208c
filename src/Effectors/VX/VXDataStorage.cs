/*
 * Converts a VXEffectorModel to and from XML, either as a file on disk or as a byte buffer
 * exchanged with a device. CreateEffectorXmlDoc does the writing. It builds a root element stamped
 * with the device model and format version, then one module element per section of the model, each
 * made of param, level, filter, limiter, compressor and eqGroup elements that hold short integers
 * as text. LoadFromStream does the reading. It checks the root, copies a template model, and sends
 * each module element, chosen by its name attribute, to a parser that writes only recognised,
 * non-negative values into that copy. The isContainAllSystemData flag decides, separately on the
 * writing and the reading side, how much of the system module is stored or read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors.VX.Modules;
using GARDENIA.Misc;

namespace GARDENIA.Effectors.VX
{
    //中控、音箱数据存储的类
    public class VXDataStorage
    {
        #region XML节点常量
        /// <summary>
        /// The root element name, the model attribute and the version attribute together form the
        /// check that LoadFromStream applies before parsing anything. A document whose root differs
        /// in any of the three is rejected with an exception.
        /// </summary>
        private const string rootNodeName = "GARDENIA";
        private const string modelAttr = "model";
        private const string versionAttr = "version";
        /// <summary>
        /// Written to the root's version attribute and also passed as the XML declaration version
        /// in CreateEffectorXmlDoc. LoadFromStream compares it as an exact string, so changing it
        /// makes documents saved with the old value fail to load.
        /// </summary>
        private const string version = "1.0";//版本号

        /// <summary>
        /// Module name values. Each one is written by a Create*Node method and looked up in
        /// LoadFromStream's callback table, so a value must stay the same in both places for data
        /// to round-trip.
        /// </summary>
        private const string musicModule = "music";
        private const string micModule = "mic";
        private const string dEffectModule = "dEffect";
        private const string echoModule = "echo";
        private const string reverbModule = "reverb";

        /// <summary>
        /// systemModule is not in LoadFromStream's callback table. It is tested separately there
        /// because ParseSystemParam needs the isContainAllSystemData flag, which the callback
        /// signature does not carry.
        /// </summary>
        private const string mainOutputModule = "mainOutput";
        private const string aux1OutputModule = "aux1Output";
        private const string aux2OutputModule = "aux2Output";
        private const string surOutputModule = "surOutput";
        private const string systemModule = "system";


        /// <summary>
        /// Param names that only the music module uses. ParseMusicParam switches on them and
        /// CreateMusicNode writes them.
        /// </summary>
        private const string workModeNode = "workMode";
        private const string workSelectNode = "workSelect";
        private const string singHPFFreqNode = "singHPFFreq";
        private const string discoHPFFreqNode = "discoHPFFreq";

        /// <summary>
        /// Every scalar value is stored as a param element: its name attribute selects the field
        /// and its inner text holds the number. moduleNode with a name attribute wraps each section
        /// of the model.
        /// </summary>
        private const string moduleNode = "module";
        private const string paramNode = "param";
        private const string nameAttr = "name";

        /// <summary>
        /// An eqGroup element holds two params (current EQ index and pass state) and an eqList of
        /// eq elements. Each eq carries its band number in the index attribute, which the reader
        /// uses to pick the band.
        /// </summary>
        private const string eqGroupNode = "eqGroup";
        private const string eqListNode = "eqList";
        private const string eqNode = "eq";
        private const string indexAttr = "index";
        private const string typeAttr = "type";
        private const string freqAttr = "freq";
        private const string gainAttr = "gain";
        private const string qAttr = "q";
        private const string sAttr = "s";
        private const string currEQIndexAttr = "currEQIndex";
        private const string eqIsPassAttr = "eqIsPass";

        /// <summary>
        /// The compressor is written and read only for the mic module. The limiter is written and
        /// read for every output module.
        /// </summary>
        private const string compressorNode = "compressor";
        private const string thresholdAttr = "threshold";
        private const string attackAttr = "attack";
        private const string releaseAttr = "release";
        private const string ratioAttr = "ratio";

        private const string limiterNode = "limiter";
        private const string clipThresholdNode = "clipThreshold";
        private const string clipReleaseNode = "clipRelease";
        /// <summary>
        /// levelNode and levelAttr hold the same text. CreateLevelNode names its element with
        /// levelAttr, and the echo and reverb parsers find it by testing levelNode, so changing one
        /// without the other stops level elements from being read back.
        /// </summary>
        private const string levelNode = "level";
        private const string levelAttr = "level";
        private const string phaseAttr = "phase";
        private const string outputLevelNode = "outputLevel";

        /// <summary>
        /// Name of the filter type param inside output hpf and lpf elements. It feeds the filter's
        /// typeIndex.
        /// </summary>
        private const string filterModeAttr = "mode";

        /// <summary>
        /// Name attribute values for the music module's two EQ groups. Every other module writes
        /// its single eqGroup without a name, and its parser accepts any eqGroup.
        /// </summary>
        private const string singEQGroupAttr = "singEQGroup";
        private const string discoEQGroupAttr = "discoEQGroup";

        /// <summary>
        /// hPFFreqAttr and lPFFreqAttr are reused as param names in the mic, echo and reverb
        /// modules. Each module's parser decides which field receives the value.
        /// </summary>
        private const string hPFFreqAttr = "hPFFreq";
        private const string fbeAttr = "fbe";

        private const string echoLevelAttr = "echoLevel";
        private const string directLevelAttr = "directLevel";
        private const string lPFFreqAttr = "lPFFreq";
        private const string lPFQAttr = "lPFQ";
        private const string preDelayAttr = "preDelay";
        private const string delayTimeAttr = "delayTime";
        private const string repeatAttr = "repeat";
        private const string rChDelayTimeAttr = "rChDelayTime";
        private const string rChPreDelayAttr = "rChPreDelay";

        private const string reverbLevelAttr = "reverbLevel";
        private const string bassDampAttr = "bassDamp";
        private const string trebleDampAttr = "trebleDamp";

        /// <summary>
        /// sing and disco name the two level elements inside every outputLevel element. musicLevel,
        /// micLevel, echoLevel and reverbLevel name the four outputLevel elements of an output
        /// module.
        /// </summary>
        private const string singAttr = "sing";
        private const string discoAttr = "disco";
        private const string musicLevelAttr = "musicLevel";
        private const string micLevelAttr = "micLevel";
        private const string hpfNode = "hpf";
        private const string lpfNode = "lpf";
        /// <summary>
        /// The main and surround outputs store delay and mute per channel. The aux outputs use the
        /// single delayAttr and muteAttr below.
        /// </summary>
        private const string leftChDelayAttr = "leftChDelay";
        private const string rightChDelayAttr = "rightChDelay";
        private const string leftChMuteAttr = "leftChMute";
        private const string rightChMuteAttr = "rightChMute";

        private const string delayAttr = "delay";
        private const string muteAttr = "mute";

        /// <summary>
        /// System param names. The six start and max volumes, plus musicInputPort, are written in
        /// every case. The remaining ones are written only when isContainAllSystemData is true.
        /// </summary>
        private const string musicStartVolumeAttr = "musicStartVolume";
        private const string musicMaxVolumeAttr = "musicMaxVolume";
        private const string micStartVolumeAttr = "micStartVolume";
        private const string micMaxVolumeAttr = "micMaxVolume";
        private const string effectStartVolumeAttr = "effectStartVolume";
        private const string effectMaxVolumeAttr = "effectMaxVolume";

        /// <summary>
        /// modeNameList holds one modeName element per entry of the device mode list. Each carries
        /// its array position in the index attribute.
        /// </summary>
        private const string modeNameListNode = "modeNameList";
        private const string modeNameNode = "modeName";

        private const string deviceModeSaveIndexAttr = "deviceModeSaveIndex";
        private const string deviceModeCallIndexAttr = "deviceModeCallIndex";
        private const string musicInputGainAttr = "musicInputGain";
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
        /// The device id is stored as hex text and must convert back to exactly four bytes. The two
        /// flags are stored as shorts through DataConverter.
        /// </summary>
        private const string deviceIdAttr = "deviceId";
        private const string deviceIsActivatedAttr = "deviceIsActivated";
        private const string deviceModelAttr = "deviceModel";
        private const string dataIsPrivateAttr = "dataIsPrivate";

        #endregion

        /// <summary>
        /// Static field, initialised from the Config singleton when this type is first initialised.
        /// </summary>
        public static Localization localization = Config.GetInstance().localization;

        #region 存储策略

        /// <summary>
        /// 将设备数据保存到文件
        /// </summary>
        /// <param name="effector">要保存的VXEffector对象</param>
        /// <param name="model">设备机型</param>
        /// <param name="filePath">保存到的文件路径</param>
        public static void SaveToFile(VXEffectorModel effector, string model, string filePath, bool isContainAllSystemData)
        {
            // The whole document is built in memory before anything is written, so an exception
            // while building leaves the file at filePath untouched. XmlDocument.Save(string)
            // creates the file or overwrites an existing one.
            XmlDocument xmldoc = CreateEffectorXmlDoc(effector, model, isContainAllSystemData);
            xmldoc.Save(filePath);
        }


        /// <summary>
        /// 从本地文件读取设备数据
        /// </summary>
        /// <param name="filePath">要读取的文件路径</param>
        /// <param name="model">设备机型</param>
        /// <returns>返回一个VXEffector对象</returns>
        public static VXEffectorModel LoadFromFile(string filePath, string model)
        {
			// FileMode.Open throws if the file does not exist. Loading from a file always passes
			// false for the system flag, so only the seven system params in the limited table are
			// read, even if the file holds all of them.
			using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				VXEffectorModel ret = LoadFromStream(fs, model, false);
				fs.Close();
				return ret;
			}
        }

        /// <summary>
        /// 从缓冲区读取设备数据
        /// </summary>
        /// <param name="buffer">缓冲区，是设备下载的数据</param>
        /// <param name="model">设备机型</param>
        /// <returns>返回一个VXEffector对象</returns>
        public static VXEffectorModel Buffer2Effector(byte[] buffer, string model, bool isContainAllSystemData = false)
        {
            // The buffer must hold one complete XML document of the form Effector2Buffer produces.
            // Any root, model or version mismatch throws from LoadFromStream.
            MemoryStream ms = new MemoryStream(buffer);
            return LoadFromStream(ms, model, isContainAllSystemData);
        }

        /// <summary>
        /// 将Effector对象转为可上传到设备的数据
        /// </summary>
        /// <param name="effector">要传换的VXEffector对象</param>
        /// <param name="model">设备机型</param>
        /// <returns></returns>
        public static byte[] Effector2Buffer(VXEffectorModel effector, string model, bool isContainAllSystemData = false)
        {
            // Same document as SaveToFile produces, so a buffer and a file written with the same
            // flag carry the same content.
            XmlDocument xmldoc = CreateEffectorXmlDoc(effector, model, isContainAllSystemData);
            MemoryStream ms = new MemoryStream();
            xmldoc.Save(ms);
            // ToArray copies every byte written so far, whatever the stream's current position.
            byte[] buffer = ms.ToArray();
            return buffer;
        }

        #endregion

        #region 内部读取策略实现

        #region 总入口

        /// <summary>
        /// Common signature of the nine module parsers, so that LoadFromStream can pick one from a
        /// dictionary by module name.
        /// </summary>
        delegate void ParseModuleDataCallback(XmlElement ele, VXEffectorModel effector);

        private static VXEffectorModel LoadFromStream(Stream stream, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities named in the
            // document.
            xmldoc.XmlResolver = null;
            xmldoc.Load(stream);
            //模块回调
            Dictionary<string, ParseModuleDataCallback> moduleCallBack = new Dictionary<string, ParseModuleDataCallback>()
            {
                {musicModule,ParseMusicModule},
                {micModule,ParseMicModule},
                {dEffectModule,ParseDEffectModule},
                {echoModule,ParseEchoModule},
                {reverbModule,ParseReverbModule},
                {mainOutputModule,ParseMainOutputModule},
                {aux1OutputModule,ParseAux1OutputModule},
                {aux2OutputModule,ParseAux2OutputModule},
                {surOutputModule,ParseSurOutputModule},
            };
            // LocalName ignores any namespace prefix on the root. If the document has no root, or
            // the root name, model or version does not match, control falls through to the throw
            // at the end.
            if (xmldoc.DocumentElement != null && xmldoc.DocumentElement.LocalName == rootNodeName)
            {
                XmlElement root = xmldoc.DocumentElement;
                if (root.HasAttribute(modelAttr) && root.GetAttribute(modelAttr) == model && root.HasAttribute(versionAttr) && root.GetAttribute(versionAttr) == version)
                {
                    // Modules, params or bands the document lacks, and values the parsers skip,
                    // keep the values this object already has.
                    // A copy, so that each load returns its own model.
                    VXEffectorModel effector = new VXEffectorModel();
                    effector.CopyFrom(VXEffectorModel.GetTempModel(), true);
                    // The foreach casts every child to XmlElement, so a comment or processing
                    // instruction among the children throws InvalidCastException. Whitespace-only
                    // text is dropped by Load because PreserveWhitespace defaults to false.
                    foreach (XmlElement ele in root.ChildNodes)
                    {
                        // Non-module children and unknown module names are skipped. A module that
                        // appears twice is parsed twice, and values from the later one overwrite
                        // the earlier one.
                        if (ele.Name == moduleNode)
                        {
                            string moduleName = ele.GetAttribute(nameAttr);
                            if (moduleCallBack.ContainsKey(moduleName))
                                moduleCallBack[moduleName](ele, effector);
                            else if (moduleName == systemModule)
                                ParseSystemParam(ele, effector, isContainAllSystemData);
                        }
                    }
                    // Modules missing from the document keep the template's values, so even a
                    // document with only the system module loads into a complete model.
                    return effector;
                }
            }

            // Reached for every rejected document. The exception carries no detail, so a caller
            // cannot tell which of the checks failed.
            throw new Exception();
        }


		#endregion

		#region 解析音乐模块

		/// <summary>
		/// params go to ParseMusicParam. eqGroup elements are routed by their name attribute to the
		/// sing or disco group, and an eqGroup with any other name, or none, is skipped.
		/// </summary>
		private static void ParseMusicModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			MusicModule music = effector.music;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseMusicParam(ele, music);
				else if (ele.Name == eqGroupNode)
				{
					string eqGroupName = ele.GetAttribute(nameAttr);
					if (eqGroupName == singEQGroupAttr)
						ParseEQGroup(ele, music.singEQGroup);
					else if (eqGroupName == discoEQGroupAttr)
						ParseEQGroup(ele, music.discoEQGroup);
				}
			}
		}

		private static void ParseMusicParam(XmlElement dataEle, MusicModule music)
		{
			string name = dataEle.GetAttribute(nameAttr);
			// ParseText2Short returns -1 for text it cannot read, so the test below drops both
			// unreadable text and real negatives. For example, "abc" or "70000" (beyond short's
			// range) both become -1 and the field keeps its value.
			short v = ParseText2Short(dataEle.InnerText);
			if (v < 0) return;
			switch (name)
			{
				case workModeNode:
					// wm and ws are ShortParams whose initV receives the value. The HPF fields
					// take the index directly.
					music.wm.initV = v;
					break;
				case workSelectNode:
					music.ws.initV = v;
					break;
				case singHPFFreqNode:
					music.singHPF.freqIndex = v;
					break;
				case discoHPFFreqNode:
					music.discoHPF.freqIndex = v;
					break;
			}
		}

		/// <summary>
		/// Child order does not matter for reading, because every parser dispatches on element name
		/// and name attribute rather than on position.
		/// </summary>
		private static XmlElement CreateMusicNode(XmlDocument xmldoc, MusicModule music)
		{
			XmlElement musicNode = CreateModuleNode(xmldoc, musicModule);
			// The ShortParam overload of CreateParamNode writes the param's v member, while
			// ParseMusicParam stores the loaded number into initV.
			musicNode.AppendChild(CreateParamNode(xmldoc, workModeNode, music.wm));
			musicNode.AppendChild(CreateParamNode(xmldoc, workSelectNode, music.ws));
			musicNode.AppendChild(CreateParamNode(xmldoc, singHPFFreqNode, music.singHPF.freqIndex));
			musicNode.AppendChild(CreateParamNode(xmldoc, discoHPFFreqNode, music.discoHPF.freqIndex));
			musicNode.AppendChild(CreateEQGroupElement(xmldoc, music.singEQGroup, singEQGroupAttr));
			musicNode.AppendChild(CreateEQGroupElement(xmldoc, music.discoEQGroup, discoEQGroupAttr));
			return musicNode;
		}

		#endregion

		#region 解析麦克风模块

		/// <summary>
		/// The mic eqGroup is written without a name attribute, and ParseMicModule accepts any
		/// eqGroup it finds.
		/// </summary>
		private static XmlElement CreateMicNode(XmlDocument xmldoc, MicModule mic)
		{
			XmlElement micNode = CreateModuleNode(xmldoc, micModule);
			micNode.AppendChild(CreateCompressorNode(xmldoc, mic.compressor));
			micNode.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, mic.hpf.freqIndex));
			micNode.AppendChild(CreateParamNode(xmldoc, fbeAttr, mic.fbe));
			micNode.AppendChild(CreateEQGroupElement(xmldoc, mic.eqGroup));
			return micNode;
		}

		/// <summary>
		/// The three kinds of children go to their own parsers. Other element names are ignored.
		/// </summary>
		private static void ParseMicModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			MicModule mic = effector.mic;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseMicParam(ele, mic);
				else if (ele.Name == compressorNode)
					ParseCompressorElement(ele, mic.compressor);
				else if (ele.Name == eqGroupNode)
					ParseEQGroup(ele, mic.eqGroup);
			}
		}

		/// <summary>
		/// Only hPFFreq and fbe are read here. Other names fall through the switch and are ignored.
		/// </summary>
		private static void ParseMicParam(XmlElement dataEle, MicModule mic)
		{
			string name = dataEle.GetAttribute(nameAttr);
			short v = ParseText2Short(dataEle.InnerText);
			if (v < 0) return;
			switch (name)
			{
				// For the mic, the HPF frequency is stored directly in hpf.freqIndex, whereas fbe
				// is a ShortParam set through initV.
				case hPFFreqAttr:
					mic.hpf.freqIndex = v;
					break;
				case fbeAttr:
					mic.fbe.initV = v;
					break;
			}
		}

		#endregion

		#region 解析动态效果器模块

		/// <summary>
		/// Every child is read as a param by its name attribute and inner text, without testing the
		/// element name. Only threshold and gain are recognised.
		/// </summary>
		private static void ParseDEffectModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			DEffectModule dEffect = effector.dEffect;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				string name = ele.GetAttribute(nameAttr);
				short v = ParseText2Short(ele.InnerText);
				if (v < 0)
					break;
				switch (name)
				{
					case thresholdAttr:
						dEffect.threshold.initV = v;
						break;
					case gainAttr:
						dEffect.dGain.initV = v;
						break;
				}
			}
		}

		/// <summary>
		/// Written as two plain params, matching the two names ParseDEffectModule recognises.
		/// </summary>
		private static XmlElement CreateDEffectNode(XmlDocument xmldoc, DEffectModule dEffect)
		{
			XmlElement dEffectNode = CreateModuleNode(xmldoc, dEffectModule);
			dEffectNode.AppendChild(CreateParamNode(xmldoc, thresholdAttr, dEffect.threshold));
			dEffectNode.AppendChild(CreateParamNode(xmldoc, gainAttr, dEffect.dGain));
			return dEffectNode;
		}

        #endregion

        #region 解析DSP效果器中的回声模块

        /// <summary>
        /// level children are routed by name to echoLevel or directLevel. A level with any other
        /// name is skipped.
        /// </summary>
        private static void ParseEchoModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			EchoModule echo = effector.echo;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseEchoParam(ele, echo);
				else if (ele.Name == levelNode)
				{
					string levelName = ele.GetAttribute(nameAttr);
					if (levelName == echoLevelAttr)
						ParseLevelElement(ele, echo.echoLevel);
					else if (levelName == directLevelAttr)
						ParseLevelElement(ele, echo.directLevel);
				}
				else if (ele.Name == eqGroupNode)
					ParseEQGroup(ele, echo.eqGroup);
			}
		}

		/// <summary>
		/// The low-pass filter carries both a frequency and a Q index. The right channel has its
		/// own delay time and pre-delay params.
		/// </summary>
		private static void ParseEchoParam(XmlElement dataEle, EchoModule echo)
		{
			string name = dataEle.GetAttribute(nameAttr);
			short v = ParseText2Short(dataEle.InnerText);
			if (v < 0) return;
			switch (name)
			{
				case hPFFreqAttr:
					echo.hpf.freqIndex = v;
					break;
				case lPFFreqAttr:
					echo.lpf.freqIndex = v;
					break;
				case lPFQAttr:
					echo.lpf.qIndex = v;
					break;
				case preDelayAttr:
					echo.preDelay.initV = v;
					break;
				case delayTimeAttr:
					echo.delayTime.initV = v;
					break;
				case repeatAttr:
					echo.repeat.initV = v;
					break;
				case rChDelayTimeAttr:
					echo.rChDelayTime.initV = v;
					break;
				case rChPreDelayAttr:
					echo.rChPreDelay.initV = v;
					break;
			}
		}

		/// <summary>
		/// Two level elements come first, then eight params, then an unnamed eqGroup. The parser
		/// finds each by name, not by position.
		/// </summary>
		private static XmlElement CreateEchoNode(XmlDocument xmldoc, EchoModule echo)
		{
			XmlElement echoNode = CreateModuleNode(xmldoc, echoModule);
			echoNode.AppendChild(CreateLevelNode(xmldoc, echoLevelAttr, echo.echoLevel));
			echoNode.AppendChild(CreateLevelNode(xmldoc, directLevelAttr, echo.directLevel));
			echoNode.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, echo.hpf.freqIndex));
			echoNode.AppendChild(CreateParamNode(xmldoc, lPFFreqAttr, echo.lpf.freqIndex));
			echoNode.AppendChild(CreateParamNode(xmldoc, lPFQAttr, echo.lpf.qIndex));
			echoNode.AppendChild(CreateParamNode(xmldoc, preDelayAttr, echo.preDelay));
			echoNode.AppendChild(CreateParamNode(xmldoc, delayTimeAttr, echo.delayTime));
			echoNode.AppendChild(CreateParamNode(xmldoc, repeatAttr, echo.repeat));
			echoNode.AppendChild(CreateParamNode(xmldoc, rChDelayTimeAttr, echo.rChDelayTime));
			echoNode.AppendChild(CreateParamNode(xmldoc, rChPreDelayAttr, echo.rChPreDelay));
			echoNode.AppendChild(CreateEQGroupElement(xmldoc, echo.eqGroup));
			return echoNode;
		}

		#endregion

		#region 解析DSP效果器中的混响模块

		/// <summary>
		/// The reverb has no EQ group, and only param and level children are read.
		/// </summary>
		private static void ParseReverbModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			ReverbModule reverb = effector.reverb;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseReverbParam(ele, reverb);
				else if (ele.Name == levelNode)
				{
					string levelName = ele.GetAttribute(nameAttr);
					if (levelName == reverbLevelAttr)
						ParseLevelElement(ele, reverb.reverbLevel);
					else if (levelName == directLevelAttr)
						ParseLevelElement(ele, reverb.directLevel);
				}
			}
		}

		private static void ParseReverbParam(XmlElement dataEle, ReverbModule reverb)
		{
			string name = dataEle.GetAttribute(nameAttr);
			short v = ParseText2Short(dataEle.InnerText);
			if (v < 0) return;
			switch (name)
			{
				case delayTimeAttr:
					reverb.delayTime.initV = v;
					break;
				case preDelayAttr:
					reverb.preDelay.initV = v;
					break;
				// In the reverb module the HPF and LPF names feed the micHpfFreq and micLpfFreq
				// ShortParams, not filter objects as in the echo module.
				case hPFFreqAttr:
					reverb.micHpfFreq.initV = v;
					break;
				case lPFFreqAttr:
					reverb.micLpfFreq.initV = v;
					break;
				case bassDampAttr:
					reverb.bassDamp.initV = v;
					break;
				case trebleDampAttr:
					reverb.trebleDamp.initV = v;
					break;
			}
		}

		/// <summary>
		/// Writes the same names that ParseReverbParam and ParseReverbModule look for, so every
		/// field written here is read back.
		/// </summary>
		private static XmlElement CreateReverbNode(XmlDocument xmldoc, ReverbModule reverb)
		{
			XmlElement reverbNode = CreateModuleNode(xmldoc, reverbModule);
			reverbNode.AppendChild(CreateLevelNode(xmldoc, reverbLevelAttr, reverb.reverbLevel));
			reverbNode.AppendChild(CreateLevelNode(xmldoc, directLevelAttr, reverb.directLevel));
			reverbNode.AppendChild(CreateParamNode(xmldoc, delayTimeAttr, reverb.delayTime));
			reverbNode.AppendChild(CreateParamNode(xmldoc, preDelayAttr, reverb.preDelay));
			reverbNode.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, reverb.micHpfFreq));
			reverbNode.AppendChild(CreateParamNode(xmldoc, lPFFreqAttr, reverb.micLpfFreq));
			reverbNode.AppendChild(CreateParamNode(xmldoc, bassDampAttr, reverb.bassDamp));
			reverbNode.AppendChild(CreateParamNode(xmldoc, trebleDampAttr, reverb.trebleDamp));
			return reverbNode;
		}
        #endregion

        #region 解析主输出模块

        /// <summary>
        /// The four output parsers differ only in which model field they fill and in which param
        /// set they use. Main and surround use per-channel params; aux1 and aux2 use single delay
        /// and mute. Every non-param child goes to ParseOutputBaseModule.
        /// </summary>
        private static void ParseMainOutputModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			OutputModule output = effector.mainOutput;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseOutputParam(ele, output);
				else
					ParseOutputBaseModule(ele, output);
			}
		}

		private static void ParseAux1OutputModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			AuxOutputModule output = effector.aux1Output;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseAuxOutputParam(ele, output);
				else
					ParseOutputBaseModule(ele, output);
			}
		}

		private static void ParseAux2OutputModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			AuxOutputModule output = effector.aux2Output;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseAuxOutputParam(ele, output);
				else
					ParseOutputBaseModule(ele, output);
			}
		}

		private static void ParseSurOutputModule(XmlElement moduleNode, VXEffectorModel effector)
		{
			OutputModule output = effector.surOutput;
			foreach (XmlElement ele in moduleNode.ChildNodes)
			{
				if (ele.Name == paramNode)
					ParseOutputParam(ele, output);
				else
					ParseOutputBaseModule(ele, output);
			}
		}

		/// <summary>
		/// Used for main and surround outputs. Unknown names are ignored.
		/// </summary>
		private static void ParseOutputParam(XmlElement dataEle, OutputModule output)
		{
			string name = dataEle.GetAttribute(nameAttr);
			short v = ParseText2Short(dataEle.InnerText);
			if (v < 0) return;
			switch (name)
			{
				case leftChDelayAttr:
					output.leftChDelay.initV = v;
					break;
				case rightChDelayAttr:
					output.rightChDelay.initV = v;
					break;
				case leftChMuteAttr:
					output.leftChMute.initV = v;
					break;
				case rightChMuteAttr:
					output.rightChMute.initV = v;
					break;
			}
		}

		/// <summary>
		/// Used for aux1 and aux2 outputs, which store one delay and one mute.
		/// </summary>
		private static void ParseAuxOutputParam(XmlElement dataEle, AuxOutputModule output)
		{
			string name = dataEle.GetAttribute(nameAttr);
			short v = ParseText2Short(dataEle.InnerText);
			if (v < 0) return;
			switch (name)
			{
				case delayAttr:
					output.delay.initV = v;
					break;
				case muteAttr:
					output.mute.initV = v;
					break;
			}
		}

		/// <summary>
		/// Dispatches on element name. An outputLevel is routed by its name attribute to one of
		/// four levels, and elements with names not listed here are ignored.
		/// </summary>
		private static void ParseOutputBaseModule(XmlElement ele, OutputBaseModule output)
		{
			if (ele.Name == outputLevelNode)
			{
				string name = ele.GetAttribute(nameAttr);
				if (name == musicLevelAttr)
					ParseOutputLevelParam(ele, output.musicLevel);
				else if (name == micLevelAttr)
					ParseOutputLevelParam(ele, output.micLevel);
				else if (name == echoLevelAttr)
					ParseOutputLevelParam(ele, output.echoLevel);
				else if (name == reverbLevelAttr)
					ParseOutputLevelParam(ele, output.reverbLevel);
			}
			else if (ele.Name == hpfNode)
				ParseOutputHpfParam(ele, output);
			else if (ele.Name == lpfNode)
				ParseOutputLpfParam(ele, output);
			else if (ele.Name == limiterNode)
				ParseLimiterElement(ele, output.limiter);
			else if (ele.Name == eqGroupNode)
				ParseEQGroup(ele, output.eqGroup);
		}

		/// <summary>
		/// Maps the mode, freq and q params to the high-pass filter's typeIndex, freqIndex and
		/// qIndex.
		/// </summary>
		private static void ParseOutputHpfParam(XmlElement dataEle, OutputBaseModule outputBase)
		{
			foreach (XmlElement ele in dataEle.ChildNodes)
			{
				if (ele.Name == paramNode)
				{
					string name = ele.GetAttribute(nameAttr);
					short v = ParseText2Short(ele.InnerText);
					if (v < 0) break;
					if (name == filterModeAttr)
						outputBase.hpf.typeIndex = v;
					else if (name == freqAttr)
						outputBase.hpf.freqIndex = v;
					else if (name == qAttr)
						outputBase.hpf.qIndex = v;
				}
			}
		}

		/// <summary>
		/// Same mapping as ParseOutputHpfParam, applied to the low-pass filter.
		/// </summary>
		private static void ParseOutputLpfParam(XmlElement dataEle, OutputBaseModule outputBase)
		{
			foreach (XmlElement ele in dataEle.ChildNodes)
			{
				if (ele.Name == paramNode)
				{
					string name = ele.GetAttribute(nameAttr);
					short v = ParseText2Short(ele.InnerText);
					if (v < 0) break;
					if (name == filterModeAttr)
						outputBase.lpf.typeIndex = v;
					else if (name == freqAttr)
						outputBase.lpf.freqIndex = v;
					else if (name == qAttr)
						outputBase.lpf.qIndex = v;
				}
			}
		}

		/// <summary>
		/// Each outputLevel holds a sing and a disco level element, and both are parsed by
		/// ParseLevelElement.
		/// </summary>
		private static void ParseOutputLevelParam(XmlElement dataEle, OutputLevel outputLevel)
		{
			foreach (XmlElement ele in dataEle.ChildNodes)
			{
				if (ele.Name == levelNode)
				{
					string name = ele.GetAttribute(nameAttr);
					if (name == singAttr)
						ParseLevelElement(ele, outputLevel.singLevel);
					else if (name == discoAttr)
						ParseLevelElement(ele, outputLevel.discoLevel);
				}
			}
		}

		/// <summary>
		/// Shared parts come first (levels, filters, limiter), then the per-channel params, then
		/// the EQ group.
		/// </summary>
		private static XmlElement CreateMainOutputNode(XmlDocument xmldoc, OutputModule output)
		{
			XmlElement mainOutputNode = CreateOutputBaseNode(xmldoc, output, mainOutputModule);
			AppendOutput(xmldoc, mainOutputNode, output);
			mainOutputNode.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
			return mainOutputNode;
		}

		/// <summary>
		/// Same layout as the main output, but with the aux delay and mute params in place of
		/// per-channel ones.
		/// </summary>
		private static XmlElement CreateAux1OutputNode(XmlDocument xmldoc, AuxOutputModule output)
		{
			XmlElement aux1OutputNode = CreateOutputBaseNode(xmldoc, output, aux1OutputModule);
			AppendAux(xmldoc, aux1OutputNode, output);
			aux1OutputNode.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
			return aux1OutputNode;
		}

		private static XmlElement CreateAux2OutputNode(XmlDocument xmldoc, AuxOutputModule output)
		{
			XmlElement aux1OutputNode = CreateOutputBaseNode(xmldoc, output, aux2OutputModule);
			AppendAux(xmldoc, aux1OutputNode, output);
			aux1OutputNode.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
			return aux1OutputNode;
		}

		private static XmlElement CreateSurOutputNode(XmlDocument xmldoc, OutputModule output)
		{
			XmlElement mainOutputNode = CreateOutputBaseNode(xmldoc, output, surOutputModule);
			AppendOutput(xmldoc, mainOutputNode, output);
			mainOutputNode.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
			return mainOutputNode;
		}

		/// <summary>
		/// 给具有指定outputModule属性的node添加子节点
		/// </summary>
		/// <param name="xmldoc"></param>
		/// <param name="outputEle"></param>
		/// <param name="output"></param>
		private static void AppendOutput(XmlDocument xmldoc, XmlElement outputEle, OutputModule output)
		{
			// Four per-channel params, matching the names ParseOutputParam switches on.
			outputEle.AppendChild(CreateParamNode(xmldoc, leftChDelayAttr, output.leftChDelay));
			outputEle.AppendChild(CreateParamNode(xmldoc, rightChDelayAttr, output.rightChDelay));
			outputEle.AppendChild(CreateParamNode(xmldoc, leftChMuteAttr, output.leftChMute));
			outputEle.AppendChild(CreateParamNode(xmldoc, rightChMuteAttr, output.rightChMute));
		}

		/// <summary>
		/// 给具有指定AxuModule属性的node添加子节点
		/// </summary>
		/// <param name="xmldoc"></param>
		/// <param name="outputEle"></param>
		/// <param name="output"></param>
		private static void AppendAux(XmlDocument xmldoc, XmlElement outputEle, AuxOutputModule output)
		{
			// Two params, matching the names ParseAuxOutputParam switches on.
			outputEle.AppendChild(CreateParamNode(xmldoc, delayAttr, output.delay));
			outputEle.AppendChild(CreateParamNode(xmldoc, muteAttr, output.mute));
		}

		/// <summary>
		/// 给节点添加指定OutputBaseModule模块的子节点
		/// </summary>
		/// <param name="xmldoc"></param>
		/// <param name="output"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static XmlElement CreateOutputBaseNode(XmlDocument xmldoc, OutputBaseModule output, string name)
		{
			// Creates the module element and writes the parts that every OutputBaseModule has. The
			// caller then appends its type-specific params and the EQ group.
			XmlElement outputBaseNode = CreateModuleNode(xmldoc, name);
			outputBaseNode.AppendChild(CreateOutputLevelNode(xmldoc, output.musicLevel, musicLevelAttr));
			outputBaseNode.AppendChild(CreateOutputLevelNode(xmldoc, output.micLevel, micLevelAttr));
			outputBaseNode.AppendChild(CreateOutputLevelNode(xmldoc, output.echoLevel, echoLevelAttr));
			outputBaseNode.AppendChild(CreateOutputLevelNode(xmldoc, output.reverbLevel, reverbLevelAttr));
			outputBaseNode.AppendChild(CreateOutputFilterNode(xmldoc, output.hpf, hpfNode));
			outputBaseNode.AppendChild(CreateOutputFilterNode(xmldoc, output.lpf, lpfNode));
			outputBaseNode.AppendChild(CreateLimiterNode(xmldoc, output.limiter));
			return outputBaseNode;
		}

		#endregion

		#region 解析系统调整模块

		/// <summary>
		/// There are two branches. The full branch reads every system field, including mode names,
		/// passwords and device id. The limited branch reads only seven params. Both end by calling
		/// UpdateCurrVolume.
		/// </summary>
		private static void ParseSystemParam(XmlElement dataEle, VXEffectorModel effector, bool isContainAllSystemData)
		{
			SystemModuleBase system = effector.system;
			if (isContainAllSystemData)
			{
				// Maps each name to the ShortParam object itself, so setting initV through the
				// dictionary changes the model. Names not found here go to the switch for string,
				// byte and bool fields.
				Dictionary<string, ShortParam> allParamDic = new Dictionary<string, ShortParam>()
				{
					{musicStartVolumeAttr, system.musicStartVolume},
					{musicMaxVolumeAttr, system.musicMaxVolume},
					{micStartVolumeAttr, system.micStartVolume},
					{micMaxVolumeAttr, system.micMaxVolume},
					{effectStartVolumeAttr, system.effectStartVolume},
					{effectMaxVolumeAttr, system.effectMaxVolume},
					{musicVolumeAttr, system.musicVolume},
					{micVolumeAttr, system.micVolume},
					{effectVolumeAttr, system.effectVolume},
					{musicMuteAttr, system.musicMute},
					{micMuteAttr, system.micMute},
					{effectMuteAttr, system.effectMute},
					{deviceModeSaveIndexAttr, system.deviceModeSaveIndex},
					{deviceModeCallIndexAttr, system.deviceModeCallIndex},
					{musicInputGainAttr, system.musicInputGain},
					{systemUserAttr, system.user},
					{isLockKeyboardAttr, system.isLockKeyboard},
					{musicInputPortAttr, system.musicInputPort},
					{isEnableRemoteControlAttr, system.isEnableRemote},
				};
				foreach (XmlElement ele in dataEle.ChildNodes)
				{
					if (ele.Name == paramNode)
					{
						string name = ele.GetAttribute(nameAttr);
						if (allParamDic.ContainsKey(name))
						{
							short v = ParseText2Short(ele.InnerText);
							// Like the other parsers, this branch takes zero and positive values.
							// Negatives and unreadable text leave the param as it was.
							if (v < 0) continue;
							allParamDic[name].initV = v;
						}
						else
							switch (name)
							{
								case systemPasswordAttr:
									// Passwords are copied as raw text with no numeric parsing. An
									// empty element sets an empty string.
									system.systemPasswordInit = ele.InnerText;
									break;
								case keyboardLockPasswordAttr:
									system.keyboardLockPasswordInit = ele.InnerText;
									break;
								case deviceIdAttr:
									// The hex text must convert to exactly four bytes, for example
									// eight hex digits. Any other result leaves deviceId as it
									// was, and the copy goes into the existing array rather than
									// replacing it.
									byte[] idCoder = Core.Utils.HexStringToByteArray(ele.InnerText);
									if (idCoder == null || idCoder.Length != 4) continue;
									Array.Copy(idCoder, system.deviceId, 4);
									break;
								case deviceIsActivatedAttr:
									// The parsed short, including -1 for unreadable text, is
									// passed straight to DataConverter.Short2Bool.
									short activated = ParseText2Short(ele.InnerText);
									system.deviceIsActivated = DataConverter.Short2Bool(activated);
									break;
								case dataIsPrivateAttr:
									short privateKey = ParseText2Short(ele.InnerText);
									system.dataIsPrivate = DataConverter.Short2Bool(privateKey);
									break;
							}
					}
					else if (ele.Name == modeNameListNode)
					{
						foreach (XmlElement innerEle in ele.ChildNodes)
						{
							if (innerEle.Name == modeNameNode)
							{
								// A missing index attribute reads as -1. The first index outside 0
								// to deviceModeCount - 1 ends the loop, so names after it are not
								// read.
								short z = ParseText2Short(innerEle.GetAttribute(indexAttr));
								if (z < 0 || z >= system.deviceModeCount)
									break;
								string modeName = innerEle.InnerText;
								// Longer names are cut to their first 20 characters. For example,
								// a 25-character name keeps characters 0 to 19.
								if (modeName.Length > 20)
									modeName = modeName.Substring(0, 20);
								system.deviceModeList[z] = modeName;
							}
						}
					}
				}
			}
			else
			{
				// Only the start and max volumes and the input port are read. CreateSystemNode
				// writes these seven first, so in a document written with all system data the loop
				// reads them before it reaches the modeNameList element, where it stops.
				Dictionary<string, ShortParam> someParamDic = new Dictionary<string, ShortParam>()
				{
					{musicStartVolumeAttr, system.musicStartVolume},
					{musicMaxVolumeAttr, system.musicMaxVolume},
					{micStartVolumeAttr, system.micStartVolume},
					{micMaxVolumeAttr, system.micMaxVolume},
					{effectStartVolumeAttr, system.effectStartVolume},
					{effectMaxVolumeAttr, system.effectMaxVolume},
					{musicInputPortAttr, system.musicInputPort},
				};
				foreach (XmlElement ele in dataEle.ChildNodes)
				{
					if (ele.Name != paramNode) break;
					string name = ele.GetAttribute(nameAttr);
					short v = ParseText2Short(ele.InnerText);
					if (v < 0) break;
					if (someParamDic.ContainsKey(name))
						someParamDic[name].initV = v;
				}
			}
			// Called after either branch has set its params, so it works from the values just
			// loaded.
			system.UpdateCurrVolume();
		}

		/// <summary>
		/// The first seven params are written in every case and match the limited table that
		/// ParseSystemParam uses when its flag is false.
		/// </summary>
		private static XmlElement CreateSystemNode(XmlDocument xmldoc, SystemModuleBase system, bool isContainAllSystemData)
		{
			XmlElement systemNode = CreateModuleNode(xmldoc, systemModule);
			systemNode.AppendChild(CreateParamNode(xmldoc, musicStartVolumeAttr, system.musicStartVolume));
			systemNode.AppendChild(CreateParamNode(xmldoc, musicMaxVolumeAttr, system.musicMaxVolume));
			systemNode.AppendChild(CreateParamNode(xmldoc, micStartVolumeAttr, system.micStartVolume));
			systemNode.AppendChild(CreateParamNode(xmldoc, micMaxVolumeAttr, system.micMaxVolume));
			systemNode.AppendChild(CreateParamNode(xmldoc, effectStartVolumeAttr, system.effectStartVolume));
			systemNode.AppendChild(CreateParamNode(xmldoc, effectMaxVolumeAttr, system.effectMaxVolume));
			systemNode.AppendChild(CreateParamNode(xmldoc, musicInputPortAttr, system.musicInputPort));
			if (isContainAllSystemData)
			{
				// The mode name list is written before the other full-data params, which is why a
				// limited read stops there.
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

				// Written as text that the reader converts back from hex, accepting it only if the
				// result is four bytes.
				systemNode.AppendChild(CreateParamNode(xmldoc, deviceIdAttr, system.deviceIdCode));
				// The flags go through Bool2Short here and come back through Short2Bool when read.
				systemNode.AppendChild(CreateParamNode(xmldoc, deviceIsActivatedAttr, DataConverter.Bool2Short(system.deviceIsActivated)));
				systemNode.AppendChild(CreateParamNode(xmldoc, dataIsPrivateAttr, DataConverter.Bool2Short(system.dataIsPrivate)));
			} 

			return systemNode;
		}

		/// <summary>
		/// Writes one modeName per array entry, with index set to its position; for example, three
		/// names get indexes 0, 1 and 2. The reader uses the index attribute, not the element
		/// order.
		/// </summary>
		private static XmlElement CreateModeNameListElement(XmlDocument xmldoc, string[] deviceModeList)
		{
			XmlElement modeNameListEle = xmldoc.CreateElement(modeNameListNode);
			for (int i = 0; i < deviceModeList.Length; i++)
			{
				XmlElement modeNameEle = xmldoc.CreateElement(modeNameNode);
				modeNameEle.SetAttribute(indexAttr, i.ToString());
				modeNameEle.InnerText = deviceModeList[i];
				modeNameListEle.AppendChild(modeNameEle);
			}
			return modeNameListEle;
		}
        #endregion

        #region XML节点分析函数

        #region 输出子模块

        /// <summary>
        /// The element name comes from the caller (the hpf or lpf constant), which is the name
        /// ParseOutputBaseModule tests. The three params map to typeIndex, freqIndex and qIndex.
        /// </summary>
        private static XmlElement CreateOutputFilterNode(XmlDocument xmldoc, XPFilterBase filter, string name)
		{
			XmlElement ele = xmldoc.CreateElement(name);
			ele.AppendChild(CreateParamNode(xmldoc, filterModeAttr, filter.typeIndex));
			ele.AppendChild(CreateParamNode(xmldoc, freqAttr, filter.freqIndex));
			ele.AppendChild(CreateParamNode(xmldoc, qAttr, filter.qIndex));
			return ele;
		}

		/// <summary>
		/// The name attribute tells ParseOutputBaseModule which of the four levels this element
		/// fills.
		/// </summary>
		private static XmlElement CreateOutputLevelNode(XmlDocument xmldoc, OutputLevel outputLevel, string name)
		{
			XmlElement ele = xmldoc.CreateElement(outputLevelNode);
			ele.SetAttribute(nameAttr, name);
			ele.AppendChild(CreateLevelNode(xmldoc, singAttr, outputLevel.singLevel));
			ele.AppendChild(CreateLevelNode(xmldoc, discoAttr, outputLevel.discoLevel));
			return ele;
		}

		/// <summary>
		/// A bad value is skipped with continue, so the other param in the same level is still
		/// read.
		/// </summary>
		private static void ParseLevelElement(XmlElement levelEle, Level level)
		{
			foreach (XmlElement ele in levelEle.ChildNodes)
			{
				if (ele.Name == paramNode)
				{
					string name = ele.GetAttribute(nameAttr);
					short v = ParseText2Short(ele.InnerText);
					if (v < 0) continue;
					switch (name)
					{
						case levelAttr:
							level.level.initV = v;
							break;
						case phaseAttr:
							level.phase.initV = v;
							break;
					}
				}
			}
		}

		private static XmlElement CreateLevelNode(XmlDocument xmldoc, string name, Level level)
		{
			// The element is named with levelAttr, whose text equals levelNode, and levelNode is
			// what the readers test.
			XmlElement ele = xmldoc.CreateElement(levelAttr);
			ele.SetAttribute(nameAttr, name);
			ele.AppendChild(CreateParamNode(xmldoc, levelAttr, level.level));
			ele.AppendChild(CreateParamNode(xmldoc, phaseAttr, level.phase));
			return ele;
		}

		/// <summary>
		/// The element name is checked again here, so anything other than a limiter is ignored even
		/// if a caller passes it.
		/// </summary>
		private static void ParseLimiterElement(XmlElement limiterEle, Limiter limiter)
		{
			if (limiterEle.Name == limiterNode)
			{
				foreach (XmlElement ele in limiterEle.ChildNodes)
				{
					if (ele.Name == paramNode)
					{
						string name = ele.GetAttribute(nameAttr);
						short v = ParseText2Short(ele.InnerText);
						if (v < 0) continue;
						switch (name)
						{
							case thresholdAttr:
								limiter.threshold.initV = v;
								break;
							case attackAttr:
								limiter.attack.initV = v;
								break;
							case releaseAttr:
								limiter.release.initV = v;
								break;
							case clipThresholdNode:
								limiter.clipThreshold.initV = v;
								break;
							case clipReleaseNode:
								limiter.clipRelease.initV = v;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the five names that ParseLimiterElement switches on.
		/// </summary>
		private static XmlElement CreateLimiterNode(XmlDocument xmldoc, Limiter limiter)
		{
			XmlElement ele = xmldoc.CreateElement(limiterNode);
			ele.AppendChild(CreateParamNode(xmldoc, thresholdAttr, limiter.threshold));
			ele.AppendChild(CreateParamNode(xmldoc, attackAttr, limiter.attack));
			ele.AppendChild(CreateParamNode(xmldoc, releaseAttr, limiter.release));
			ele.AppendChild(CreateParamNode(xmldoc, clipThresholdNode, limiter.clipThreshold));
			ele.AppendChild(CreateParamNode(xmldoc, clipReleaseNode, limiter.clipRelease));
			return ele;
		}

		#endregion

		#region 压缩器

		/// <summary>
		/// Same pattern as ParseLimiterElement: the name is checked, then each param is read by
		/// name, and a bad value skips only that param.
		/// </summary>
		private static void ParseCompressorElement(XmlElement compressorEle, Compressor compressor)
		{
			if (compressorEle.Name == compressorNode)
			{
				foreach (XmlElement ele in compressorEle.ChildNodes)
				{
					if (ele.Name == paramNode)
					{
						string name = ele.GetAttribute(nameAttr);
						short v = ParseText2Short(ele.InnerText);
						if (v < 0) continue;
						switch (name)
						{
							case thresholdAttr:
								compressor.threshold.initV = v;
								break;
							case attackAttr:
								compressor.attack.initV = v;
								break;
							case releaseAttr:
								compressor.release.initV = v;
								break;
							case ratioAttr:
								compressor.ratio.initV = v;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the four names that ParseCompressorElement switches on.
		/// </summary>
		private static XmlElement CreateCompressorNode(XmlDocument xmldoc, Compressor compressor)
		{
			XmlElement ele = xmldoc.CreateElement(compressorNode);
			ele.AppendChild(CreateParamNode(xmldoc, thresholdAttr, compressor.threshold));
			ele.AppendChild(CreateParamNode(xmldoc, attackAttr, compressor.attack));
			ele.AppendChild(CreateParamNode(xmldoc, releaseAttr, compressor.release));
			ele.AppendChild(CreateParamNode(xmldoc, ratioAttr, compressor.ratio));
			return ele;
		}

		#endregion

		#region 均衡器

		/// <summary>
		/// 创建均衡器所在的节点
		/// </summary>
		/// <param name="xmldoc"></param>
		/// <param name="eqGroup"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static XmlElement CreateEQGroupElement(XmlDocument xmldoc, EQGroup eqGroup, string name = "")
		{
			// The name attribute is set only when a non-empty name is given. The music module uses
			// it to tell its two groups apart.
			XmlElement ele = xmldoc.CreateElement(eqGroupNode);
			if (!string.IsNullOrEmpty(name))
				ele.SetAttribute(nameAttr, name);
			ele.AppendChild(CreateParamNode(xmldoc, currEQIndexAttr, eqGroup.currEQIndex));
			// The pass state is written under eqIsPass and read back into eqPassIndex.
			ele.AppendChild(CreateParamNode(xmldoc, eqIsPassAttr, eqGroup.eqPassIndex));


			XmlElement eqListEle = xmldoc.CreateElement(eqListNode);
			// Every band in eqList is written, each carrying its own index.
			foreach (GARDENIA.Core.EQ eq in eqGroup.eqList)
			{
				eqListEle.AppendChild(CreateEQElement(xmldoc, eq));
			}
			ele.AppendChild(eqListEle);
			return ele;
		}

		/// <summary>
		/// Bands are found by their index attribute, so their order inside eqList does not matter,
		/// and bands missing from the document keep their earlier values.
		/// </summary>
		private static void ParseEQGroup(XmlElement eqGroupEle, EQGroup eqGroup)
		{
			foreach (XmlElement ele in eqGroupEle.ChildNodes)
			{
				if (ele.Name == paramNode)
				{
					string name = ele.GetAttribute(nameAttr);
					short v = ParseText2Short(ele.InnerText);
					if (v < 0) continue;
					switch (name)
					{
						case currEQIndexAttr:
							eqGroup.currEQIndex = v;
							break;
						case eqIsPassAttr:
							eqGroup.eqPassIndex = v;
							break;
					}
				}
				else if (ele.Name == eqListNode)
				{
					foreach (XmlElement eqEle in ele.ChildNodes)
					{
						ParseEQElement(eqEle, eqGroup);
					}
				}
			}
		}

		private static void ParseEQElement(XmlElement eqEle, EQGroup eqGroup)
		{
			if (eqEle.Name == eqNode)
			{
				short index = ParseText2Short(eqEle.GetAttribute(indexAttr));
				// The index must be in 0 to eqBandCount - 1. For example, with a count of 4, index
				// 3 is read and index 4 is dropped. A missing index attribute gives -1 and is also
				// dropped.
				if (index < 0 || index >= eqGroup.eqBandCount)
					return;
				foreach (XmlElement ele in eqEle.ChildNodes)
				{
					if (ele.Name == paramNode)
					{
						string name = ele.GetAttribute(nameAttr);
						short v = ParseText2Short(ele.InnerText);
						if (v < 0) continue;
						switch (name)
						{
							case typeAttr:
								// The value is written straight into the band at that index in
								// eqList, addressed by position.
								eqGroup.eqList[index].typeIndex = v;
								break;
							case freqAttr:
								eqGroup.eqList[index].freqIndex = v;
								break;
							case gainAttr:
								eqGroup.eqList[index].gainIndex = v;
								break;
							case qAttr:
								eqGroup.eqList[index].qIndex_ = v;
								break;
							case sAttr:
								eqGroup.eqList[index].sIndex_ = v;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The reader stores this band's values at position eq.index in eqList. For a round trip,
		/// eq.index must equal the band's position in the list.
		/// </summary>
		private static XmlElement CreateEQElement(XmlDocument xmldoc, GARDENIA.Core.EQ eq)
		{
			XmlElement ele = xmldoc.CreateElement(eqNode);
			ele.SetAttribute(indexAttr, eq.index.ToString());
			ele.AppendChild(CreateParamNode(xmldoc, typeAttr, eq.typeIndex));
			ele.AppendChild(CreateParamNode(xmldoc, freqAttr, eq.freqIndex));
			ele.AppendChild(CreateParamNode(xmldoc, gainAttr, eq.gainIndex));
			ele.AppendChild(CreateParamNode(xmldoc, qAttr, eq.qIndex_));
			ele.AppendChild(CreateParamNode(xmldoc, sAttr, eq.sIndex_));
			return ele;
		}
		#endregion

		#endregion

		#region XML节点创建函数

		private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, ShortParam param)
		{
			// Writes the current v of the ShortParam. Loading stores into initV, so saving and
			// loading touch different members of ShortParam.
			return CreateParamNode(xmldoc, name, param.v);
		}

		private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, short param)
		{
			return CreateParamNode(xmldoc, name, param.ToString());
		}

		/// <summary>
		/// Every param overload ends here: a param element with a name attribute and the value as
		/// inner text.
		/// </summary>
		private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, string value)
		{
			XmlElement paramEle = xmldoc.CreateElement(paramNode);
			paramEle.SetAttribute(nameAttr, name);
			paramEle.InnerText = value;
			return paramEle;
		}

		private static XmlElement CreateModuleNode(XmlDocument xmldoc, string moduleName)
		{
			// Only creates the wrapper element. Each Create*Node method appends its own children.
			XmlElement moduleEle = xmldoc.CreateElement(moduleNode);
			moduleEle.SetAttribute(nameAttr, moduleName);
			return moduleEle;
		}
		#endregion

		#region 创建XML文件
		/// <summary>
		/// 创建XMLDoc对象
		/// </summary>
		/// <param name="effector"></param>
		/// <returns></returns>
		private static XmlDocument CreateEffectorXmlDoc(VXEffectorModel effector, string model, bool isContainAllSystemData)
		{
			XmlDocument xmldoc = new XmlDocument();
			// The version constant is also used as the XML declaration version. The utf-8 encoding
			// named here is the one Save uses when writing.
			XmlDeclaration dec = xmldoc.CreateXmlDeclaration(version, "utf-8", null);
			xmldoc.AppendChild(dec);
			XmlElement root = xmldoc.CreateElement(rootNodeName);
			xmldoc.AppendChild(root);
			// These two attributes, with the root name, are exactly what LoadFromStream checks, so
			// model must match the value later passed when loading.
			root.SetAttribute(modelAttr, model);
			root.SetAttribute(versionAttr, version);
			// Modules are written in a fixed order. The reader dispatches each one by its name
			// attribute, so the order is not required for loading.
			root.AppendChild(CreateMusicNode(xmldoc, effector.music));
			root.AppendChild(CreateMicNode(xmldoc, effector.mic));
			root.AppendChild(CreateDEffectNode(xmldoc, effector.dEffect));
			root.AppendChild(CreateEchoNode(xmldoc, effector.echo));
			root.AppendChild(CreateReverbNode(xmldoc, effector.reverb));

			root.AppendChild(CreateMainOutputNode(xmldoc, effector.mainOutput));
			root.AppendChild(CreateAux1OutputNode(xmldoc, effector.aux1Output));
			root.AppendChild(CreateAux2OutputNode(xmldoc, effector.aux2Output));
			root.AppendChild(CreateSurOutputNode(xmldoc, effector.surOutput));
			// The flag passed here decides whether the system module holds only seven params or
			// all system data.
			root.AppendChild(CreateSystemNode(xmldoc, effector.system, isContainAllSystemData));
			return xmldoc;
		}
		#endregion

		#region 辅助函数
		/// <summary>
		/// Returns -1 for null, empty or non-numeric text and for numbers outside -32768 to 32767,
		/// for example "40000". A real "-5" also comes back negative. Because callers reject every
		/// negative result, no field can be loaded with a negative value.
		/// </summary>
		private static short ParseText2Short(string txt)
		{
			short v;
			if (short.TryParse(txt, out v))
				return v;
			return -1;
		}
		#endregion
		#endregion
	}

}
