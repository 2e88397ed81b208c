/*
 * Loads and saves preset groups, each pairing one audio system (loudspeaker, power amplifier and
 * microphone) with a list of effector modes. A group is stored as XML, and each mode body is the
 * serialized effector compressed, encrypted and Base64 encoded. Loading runs once on a background
 * worker: it reads the built-in byte tables for the current device model first, then the custom
 * preset files, and merges both into one audio-system-to-modes map. When loading ends, a flag is
 * set and an event is raised. Export writes a new file and adds or replaces its entry in the same
 * map. The map is filled off the calling thread, so readers should wait for the flag or the
 * completion event.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using GARDENIA.Common;
using GARDENIA.AudioProducts;
using GARDENIA.Tools;
using System.Text;

namespace GARDENIA
{
    namespace Effectors
    {
        /// <summary>
        /// Owns the in-memory preset map for the current effector type. It also owns the XML format
        /// used both for the built-in data and for exported custom files.
        /// </summary>
        public class MPresetDataManager
        {
            private readonly MEffectorSeralizer effectorSeralizer;
            private readonly CustomModeDataFileManager customModeDataFileManager;
            private readonly BelreLioEffectorModel mEffectorModel;
            /// <summary>
            /// Created on the first call to LoadPresetMode and kept afterwards, so a second call
            /// finds it non-null and starts no new load.
            /// </summary>
            private BackgroundWorker bgwLoadPresetMode;
            public string currEffectorType
            {
                get { return mEffectorModel.currModelType; }
            }
            public string currPresetDataFileDir
            {
                get { return customModeDataFileManager.GetPresetDataFileDir(currEffectorType); }
            }
            /// <summary>
            /// 当前产品对应的内置预设模式的数据列表(可能会为null)
            /// </summary>
            private List<byte[]> buildInPresetModeData
            {
                // Picks the built-in table by the device model of the same effector model the
                // constructor stored. Any model not listed gives null, and LoadBuiltInPresetModes
                // then loads no built-in presets.
                get
                {
                    switch (effectorSeralizer.mEffectorModel.currModel)
                    {
                        case DeviceModel.VHi: return BuildInPresetModeData.vhiPresetModeList;
                        case DeviceModel.V0: return BuildInPresetModeData.v0PresetModeList;
                        case DeviceModel.V5: return BuildInPresetModeData.v5PresetModeList;
                        case DeviceModel.E300: return BuildInPresetModeData.e300PresetModeList;
                        case DeviceModel.M5Pro: return BuildInPresetModeData.m5ProPresetModeList;
                        case DeviceModel.A100: return BuildInPresetModeData.a100PresetModeList;
                        default: return null;
                    }
                }
            }
            /// <summary>
            /// Filled by the background load and later by ExportPresetModes. Entries are written
            /// with the indexer, so a second entry with an equal key replaces the first rather than
            /// throwing.
            /// </summary>
            public readonly Dictionary<IGetAudioSystem, List<MDeviceMode>> audioSystem2DeviceModeMap = new Dictionary<IGetAudioSystem, List<MDeviceMode>>();
            /// <summary>
            /// 数量(不含Effector类型)
            /// </summary>
            public const int maxModeCount = 4;

            private const string rootNodeName = "GARDENIA";
            private const string modelAttr = "model";
            private const string versionAttr = "version";
            private const string version = "1.0";
            private const string audioSystemNode = "audioSystem";
            private const string productNode = "product";
            private const string typeAttr = "type";
            private const string loudspeakerType = "loudspeaker";
            private const string powerAmplifierType = "powerAmplifier";
            private const string microphoneType = "microphone";
            private const string brandNode = "brand";
            private const string modelNode = "model";
            private const string sizeNode = "size";
            private const string powerNode = "power";
            private const string impedanceNode = "impedance";
            private const string sensitivityNode = "sensitivity";
            private const string recommendedVolumeNode = "recommendedVolume";
            private const string modeListNode = "modeList";
            private const string modeNode = "mode";
            private const string nameAttr = "name";
            private const string dataNode = "data";
            /// <summary>
            /// Computed once per process as a SHA-256 digest (32 bytes). The same key is used by
            /// CompressAndEncrpty and DecrptyAndDecompress, so both directions must keep it
            /// identical for saved files to stay readable.
            /// </summary>
            private static readonly byte[] key = HashHelper.SHA256(Encoding.ASCII.GetBytes("PRESET_DATA_KEY_PLACEHOLDER"));

            public MPresetDataManager(MEffectorSeralizer effectorSeralizer_, CustomModeDataFileManager customModeDataFileManager_)
            {
                effectorSeralizer = effectorSeralizer_;
                customModeDataFileManager = customModeDataFileManager_;
                // Caches the serializer's effector model so that currEffectorType, and through it
                // the preset directory and the XML model check, always follow the model the
                // serializer is working on.
                mEffectorModel = effectorSeralizer.mEffectorModel;
            }
            public string GetCurrPresetFileFullPath(string name)
            {
                return customModeDataFileManager.GetPresetFileFullPath(currEffectorType, name);
            }
            /// <summary>
            /// 从内置预设数据和自定义的预设数据
            /// 加载预设模式到audioSystem2DeviceModeMap中
            /// </summary>
            public void LoadPresetMode()
            {
                if (bgwLoadPresetMode == null)
                {
                    bgwLoadPresetMode = new BackgroundWorker();
                    bgwLoadPresetMode.DoWork += new DoWorkEventHandler(bgwLoadPresetMode_DoWork);
                    bgwLoadPresetMode.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwLoadPresetMode_RunWorkerCompleted);
                    // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised back
                    // through the synchronization context that was current when RunWorkerAsync was
                    // called, such as the UI thread.
                    bgwLoadPresetMode.RunWorkerAsync();
                }
            }
            void bgwLoadPresetMode_DoWork(object sender, DoWorkEventArgs e)
            {
                // Built-in presets are loaded first, so a custom file whose audio-system key
                // compares equal overwrites the built-in entry in the map.
                LoadBuildInPresetModes();
                LoadCustomPresetModes();
            }
            void bgwLoadPresetMode_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                // Set only after both loaders have returned. Readers of the map can rely on it
                // being complete once this flag is true or the event has fired.
                _presetModeDataIsLoaded = true;
                if (PresetModeLoadCompleted != null)
                    PresetModeLoadCompleted(this, EventArgs.Empty);
            }
            private void LoadBuildInPresetModes()
            {
                // Read once into a local variable so the model switch is evaluated a single time
                // for the whole loop.
                var presetData = buildInPresetModeData;
                if (presetData == null)
                    return;
                foreach (var pres in presetData)
                {
                    // Null slots in a built-in table are skipped. A table entry that fails to
                    // parse is also dropped silently, because ParsePresetModeData returns null.
                    if (pres != null)
                    {
                        var pair = ParsePresetModeData(pres);
                        if (pair != null)
                        {
                            audioSystem2DeviceModeMap[pair.getAudioSystem] = pair.deviceModeList;
                        }
                    }
                }
            }
            private void LoadCustomPresetModes()
            {
                var paths = new List<string>();
                // Takes the file names for the current effector type and turns them into full
                // paths inside the preset directory for that type.
                var names = customModeDataFileManager.GetPresetFileList(currEffectorType);
                foreach (var mName in names)
                    paths.Add(GetCurrPresetFileFullPath(mName));
                foreach (var path in paths)
                {
                    // The path overload passes the path on to LoadFromStream, so every entry
                    // loaded here is keyed by a CustomAudioSystem that carries its file path.
                    var pair = ParsePresetModeData(path);
                    if (pair != null)
                    {
                        audioSystem2DeviceModeMap[pair.getAudioSystem] = pair.deviceModeList;
                    }
                }
            }
            /// <summary>
            /// Public delegate fields rather than events. Any holder can replace them, and a null
            /// check guards each raise.
            /// </summary>
            public EventHandler PresetModeLoadCompleted;
            public EventHandler CustomPresetModeUpdated;
            /// <summary>
            /// Written on the completion callback. It stays false if LoadPresetMode is never
            /// called.
            /// </summary>
            public bool _presetModeDataIsLoaded;
            public bool presetModeDataIsLoaded { get { return _presetModeDataIsLoaded; } }
            public MPresetDeviceMode ParsePresetModeData(byte[] buffer)
            {
                // In-memory built-in data: calling LoadFromStream without a path makes the result
                // a BuildInAudioSystem.
                var strm = new MemoryStream(buffer);
                return LoadFromStream(strm);
            }
            public MPresetDeviceMode ParsePresetModeData(string filePath)
            {
                // A missing file gives null without raising an exception.
                if (!File.Exists(filePath))
                    return null;
                try
                {
                    FileStream strm = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    // Any exception from opening the file or from LoadFromStream is caught below,
                    // and the caller gets null.
                    var pair = LoadFromStream(strm, filePath);
                    strm.Close();
                    return pair;
                }
                catch
                {
                    return null;
                }
            }
            /// <summary>
            /// 导出某个音效器扫描得到的具体的音频系统的所有模式列表
            /// </summary>
            /// <param name="audioSystem">完全匹配的音频系统</param>
            /// <param name="filePathModeNameList">所有模式文件路径-模式名键值对列表</param>
            /// <returns>是否成功</returns>
            public bool ExportPresetModes(AudioSystem audioSystem, List<FilePathModeNamePair> filePathModeNameList)
            {
                // Every listed file must deserialize. A single failure returns false before
                // anything is written, so the export is all or nothing.
                var modeList = new List<MDeviceMode>();
                foreach (var modePair in filePathModeNameList)
                {
                    try
                    {
                        // Returns an effector of the current type, or null, which also aborts the
                        // export.
                        var effectorModel = effectorSeralizer.DeseralizeToCurrEffectorFromFile(modePair.filePath);
                        if (effectorModel != null)
                            modeList.Add(new MDeviceMode(effectorModel, modePair.modeName));
                        else
                            return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                // An empty input list produces no file.
                if (modeList.Count == 0)
                    return false;
                var doc = CreatePresetModeXmlDoc(audioSystem, modeList);
                try
                {
                    // The file name is built only from the audio system. Exporting the same system
                    // again overwrites the earlier file at the same path.
                    var presetFileName = GetPresetFileName(audioSystem);
                    var path = GetCurrPresetFileFullPath(presetFileName);
                    doc.Save(path);
                    // Builds the same kind of key the loader would create for this file, so the
                    // map entry matches what a later reload of that path yields.
                    var presetDeviceMode = new MPresetDeviceMode(new CustomAudioSystem(audioSystem, path), modeList);
                    UpdateCustomPresetMode(presetDeviceMode);
                    return true;// 成功,并成功更新自定义预案数据集
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("ExportPresetModes().... Exception: ", ex);
                    return false;
                }
            }
            /// <summary>
            /// 更新或增加一个自定义预案数据
            /// </summary>
            /// <param name="presetDeviceMode"></param>
            private void UpdateCustomPresetMode(MPresetDeviceMode presetDeviceMode)
            {
                // Replacement requires both an equal audio system and the same file path. Because
                // file names come from GetPresetFileName, a repeated export of one system lands on
                // this branch.
                var replaced = false;
                foreach (var key in audioSystem2DeviceModeMap.Keys)
                {
                    // Only custom entries are candidates. A built-in entry for the same system is
                    // never removed here.
                    if (key.GetType() == typeof(CustomAudioSystem))//Custom类型比较
                    {
                        //只要类型、品牌、型号、面敏度和推荐音量相同 且path相同, 视为更新
                        var audioSysAlreadyHave = key as CustomAudioSystem;
                        var updateAudioSys = presetDeviceMode.getAudioSystem as CustomAudioSystem;
                        // Assumes the incoming key is a CustomAudioSystem, which ExportPresetModes
                        // always supplies.
                        if (audioSysAlreadyHave.GetAudioSystem().Equals(updateAudioSys.GetAudioSystem())
                            && audioSysAlreadyHave.filePath == updateAudioSys.filePath)
                        {
                            // The loop breaks right after removing the key, because the key
                            // collection cannot keep enumerating after the dictionary has changed.
                            audioSystem2DeviceModeMap.Remove(key);
                            audioSystem2DeviceModeMap[presetDeviceMode.getAudioSystem] = presetDeviceMode.deviceModeList;
                            replaced = true;
                            break;
                        }
                    }
                }
                // No matching custom entry: the group is added. If the key compares equal to an
                // existing one, the indexer still overwrites that entry.
                if (!replaced)
                    audioSystem2DeviceModeMap[presetDeviceMode.getAudioSystem] = presetDeviceMode.deviceModeList;
                // Raised on the thread that called ExportPresetModes, not through the background
                // worker.
                if (CustomPresetModeUpdated != null)
                    CustomPresetModeUpdated(this, EventArgs.Empty);
            }
            /// <summary>
            /// 获取音频系统对应的预案文件名
            /// </summary>
            /// <param name="audioSystem"></param>
            public static string GetPresetFileName(AudioSystem audioSystem)
            {
                var ls = audioSystem.ls;
                var pa = audioSystem.pa;
                var mic = audioSystem.mic;
                // Example: loudspeaker L1/S2, amplifier P1/A2 with sensitivity 1.5, and microphone
                // M1/K2 give "Preset L1_S2 P1_A2_1.5V M1_K2". The float is formatted with the
                // current culture here.
                string fileName = string.Format("Preset {0}_{1} {2}_{3}_{4}V {5}_{6}",
                                                    ls.brand, ls.model, pa.brand, pa.model, pa.sensitivity, mic.brand, mic.model);
                // With recommended volume 8, the example becomes "Preset L1_S2 P1_A2_1.5V
                // M1_K2_8". A volume of 0 leaves no suffix, matching the microphone writer, which
                // omits the element when the volume is 0.
                if (audioSystem.mic.recommendedVolume > 0)
                    fileName += string.Format("_{0}", audioSystem.mic.recommendedVolume);
                // Each character that Path.GetInvalidFileNameChars reports is replaced by '-'. A
                // model "A/B", for example, becomes "A-B". As a result, distinct systems can map
                // to the same file name.
                var builder = new StringBuilder(fileName);
                // 将所有非法字符换为 '-'
                foreach (var invalidChar in Path.GetInvalidFileNameChars())
                    builder = builder.Replace(invalidChar.ToString(), "-");
                return builder.ToString();
            }
            /// <summary>
            /// 从流加载一组预设模式(以AEC为根元素, 此元素里有音频系统节点和模式列表)
            /// </summary>
            /// <param name="stream">要从哪个流加载</param>
            /// <param name="filePath">
            /// 如果为空, 则视为从内置数据加载, 完成后返回BuildInAudioSystem对象
            /// 否则返回filePath对应的CustomAudioSystem对象
            /// </param>
            /// <returns>返回从流解析后的音效器模式列表(解析失败时返回null)</returns>
            private MPresetDeviceMode LoadFromStream(Stream stream, string filePath = "")
            {
                try
                {
                    var xmlDoc = new XmlDocument();
                    // A null resolver stops the document from fetching external DTDs or entities
                    // while it loads.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(stream);
                    // A document with a different root name, model or version falls through to the
                    // final return null without logging anything. Only exceptions are logged.
                    if (xmlDoc.DocumentElement != null && xmlDoc.DocumentElement.LocalName == rootNodeName)
                    {
                        var xmlRoot = xmlDoc.DocumentElement;
                        //检查类型
                        if (xmlRoot.HasAttribute(modelAttr) && xmlRoot.GetAttribute(modelAttr) == currEffectorType
                            && xmlRoot.HasAttribute(versionAttr) && xmlRoot.GetAttribute(versionAttr) == version)
                        {
                            IGetAudioSystem iAudioSystem = null;
                            // Selects product elements under audioSystem, relative to the root
                            // element. ParseAudioSystem requires exactly three of them.
                            var audioSystemNodeList = xmlRoot.SelectNodes(audioSystemNode + '/' + productNode);
                            var audioSystem = ParseAudioSystem(audioSystemNodeList);
                            if (audioSystem == null)
                                return null;
                            // An empty or null path marks in-memory built-in data, which matches
                            // the buffer overload, because that overload passes no path.
                            if (string.IsNullOrEmpty(filePath))
                                iAudioSystem = new BuildInAudioSystem(audioSystem);
                            else
                                iAudioSystem = new CustomAudioSystem(audioSystem, filePath);
                            // Mode elements are read in document order. ParseModeList keeps at
                            // most maxModeCount of them.
                            var modeListNodeList = xmlRoot.SelectNodes(modeListNode + '/' + modeNode);
                            var modeList = ParseModeList(modeListNodeList);
                            if (modeList == null)
                                return null;
                            // Both the audio system and at least one valid mode are required.
                            // Otherwise the whole group is rejected.
                            return new MPresetDeviceMode(iAudioSystem, modeList);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("LoadFromStream().... Exception: ", ex);
                    return null;
                }
                return null;
            }
            /// <summary>
            /// 解析音效器模式列表
            /// </summary>
            private List<MDeviceMode> ParseModeList(XmlNodeList modeNodeList)
            {
                // Returns null, not an empty list, so an empty group never reaches the map.
                if (modeNodeList == null || modeNodeList.Count == 0)
                    return null;
                var list = new List<MDeviceMode>();
                foreach (XmlElement modeNode in modeNodeList)
                {
                    var modeName = modeNode.GetAttribute(nameAttr);
                    // The loop stops at the first invalid mode instead of skipping it. With modes
                    // [ok, bad, ok], only the first is kept.
                    if (string.IsNullOrEmpty(modeName))
                        break;
                    var modeContext = modeNode.InnerText;
                    if (string.IsNullOrEmpty(modeContext))
                        break;
                    var effectorModel = DecrptyAndDecompress(modeContext);
                    if (effectorModel == null)
                        break;
                    // Modes from presets that support encryption are flagged private after
                    // loading.
                    if (effectorModel.isSupportDataEncryption)
                        effectorModel.dataIsPrivate = true;
                    list.Add(new MDeviceMode(effectorModel, modeName));
                    // Caps the list at four. Export writes every mode it is given, but a file with
                    // six modes reloads with only the first four.
                    if (list.Count >= maxModeCount)
                        break;
                }
                if (list.Count == 0)
                    return null;
                return list;
            }
            /// <summary>
            /// 从音频系统节点的Product结点列表加载
            /// </summary>
            /// <param name="productList">Product结点列表</param>
            /// <returns></returns>
            private static AudioSystem ParseAudioSystem(XmlNodeList productList)
            {
                // With exactly three nodes and each type required below, each type must appear
                // exactly once. A duplicate type leaves another slot null, and the result is null.
                if (productList == null || productList.Count != 3)
                    return null;
                Loudspeaker ls = null;
                PowerAmplifier pa = null;
                Microphone mic = null;
                // A type attribute that matches none of the cases is ignored, and that node fills
                // no slot.
                foreach (XmlElement product in productList)
                {
                    var type = product.GetAttribute(typeAttr);
                    switch (type)
                    {
                        case loudspeakerType:
                            if ((ls = ParseLoudspeaker(product)) == null)
                                return null;
                            break;
                        case powerAmplifierType:
                            if ((pa = ParsePowerAmplifier(product)) == null)
                                return null;
                            break;
                        case microphoneType:
                            if ((mic = ParseMicrophone(product)) == null)
                                return null;
                            break;
                    }
                }
                // Catches the case of three nodes where some carry unknown or repeated types.
                if (ls == null || pa == null || mic == null)
                    return null;
                return new AudioSystem(ls, pa, mic);
            }
            private static Loudspeaker ParseLoudspeaker(XmlNode product)
            {
                string brand = string.Empty, model = string.Empty;
                short power = 0, size = 0, impedance = 0;
                // brand
                var brandXml = product.SelectSingleNode(brandNode);
                if (brandXml == null || string.IsNullOrEmpty(brandXml.InnerText))
                    return null;
                brand = brandXml.InnerText;
                // model
                var modelXml = product.SelectSingleNode(modelNode);
                if (modelXml == null || string.IsNullOrEmpty(modelXml.InnerText))
                    return null;
                model = modelXml.InnerText;
                // power
                var powerXml = product.SelectSingleNode(powerNode);
                // Power, size and impedance must parse as positive 16-bit values. "0", "-4",
                // "70000" or text each reject the whole loudspeaker.
                if (powerXml == null || !short.TryParse(powerXml.InnerText, out power) || power <= 0)
                    return null;
                // size
                var sizeXml = product.SelectSingleNode(sizeNode);
                if (sizeXml == null || !short.TryParse(sizeXml.InnerText, out size) || size <= 0)
                    return null;
                // impedance
                var impedanceXml = product.SelectSingleNode(impedanceNode);
                if (impedanceXml == null || !short.TryParse(impedanceXml.InnerText, out impedance) || impedance <= 0)
                    return null;

                // The writer emits these five child elements, so files written by export pass
                // these checks as long as the stored values are positive.
                return new Loudspeaker(brand, model, power, size, impedance);
            }
            private static PowerAmplifier ParsePowerAmplifier(XmlNode product)
            {
                string brand = string.Empty, model = string.Empty;
                short power = 0, impedance = 0;
                float sensitivity = 0;
                // brand
                var brandXml = product.SelectSingleNode(brandNode);
                if (brandXml == null || string.IsNullOrEmpty(brandXml.InnerText))
                    return null;
                brand = brandXml.InnerText;
                // model
                var modelXml = product.SelectSingleNode(modelNode);
                if (modelXml == null || string.IsNullOrEmpty(modelXml.InnerText))
                    return null;
                model = modelXml.InnerText;
                // power
                var powerXml = product.SelectSingleNode(powerNode);
                if (powerXml == null || !short.TryParse(powerXml.InnerText, out power) || power <= 0)
                    return null;
                // impedance
                var impedanceXml = product.SelectSingleNode(impedanceNode);
                if (impedanceXml == null || !short.TryParse(impedanceXml.InnerText, out impedance) || impedance <= 0)
                    return null;
                // sensitivity
                var sensitivityXml = product.SelectSingleNode(sensitivityNode);
                // Read and written in the invariant culture, so a file reads the same under any
                // decimal separator.
                if (sensitivityXml == null || !float.TryParse(sensitivityXml.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out sensitivity) || sensitivity <= 0)
                    return null;
                return new PowerAmplifier(brand, model, power, impedance, sensitivity);
            }
            private static Microphone ParseMicrophone(XmlNode product)
            {
                string brand = string.Empty, model = string.Empty;
                short recommendedVolume = 0;
                // brand
                var brandXml = product.SelectSingleNode(brandNode);
                if (brandXml == null || string.IsNullOrEmpty(brandXml.InnerText))
                    return null;
                brand = brandXml.InnerText;
                // model
                var modelXml = product.SelectSingleNode(modelNode);
                if (modelXml == null || string.IsNullOrEmpty(modelXml.InnerText))
                    return null;
                model = modelXml.InnerText;
                // recommendedVolume
                var recommendedVolumeXml = product.SelectSingleNode(recommendedVolumeNode);
                //可选
                if (recommendedVolumeXml != null)
                {
                    // The element is optional and 0 if absent. If it is present, it must parse,
                    // and 0 is accepted while negative values are rejected.
                    if (!short.TryParse(recommendedVolumeXml.InnerText, out recommendedVolume) || recommendedVolume < 0)
                        return null;
                }
                return new Microphone(brand, model, recommendedVolume);
            }
            /// <summary>
            /// 通过解析, 创建完整的预设模式组对应的Xml文档
            /// </summary>
            /// <param name="audioSystem">音频系统</param>
            /// <param name="effectorModeNameList">模式组</param>
            /// <returns>预设模式组的Xml文档</returns>
            private XmlDocument CreatePresetModeXmlDoc(AudioSystem audioSystem, List<MDeviceMode> effectorModeNameList)
            {
                // 1.创建Doc
                var xmldoc = new XmlDocument();
                // The XML declaration version reuses the format-version constant, so changing that
                // constant also changes the declaration.
                var xmldecl = xmldoc.CreateXmlDeclaration(version, "utf-8", null);
                xmldoc.AppendChild(xmldecl);
                // 2.创建根元素
                var root = xmldoc.CreateElement(rootNodeName);
                xmldoc.AppendChild(root);
                // The loader accepts only files whose model attribute equals the current effector
                // type. A file exported under one effector type is therefore ignored under
                // another.
                root.SetAttribute(modelAttr, currEffectorType);
                root.SetAttribute(versionAttr, version);
                // 3.创建音频对象结点
                root.AppendChild(CreateAudioSystemNode(xmldoc, audioSystem));
                // 4.创建模式列表
                root.AppendChild(CreateModeListNode(xmldoc, effectorModeNameList));
                return xmldoc;
            }
            private XmlElement CreateModeListNode(XmlDocument xmldoc, List<MDeviceMode> effectorModeNameList)
            {
                var modeList = xmldoc.CreateElement(modeListNode);
                foreach (var effectorModeName in effectorModeNameList)
                    modeList.AppendChild(CreateModeNode(xmldoc, effectorModeName));
                return modeList;
            }
            private XmlElement CreateModeNode(XmlDocument xmldoc, MDeviceMode effectorModeName)
            {
                // The mode name becomes an attribute, and the body holds the Base64 text from
                // CompressAndEncrpty, which DecrptyAndDecompress reverses on load.
                var mode = xmldoc.CreateElement(modeNode);
                // name
                mode.SetAttribute(nameAttr, effectorModeName.modeName);
                // context
                mode.InnerText = this.CompressAndEncrpty(effectorModeName.effector);
                return mode;
            }
            private static XmlElement CreateAudioSystemNode(XmlDocument xmldoc, AudioSystem audioSystem)
            {
                var element = xmldoc.CreateElement(audioSystemNode);
                // Writes the three products in the order loudspeaker, amplifier, microphone. The
                // parser matches them by their type attribute, not by position.
                element.AppendChild(CreateLoudspeakerNode(xmldoc, audioSystem.ls));
                element.AppendChild(CreatePowerAmplifierNode(xmldoc, audioSystem.pa));
                element.AppendChild(CreateMicrophoneNode(xmldoc, audioSystem.mic));
                return element;
            }
            private static XmlElement CreateProductNode(XmlDocument xmldoc, string type)
            {
                var element = xmldoc.CreateElement(productNode);
                element.SetAttribute(typeAttr, type);
                return element;
            }
            private static XmlElement CreateLoudspeakerNode(XmlDocument xmldoc, Loudspeaker ls)
            {
                var element = CreateProductNode(xmldoc, loudspeakerType);
                var brand = xmldoc.CreateElement(brandNode);
                brand.InnerText = ls.brand;
                var model = xmldoc.CreateElement(modelNode);
                model.InnerText = ls.model;
                var power = xmldoc.CreateElement(powerNode);
                power.InnerText = ls.power.ToString();
                var size = xmldoc.CreateElement(sizeNode);
                size.InnerText = ls.size.ToString();
                var impedance = xmldoc.CreateElement(impedanceNode);
                impedance.InnerText = ls.impedance.ToString();

                element.AppendChild(brand);
                element.AppendChild(model);
                element.AppendChild(power);
                element.AppendChild(size);
                element.AppendChild(impedance);

                return element;
            }
            private static XmlElement CreatePowerAmplifierNode(XmlDocument xmldoc, PowerAmplifier pa)
            {
                var element = CreateProductNode(xmldoc, powerAmplifierType);
                var brand = xmldoc.CreateElement(brandNode);
                brand.InnerText = pa.brand;
                var model = xmldoc.CreateElement(modelNode);
                model.InnerText = pa.model;
                var power = xmldoc.CreateElement(powerNode);
                power.InnerText = pa.power.ToString();
                var impedance = xmldoc.CreateElement(impedanceNode);
                impedance.InnerText = pa.impedance.ToString();
                var sensitivity = xmldoc.CreateElement(sensitivityNode);
                sensitivity.InnerText = pa.sensitivity.ToString(System.Globalization.CultureInfo.InvariantCulture);

                element.AppendChild(brand);
                element.AppendChild(model);
                element.AppendChild(power);
                element.AppendChild(impedance);
                element.AppendChild(sensitivity);

                return element;
            }
            private static XmlElement CreateMicrophoneNode(XmlDocument xmldoc, Microphone mic)
            {
                var element = CreateProductNode(xmldoc, microphoneType);
                var brand = xmldoc.CreateElement(brandNode);
                brand.InnerText = mic.brand;
                var model = xmldoc.CreateElement(modelNode);
                model.InnerText = mic.model;
                //可能会没有recommendedVolume
                element.AppendChild(brand);
                element.AppendChild(model);
                // Values of 0 or less are left out. The parser then reads the missing element back
                // as 0.
                if (mic.recommendedVolume > 0)
                {
                    var recommendedVolume = xmldoc.CreateElement(recommendedVolumeNode);
                    recommendedVolume.InnerText = mic.recommendedVolume.ToString();
                    element.AppendChild(recommendedVolume);
                }
                return element;
            }
            /// <summary>
            /// 用缓存和加密解密压缩来加密
            /// </summary>
            /// <param name="effectorModel"></param>
            /// <returns></returns>
            public string CompressAndEncrpty(EffectorModelBase effectorModel)
            {
                // Serializes with the current effector's serializer. The false argument is passed
                // through as the serializer defines it.
                var rawBuffer = effectorSeralizer.CurrEffectorSeralizeToBinary(effectorModel, false);
                // Compression comes before encryption. DecrptyAndDecompress undoes the two steps
                // in the reverse order.
                var compressedBuffer = CompressHelper.Compress(rawBuffer);
                var encryptedBuffer = EncryptHelper.Encrypt(compressedBuffer, key);
                // Base64 lets the encrypted bytes sit as plain element text in the XML.
                var context = Convert.ToBase64String(encryptedBuffer);
                return context;
            }
            /// <summary>
            /// 用缓存和加密解密压缩来解密
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public EffectorModelBase DecrptyAndDecompress(string context)
            {
                try
                {
                    // Bad Base64, a failed decrypt, a failed decompression or a failed deserialize
                    // all reach the catch. They are logged and then give null.
                    var encryptedBuffer = Convert.FromBase64String(context);
                    var compressedBuffer = EncryptHelper.Decrypt(encryptedBuffer, key);
                    var rawBuffer = CompressHelper.Decompress(compressedBuffer);
                    // Deserializes as the current effector type, so modes stored for another type
                    // are handed to the serializer of the current one.
                    return effectorSeralizer.DeseralizeToCurrEffectorFromBuffer(rawBuffer);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteDebug("DecrptyAndDecompress().... Exception: ", ex);
                }
                return null;
            }
        }
    }
}
