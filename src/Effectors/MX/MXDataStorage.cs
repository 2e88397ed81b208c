/*
 * Description:
 *      MXEffectorModel数据保存工具类,提供静态方法保存MXEffectorModel到硬盘或内存中
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using GARDENIA.Core;
using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Common;

namespace GARDENIA.Effectors.MX
{
    public class MXDataStorage
    {
        /// <summary>
        /// Read once from the configuration singleton when the class is first initialized, and
        /// shared by every caller because the field is static.
        /// </summary>
        public static GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;

        /// <summary>
        /// Signature shared by the module parsers so that LoadFromStream can pick one from a
        /// dictionary keyed by the module's name attribute. Each parser receives one module element
        /// and writes into the effector being built.
        /// </summary>
        private delegate void ParseModuleDataCallback(XmlElement ele, MXEffectorModel effector);
        
        #region 节点属性值
        /// <summary>
        /// LoadFromStream throws unless the document element's local name matches this exactly.
        /// </summary>
        private const string rootNodeName = "GARDENIA";          //视图文件根节点名称
        /// <summary>
        /// The root's model attribute must equal the model argument on load, so a file saved for
        /// one device model is rejected when loaded for another.
        /// </summary>
        private const string modelAttr = "model";           //视图对应设备型号
        /// <summary>
        /// Must be present on the root and equal to version below, or LoadFromStream throws.
        /// </summary>
        private const string versionAttr = "version";       //视图对应程序版本
        /// <summary>
        /// Written into every saved root and compared by plain string equality on load. Changing it
        /// makes every file that carries the old value fail to load.
        /// </summary>
        private const string version = "2.0";               //该视图对应程序版本   

        /// <summary>
        /// The ten module names from here to surOutputModule are both the keys of LoadFromStream's
        /// dispatch table and the name attributes the Create methods write. A rename must keep both
        /// sides identical, or saved files silently stop restoring that module.
        /// </summary>
        private const string musicModule = "music";          //音乐模块名称
        private const string micModule = "mic";              //话筒模块名称
        private const string musicDeqModule = "musicDeq";    //音乐模块动态EQ模块名
        private const string micDeqModule = "micDeq";        //话筒模块动态EQ模块名
        private const string echoModule = "echo";            //回声模块名称
        private const string reverbModule = "reverb";        //混响模块名称
        private const string mainOutputModule = "mainOutput";//主输出模块名称
        private const string aux1OutputModule = "aux1Output";//辅助输出模块名称
        private const string aux2OutputModule = "aux2Output";//辅助输出模块名称
        private const string surOutputModule = "surOutput";  //环绕输出模块名称

        /// <summary>
        /// Kept out of the dispatch table because its parser also needs the isContainAllSystemData
        /// flag, which the delegate signature does not carry.
        /// </summary>
        private const string systemModule = "system";      //设备模块名称

        private const string workModeNode = "workMode";      //工作模式名称属性值
        private const string workSelectNode = "workSelect";  //工作模式名称属性值
        private const string singHPFFreqNode = "singHPFFreq";       //卡拉OK模式下高通滤波器频率名称
        private const string discoHPFFreqNode = "discoHPFFreq";     //舞曲模式下高通滤波器频率名称
        /// <summary>
        /// Element name of every module node. LoadFromStream ignores root children with any other
        /// element name.
        /// </summary>
        private const string moduleNode = "module";          //模块节点名称
        /// <summary>
        /// Generic element holding one value as inner text, with its key in the name attribute.
        /// Most parsers switch on that attribute and ignore keys they do not know.
        /// </summary>
        private const string paramNode = "param";            //参数节点名称
        private const string nameAttr = "name";              //名称
        private const string eqGroupNode = "eqGroup";        //EQ组节点名称
        private const string eqListNode = "eqList";          //EQ节点列表名称
        private const string eqNode = "eq";                  //EQ节点名称
        /// <summary>
        /// Shared by EQ bands, DEQ bands and mode-name entries; in every case it holds a zero-based
        /// position parsed with ParseText2Short.
        /// </summary>
        private const string indexAttr = "index";            //EQ编号属性
        private const string deqGroupNode = "deqGroup";      //DEQ组节点名称
        private const string deqListNode = "deqList";        //DEQ节点列表名称
        private const string deqNode = "deq";                //DEQ节点名称
        private const string typeAttr = "type";              //类型
        private const string freqAttr = "freq";              //频率
        private const string gainAttr = "gain";              //增益
        private const string qAttr = "q";                    //Q值
        private const string sAttr = "s";                    //S值
        private const string deqControlModeAttr = "cm";      //DEQ控制模式
        private const string dynamicModeAttr = "dm";         //DEQ动态模式
        private const string currEQIndexAttr = "currEQIndex";//当前激活的EQ
        /// <summary>
        /// Used both for an EQ group's pass value and for each DEQ band's pass value; the enclosing
        /// element decides which one is meant.
        /// </summary>
        private const string eqIsPassAttr = "eqIsPass";      //是否EQ透明

        private const string compressorNode = "compressor";  //压限器节点名称
        private const string thresholdAttr = "threshold";    //阈值
        private const string attackAttr = "attack";          //攻击时间
        private const string releaseAttr = "release";        //释放时间
        private const string ratioAttr = "ratio";            //压限比
        private const string modeAttr = "mode";              //模式
        /// <summary>
        /// Same text as levelAttr, but one is an element name and the other a value of the name
        /// attribute on a param child, so the two never collide.
        /// </summary>
        private const string levelNode = "level";            //电平参数节点名称
        private const string levelAttr = "level";            //电平
        private const string phaseAttr = "phase";            //相位

        private const string outputLevelNode = "outputLevel";//输出模块电平参数名称
        /// <summary>
        /// Same text as modeAttr. Filter params sit inside hpf or lpf elements and compressor
        /// params inside a compressor element, so the shared value is never ambiguous.
        /// </summary>
        private const string filterModeAttr = "mode";        //滤波器模式属性名称
        private const string singEQGroupAttr = "singEQGroup";//卡拉OK模式EQ组
        private const string discoEQGroupAttr = "discoEQGroup";//舞曲模式EQ组
        private const string hPFFreqAttr = "hPFFreq";        //高通滤波频率
        private const string fbeAttr = "fbe";                //反馈抑制
        private const string noiseGateAttr = "noiseGate";    //噪音门
        private const string echoLevelAttr = "echoLevel";    //回声电平
        private const string reverbLevelAttr = "reverbLevel";//混响电平
        private const string directLevelAttr = "directLevel";//直达声电平
        private const string lPFFreqAttr = "lPFFreq";        //低通滤波器频率
        private const string preDelayAttr = "preDelay";      //预延时
        private const string delayTimeAttr = "delayTime";    //延迟时间
        private const string repeatAttr = "repeat";          //重复
        private const string rChDelayTimeAttr = "rChDelayTime";//右声道延迟时间
        private const string rChPreDelayAttr = "rChPreDelay";//右声道预延时
        private const string reverbMicLevelAttr = "reverbMicLevel";//混响话筒电平
        private const string reverbMusicLevelAttr = "reverbMusicLevel";//混响音乐电平
        private const string micHpfFreqAttr = "micHpfFreq";  //话筒混响滤波器频率
        private const string micLpfFreqAttr = "micLpfFreq";  //话筒混响滤波器频率
        private const string musicHpfFreqAttr = "musicHpfFreq";//音乐混响滤波器频率
        private const string musicLpfFreqAttr = "musicLpfFreq";//音乐混响滤波器频率
        private const string bassDampAttr = "bassDamp";      //bass阻尼
        private const string trebleDampAttr = "trebleDamp";  //treble阻尼
        /// <summary>
        /// sing and disco name the two level elements inside each outputLevel element;
        /// ParseOutputLevelParam maps them to singLevel and discoLevel.
        /// </summary>
        private const string singAttr = "sing";              //卡拉OK模式输出模块参数节点名称
        private const string discoAttr = "disco";            //舞曲模式输出模块参数节点名称
        private const string musicLevelAttr = "musicLevel";  //音乐电平节点名称
        private const string micLevelAttr = "micLevel";      //话筒电平节点名称
        private const string hpfNode = "hpf";                //高通滤波参数节点名称
        private const string lpfNode = "lpf";                //低通滤波参数节点名称
        private const string leftChDelayAttr = "leftChDelay";//左声道延迟节点属性名称
        private const string rightChDelayAttr = "rightChDelay";//右声道延迟节点属性名称
        private const string leftChMuteAttr = "leftChMute";  //左声道Mute属性名称
        private const string rightChMuteAttr = "rightChMute";//右声道Mute属性名称
        private const string eqControlModeAttr = "eqControlMode";//EQ控制模式
        private const string delayAttr = "delay";            //延迟
        private const string muteAttr = "mute";              //静音属性名称
        private const string leftChEQGroupAttr = "leftChEQGroup";    //左声道EQ组
        private const string rightChEQGroupAttr = "rightChEQGroup";  //右声道EQ组

        private const string musicStartVolumeAttr = "musicStartVolume";   //音乐初始音量
        private const string musicMaxVolumeAttr = "musicMaxVolume";       //音乐最大音量
        private const string micStartVolumeAttr = "micStartVolume";       //话筒初始音量
        private const string micMaxVolumeAttr = "micMaxVolume";           //话筒最大音量
        private const string effectStartVolumeAttr = "effectStartVolume"; //效果初始音量
        private const string effectMaxVolumeAttr = "effectMaxVolume";     //效果最大音量
        /// <summary>
        /// Only written, and only read back, when all system data is included.
        /// </summary>
        private const string modeNameListNode = "modeNameList";  //自定义模式名称列表节点
        private const string modeNameNode = "modeName";          //每一个模式节点
        private const string deviceModeSaveIndexAttr = "deviceModeSaveIndex";   //模式保存位置
        private const string deviceModeCallIndexAttr = "deviceModeCallIndex";   //模式调用位置
        private const string musicInputGainAttr = "musicInputGain";   //音乐线路输入增益
        private const string systemPasswordAttr = "systemPassword";   //系统密码
        private const string keyboardLockPasswordAttr = "keyboardLockPassword";   //键盘锁密码
        private const string systemUserAttr = "systemUser";  //当前用户
        private const string isLockKeyboardAttr = "isLockKeyboard";   //是否锁定键盘
        private const string musicInputPortAttr = "musicInputPort";   //音乐输入端口
        private const string isEnableRemoteControlAttr = "isEnableRemoteControl";  //是否开启远程控制
        private const string musicVolumeAttr = "musicVolume";  //音乐音量
        private const string micVolumeAttr = "micVolume";      //话筒音量
        private const string effectVolumeAttr = "effectVolume"; //效果音量
        private const string musicMuteAttr = "musicMute";  //音乐是否静音
        private const string micMuteAttr = "micMute";      //话筒是否静音
        private const string effectMuteAttr = "effectMute"; //效果是否静音  
        /// <summary>
        /// Read back from text that Utils.HexStringToByteArray must turn into exactly four bytes,
        /// or the value is ignored.
        /// </summary>
        private const string deviceIdAttr = "deviceId";     //设备序列
        private const string deviceIsActivatedAttr = "deviceIsActivated";   //设备序列是否已经激活
        private const string dataIsPrivateAttr = "dataIsPrivate";  //数据是否区分用户 
        #endregion

        #region 视图文件保存静态方法
        /// <summary>
        /// Builds the whole document in memory first and then lets XmlDocument.Save create or
        /// overwrite the file, so nothing is written if building fails. Passing false leaves out
        /// everything in the system module except the seven volume and input-port params.
        /// </summary>
        public static void SaveToFile(MXEffectorModel effector, string model, string filePath, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = CreateEffectorXmlDoc(effector, model, isContainAllSystemData);
            xmldoc.Save(filePath);
        }

        /// <summary>
        /// The file is opened read-only and parsed with isContainAllSystemData fixed to false. A
        /// file saved with full system data therefore restores only the seven system params that
        /// both branches of ParseSystemParam know. The model argument must match the file's model
        /// attribute, or an exception is thrown.
        /// </summary>
        public static MXEffectorModel LoadFromFile(string filePath, string model)
        {
            // Opened only for reading, so a file that is already open read-only elsewhere can
            // still be loaded, depending on how that other handle shares it.
            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MXEffectorModel effector = LoadFromStream(stream, model, false);
            stream.Close();
            return effector;
        }

        /// <summary>
        /// Inverse of Effector2Buffer. Pass the same isContainAllSystemData value that was used to
        /// write the buffer to get every saved system field back; false restores only the seven
        /// basic system params.
        /// </summary>
        public static MXEffectorModel Buffer2Effector(byte[] buffer, string model, bool isContainAllSystemData = false)
        {
            MemoryStream stream = new MemoryStream(buffer);
            return LoadFromStream(stream, model, isContainAllSystemData);
        }

        /// <summary>
        /// Produces the same XML that SaveToFile writes, but as bytes. ToArray returns only the
        /// bytes written, not the stream's whole internal buffer, so the result can be stored or
        /// sent as is and fed back through Buffer2Effector.
        /// </summary>
        public static byte[] Effector2Buffer(MXEffectorModel effector, string model, bool isContainAllSystemData = false)
        {
            XmlDocument doc = CreateEffectorXmlDoc(effector, model, isContainAllSystemData);
            MemoryStream stream = new MemoryStream();
            doc.Save(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// Shared reader behind LoadFromFile and Buffer2Effector. It checks the root element, then
        /// builds a fresh model from the temp model and lets each known module element overwrite
        /// parts of it. Validation failures throw a bare Exception, and malformed XML throws from
        /// XmlDocument.Load.
        /// </summary>
        private static MXEffectorModel LoadFromStream(Stream stream, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With the resolver cleared, Load does not fetch external DTDs or entities, so parsing
            // depends only on the stream's own bytes.
            xmldoc.XmlResolver = null;
            xmldoc.Load(stream);
            // Maps each module name to its parser. Every entry has the ParseModuleDataCallback
            // shape, which lets the loop below handle all ten modules the same way; system is
            // missing here because its parser takes an extra flag.
            Dictionary<string, ParseModuleDataCallback> fun = new Dictionary<string, ParseModuleDataCallback>
            {
                {musicModule, ParseMusicModule},{micModule, ParseMicModule},
                {musicDeqModule, ParseMusicDeqModule},{micDeqModule, ParseMicDeqModule},
                {echoModule, ParseEchoModule},{reverbModule, ParseReverbModule},
                {mainOutputModule, ParseMainOutputModule},{aux1OutputModule, ParseAux1OutputModule},
                {aux2OutputModule, ParseAux2OutputModule},{surOutputModule, ParseSurOutputModule}
            };
            // The checks from here on run in order: root name, presence of model, value of model,
            // presence of version, value of version. The first failing check throws, so an empty
            // document or one with a different root never reaches the module loop.
            if (xmldoc.DocumentElement == null || xmldoc.DocumentElement.LocalName != rootNodeName)
                throw new Exception();
            XmlElement rootEle = xmldoc.DocumentElement;
            if (!rootEle.HasAttribute(modelAttr))
                throw new Exception();
            if (rootEle.GetAttribute(modelAttr) != model)
                throw new Exception();
            if (!rootEle.HasAttribute(versionAttr))
                throw new Exception();
            if (rootEle.GetAttribute(versionAttr) != version)
                throw new Exception();
            // A copy, so that each load returns its own model.
            MXEffectorModel effector = new MXEffectorModel();
            // Because parsing only overwrites values, any module, param or band absent from the
            // document keeps the temp model's value. Loading an almost empty file with a valid
            // root therefore yields a copy of the temp model.
            effector.CopyFrom(MXEffectorModel.GetTempModel(), true);
            // foreach casts each child node to XmlElement. Every child of the root is expected to
            // be an element; whitespace between elements is not kept as a node because
            // PreserveWhitespace is false by default.
            foreach (XmlElement ele in rootEle.ChildNodes)
            {
                // Only module elements are dispatched, in document order. If two modules share a
                // name, the later one overwrites whatever values both set.
                if (ele.Name != moduleNode)
                    continue;
                string moduleName = ele.GetAttribute(nameAttr);
                // Unknown module names fall through to the system check and are then ignored, so
                // extra modules in a file do not stop it from loading.
                if (fun.ContainsKey(moduleName))
                {
                    fun[moduleName].Invoke(ele, effector);
                    continue;
                }
                if (moduleName == systemModule)
                {
                    ParseSystemParam(ele, effector, isContainAllSystemData);
                }
            }
            return effector;
        }
        #endregion

        #region 视图文件缓存字节数组静态方法
        /// <summary>
        /// Writes the fixed root with model and version attributes, then one module element per
        /// part of the effector, with system last. Order does not matter when loading, since
        /// LoadFromStream dispatches by name, but every module LoadFromStream knows is always
        /// written, so a save and load round trip touches the same modules.
        /// </summary>
        private static XmlDocument CreateEffectorXmlDoc(MXEffectorModel effector, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            // The declaration's utf-8 encoding is what XmlDocument.Save uses when writing to the
            // file or to the memory stream.
            XmlDeclaration xmldec = xmldoc.CreateXmlDeclaration("1.0","utf-8",null);
            xmldoc.AppendChild(xmldec);
            XmlElement rootEle = xmldoc.CreateElement(rootNodeName);
            xmldoc.AppendChild(rootEle);
            rootEle.SetAttribute(modelAttr, model);
            rootEle.SetAttribute(versionAttr, version);
            rootEle.AppendChild(CreateMusicNode(xmldoc, effector.music));
            rootEle.AppendChild(CreateMicNode(xmldoc, effector.mic));
            rootEle.AppendChild(CreateMusicDeqNode(xmldoc, effector.musicDeq));
            rootEle.AppendChild(CreateMicDeqNode(xmldoc, effector.micDeq));
            rootEle.AppendChild(CreateEchoNode(xmldoc, effector.echo));
            rootEle.AppendChild(CreateReverbNode(xmldoc, effector.reverb));
            rootEle.AppendChild(CreateMainOutputNode(xmldoc, effector.mainOutput));
            rootEle.AppendChild(CreateAux1OutputNode(xmldoc, effector.aux1Output));
            rootEle.AppendChild(CreateAux2OutputNode(xmldoc, effector.aux2Output));
            rootEle.AppendChild(CreateSurOutputNode(xmldoc, effector.surOutput));
            rootEle.AppendChild(CreateSystemNode(xmldoc, effector.system, isContainAllSystemData));
            return xmldoc;
        }
        #endregion

        #region 加载模块数据
        /// <summary>
        /// 载入Music模块数据
        /// </summary>
        private static void ParseMusicModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            // Music params are handled by ParseMusicParam; EQ groups are told apart by their name
            // attribute. A group with no name, or with any other name, is skipped, because
            // CreateMusicNode always names both groups.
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

        /// <summary>
        /// Applies one music param. ParseText2Short returns -1 for text that is not a valid short,
        /// so both unparsable and negative values leave the model untouched, while zero is
        /// accepted. Values are saved from each ShortParam's v but loaded into its initV.
        /// </summary>
        private static void ParseMusicParam(XmlElement dataEle,MusicModule music)
        {
            string name = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if(value <0)
                return;
            // Param names other than workMode and workSelect fall out of the switch without
            // effect.
            switch (name)
            {
                case workModeNode:
                    music.wm.initV = value;
                    break;
                case workSelectNode:
                    music.ws.initV = value;
                    break;
                
            }
        }

        /// <summary>
        /// Writes the two params ParseMusicParam understands, then the two EQ groups named sing and
        /// disco so that ParseMusicModule can tell them apart.
        /// </summary>
        private static XmlElement CreateMusicNode(XmlDocument xmldoc, MusicModule music)
        {
            XmlElement rootEle = CreateModuleNode(xmldoc, musicModule);
            rootEle.AppendChild(CreateParamNode(xmldoc, workModeNode, music.wm));
            rootEle.AppendChild(CreateParamNode(xmldoc, workSelectNode, music.ws));
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, music.singEQGroup, singEQGroupAttr));
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, music.discoEQGroup, discoEQGroupAttr));
            return rootEle;
        }
        /// <summary>
        /// 创建Mic模块节点
        /// </summary>
        private static XmlElement CreateMicNode(XmlDocument xmldoc, MicModule mic)
        {
            XmlElement rootEle = CreateModuleNode(xmldoc, micModule);
            // hpf.freqIndex goes through the short overload of CreateParamNode, while fbe goes
            // through the ShortParam overload that writes its v; the load side mirrors this by
            // setting freqIndex directly and fbe.initV.
            rootEle.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, mic.hpf.freqIndex));
            rootEle.AppendChild(CreateParamNode(xmldoc, fbeAttr, mic.fbe));
            // Written without a name attribute, because ParseMicModule accepts any eqGroup element
            // whatever its name.
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, mic.eqGroup));
            return rootEle;
        }

        /// <summary>
        /// Unlike music, the mic module has a single EQ group. If a file holds several eqGroup
        /// elements, each one is applied in turn to the same group, so later ones win for the
        /// values they set.
        /// </summary>
        private static void ParseMicModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            MicModule mic = effector.mic;
            foreach (XmlElement ele in moduleNode.ChildNodes)
            {
                if (ele.Name == paramNode)
                    ParseMicParam(ele, mic);
                else if (ele.Name == eqGroupNode)
                    ParseEQGroup(ele, mic.eqGroup);
            }
        }

        /// <summary>
        /// Same skip rule as the other param parsers: -1 from an unparsable text and any negative
        /// value are dropped, zero is kept.
        /// </summary>
        private static void ParseMicParam(XmlElement dataEle, MicModule mic)
        {
            string name = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value <0)
                return;
            switch (name)
            {
                case hPFFreqAttr:
                    mic.hpf.freqIndex = value;
                    break;
                case fbeAttr:
                    mic.fbe.initV = value;
                    break;
            }
        }

        /// <summary>
        /// Both DEQ modules share one parser and differ only in which DeqModule of the effector
        /// they fill.
        /// </summary>
        private static void ParseMusicDeqModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            ParseDeqModule(moduleNode, effector.musicDeq);
        }

        private static void ParseMicDeqModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            ParseDeqModule(moduleNode, effector.micDeq);
        }

        /// <summary>
        /// Only deqGroup children are read; any other child of a DEQ module is ignored.
        /// </summary>
        private static void ParseDeqModule(XmlElement moduleNode, DeqModule deqModule)
        {
            foreach (XmlElement ele in moduleNode.ChildNodes)
            {
                if (ele.Name == deqGroupNode)
                    ParseDEQGroup(ele, deqModule.deqGroup);
            }
        }

        private static XmlElement CreateMusicDeqNode(XmlDocument xmldoc,DeqModule deq)
        {
            return CreateDeqNode(xmldoc, deq, musicDeqModule);
        }

        private static XmlElement CreateMicDeqNode(XmlDocument xmldoc, DeqModule deq)
        {
            return CreateDeqNode(xmldoc, deq, micDeqModule);
        }

        /// <summary>
        /// A DEQ module element contains exactly one deqGroup element and no params of its own.
        /// </summary>
        private static XmlElement CreateDeqNode(XmlDocument xmldoc, DeqModule deq,string deqModuleName)
        {
            XmlElement rootEle = CreateModuleNode(xmldoc, deqModuleName);
            rootEle.AppendChild(CreateDEQGroupElement(xmldoc, deq._deqGroup));
            return rootEle;
        }
        /// <summary>
        /// 载入Echo模块数据
        /// </summary>
        private static void ParseEchoModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            // Echo level elements are told apart by their name attribute: echoLevel and
            // directLevel each go to their own Level, and any other name is ignored.
            EchoModule echo = effector.echo;
            foreach (XmlElement ele in moduleNode.ChildNodes)
            {
                if (ele.Name == paramNode)
                    ParseEchoParam(ele, echo);
                else if (ele.Name == levelNode)
                {
                    string name = ele.GetAttribute(nameAttr);
                    if (name == echoLevelAttr)
                        ParseLevelElement(ele, echo.echoLevel);
                    else if (name == directLevelAttr)
                        ParseLevelElement(ele, echo.directLevel);
                }
                else if (ele.Name == eqGroupNode)
                    ParseEQGroup(ele, echo.eqGroup);
            }
        }

        /// <summary>
        /// Seven echo params are recognized. The two filter values are assigned straight to
        /// freqIndex, the rest to initV of their ShortParam. Negative or unparsable text leaves a
        /// field at the temp model's value.
        /// </summary>
        private static void ParseEchoParam(XmlElement dataEle,EchoModule echo)
        {
            string name = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value <0)
                return;
            switch (name)
            {
                case hPFFreqAttr:
                    echo.hpf.freqIndex = value;
                    break;
                case lPFFreqAttr:
                    echo.lpf.freqIndex = value;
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
        /// Mirrors ParseEchoModule: two named level elements, seven params, then one unnamed EQ
        /// group. Each param name written here has a matching case in ParseEchoParam, so every
        /// value makes the round trip.
        /// </summary>
        private static XmlElement CreateEchoNode(XmlDocument xmldoc,EchoModule echo)
        {
            XmlElement rootEle = CreateModuleNode(xmldoc, echoModule);
            rootEle.AppendChild(CreateLevelNode(xmldoc, echoLevelAttr, echo.echoLevel));
            rootEle.AppendChild(CreateLevelNode(xmldoc, directLevelAttr, echo.directLevel));
            rootEle.AppendChild(CreateParamNode(xmldoc, hPFFreqAttr, echo.hpf.freqIndex));
            rootEle.AppendChild(CreateParamNode(xmldoc, lPFFreqAttr, echo.lpf.freqIndex));
            rootEle.AppendChild(CreateParamNode(xmldoc, preDelayAttr, echo.preDelay));
            rootEle.AppendChild(CreateParamNode(xmldoc, delayTimeAttr, echo.delayTime));
            rootEle.AppendChild(CreateParamNode(xmldoc, repeatAttr, echo.repeat));
            rootEle.AppendChild(CreateParamNode(xmldoc, rChDelayTimeAttr, echo.rChDelayTime));
            rootEle.AppendChild(CreateParamNode(xmldoc, rChPreDelayAttr, echo.rChPreDelay));
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, echo.eqGroup));
            return rootEle;
        }
        /// <summary>
        /// 载入Reverb模块数据
        /// </summary>
        private static void ParseReverbModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            // Reverb has level elements and params but no EQ group, so any eqGroup element in a
            // reverb module is ignored.
            ReverbModule reverb = effector.reverb;

            foreach (XmlElement ele in moduleNode.ChildNodes)
            {
                if (ele.Name == paramNode)
                    ParseReverbParam(ele, reverb);
                else if (ele.Name == levelNode)
                {
                    string name = ele.GetAttribute(nameAttr);
                    // The element named reverbMicLevel fills reverb.reverbLevel; the save side
                    // writes reverbLevel under that same name, which keeps the pair consistent.
                    if (name == reverbMicLevelAttr)
                        ParseLevelElement(ele, reverb.reverbLevel);
                    else if (name == directLevelAttr)
                        ParseLevelElement(ele, reverb.directLevel);
                    else if (name == reverbMusicLevelAttr)
                        ParseLevelElement(ele, reverb.reverbMusicLevel);
                }
            }
        }

        /// <summary>
        /// Eight reverb params are recognized, each stored into initV of its ShortParam. The usual
        /// rule applies: negative or unparsable text is skipped, zero is accepted.
        /// </summary>
        private static void ParseReverbParam(XmlElement dataEle, ReverbModule reverb)
        {
            string name = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value <0)
                return;
            switch (name)
            {
                case delayTimeAttr:
                    reverb.delayTime.initV = value;
                    break;
                case preDelayAttr:
                    reverb.preDelay.initV = value;
                    break;
                case micHpfFreqAttr:
                    reverb.micHpfFreq.initV = value;
                    break;
                case micLpfFreqAttr:
                    reverb.micLpfFreq.initV = value;
                    break;
                case musicHpfFreqAttr:
                    reverb.musicHpfFreq.initV = value;
                    break;
                case musicLpfFreqAttr:
                    reverb.musicLpfFreq.initV = value;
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
        /// Writes the three level elements and eight params that ParseReverbModule and
        /// ParseReverbParam read back; the order here has no effect on loading.
        /// </summary>
        private static XmlElement CreateReverbNode(XmlDocument xmldoc,ReverbModule reverb)
        {
            XmlElement rootEle = CreateModuleNode(xmldoc, reverbModule);
            rootEle.AppendChild(CreateLevelNode(xmldoc, reverbMicLevelAttr, reverb.reverbLevel));
            rootEle.AppendChild(CreateLevelNode(xmldoc, directLevelAttr, reverb.directLevel));
            rootEle.AppendChild(CreateParamNode(xmldoc, delayTimeAttr, reverb.delayTime));
            rootEle.AppendChild(CreateParamNode(xmldoc, preDelayAttr, reverb.preDelay));
            rootEle.AppendChild(CreateParamNode(xmldoc, micHpfFreqAttr, reverb.micHpfFreq));
            rootEle.AppendChild(CreateParamNode(xmldoc, micLpfFreqAttr, reverb.micLpfFreq));
            rootEle.AppendChild(CreateParamNode(xmldoc, musicHpfFreqAttr, reverb.musicHpfFreq));
            rootEle.AppendChild(CreateParamNode(xmldoc, musicLpfFreqAttr, reverb.musicLpfFreq));
            rootEle.AppendChild(CreateLevelNode(xmldoc, reverbMusicLevelAttr, reverb.reverbMusicLevel));
            rootEle.AppendChild(CreateParamNode(xmldoc, bassDampAttr, reverb.bassDamp));
            rootEle.AppendChild(CreateParamNode(xmldoc, trebleDampAttr, reverb.trebleDamp));
            return rootEle;
        }
        /// <summary>
        /// 载入输出模块数据
        /// </summary>
        private static void ParseMainOutputModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            // Main and surround outputs are both OutputModule and share ParseOutputModule; the two
            // aux outputs use ParseAuxModule instead.
            ParseOutputModule(moduleNode, effector.mainOutput);
        }

        private static void ParseAux1OutputModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            ParseAuxModule(moduleNode, effector.aux1Output);
        }

        private static void ParseAux2OutputModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            ParseAuxModule(moduleNode, effector.aux2Output);
        }

        private static void ParseSurOutputModule(XmlElement moduleNode, MXEffectorModel effector)
        {
            ParseOutputModule(moduleNode, effector.surOutput);
        }

        /// <summary>
        /// Params, then left and right EQ groups chosen by name, then everything else through
        /// ParseOutputBaseModule. ConstraintParam runs only after every child has been applied, so
        /// it sees the final loaded values rather than a half-loaded module.
        /// </summary>
        private static void ParseOutputModule(XmlElement moduleNode, OutputModule output)
        {
            foreach (XmlElement ele in moduleNode.ChildNodes)
            {
                if (ele.Name == paramNode)
                    ParseOutputParam(ele, output);
                else if (ele.Name == eqGroupNode)
                {
                    string eqGroupName = ele.GetAttribute(nameAttr);
                    if (eqGroupName == leftChEQGroupAttr)
                        ParseEQGroup(ele, output.leftEQGroup);
                    else if (eqGroupName == rightChEQGroupAttr)
                        ParseEQGroup(ele, output.rightEQGroup);
                }
                else
                {
                    // Any element that is neither a param nor an eqGroup is offered to the shared
                    // base parser, which itself ignores names it does not know.
                    ParseOutputBaseModule(ele, output);
                }
            }
            output.ConstraintParam();
        }

        /// <summary>
        /// Aux outputs have one EQ group, read whatever its name, and their own two params. No
        /// ConstraintParam call follows here, unlike ParseOutputModule.
        /// </summary>
        private static void ParseAuxModule(XmlElement moduleNode, AuxOutputModule output)
        {
            foreach (XmlElement ele in moduleNode.ChildNodes)
            {
                if (ele.Name == paramNode)
                    ParseAuxOutputParam(ele,output);
                else if (ele.Name == eqGroupNode)
                {
                    ParseEQGroup(ele, output.eqGroup);
                }
                else
                {
                    ParseOutputBaseModule(ele, output);
                }
            }
        }

        /// <summary>
        /// Five params of a main or surround output, each stored into initV. Negative or unparsable
        /// values are dropped.
        /// </summary>
        private static void ParseOutputParam(XmlElement dataEle, OutputModule output)
        {
            string name = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value <0)
                return;
            switch (name)
            {
                case leftChDelayAttr:
                    output.leftChDelay.initV = value;
                    break;
                case rightChDelayAttr:
                    output.rightChDelay.initV = value;
                    break;
                case leftChMuteAttr:
                    output.leftChMute.initV = value;
                    break;
                case rightChMuteAttr:
                    output.rightChMute.initV = value;
                    break;
                case eqControlModeAttr:
                    output.eqControlMode.initV = value;
                    break;
            }
        }

        /// <summary>
        /// Only delay and mute apply to aux outputs; names meant for main outputs, such as
        /// leftChDelay, fall through unused.
        /// </summary>
        private static void ParseAuxOutputParam(XmlElement dataEle, AuxOutputModule output)
        {
            string name = dataEle.GetAttribute(nameAttr);
            short value = ParseText2Short(dataEle.InnerText);
            if (value <0)
                return;
            switch (name)
            {
                case delayAttr:
                    output.delay.initV = value;
                    break;
                case muteAttr:
                    output.mute.initV = value;
                    break;
            }
        }

        /// <summary>
        /// Handles the parts every output module shares: four named outputLevel elements, the hpf
        /// and lpf filters and the compressor. Each match returns at once, and an element that
        /// matches nothing leaves the output unchanged.
        /// </summary>
        private static void ParseOutputBaseModule(XmlElement ele, OutputBaseModule output)
        {
            if (ele.Name == outputLevelNode)
            {
                string name = ele.GetAttribute(nameAttr);
                if (name == musicLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.musicLevel);
                    return;
                }
                if (name == micLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.micLevel);
                    return;
                }
                if (name == echoLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.echoLevel);
                    return;
                }
                if (name == reverbLevelAttr)
                {
                    ParseOutputLevelParam(ele, output.reverbLevel);
                    return;
                }
            }
            if (ele.Name == hpfNode)
            {
                ParseOutputHpfParam(ele, output);
                return;
            }
            if (ele.Name == lpfNode)
            {
                ParseOutputLpfParam(ele, output);
                return;
            }
            if (ele.Name == compressorNode)
            {
                // Which ParseCompressorElement overload runs depends on the declared type of
                // output.compressor. Only the MXCompressor overload also reads mode.
                ParseCompressorElement(ele, output.compressor);
                return;
            }
        }

        /// <summary>
        /// Maps mode to typeIndex, freq to freqIndex and q to qIndex, the same three values
        /// CreateOutputFilterNode writes. They are assigned directly rather than through initV.
        /// </summary>
        private static void ParseOutputHpfParam(XmlElement dataEle, OutputBaseModule outputBase)
        {
            foreach (XmlElement ele in dataEle.ChildNodes)
            {
                if (ele.Name == paramNode)
                {
                    string name = ele.GetAttribute(nameAttr);
                    short value = ParseText2Short(ele.InnerText);
                    if (value < 0)
                        break;
                    if (name == filterModeAttr)
                        outputBase.hpf.typeIndex = value;
                    else if (name == freqAttr)
                        outputBase.hpf.freqIndex = value;
                    else if (name == qAttr)
                        outputBase.hpf.qIndex = value;
                }
            }
        }

        /// <summary>
        /// Same mapping as the hpf parser, applied to the low-pass filter of the output.
        /// </summary>
        private static void ParseOutputLpfParam(XmlElement dataEle, OutputBaseModule outputBase)
        {
            foreach (XmlElement ele in dataEle.ChildNodes)
            {
                if (ele.Name == paramNode)
                {
                    string name = ele.GetAttribute(nameAttr);
                    short value = ParseText2Short(ele.InnerText);
                    if (value < 0)
                        break;
                    if (name == filterModeAttr)
                        outputBase.lpf.typeIndex = value;
                    else if (name == freqAttr)
                        outputBase.lpf.freqIndex = value;
                    else if (name == qAttr)
                        outputBase.lpf.qIndex = value;
                }
            }
        }

        /// <summary>
        /// An outputLevel element holds two level elements, named sing and disco, each parsed by
        /// ParseLevelElement into its own Level.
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

        private static XmlElement CreateMainOutputNode(XmlDocument xmldoc,OutputModule output)
        {
            return CreateOutputNode(xmldoc, output, mainOutputModule);
        }

        private static XmlElement CreateAux1OutputNode(XmlDocument xmldoc, AuxOutputModule output)
        {
            return CreateAuxOutputNode(xmldoc, output, aux1OutputModule);
        }

        private static XmlElement CreateAux2OutputNode(XmlDocument xmldoc, AuxOutputModule output)
        {
            return CreateAuxOutputNode(xmldoc, output, aux2OutputModule);
        }

        private static XmlElement CreateSurOutputNode(XmlDocument xmldoc, OutputModule output)
        {
            return CreateOutputNode(xmldoc, output, surOutputModule);
        }

        /// <summary>
        /// The output base parts first, then the five main-output params from AppendOutput, then
        /// the left and right EQ groups under the names ParseOutputModule looks for.
        /// </summary>
        private static XmlElement CreateOutputNode(XmlDocument xmldoc, OutputModule output, string name)
        {
            XmlElement rootEle = CreateOutputBaseNode(xmldoc, output, name);
            AppendOutput(xmldoc, rootEle, output);
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, output.leftEQGroup, leftChEQGroupAttr));
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, output.rightEQGroup, rightChEQGroupAttr));
            return rootEle;
        }

        /// <summary>
        /// Same base parts as the main output, then the two aux params and one unnamed EQ group.
        /// </summary>
        private static XmlElement CreateAuxOutputNode(XmlDocument xmldoc, AuxOutputModule output, string name)
        {
            XmlElement rootEle = CreateOutputBaseNode(xmldoc, output, name);
            AppendAux(xmldoc, rootEle, output);
            rootEle.AppendChild(CreateEQGroupElement(xmldoc, output.eqGroup));
            return rootEle;
        }

        private static void AppendOutput(XmlDocument xmldoc, XmlElement outputEle, OutputModule output)
        {
            outputEle.AppendChild(CreateParamNode(xmldoc, leftChDelayAttr, output.leftChDelay));
            outputEle.AppendChild(CreateParamNode(xmldoc, rightChDelayAttr, output.rightChDelay));
            outputEle.AppendChild(CreateParamNode(xmldoc, leftChMuteAttr, output.leftChMute));
            outputEle.AppendChild(CreateParamNode(xmldoc, rightChMuteAttr, output.rightChMute));
            outputEle.AppendChild(CreateParamNode(xmldoc, eqControlModeAttr, output.eqControlMode));
        }

        private static void AppendAux(XmlDocument xmldoc, XmlElement outputEle, AuxOutputModule output)
        {
            outputEle.AppendChild(CreateParamNode(xmldoc, delayAttr, output.delay));
            outputEle.AppendChild(CreateParamNode(xmldoc, muteAttr, output.mute));
        }

        /// <summary>
        /// Creates the module element and appends the parts shared by every output kind: four
        /// outputLevel elements named music, mic, echo and reverb, two filter elements and the
        /// compressor.
        /// </summary>
        private static XmlElement CreateOutputBaseNode(XmlDocument xmldoc, OutputBaseModule output, string name)
        {
            XmlElement baseEle = CreateModuleNode(xmldoc, name);
            baseEle.AppendChild(CreateOutputLevelNode(xmldoc, output.musicLevel, musicLevelAttr));
            baseEle.AppendChild(CreateOutputLevelNode(xmldoc, output.micLevel, micLevelAttr));
            baseEle.AppendChild(CreateOutputLevelNode(xmldoc, output.echoLevel, echoLevelAttr));
            baseEle.AppendChild(CreateOutputLevelNode(xmldoc, output.reverbLevel, reverbLevelAttr));
            baseEle.AppendChild(CreateOutputFilterNode(xmldoc, output.hpf, hpfNode));
            baseEle.AppendChild(CreateOutputFilterNode(xmldoc, output.lpf, lpfNode));
            baseEle.AppendChild(CreateCompressorNode(xmldoc, output.compressor));
            return baseEle;
        }
        /// <summary>
        /// 加载系统模块参数
        /// </summary>
        private static void ParseSystemParam(XmlElement dataEle,MXEffectorModel effector, bool isContainAllSystemData)
        {
            // Relies on effector.system being a SystemModule; the as cast yields null otherwise,
            // and the first member access would then throw. The flag picks between two separate
            // readers.
            SystemModule system = effector.system as SystemModule;
            if (isContainAllSystemData)
            {
                // With full data, sixteen ShortParams are updated through this table. Because the
                // dictionary holds the model's own ShortParam objects, assigning initV through it
                // changes the effector directly.
                Dictionary<string, ShortParam> deviceParamDic = new Dictionary<string, ShortParam>
                {
                    { musicStartVolumeAttr, system.musicStartVolume },{ musicMaxVolumeAttr, system.musicMaxVolume },
                    { micStartVolumeAttr, system.micStartVolume },{ micMaxVolumeAttr, system.micMaxVolume },
                    { effectStartVolumeAttr, system.effectStartVolume },{ effectMaxVolumeAttr, system.effectMaxVolume },
                    { musicVolumeAttr, system.musicVolume },{ micVolumeAttr, system.micVolume },
                    { effectVolumeAttr, system.effectVolume },{ deviceModeSaveIndexAttr, system.deviceModeSaveIndex },
                    { deviceModeCallIndexAttr, system.deviceModeCallIndex },{ musicInputGainAttr, system.musicInputGain },
                    { systemUserAttr, system.user },{ isLockKeyboardAttr, system.isLockKeyboard },
                    { musicInputPortAttr, system.musicInputPort }, { isEnableRemoteControlAttr, system.isEnableRemote }
                };
                foreach (XmlElement ele in dataEle.ChildNodes)
                {
                    string name;
                    // Params not in the table go to the switch below; any other name, including
                    // the seven-only set's extra keys, is dropped by the final continue.
                    if (ele.Name == paramNode)
                    {
                        name = ele.GetAttribute(nameAttr);
                        if (deviceParamDic.ContainsKey(name))
                        {
                            short value = ParseText2Short(ele.InnerText);
                            // Negative or unparsable values are skipped and leave the temp model's
                            // value in place. Zero is accepted, as in the non-full branch below.
                            if (value < 0)
                                continue;
                            deviceParamDic[name].initV = value;
                            continue;
                        }
                        switch (name)
                        {
                            // Passwords are kept as the raw inner text, with no number parsing and
                            // no negative check.
                            case systemPasswordAttr:
                                system.systemPasswordInit = ele.InnerText;
                                continue;
                            case keyboardLockPasswordAttr:
                                system.keyboardLockPasswordInit = ele.InnerText;
                                continue;
                            case deviceIdAttr:
                                // The text must convert to exactly four bytes; anything else,
                                // including a null result, keeps the existing id. The four bytes
                                // are copied into the existing deviceId array rather than
                                // replacing it.
                                byte[] byteId = Utils.HexStringToByteArray(ele.InnerText);
                                if (byteId == null || byteId.Length != 4) 
                                    continue;
                                Array.Copy(byteId, system.deviceId, 4);
                                continue;
                            case deviceIsActivatedAttr:
                                // Unlike the table entries, these two flags skip the negative
                                // check, so the -1 that ParseText2Short returns for unparsable
                                // text reaches Short2Bool as is.
                                short deviceIsActivatedSs = ParseText2Short(ele.InnerText);
                                system.deviceIsActivated = DataConverter.Short2Bool(deviceIsActivatedSs);
                                continue;
                            case dataIsPrivateAttr:
                                short dataIsPrivateSs = ParseText2Short(ele.InnerText);
                                system.dataIsPrivate = DataConverter.Short2Bool(dataIsPrivateSs);
                                continue;
                        }
                        continue;
                    }
                    if (ele.Name == modeNameListNode)
                    {
                        foreach (XmlElement modeNameEle in ele.ChildNodes)
                        {
                            if (modeNameEle.Name != modeNameNode) 
                                continue;
                            // The index attribute is parsed like any other value; it has to be at
                            // least zero and below deviceModeCount before a name is stored.
                            short modeIndex = ParseText2Short(modeNameEle.GetAttribute(indexAttr));
                            if (modeIndex < 0 || modeIndex >= system.deviceModeCount)
                                break;
                            string modeName = modeNameEle.InnerText;
                            // Names are capped at twenty characters: a twenty-five character name
                            // keeps its first twenty, and shorter names are stored unchanged.
                            if (modeName.Length > 20)
                                modeName = modeName.Substring(0, 20);
                            system.deviceModeList[modeIndex] = modeName;
                        }
                    }
                }
            }
            else
            {
                // Without full data only the seven params that CreateSystemNode always writes are
                // known, so a short save and a short load cover exactly the same fields.
                Dictionary<string, ShortParam> deviceParamDic = new Dictionary<string, ShortParam>
                {
                    { musicStartVolumeAttr, system.musicStartVolume },{ musicMaxVolumeAttr, system.musicMaxVolume },
                    { micStartVolumeAttr, system.micStartVolume },{ micMaxVolumeAttr, system.micMaxVolume },
                    { effectStartVolumeAttr, system.effectStartVolume },{ effectMaxVolumeAttr, system.effectMaxVolume },
                    { musicInputPortAttr, system.musicInputPort }
                };
                foreach (XmlElement ele in dataEle.ChildNodes)
                {
                    if (ele.Name != paramNode)
                        break;
                    string name = ele.GetAttribute(nameAttr);
                    short value = ParseText2Short(ele.InnerText);
                    if (value < 0)
                        break;
                    if (deviceParamDic.ContainsKey(name))
                        deviceParamDic[name].initV = value;
                }
                // Called once after all basic params have been applied, and only in this branch;
                // the full branch loads the current volumes from the file itself instead.
                system.UpdateCurrVolume();
            }
        }

        /// <summary>
        /// The first seven params are always written. The rest, including the mode-name list,
        /// passwords, device id and the two flags converted with Bool2Short, appear only when
        /// isContainAllSystemData is true, matching the two branches of ParseSystemParam.
        /// </summary>
        private static XmlElement CreateSystemNode(XmlDocument xmldoc, SystemModuleBase system, bool isContainAllSystemData)
        {
            XmlElement deviceEle = CreateModuleNode(xmldoc, systemModule);
            deviceEle.AppendChild(CreateParamNode(xmldoc, musicStartVolumeAttr, system.musicStartVolume));
            deviceEle.AppendChild(CreateParamNode(xmldoc, musicMaxVolumeAttr, system.musicMaxVolume));
            deviceEle.AppendChild(CreateParamNode(xmldoc, micStartVolumeAttr, system.micStartVolume));
            deviceEle.AppendChild(CreateParamNode(xmldoc, micMaxVolumeAttr, system.micMaxVolume));
            deviceEle.AppendChild(CreateParamNode(xmldoc, effectStartVolumeAttr, system.effectStartVolume));
            deviceEle.AppendChild(CreateParamNode(xmldoc, effectMaxVolumeAttr, system.effectMaxVolume));
            deviceEle.AppendChild(CreateParamNode(xmldoc, musicInputPortAttr, system.musicInputPort));
            if (isContainAllSystemData)
            {
                deviceEle.AppendChild(CreateModeNameListElement(xmldoc, system.deviceModeList));
                deviceEle.AppendChild(CreateParamNode(xmldoc, deviceModeSaveIndexAttr, system.deviceModeSaveIndex));
                deviceEle.AppendChild(CreateParamNode(xmldoc, deviceModeCallIndexAttr, system.deviceModeCallIndex));
                deviceEle.AppendChild(CreateParamNode(xmldoc, musicInputGainAttr, system.musicInputGain));
                deviceEle.AppendChild(CreateParamNode(xmldoc, systemPasswordAttr, system.systemPassword));
                deviceEle.AppendChild(CreateParamNode(xmldoc, keyboardLockPasswordAttr, system.keyboardLockPassword));
                deviceEle.AppendChild(CreateParamNode(xmldoc, systemUserAttr, system.user));
                deviceEle.AppendChild(CreateParamNode(xmldoc, isLockKeyboardAttr, system.isLockKeyboard));
                deviceEle.AppendChild(CreateParamNode(xmldoc, isEnableRemoteControlAttr, system.isEnableRemote));
                deviceEle.AppendChild(CreateParamNode(xmldoc, musicVolumeAttr, system.musicVolume));
                deviceEle.AppendChild(CreateParamNode(xmldoc, micVolumeAttr, system.micVolume));
                deviceEle.AppendChild(CreateParamNode(xmldoc, effectVolumeAttr, system.effectVolume));
                deviceEle.AppendChild(CreateParamNode(xmldoc, deviceIdAttr, system.deviceIdCode));
                deviceEle.AppendChild(CreateParamNode(xmldoc, deviceIsActivatedAttr, DataConverter.Bool2Short(system.deviceIsActivated)));
                deviceEle.AppendChild(CreateParamNode(xmldoc, dataIsPrivateAttr, DataConverter.Bool2Short(system.dataIsPrivate)));
            }
            return deviceEle;
        }

        /// <summary>
        /// One modeName element per array entry, its index attribute set to the array position. On
        /// load these indices are checked against deviceModeCount before use.
        /// </summary>
        private static XmlElement CreateModeNameListElement(XmlDocument xmldoc, string[] deviceModeList)
        {
            XmlElement ele = xmldoc.CreateElement(modeNameListNode);
            for (int i = 0; i < deviceModeList.Length; ++i)
            {
                XmlElement modeEle = xmldoc.CreateElement(modeNameNode);
                modeEle.SetAttribute(indexAttr, i.ToString());
                modeEle.InnerText = deviceModeList[i];
                ele.AppendChild(modeEle);
            }
            return ele;
        }

        /// <summary>
        /// The filter's typeIndex, freqIndex and qIndex are written under mode, freq and q, the
        /// names ParseOutputHpfParam and ParseOutputLpfParam read.
        /// </summary>
        private static XmlElement CreateOutputFilterNode(XmlDocument xmldoc, XPFilterBase filter, string name)
        {
            XmlElement eleRoot = xmldoc.CreateElement(name);
            eleRoot.AppendChild(CreateParamNode(xmldoc, filterModeAttr, filter.typeIndex));
            eleRoot.AppendChild(CreateParamNode(xmldoc, freqAttr, filter.freqIndex));
            eleRoot.AppendChild(CreateParamNode(xmldoc, qAttr, filter.qIndex));
            return eleRoot;
        }

        /// <summary>
        /// Wraps the sing and disco levels in one outputLevel element whose name attribute lets
        /// ParseOutputBaseModule route it to the matching OutputLevel.
        /// </summary>
        private static XmlElement CreateOutputLevelNode(XmlDocument xmldoc, OutputLevel outputLevel, string name)
        {
            XmlElement eleRoot = xmldoc.CreateElement(outputLevelNode);
            eleRoot.SetAttribute(nameAttr, name);
            eleRoot.AppendChild(CreateLevelNode(xmldoc, singAttr, outputLevel.singLevel));
            eleRoot.AppendChild(CreateLevelNode(xmldoc, discoAttr, outputLevel.discoLevel));
            return eleRoot;
        }

        /// <summary>
        /// Reads only the level and phase params of a level element; other children or names are
        /// skipped, as are negative or unparsable values.
        /// </summary>
        private static void ParseLevelElement(XmlElement levelEle,Level level)
        {
            foreach (XmlElement ele in levelEle.ChildNodes)
            {
                if (ele.Name != paramNode)
                    continue;
                string name = ele.GetAttribute(nameAttr);
                short value = ParseText2Short(ele.InnerText);
                if(value < 0)
                    continue;
                switch (name)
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

        /// <summary>
        /// Writes the two params ParseLevelElement reads, under a name attribute that the module
        /// parsers use to pick the target Level.
        /// </summary>
        private static XmlElement CreateLevelNode(XmlDocument xmldoc, string name, Level level)
        {
            XmlElement rootEle = xmldoc.CreateElement(levelNode);
            rootEle.SetAttribute(nameAttr, name);
            rootEle.AppendChild(CreateParamNode(xmldoc, levelAttr, level.level));
            rootEle.AppendChild(CreateParamNode(xmldoc, phaseAttr, level.phase));
            return rootEle;
        }

        /// <summary>
        /// Overload for MXCompressor: five params including mode. The element name is checked again
        /// here, so calling it with any other element does nothing.
        /// </summary>
        private static void ParseCompressorElement(XmlElement limiterEle, MXCompressor compressor)
        {
            if (limiterEle.Name != compressorNode)
                return;
            foreach (XmlElement ele in limiterEle.ChildNodes)
            {
                if(ele.Name != paramNode)
                    continue;
                string name = ele.GetAttribute(nameAttr);
                short value = ParseText2Short(ele.InnerText);
                if (value < 0)
                    continue;
                switch (name)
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
                    case modeAttr:
                        compressor.mode.initV = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the five params the MXCompressor overload of ParseCompressorElement reads back.
        /// </summary>
        private static XmlElement CreateCompressorNode(XmlDocument xmldoc,MXCompressor compressor)
        {
            XmlElement compressorEle = xmldoc.CreateElement(compressorNode);
            compressorEle.AppendChild(CreateParamNode(xmldoc, thresholdAttr, compressor.threshold));
            compressorEle.AppendChild(CreateParamNode(xmldoc, attackAttr, compressor.attack));
            compressorEle.AppendChild(CreateParamNode(xmldoc, releaseAttr, compressor.release));
            compressorEle.AppendChild(CreateParamNode(xmldoc, ratioAttr, compressor.ratio));
            compressorEle.AppendChild(CreateParamNode(xmldoc, modeAttr, compressor.mode));
            return compressorEle;
        }

        /// <summary>
        /// Overload for Compressor: same pattern as the MXCompressor version but without mode, so a
        /// mode param is ignored by this one.
        /// </summary>
        private static void ParseCompressorElement(XmlElement compressorEle, Compressor compressor)
        {
            if (compressorEle.Name != compressorNode)
                return;
            foreach (XmlElement ele in compressorEle.ChildNodes)
            {
                if (ele.Name != paramNode)
                    continue;
                string name = ele.GetAttribute(nameAttr);
                short value = ParseText2Short(ele.InnerText);
                if (value < 0)
                    continue;
                switch (name)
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

        /// <summary>
        /// A DEQ group carries only currEQIndex as a group-level param, then one deq element per
        /// band inside a deqList element.
        /// </summary>
        private static XmlElement CreateDEQGroupElement(XmlDocument xmldoc, DEQGroup deqGroup)
        {
            XmlElement eleRoot = xmldoc.CreateElement(deqGroupNode);
            eleRoot.AppendChild(CreateParamNode(xmldoc, currEQIndexAttr,deqGroup.currEQIndex));
            XmlElement eleList = xmldoc.CreateElement(deqListNode);
            foreach (DEQ eq in deqGroup.eqList)
            {
                eleList.AppendChild(CreateDEQElement(xmldoc, eq));
            }
            eleRoot.AppendChild(eleList);
            return eleRoot;
        }

        /// <summary>
        /// The name attribute is written only when a name is given; with the default empty string,
        /// the element is unnamed, which suits parsers that do not look at names.
        /// </summary>
        private static XmlElement CreateEQGroupElement(XmlDocument xmldoc, EQGroup eqGroup,string name = "")
        {
            XmlElement eleRoot = xmldoc.CreateElement(eqGroupNode);
            if(!string.IsNullOrEmpty(name))
                eleRoot.SetAttribute(nameAttr,name);
            eleRoot.AppendChild(CreateParamNode(xmldoc, currEQIndexAttr, eqGroup.currEQIndex));
            eleRoot.AppendChild(CreateParamNode(xmldoc, eqIsPassAttr, eqGroup.eqPassIndex));
            XmlElement eleList = xmldoc.CreateElement(eqListNode);
            foreach (EQ eq in eqGroup.eqList)
            {
                eleList.AppendChild(CreateEQElement(xmldoc, eq));
            }
            eleRoot.AppendChild(eleList);
            return eleRoot;
        }

        /// <summary>
        /// Group-level params and the band list may come in any order. Each child of eqList goes to
        /// ParseEQElement, which ignores elements not named eq.
        /// </summary>
        private static void ParseEQGroup(XmlElement eqGroupEle, EQGroup eqGroup)
        {
            foreach (XmlElement ele in eqGroupEle.ChildNodes)
            {
                if (ele.Name == paramNode)
                {
                    string name = ele.GetAttribute(nameAttr);
                    short value = ParseText2Short(ele.InnerText);
                    if (value < 0)
                        continue;
                    switch (name)
                    {
                        case currEQIndexAttr:
                            eqGroup.currEQIndex = value;
                            break;
                        case eqIsPassAttr:
                            eqGroup.eqPassIndex = value;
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

        /// <summary>
        /// Only currEQIndex is read at group level; the band list is handled element by element by
        /// ParseDEQElement.
        /// </summary>
        private static void ParseDEQGroup(XmlElement deqGroupEle, DEQGroup deqGroup)
        {
            foreach (XmlElement ele in deqGroupEle.ChildNodes)
            {
                if (ele.Name == paramNode)
                {
                    string name = ele.GetAttribute(nameAttr);
                    short value = ParseText2Short(ele.InnerText);
                    if (value < 0)
                        continue;
                    if (name == currEQIndexAttr)
                        deqGroup.currEQIndex = value;
                }
                else if (ele.Name == deqListNode)
                {
                    foreach (XmlElement deqEle in ele.ChildNodes)
                    {
                        ParseDEQElement(deqEle, deqGroup);
                    }
                }
            }
        }

        /// <summary>
        /// A missing index attribute gives an empty string, which fails to parse and becomes -1, so
        /// the band is skipped. The index must also be below eqBandCount: with a band count of 10,
        /// index 9 is accepted and 10 is ignored.
        /// </summary>
        private static void ParseEQElement(XmlElement eqEle,EQGroup eqGroup)
        {
            if (eqEle.Name != eqNode)
                return;
            short eqIndex = ParseText2Short(eqEle.GetAttribute(indexAttr));
            if (eqIndex < 0 || eqIndex >= eqGroup.eqBandCount)
                return;
            foreach (XmlElement ele in eqEle.ChildNodes)
            {
                if (ele.Name != paramNode)
                    continue;
                string name = ele.GetAttribute(nameAttr);
                short value = ParseText2Short(ele.InnerText);
                if (value < 0)
                    continue;
                // Each recognized name writes one field of the selected band; unknown names and
                // negative or unparsable values leave the band as it was.
                switch (name)
                {
                    case typeAttr:
                        eqGroup.eqList[eqIndex].typeIndex = value;
                        break;
                    case freqAttr:
                        eqGroup.eqList[eqIndex].freqIndex = value;
                        break;
                    case gainAttr:
                        eqGroup.eqList[eqIndex].gainIndex = value;
                        break;
                    case qAttr:
                        eqGroup.eqList[eqIndex].qIndex_ = value;
                        break;
                    case sAttr:
                        eqGroup.eqList[eqIndex].sIndex_ = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Same index rules as ParseEQElement. The band is looked up once, and the twelve
        /// recognized params are applied to that DEQ object in any order.
        /// </summary>
        private static void ParseDEQElement(XmlElement deqEle, DEQGroup deqGroup)
        {
            if (deqEle.Name != deqNode)
                return;
            short eqIndex = ParseText2Short(deqEle.GetAttribute(indexAttr));
            if (eqIndex < 0 || eqIndex >= deqGroup.eqBandCount)
                return;
            DEQ deq = deqGroup.deqList[eqIndex];
            foreach (XmlElement ele in deqEle.ChildNodes)
            {
                if (ele.Name != paramNode)
                    continue;
                string name = ele.GetAttribute(nameAttr);
                short value = ParseText2Short(ele.InnerText);
                if (value < 0)
                    continue;
                switch (name)
                {
                    case eqIsPassAttr:
                        deq.deqIsPass.initV = value;
                        break;
                    case typeAttr:
                        deq.typeIndex = value;
                        break;
                    case freqAttr:
                        deq.freqIndex = value;
                        break;
                    case gainAttr:
                        deq.gainIndex = value;
                        break;
                    case qAttr:
                        deq.qIndex_ = value;
                        break;
                    case sAttr:
                        deq.sIndex_ = value;
                        break;
                    case deqControlModeAttr:
                        deq.deqCM.initV = value;
                        break;
                    case attackAttr:
                        deq.attack.initV = value;
                        break;
                    case releaseAttr:
                        deq.release.initV = value;
                        break;
                    case thresholdAttr:
                        deq.threshold.initV = value;
                        break;
                    case ratioAttr:
                        deq.ratio.initV = value;
                        break;
                    case dynamicModeAttr:
                        deq.deqDM.initV = value;
                        break;
                }
            }
        }

        /// <summary>
        /// The band's own index is written as an attribute, so on load each band finds its slot by
        /// this value rather than by its position in the list.
        /// </summary>
        private static XmlElement CreateEQElement(XmlDocument xmldoc,EQ eq)
        {
            XmlElement eleRoot = xmldoc.CreateElement(eqNode);
            eleRoot.SetAttribute(indexAttr, eq.index.ToString());
            eleRoot.AppendChild(CreateParamNode(xmldoc, typeAttr, eq.typeIndex));
            eleRoot.AppendChild(CreateParamNode(xmldoc, freqAttr, eq.freqIndex));
            eleRoot.AppendChild(CreateParamNode(xmldoc, gainAttr, eq.gainIndex));
            eleRoot.AppendChild(CreateParamNode(xmldoc, qAttr,eq.qIndex_));
            eleRoot.AppendChild(CreateParamNode(xmldoc, sAttr, eq.sIndex_));
            return eleRoot;
        }

        /// <summary>
        /// Writes the same twelve params that ParseDEQElement recognizes, with the band index as an
        /// attribute.
        /// </summary>
        private static XmlElement CreateDEQElement(XmlDocument xmldoc, DEQ deq)
        {
            XmlElement deqEle = xmldoc.CreateElement(deqNode);
            deqEle.SetAttribute(indexAttr, deq.index.ToString());
            deqEle.AppendChild(CreateParamNode(xmldoc,eqIsPassAttr,deq.deqIsPass));
            deqEle.AppendChild(CreateParamNode(xmldoc, typeAttr, deq.typeIndex));
            deqEle.AppendChild(CreateParamNode(xmldoc, freqAttr, deq.freqIndex));
            deqEle.AppendChild(CreateParamNode(xmldoc, gainAttr, deq.gainIndex));
            deqEle.AppendChild(CreateParamNode(xmldoc, qAttr,deq.qIndex_));
            deqEle.AppendChild(CreateParamNode(xmldoc, sAttr,deq.sIndex_));
            deqEle.AppendChild(CreateParamNode(xmldoc, deqControlModeAttr,deq.deqCM));
            deqEle.AppendChild(CreateParamNode(xmldoc, attackAttr,deq.attack));
            deqEle.AppendChild(CreateParamNode(xmldoc, releaseAttr,deq.release));
            deqEle.AppendChild(CreateParamNode(xmldoc, thresholdAttr,deq.threshold));
            deqEle.AppendChild(CreateParamNode(xmldoc, ratioAttr,deq.ratio));
            deqEle.AppendChild(CreateParamNode(xmldoc, dynamicModeAttr,deq.deqDM));
            return deqEle;
        }

        /// <summary>
        /// The three overloads chain: a ShortParam is written as its v, a short as its decimal
        /// text, and the string overload builds the actual param element.
        /// </summary>
        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, ShortParam param)
        {
            return CreateParamNode(xmldoc, name, param.v);
        }

        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, short param)
        {
            return CreateParamNode(xmldoc, name, param.ToString());
        }

        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, string value)
        {
            XmlElement rootEle = xmldoc.CreateElement(paramNode);
            rootEle.SetAttribute(nameAttr, name);
            rootEle.InnerText = value;
            return rootEle;
        }

        /// <summary>
        /// Module elements are found on load only through this name attribute, so the name passed
        /// here must be one of the module constants.
        /// </summary>
        private static XmlElement CreateModuleNode(XmlDocument xmldoc, string moduleName)
        {
            XmlElement moduleEle = xmldoc.CreateElement(moduleNode);
            moduleEle.SetAttribute(nameAttr, moduleName);
            return moduleEle;
        }
        #endregion

        #region 其他辅助方法
        /// <summary>
        /// Turns inner text or an attribute into a short, with -1 meaning the text could not be
        /// parsed. Text outside the short range such as 40000 also gives -1, surrounding whitespace
        /// is allowed, and a real -5 is dropped the same way as text like abc because every caller
        /// skips negatives.
        /// </summary>
        private static short ParseText2Short(string txt)
        {
            short value;
            if (short.TryParse(txt, out value))
                return value;
            return -1;
        }
        #endregion
    }
}
