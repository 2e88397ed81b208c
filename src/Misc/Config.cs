/*
 * Holds the application's saved settings in one shared instance and mirrors them to an XML file in
 * the executable's base directory. The instance is built when the static _instance field is
 * initialized. Its constructor reads the file through LoadFromConfigFile and the Parse* helpers,
 * each writing its value into a field, a property, or the remote-control and RTA parameter objects
 * this class references. When no file exists, a default one is written instead. SaveToConfigFile
 * rebuilds the whole document from current state through the Create* helpers and overwrites the
 * file. Among the setters, only those of defaultDevcieModel and useLastConnectedModelWhenStarts
 * save on their own; every other change stays in memory until SaveToConfigFile runs.
 */
using System;
using System.Xml;
using System.Net;
using GARDENIA.Tools;
using GARDENIA.Misc;
using GARDENIA.Core;
using GARDENIA.RTA.Core;

namespace GARDENIA.Misc
{

    /// <summary>
    /// Singleton: the private constructor is reached only from the _instance initializer, so every
    /// caller of GetInstance shares the same state.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Absolute path of the settings file, recomputed on every read: the base directory with
        /// configFileName appended directly, relying on BaseDirectory ending in a separator as it
        /// normally does.
        /// </summary>
        private static string configFilePath
        {
            get
            {
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                return baseDir + configFileName;
            }
        }
        /// <summary>
        /// Returns the instance built during static initialization, so by the time any caller gets
        /// it the file has already been read, or a default file written.
        /// </summary>
        public static Config GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Setter writes through to disk: only a different value updates the field and calls
        /// SaveToConfigFile, so assigning the current value does no I/O. Loading bypasses this by
        /// writing _defaultDevcieModel directly.
        /// </summary>
        public string defaultDevcieModel
        {
            get { return _defaultDevcieModel; }
            set
            {
                if (_defaultDevcieModel != value)
                {
                    _defaultDevcieModel = value;
                    this.SaveToConfigFile();
                }
            }
        }

        /// <summary>
        /// Same write-through rule as defaultDevcieModel: a change saves the whole file, and an
        /// equal value does nothing.
        /// </summary>
        public bool useLastConnectedModelWhenStarts
        {
            get { return _useLastConnectedModelWhenStarts; }
            set
            {
                if (_useLastConnectedModelWhenStarts != value)
                {
                    _useLastConnectedModelWhenStarts = value;
                    this.SaveToConfigFile();
                }
            }
        }

        /// <summary>
        /// The language code lives in this object; ParseLangNode and CreateLangNode move its
        /// langCode to and from the lang element.
        /// </summary>
        public readonly Localization localization = new Localization();

        /// <summary>
        /// Flag set of enabled transports. The private setter masks with ConnectionMethod.All, so
        /// bits outside that mask are never stored. It can become empty through this setter, unlike
        /// UInt2ConnectionMethod, which turns an empty set into RS232.
        /// </summary>
        public ConnectionMethod connectionMethod
        {
            get { return _connectionMethod; }
            private set { _connectionMethod = value & ConnectionMethod.All; }
        }

        /// <summary>
        /// Integer view of the flag set for index-based callers. The setter masks as unsigned
        /// before casting, so -1 becomes all bits and then just the All bits, while 0 yields an
        /// empty set rather than RS232.
        /// </summary>
        public int connectionMethodIndex
        {
            get { return (int)connectionMethod; }
            set { connectionMethod = (ConnectionMethod)((uint)value & ((uint)ConnectionMethod.All)); }
        }

        /// <summary>
        /// Each connectionVia* property reads or toggles one bit through connectionMethod, leaving
        /// the other selected transports as they are. Clearing the last bit leaves no method at
        /// all; CanBeUncheckedConnectionMethod lets callers check that first.
        /// </summary>
        public bool connectionViaUSB
        {
            get { return (connectionMethod & ConnectionMethod.USB) == ConnectionMethod.USB; }
            set
            {
                if (value)
                {
                    connectionMethod |= ConnectionMethod.USB;
                }
                else
                {
                    connectionMethod &= ~ConnectionMethod.USB;
                }
            }
        }

        public bool connectionViaRS232
        {
            get { return (connectionMethod & ConnectionMethod.RS232) == ConnectionMethod.RS232; }
            set
            {
                if (value)
                {
                    connectionMethod |= ConnectionMethod.RS232;
                }
                else
                {
                    connectionMethod &= ~ConnectionMethod.RS232;
                }
            }
        }

        public bool connectionViaUDP
        {
            get { return (connectionMethod & ConnectionMethod.UDP) == ConnectionMethod.UDP; }
            set
            {
                if (value)
                {
                    connectionMethod |= ConnectionMethod.UDP;
                }
                else
                {
                    connectionMethod &= ~ConnectionMethod.UDP;
                }
            }
        }

        public bool connectionViaTCP
        {
            get { return (connectionMethod & ConnectionMethod.TCP) == ConnectionMethod.TCP; }
            set
            {
                if (value)
                {
                    connectionMethod |= ConnectionMethod.TCP;
                }
                else
                {
                    connectionMethod &= ~ConnectionMethod.TCP;
                }
            }
        }

        /// <summary>
        /// Stored as a short so the file holds a small number. The getter treats 0 as IndB and any
        /// other stored value as InV. The private setter stores 0 for the enum member whose numeric
        /// value is 0 and 1 otherwise, so the two agree only if IndB is that zero member. A file
        /// value such as 5 reads as InV and is written back as 5 until a setter runs.
        /// </summary>
        public ThresholdUnit thresholdUnit
        {
            get { return _thresholdUnit == 0 ? ThresholdUnit.IndB : ThresholdUnit.InV; }
            private set { _thresholdUnit = ((int)value == 0) ? (short)0 : (short)1; }
        }

        /// <summary>
        /// Same 0/non-zero encoding as thresholdUnit, with 0 meaning IndB and anything else
        /// InPercentage.
        /// </summary>
        public MixerLevelUnit mixerLevelUnit
        {
            get { return _mixerLevelUnit == 0 ? MixerLevelUnit.IndB : MixerLevelUnit.InPercentage; }
            private set { _mixerLevelUnit = ((int)value == 0) ? (short)0 : (short)1; }
        }

        /// <summary>
        /// Same encoding again: stored 0 means milliseconds and anything else means meters.
        /// </summary>
        public ChannelDelayUnit channelDelayUnit
        {
            get { return _channelDelayUnit == 0 ? ChannelDelayUnit.InMilliseconds : ChannelDelayUnit.InMeter; }
            private set { _channelDelayUnit = ((int)value == 0) ? (short)0 : (short)1; }
        }

        /// <summary>
        /// Returns true only when the unit actually changed, so callers can skip refresh work
        /// otherwise. It does not save; SaveToConfigFile must follow for the choice to persist.
        /// </summary>
        public bool SetThresholdUnit(ThresholdUnit thresholdUnit)
        {
            if (this.thresholdUnit != thresholdUnit)
            {
                this.thresholdUnit = thresholdUnit;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Toggles between the two units by comparing the current enum's numeric value with 0. Like
        /// SetThresholdUnit, it changes memory only.
        /// </summary>
        public void SwitchThresholdUnit()
        {
            if ((int)thresholdUnit == 0)
            {
                thresholdUnit = ThresholdUnit.InV;
            }
            else
            {
                thresholdUnit = ThresholdUnit.IndB;
            }
        }

        /// <summary>
        /// Change-detecting setter for the mixer unit: returns true if the value differed, and
        /// nothing is saved.
        /// </summary>
        public bool SetMixerLevelUnit(MixerLevelUnit mixerLevelUnit)
        {
            if (this.mixerLevelUnit != mixerLevelUnit)
            {
                this.mixerLevelUnit = mixerLevelUnit;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flips between dB and percentage the same way SwitchThresholdUnit flips the threshold
        /// unit.
        /// </summary>
        public void SwitchMixerLevelUnit()
        {
            if ((int)mixerLevelUnit == 0)
            {
                mixerLevelUnit = MixerLevelUnit.InPercentage;
            }
            else
            {
                mixerLevelUnit = MixerLevelUnit.IndB;
            }
        }

        /// <summary>
        /// Change-detecting setter for the delay unit; it returns false and leaves state untouched
        /// when the unit is already current.
        /// </summary>
        public bool SetChannelDelayUnit(ChannelDelayUnit channelDelayUnit)
        {
            if (this.channelDelayUnit != channelDelayUnit)
            {
                this.channelDelayUnit = channelDelayUnit;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every write passes through Core.Utils.ConstrainMax with MaxCommRetries as the bound.
        /// That includes the comm_retries value from the file and the reset in
        /// RestoreCommParamToDefault.
        /// </summary>
        public int commRetries
        {
            get { return _commRetries; }
            set { _commRetries = Core.Utils.ConstrainMax(value, MaxCommRetries); }
        }

        /// <summary>
        /// The setter routes every value through ConstrainValue with MinTemperature and
        /// MaxTemperature. ParseTemperatureNode uses this setter, so file values get the same
        /// bound.
        /// </summary>
        public int temperature
        {
            get { return _temperature; }

            set
            {
                int k = GARDENIA.Core.Utils.ConstrainValue(value, MinTemperature, MaxTemperature);
                _temperature = k;
            }
        }

        /// <summary>
        /// Zero-based view for list selection: index = temperature − MinTemperature, so −30 is
        /// index 0, the default 20 is index 50 and 70 is index 100. Setting converts back and goes
        /// through the bounding temperature setter.
        /// </summary>
        public int temperatureIndex
        {
            get { return _temperature - MinTemperature; }
            set { temperature = value + MinTemperature; }
        }

        /// <summary>
        /// Applies the linear air formula 331.3 + 0.606·T, which gives m/s, then divides by 1000 to
        /// get meters per millisecond. At 20 degrees this is (331.3 + 12.12) / 1000 = 0.34342.
        /// </summary>
        public double speedOfSound_In_m
        {
            get { return (331.3 + 0.606 * _temperature) / 1000; }
        }


        /// <summary>
        /// Remote-control settings taken from RCClient.config. ParseRcNode writes the loaded server
        /// address and port into this object, and CreateRcNode reads them back when saving.
        /// </summary>
        private readonly GARDENIA.RemoteControl.RCConfig rcConfig = GARDENIA.RemoteControl.RCClient.config;

        /// <summary>
        /// Backing fields start at built-in defaults through their initializers; LoadFromConfigFile
        /// then overwrites whichever ones the file supplies.
        /// </summary>
        private string _defaultDevcieModel = string.Empty;
        private bool _useLastConnectedModelWhenStarts = true;

        /// <summary>
        /// Read from and written to the auto_connection element as 1 or 0. It is a plain public
        /// field, so changing it does not save.
        /// </summary>
        public bool isAutoConnection = true;

        private int _temperature = Config.DefaultTemperature;

        /// <summary>
        /// Transport used when the file lacks connection_method; ResetConnectionMethod and
        /// UInt2ConnectionMethod fall back to the same RS232 value.
        /// </summary>
        private ConnectionMethod _connectionMethod = ConnectionMethod.RS232;

        /// <summary>
        /// File values must be the comm-port prefix plus a number, which ParseCommNode enforces;
        /// direct assignments skip that check.
        /// </summary>
        public string default_SerialPort = DefSerialPort;

        /// <summary>
        /// Kept as text; ParseUdpNode stores the file text only after IPAddress.TryParse accepts
        /// it.
        /// </summary>
        public string udp_ip = DefUdpIPAddress;
        public ushort udp_port = DefUdpPort;

        public string tcp_ip = DefTCPIPAddress;
        public ushort tcp_port = DefTCPPort;

        private int _commRetries = DefaultCommRetries;

        // FFT操作控制
        private AudioRTAParam rtaParam = GARDENIA.RTA.AudioAnalysis.rtaParam;

        // 构造函数
        private Config()
        {
            // Field initializers have already run, so every setting holds its default here.
            // LoadFromConfigFile returns false only when the file does not exist, and only then is
            // a fresh file written from those defaults. A file that exists but fails to parse is
            // left on disk as it is.
            if (!LoadFromConfigFile())
            {
                this.SaveToConfigFile();
            }
        }

        /// <summary>
        /// Finds each known top-level element by name with SelectSingleNode, so element order does
        /// not matter and missing elements keep their defaults. Any exception, from malformed XML
        /// to a failed cast in a parser, is swallowed. Settings applied before it stay, later ones
        /// keep their defaults, and the method still returns true because the file exists.
        /// </summary>
        private bool LoadFromConfigFile()
        {
            string xmlFile = configFilePath;
            if (!System.IO.File.Exists(xmlFile))
            {
                return false;
            }

            // 打开失败则不加载使用默认配置
            XmlDocument xmldoc = new XmlDocument();
            XmlReaderSettings xmlset = new XmlReaderSettings();
            // Comments must be dropped because the section parsers cast every child to XmlElement;
            // a comment node there would throw and end the load.
            xmlset.IgnoreComments = true;
            XmlReader xmlReader = null;

            try
            {
                xmlReader = XmlReader.Create(xmlFile, xmlset);
                xmldoc.Load(xmlReader);

                // 获取根节点 <configuration>
                XmlNode root = xmldoc.DocumentElement;
                // A document whose root is not named configuration loads nothing but still counts
                // as loaded, so the constructor will not overwrite it.
                if (root != null && root.LocalName == RootNode)
                {
                    XmlElement rootElem = (XmlElement)root;
                    if (rootElem.HasChildNodes)
                    {
                        // Lookups are relative to the root, so only direct children with these
                        // names are read.
                        XmlNode langNode = rootElem.SelectSingleNode(LangNode);
                        if (langNode != null)
                        {
                            ParseLangNode(langNode);
                        }

                        XmlNode defaultDeviceModelNode = rootElem.SelectSingleNode(DefaultDeviceModel);
                        if (defaultDeviceModelNode != null)
                        {
                            ParseDefaultDeviceModelNode(defaultDeviceModelNode);
                        }

                        XmlNode useLastDeviceModelNode = rootElem.SelectSingleNode(UseLastDeviceModelWhenStarts);
                        if (useLastDeviceModelNode != null)
                        {
                            ParseUseLastDeviceModelWhenStartsNode(useLastDeviceModelNode);
                        }

                        XmlNode autoConnectionNode = rootElem.SelectSingleNode(AutoConnectionNode);
                        if (autoConnectionNode != null)
                        {
                            ParseAutoConnectionNode(autoConnectionNode);
                        }

                        XmlNode thresholdUnitNode = rootElem.SelectSingleNode(LimiterThresholdUnitNode);
                        if (thresholdUnitNode != null)
                        {
                            ParseThresholdUnitNode(thresholdUnitNode);
                        }

                        XmlNode mixerLevelUnitNode = rootElem.SelectSingleNode(MixerLevelUnitNode);
                        if (mixerLevelUnitNode != null)
                        {
                            ParseMixerLevelUnitNode(mixerLevelUnitNode);
                        }

                        XmlNode channelDelayUnitNode = rootElem.SelectSingleNode(ChannelDelayUnitNode);
                        if (channelDelayUnitNode != null)
                        {
                            ParseChannelDelayUnitNode(channelDelayUnitNode);
                        }

                        XmlNode temperatureNodeNode = rootElem.SelectSingleNode(TemperatureNode);
                        if (temperatureNodeNode != null)
                        {
                            ParseTemperatureNode(temperatureNodeNode);
                        }

                        // comm, remote_control and rta are container elements whose children are
                        // dispatched by their own parser methods.
                        XmlNode commNode = rootElem.SelectSingleNode(CommNode);
                        if (commNode != null)
                        {
                            ParseCommNode(commNode);
                        }

                        XmlNode rcNode = rootElem.SelectSingleNode(RcNode);
                        if (rcNode != null)
                        {
                            ParseRcNode(rcNode);
                        }

                        XmlNode rtaNode = rootElem.SelectSingleNode(RtaNode);
                        if (rtaNode != null)
                        {
                            ParseRtaNode(rtaNode);
                        }
                    }
                }
            }
            catch
            {
                // nothing
            }
            finally
            {
                // Closing in finally releases the file handle even after a parse failure, so a
                // later SaveToConfigFile can write to the same path.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }

            return true;
        }

        private void ParseLangNode(XmlNode langNode)
        {
            if (langNode == null)
            {
                return;
            }

            // Text is copied untrimmed into the shared Localization object.
            localization.langCode = langNode.InnerText;
        }

        private void ParseDefaultDeviceModelNode(XmlNode deviceModelNode)
        {
            if (deviceModelNode == null)
            {
                return;
            }
            // Writes the backing field rather than the property so that loading does not trigger a
            // save mid-load; surrounding whitespace is trimmed.
            _defaultDevcieModel = deviceModelNode.InnerText.Trim();
        }

        private void ParseUseLastDeviceModelWhenStartsNode(XmlNode useLastDeviceModelNode)
        {
            if (useLastDeviceModelNode == null)
            {
                return;
            }

            int i = 0;
            // Any integer other than 0 means true, and non-numeric text keeps the default. The
            // field is written directly for the same no-save reason as the device model.
            if (int.TryParse(useLastDeviceModelNode.InnerText, out i))
            {
                _useLastConnectedModelWhenStarts = (i != 0);
            }
        }

        private void ParseAutoConnectionNode(XmlNode autoConnection)
        {
            if (autoConnection == null)
            {
                return;
            }

            // 获取属性节点
            int i = 0;
            // Same 0/non-zero rule: 2 or -1 also enable auto connection, and unparsable text keeps
            // the current value.
            if (int.TryParse(autoConnection.InnerText, out i))
            {
                isAutoConnection = (i != 0);
            }
        }

        private void ParseThresholdUnitNode(XmlNode unitNode)
        {
            if (unitNode == null)
            {
                return;
            }
            // Parses straight into the backing field with no range check. short.TryParse writes 0
            // on failure, so bad text resets the unit to 0, the dB choice, rather than keeping the
            // previous value.
            short.TryParse(unitNode.InnerText, out _thresholdUnit);
        }

        private void ParseMixerLevelUnitNode(XmlNode unitNode)
        {
            if (unitNode == null)
            {
                return;
            }
            // Same direct parse: a failure leaves 0, which the getter reads as IndB.
            short.TryParse(unitNode.InnerText, out _mixerLevelUnit);
        }

        private void ParseChannelDelayUnitNode(XmlNode unitNode)
        {
            if (unitNode == null)
            {
                return;
            }
            // Same direct parse: a failure leaves 0, which the getter reads as milliseconds.
            short.TryParse(unitNode.InnerText, out _channelDelayUnit);
        }

        private void ParseTemperatureNode(XmlNode unitNode)
        {
            if (unitNode == null)
            {
                return;
            }
            short tmp = Config.DefaultTemperature;
            // Unlike the unit parsers this uses a local, so a failed parse leaves temperature
            // unchanged, and a parsed value goes through the bounding setter.
            if (short.TryParse(unitNode.InnerText, out tmp))
            {
                temperature = tmp;
            }
        }

        private void ParseCommNode(XmlNode commNode)
        {
            if (commNode == null)
            {
                return;
            }

            // Children are matched by element name in a switch, so their order is free and unknown
            // names are skipped. Inside the case blocks, break leaves only the switch, so one
            // invalid child does not stop the rest.
            foreach (XmlElement elem in commNode.ChildNodes)
            {
                switch (elem.Name)
                {
                    case ConnectionMethodNode:
                        {
                            uint u = 0;
                            if (!uint.TryParse(elem.InnerText, out u))
                            {
                                break;
                            }
                            // UInt2ConnectionMethod masks to the known flags and turns an empty
                            // result into RS232, so a loaded file never leaves the flag set empty.
                            connectionMethod = UInt2ConnectionMethod(u);
                            break;
                        }
                    case DefaultSerialPortNode:
                        {
                            // Accepts only the prefix followed by text that parses as a byte. COM3
                            // passes; COM alone fails the length test; COM256 fails the byte
                            // parse; lowercase com3 fails the case-sensitive prefix check.
                            if (!elem.InnerText.StartsWith(comPortPrefix) || elem.InnerText.Length <= comPortPrefix.Length)
                            {
                                break;
                            }
                            string com = elem.InnerText.Substring(comPortPrefix.Length);
                            byte u = 0;
                            if (!byte.TryParse(com, out u))
                            {
                                break;
                            }
                            // Stores the whole text, prefix included, so saving writes back
                            // exactly what was read.
                            default_SerialPort = elem.InnerText;
                        }
                        break;
                    case SpManualModeNode:
                        {
                            int u = 0;
                            if (!int.TryParse(elem.InnerText, out u))
                            {
                                break;
                            }
                            // Only exactly 1 turns manual mode on; any other integer turns it off,
                            // and non-numeric text leaves it unchanged.
                            isSpManualMode = u == 1 ? true : false;
                        }
                        break;
                    case UdpNode:
                        ParseUdpNode(elem);
                        break;
                    case TcpNode:
                        ParseTcpNode(elem);
                        break;
                    case CommRetriesNode:
                        {
                            int u = 0;
                            if (!int.TryParse(elem.InnerText, out u))
                            {
                                break;
                            }
                            // Assigned through the property so the MaxCommRetries bound applies to
                            // file values too.
                            commRetries = u;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void ParseUdpNode(XmlNode udpNode)
        {
            if (udpNode == null)
            {
                return;
            }

            // Handles the ip and port children, which are shared in name with the tcp section. An
            // address is kept as the file's text once IPAddress.TryParse accepts it. A port must
            // fit an unsigned 16-bit value, so 70000 or -1 is ignored.
            foreach (XmlElement elem in udpNode.ChildNodes)
            {
                switch (elem.Name)
                {
                    case IpNode:
                        {
                            IPAddress addr;
                            if (!IPAddress.TryParse(elem.InnerText, out addr))
                            {
                                break;
                            }
                            udp_ip = elem.InnerText;
                        }
                        break;
                    case PortNode:
                        {
                            ushort u = 0;
                            if (ushort.TryParse(elem.InnerText, out u))
                            {
                                udp_port = u;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of ParseUdpNode for the tcp section, writing tcp_ip and tcp_port with the same
        /// checks.
        /// </summary>
        private void ParseTcpNode(XmlNode udpNode)
        {
            if (udpNode == null)
            {
                return;
            }

            foreach (XmlElement elem in udpNode.ChildNodes)
            {
                switch (elem.Name)
                {
                    case IpNode:
                        {
                            IPAddress addr;
                            if (!IPAddress.TryParse(elem.InnerText, out addr))
                            {
                                break;
                            }
                            tcp_ip = elem.InnerText;
                        }
                        break;
                    case PortNode:
                        {
                            ushort u = 0;
                            if (ushort.TryParse(elem.InnerText, out u))
                            {
                                tcp_port = u;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the server address and port into rcConfig with the same address and port checks
        /// as the transport sections; invalid values leave rcConfig as it was.
        /// </summary>
        private void ParseRcNode(XmlNode rcNode)
        {
            if (rcNode == null)
            {
                return;
            }

            foreach (XmlElement elem in rcNode.ChildNodes)
            {
                switch (elem.Name)
                {
                    case RcServerIpNode:
                        {
                            System.Net.IPAddress addr;
                            if (!System.Net.IPAddress.TryParse(elem.InnerText, out addr))
                            {
                                break;
                            }
                            rcConfig.serverIP = elem.InnerText;
                        }
                        break;
                    case RcServerPortNode:
                        {
                            ushort u = 0;
                            if (ushort.TryParse(elem.InnerText, out u))
                            {
                                rcConfig.serverPort = u;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the rtaParam object taken from AudioAnalysis.rtaParam. Each subsection is looked
        /// up by name and handed to its own parser only when present, which is why those parsers
        /// have no null check of their own.
        /// </summary>
        private void ParseRtaNode(XmlNode rtaNode)
        {
            if (rtaNode == null)
            {
                return;
            }

            XmlNode rtamode = rtaNode.SelectSingleNode(RtaModeNode);
            if (rtamode != null)
            {
                // Trimming rewrites the node's text in the DOM; the document is discarded after
                // loading, so this only affects the parse.
                rtamode.InnerText = rtamode.InnerText.Trim();
                int u = 0;
                if (int.TryParse(rtamode.InnerText, out u))
                {
                    rtaParam.rtaModeIndex = u;
                }
            }

            XmlNode audioIO = rtaNode.SelectSingleNode(AudioIONode);
            if (audioIO != null)
            {
                ParseAudioIONode(audioIO);
            }

            XmlNode sp = rtaNode.SelectSingleNode(SpNode);
            if (sp != null)
            {
                ParseSpNode(sp);
            }

            XmlNode tf = rtaNode.SelectSingleNode(TfNode);
            if (tf != null)
            {
                ParseTfNode(tf);
            }

            XmlNode delayNode = rtaNode.SelectSingleNode(DelayNode);
            if (delayNode != null)
            {
                float d = 0;
                // float.TryParse uses the current culture, as does the ToString("0.00") used when
                // saving. The value therefore round-trips only while the culture's decimal
                // separator stays the same between runs.
                if (float.TryParse(delayNode.InnerText, out d))
                {
                    rtaParam.delay = d;
                }
            }

            XmlNode outputSignal = rtaNode.SelectSingleNode(OutputSignalNode);
            if (outputSignal != null)
            {
                ParseOutputSignalNode(outputSignal);
            }
        }

        private void ParseAudioIONode(XmlNode audioIONode)
        {
            // Each child is trimmed and dispatched by name. Device descriptions are stored as they
            // are, while sample rate and bit depth are kept only when they parse; break there
            // leaves just the switch.
            foreach (XmlElement elem in audioIONode.ChildNodes)
            {
                elem.InnerText = elem.InnerText.Trim();
                switch (elem.Name)
                {
                    case InputDeviceNode:
                        rtaParam.inputDeviceDescription = elem.InnerText;
                        break;
                    case OutputDeviceNode:
                        rtaParam.outputDeviceDescription = elem.InnerText;
                        break;
                    case SampleRateNode:
                        {
                            int u = 0;
                            if (!int.TryParse(elem.InnerText, out u))
                            {
                                break;
                            }
                            rtaParam.sampleRate = u;
                        }
                        break;
                    case SampleBitDepthNode:
                        {
                            short u = 0;
                            if (!short.TryParse(elem.InnerText, out u))
                            {
                                break;
                            }
                            rtaParam.sampleBitDepth = u;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void ParseSpNode(XmlNode spNode)
        {
            // Here the integer parse runs before the switch, so its break leaves the foreach. The
            // first child whose text is not an integer stops reading the remaining sp children,
            // whatever their names.
            foreach (XmlElement elem in spNode.ChildNodes)
            {
                elem.InnerText = elem.InnerText.Trim();
                int u = 0;
                if (!int.TryParse(elem.InnerText, out u))
                {
                    break;
                }
                // Values go to the *Index properties of rtaParam, whereas CreateRtaNode saves from
                // the enum-typed properties cast to int.
                switch (elem.Name)
                {
                    case SpFftSizeNode:
                        rtaParam.spFftSizeIndex = u;
                        break;
                    case SpWindowNode:
                        rtaParam.spWindowIndex = u;
                        break;
                    case SpAveragerNode:
                        rtaParam.spAverageModeIndex = u;
                        break;
                    case SpScaleNode:
                        rtaParam.spScaleIndex = u;
                        break;
                    case SpGraphNode:
                        rtaParam.spMapIndex = u;
                        break;
                    default:
                        break;
                }
            }
        }

        private void ParseTfNode(XmlNode tfNode)
        {
            // Same structure as ParseSpNode, including the early exit from the loop on the first
            // non-integer child.
            foreach (XmlElement elem in tfNode.ChildNodes)
            {
                elem.InnerText = elem.InnerText.Trim();
                int u = 0;
                if (!int.TryParse(elem.InnerText, out u))
                {
                    break;
                }
                switch (elem.Name)
                {
                    case TfFftSizeNode:
                        rtaParam.tfFftSizeIndex = u;
                        break;
                    case TfWindowNode:
                        rtaParam.tfWindowIndex = u;
                        break;
                    case TfAveragerNode:
                        rtaParam.tfAverageModeIndex = u;
                        break;
                    case TfSmootherNode:
                        rtaParam.tfSmoothIndex = u;
                        break;
                    case TfAmpOffsetNode:
                        // Narrowed to short; in the default unchecked context an int outside the
                        // short range wraps rather than failing.
                        rtaParam.tfMagOffsetIndex = (short)u;
                        break;
                    case TfGraphNode:
                        rtaParam.freqRespMapIndex = u;
                        break;
                    default:
                        break;
                }
            }
        }

        private void ParseOutputSignalNode(XmlNode outputSignalNode)
        {
            // Every child is parsed as a short before its name is checked. Levels like -30 and
            // frequencies up to 32767 fit, and the first value that does not parse ends the loop.
            foreach (XmlElement elem in outputSignalNode.ChildNodes)
            {
                elem.InnerText = elem.InnerText.Trim();
                short u = 0;
                if (!short.TryParse(elem.InnerText, out u))
                {
                    break;
                }
                switch (elem.Name)
                {
                    case OutputSignalTypeNode:
                        rtaParam.outputSignalTypeIndex = u;
                        break;
                    case PinkNoiseLevelNode:
                        rtaParam.pinkNoiseLevel.level = u;
                        break;
                    case PinkSweepLevelNode:
                        rtaParam.pinkSweepLevel.level = u;
                        break;
                    case SineLevelNode:
                        rtaParam.sineLevel.level = u;
                        break;
                    case SineFreqNode:
                        rtaParam.sineFreq.freq = u;
                        break;
                    case DualSine1LevelNode:
                        rtaParam.dualSine1Level.level = u;
                        break;
                    case DualSine1FreqNode:
                        rtaParam.dualSine1Freq.freq = u;
                        break;
                    case DualSine2LevelNode:
                        rtaParam.dualSine2Level.level = u;
                        break;
                    case DualSine2FreqNode:
                        rtaParam.dualSine2Freq.freq = u;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the field directly, leaving RS232 as the only method; nothing is saved.
        /// </summary>
        public void ResetConnectionMethod()
        {
            _connectionMethod = ConnectionMethod.RS232;
        }

        /// <summary>
        /// Tells whether clearing method still leaves some transport selected: the stored flags
        /// with method's bits removed must be non-zero. With USB and RS232 selected, asking about
        /// RS232 leaves USB, so the result is true; with only RS232 selected the result is 0, so
        /// false. It does not check that method is currently set.
        /// </summary>
        public bool CanBeUncheckedConnectionMethod(ConnectionMethod method)
        {
            method &= ConnectionMethod.All;

            return ((uint)_connectionMethod & ((~(uint)method))) != 0;
        }

        /// <summary>
        /// Puts the communication settings back to their built-in values in memory only. The
        /// remote-control and RTA sections are untouched, and nothing is written until
        /// SaveToConfigFile runs.
        /// </summary>
        public void RestoreCommParamToDefault()
        {
            this.ResetConnectionMethod();

            this.default_SerialPort = Config.DefSerialPort;

            this.isSpManualMode = false;

            // The literal 1 equals DefaultCommRetries and is assigned through the bounding setter.
            this.commRetries = 1;

            this.udp_ip = Config.DefUdpIPAddress;
            this.udp_port = Config.DefUdpPort;

            this.tcp_ip = Config.DefTCPIPAddress;
            this.tcp_port = Config.DefTCPPort;
        }

        /// <summary>
        /// Serializes the full current state in a fixed element order and overwrites the file. Any
        /// exception, including a null string reaching CreateParamNode, is logged through
        /// LogHelper.WriteDebug and swallowed, so callers get no signal of failure.
        /// </summary>
        public void SaveToConfigFile()
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();

                // The declaration names utf-8, and XmlDocument.Save writes the file in the
                // encoding its declaration states.
                XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmldoc.AppendChild(xmldecl);

                // 根节点
                XmlElement root = xmldoc.CreateElement(RootNode);
                xmldoc.AppendChild(root);

                root.AppendChild(CreateLangNode(xmldoc));

                root.AppendChild(CreateDefaultDeviceModelNode(xmldoc));
                root.AppendChild(CreateUseLastDeviceModelWhenStartsNode(xmldoc));

                root.AppendChild(CreateAutoConnectionNode(xmldoc));
                root.AppendChild(CreateThresholdUnitNode(xmldoc));
                root.AppendChild(CreateMixerLevelUnittNode(xmldoc));
                root.AppendChild(CreateChannelDelayUnittNode(xmldoc));
                root.AppendChild(CreateTemperatureNodeNode(xmldoc));

                root.AppendChild(CreateCommNode(xmldoc));
                root.AppendChild(CreateRcNode(xmldoc));
                root.AppendChild(CreateRtaNode(xmldoc));

                // Nothing touches disk until the whole document is built, so a failure in any
                // Create* helper leaves the existing file unchanged.
                xmldoc.Save(configFilePath);
            }
            catch (Exception e)
            {
                // ignore exception this time
                LogHelper.WriteDebug("Config.SaveToConfigFile()...", e);
            }
        }

        /// <summary>
        /// Writes rcConfig's current server address and port as the remote_control section.
        /// </summary>
        private XmlElement CreateRcNode(XmlDocument xmldoc)
        {
            XmlElement root = xmldoc.CreateElement(RcNode);

            root.AppendChild(CreateParamNode(xmldoc, RcServerIpNode, rcConfig.serverIP));
            root.AppendChild(CreateParamNode(xmldoc, RcServerPortNode, rcConfig.serverPort));

            return root;
        }

        private XmlElement CreateCommNode(XmlDocument xmldoc)
        {
            XmlElement comm = xmldoc.CreateElement(CommNode);

            // Flags are written as their unsigned number, the same form ParseCommNode reads back
            // with uint.TryParse.
            comm.AppendChild(CreateParamNode(xmldoc, ConnectionMethodNode, ((uint)connectionMethod).ToString()));
            comm.AppendChild(CreateParamNode(xmldoc, DefaultSerialPortNode, default_SerialPort));
            // Saved as 1 or 0, matching the only-1-is-true rule in ParseCommNode.
            comm.AppendChild(CreateParamNode(xmldoc, SpManualModeNode, isSpManualMode ? "1" : "0"));

            XmlElement udpNode = xmldoc.CreateElement(UdpNode);
            udpNode.AppendChild(CreateParamNode(xmldoc, IpNode, udp_ip));
            udpNode.AppendChild(CreateParamNode(xmldoc, PortNode, udp_port.ToString()));
            comm.AppendChild(udpNode);

            XmlElement tcpNode = xmldoc.CreateElement(TcpNode);
            tcpNode.AppendChild(CreateParamNode(xmldoc, IpNode, tcp_ip));
            tcpNode.AppendChild(CreateParamNode(xmldoc, PortNode, tcp_port.ToString()));
            comm.AppendChild(tcpNode);

            comm.AppendChild(CreateParamNode(xmldoc, CommRetriesNode, commRetries.ToString()));

            return comm;
        }

        private XmlElement CreateLangNode(XmlDocument xmldoc)
        {
            XmlElement lang = xmldoc.CreateElement(LangNode);
            lang.InnerText = localization.langCode;

            return lang;
        }

        private XmlElement CreateDefaultDeviceModelNode(XmlDocument xmldoc)
        {
            XmlElement elem = xmldoc.CreateElement(DefaultDeviceModel);
            elem.InnerText = defaultDevcieModel;

            return elem;
        }

        private XmlElement CreateUseLastDeviceModelWhenStartsNode(XmlDocument xmldoc)
        {
            XmlElement elem = xmldoc.CreateElement(UseLastDeviceModelWhenStarts);
            elem.InnerText = useLastConnectedModelWhenStarts ? "1" : "0";

            return elem;
        }

        private XmlElement CreateAutoConnectionNode(XmlDocument xmldoc)
        {
            XmlElement usb = xmldoc.CreateElement(AutoConnectionNode);
            usb.InnerText = isAutoConnection ? "1" : "0";

            return usb;
        }

        /// <summary>
        /// Writes the raw backing short rather than the enum, so a non-standard stored value
        /// survives a save unchanged.
        /// </summary>
        private XmlElement CreateThresholdUnitNode(XmlDocument xmldoc)
        {
            XmlElement elem = xmldoc.CreateElement(LimiterThresholdUnitNode);
            elem.InnerText = _thresholdUnit.ToString();

            return elem;
        }

        private XmlElement CreateMixerLevelUnittNode(XmlDocument xmldoc)
        {
            XmlElement elem = xmldoc.CreateElement(MixerLevelUnitNode);
            elem.InnerText = _mixerLevelUnit.ToString();

            return elem;
        }

        private XmlElement CreateChannelDelayUnittNode(XmlDocument xmldoc)
        {
            XmlElement elem = xmldoc.CreateElement(ChannelDelayUnitNode);
            elem.InnerText = _channelDelayUnit.ToString();

            return elem;
        }

        private XmlElement CreateTemperatureNodeNode(XmlDocument xmldoc)
        {
            XmlElement elem = xmldoc.CreateElement(TemperatureNode);
            // Written through the property, so the saved value is the bounded one.
            elem.InnerText = temperature.ToString();

            return elem;
        }

        /// <summary>
        /// Builds the rta section from rtaParam in the nesting ParseRtaNode expects: mode,
        /// audio_io, sp, tf, delay and output_signal.
        /// </summary>
        private XmlElement CreateRtaNode(XmlDocument xmldoc)
        {
            // 节点
            XmlElement root = xmldoc.CreateElement(RtaNode);

            root.AppendChild(CreateParamNode(xmldoc, RtaModeNode, rtaParam.rtaModeIndex));

            // 音频输入输出
            XmlElement audioIO = xmldoc.CreateElement(AudioIONode);
            audioIO.AppendChild(CreateParamNode(xmldoc, InputDeviceNode, rtaParam.inputDeviceDescription));
            audioIO.AppendChild(CreateParamNode(xmldoc, OutputDeviceNode, rtaParam.outputDeviceDescription));
            audioIO.AppendChild(CreateParamNode(xmldoc, SampleRateNode, rtaParam.sampleRate));
            audioIO.AppendChild(CreateParamNode(xmldoc, SampleBitDepthNode, rtaParam.sampleBitDepth));
            root.AppendChild(audioIO);

            // 谱分析
            XmlElement sp = xmldoc.CreateElement(SpNode);
            // Saved from enum-typed properties cast to int; ParseSpNode restores them through the
            // matching *Index properties.
            sp.AppendChild(CreateParamNode(xmldoc, SpFftSizeNode, (int)rtaParam.spFftSize));
            sp.AppendChild(CreateParamNode(xmldoc, SpWindowNode, (int)rtaParam.spWindow));
            sp.AppendChild(CreateParamNode(xmldoc, SpAveragerNode, (int)rtaParam.spAverageMode));
            sp.AppendChild(CreateParamNode(xmldoc, SpScaleNode, (int)rtaParam.spScale));
            sp.AppendChild(CreateParamNode(xmldoc, SpGraphNode, (int)rtaParam.spMap));
            root.AppendChild(sp);

            // 频响分析
            XmlElement tf = xmldoc.CreateElement(TfNode);
            tf.AppendChild(CreateParamNode(xmldoc, TfFftSizeNode, (int)rtaParam.tfFftSize));
            tf.AppendChild(CreateParamNode(xmldoc, TfWindowNode, (int)rtaParam.tfWindow));
            tf.AppendChild(CreateParamNode(xmldoc, TfAveragerNode, (int)rtaParam.tfAverageMode));
            tf.AppendChild(CreateParamNode(xmldoc, TfSmootherNode, (int)rtaParam.tfSmooth));
            tf.AppendChild(CreateParamNode(xmldoc, TfAmpOffsetNode, rtaParam.tfMagOffsetIndex));
            tf.AppendChild(CreateParamNode(xmldoc, TfGraphNode, (int)rtaParam.freqRespMap));
            root.AppendChild(tf);

            // 传输延时
            root.AppendChild(CreateParamNode(xmldoc, DelayNode, rtaParam.delay.ToString("0.00")));

            // 输出信号
            XmlElement outputSignal = xmldoc.CreateElement(OutputSignalNode);
            outputSignal.AppendChild(CreateParamNode(xmldoc, OutputSignalTypeNode, (int)rtaParam.outputSignalType));
            outputSignal.AppendChild(CreateParamNode(xmldoc, PinkNoiseLevelNode, rtaParam.pinkNoiseLevel.level));
            outputSignal.AppendChild(CreateParamNode(xmldoc, PinkSweepLevelNode, rtaParam.pinkSweepLevel.level));
            outputSignal.AppendChild(CreateParamNode(xmldoc, SineLevelNode, rtaParam.sineLevel.level));
            outputSignal.AppendChild(CreateParamNode(xmldoc, SineFreqNode, rtaParam.sineFreq.freq));
            outputSignal.AppendChild(CreateParamNode(xmldoc, DualSine1LevelNode, rtaParam.dualSine1Level.level));
            outputSignal.AppendChild(CreateParamNode(xmldoc, DualSine1FreqNode, rtaParam.dualSine1Freq.freq));
            outputSignal.AppendChild(CreateParamNode(xmldoc, DualSine2LevelNode, rtaParam.dualSine2Level.level));
            outputSignal.AppendChild(CreateParamNode(xmldoc, DualSine2FreqNode, rtaParam.dualSine2Freq.freq));
            root.AppendChild(outputSignal);

            return root;
        }

        /// <summary>
        /// Bits outside ConnectionMethod.All are dropped and an empty result falls back to RS232. A
        /// stored 0 therefore loads as RS232, while a value containing any known bit keeps exactly
        /// its known bits.
        /// </summary>
        private static ConnectionMethod UInt2ConnectionMethod(uint value)
        {
            value &= ((uint)ConnectionMethod.All);
            if (value == 0)
            {
                return ConnectionMethod.RS232;
            }
            return (ConnectionMethod)value;
        }

        /// <summary>
        /// The three overloads turn a short, int or string into a named child element whose text is
        /// that value.
        /// </summary>
        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, short param)
        {
            XmlElement elem = xmldoc.CreateElement(name);
            elem.InnerText = param.ToString();

            return elem;
        }
        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, int param)
        {
            XmlElement elem = xmldoc.CreateElement(name);
            elem.InnerText = param.ToString();

            return elem;
        }
        /// <summary>
        /// Calling ToString on param means a null string throws NullReferenceException rather than
        /// producing an empty element; SaveToConfigFile catches it, and the file is not written.
        /// </summary>
        private static XmlElement CreateParamNode(XmlDocument xmldoc, string name, string param)
        {
            XmlElement elem = xmldoc.CreateElement(name);
            elem.InnerText = param.ToString();

            return elem;
        }

        /// <summary>
        /// int.TryParse assigns its out argument even on failure, so value becomes 0 when the text
        /// is not an integer rather than keeping what the caller passed in.
        /// </summary>
        private static void TryParseText2Int(string text, ref int value)
        {
            int.TryParse(text, out value);
        }

        private static void TryParseText2Short()
        {

        }

        /// <summary>
        /// Static field initializers run in text order, so this name must be declared above
        /// _instance to be set when the constructor builds the path. With it below, the name would
        /// still be null during loading and the path would be just the base directory.
        /// </summary>
        private static string configFileName = "CyleLin_DSP.xml";

        /// <summary>
        /// Created during type initialization; its constructor loads or creates the file, so the
        /// first use of Config does file I/O.
        /// </summary>
        private static Config _instance = new Config();

        #region -- static constants --
        /// <summary>
        /// Prefix required on default_SerialPort values read from the file, and the base of
        /// DefSerialPort.
        /// </summary>
        public const string comPortPrefix = "COM";

        /* ---- 配置文件转化为文本的形式格式如下 -----

            <configuration>
                <!-- 属性 <localization>语言</localization>
                    si(简体中文), zh-cn(繁体中文), en(英语)
                              -->
                <lang>si</lang>
                <default_device_model></default_device_model>
                <use_last_device_model_when_starts>1</use_last_device_model_when_starts>
                <auto_connection>1</auto_connection>
    
                <threshold_unit>0</threshold_unit>
                <mixer_level_unit>0</mixer_level_unit>
                <channel_delay_unit>0</channel_delay_unit>

                <temperature>20</temperature>
                
                <comm>
                    <connection_method>2</connection_method>
                    <default_serialPort>COM1</default_serialPort>
                    <sp_manual_mode>0</sp_manual_mode>

                    <udp>
                        <ip>192.168.8.1</ip>
                        <port>8889</port>
                    </udp>

                    <tcp>
                        <ip>192.168.8.1</ip>
                        <port>8889</port>
                    </tcp>
                    <comm_retries>1</comm_retries>
                </comm>

                <remote_control>
                    <rc_server_ip>127.0.0.1</rc_server_ip>
                    <rc_server_port>3010</rc_server_port>
                </remote_control>

                <rta>
                    <mode>0</mode>
                    <audio_io>
                        <input_device>{0.0.1.00000000}.{b9f168c5-ec00-4b77-98ca-3ee4c031f359}</input_device>
                        <output_device>{0.0.0.00000000}.{25607459-1354-4ba2-b366-e9a0bcd02b98}</output_device>
                        <sample_rate>48000</sample_rate>
                        <sample_bit_depth>16</sample_bit_depth>
                    </audio_io>
                    <sp>
                        <sp_fft_size>3</sp_fft_size>
                        <sp_window>1</sp_window>
                        <sp_averager>0</sp_averager>
                        <sp_scale>2</sp_scale>
                        <sp_graph>3</sp_graph>
                    </sp>
                    <tf>
                        <tf_fft_size>3</tf_fft_size>
                        <tf_window>1</tf_window>
                        <tf_averager>3</tf_averager>
                        <tf_smoother>17</tf_smoother>
                        <tf_amp_offset>0</tf_amp_offset>
                        <tf_graph>0</tf_graph>
                    </tf>
                    <delay>0.00</delay>
                    <output_signal>
                        <output_signal_type>1</output_signal_type>
                        <pink_noise_level>-30</pink_noise_level>
                        <pink_sweep_level>-30</pink_sweep_level>
                        <sine_level>-30</sine_level>
                        <sine_freq>1000</sine_freq>
                        <dual_sine1_level>-30</dual_sine1_level>
                        <dual_sine1_freq>1000</dual_sine1_freq>
                        <dual_sine2_level>-30</dual_sine2_level>
                        <dual_sine2_freq>1000</dual_sine2_freq>
                    </output_signal>
                </rta> 
            </configuration>

        */

        /// <summary>
        /// 配置文件的节点
        /// </summary>
        private const string RootNode = "configuration";

        /// <summary>
        /// Element names must match between the Parse* and Create* helpers. Renaming one changes
        /// the file format, and existing files would then lose that setting on load.
        /// </summary>
        private const string LangNode = "lang";
        private const string DefaultDeviceModel = "default_device_model";

        /// <summary>
        /// 上次启动程序是否自动连接上次连接成功的设备
        /// </summary>
        private const string UseLastDeviceModelWhenStarts = "use_last_device_model_when_starts";

        private const string AutoConnectionNode = "auto_connection";

        private const string LimiterThresholdUnitNode = "threshold_unit";
        private const string MixerLevelUnitNode = "mixer_level_unit";
        private const string ChannelDelayUnitNode = "channel_delay_unit";

        private const string TemperatureNode = "temperature";

        private const string CommNode = "comm";
        private const string ConnectionMethodNode = "connection_method";
        private const string DefaultSerialPortNode = "default_serialPort";
        private const string SpManualModeNode = "sp_manual_mode";
        private const string UdpNode = "udp";
        private const string TcpNode = "tcp";
        /// <summary>
        /// ip and port appear in both the udp and tcp sections; lookups are relative to the section
        /// element, so they do not clash.
        /// </summary>
        private const string IpNode = "ip";
        private const string PortNode = "port";
        private const string CommRetriesNode = "comm_retries";

        private const string RcNode = "remote_control";
        private const string RcServerIpNode = "rc_server_ip";
        private const string RcServerPortNode = "rc_server_port";

        private const string RtaNode = "rta";
        /// <summary>
        /// Names under rta are looked up within the rta element, so a short name like mode cannot
        /// collide with top-level entries.
        /// </summary>
        private const string RtaModeNode = "mode";
        private const string AudioIONode = "audio_io";
        private const string SpNode = "sp";
        private const string TfNode = "tf";
        private const string OutputSignalNode = "output_signal";

        private const string InputDeviceNode = "input_device";
        private const string OutputDeviceNode = "output_device";
        private const string SampleRateNode = "sample_rate";
        private const string SampleBitDepthNode = "sample_bit_depth";

        private const string SpFftSizeNode = "sp_fft_size";
        private const string SpWindowNode = "sp_window";
        private const string SpAveragerNode = "sp_averager";
        private const string SpScaleNode = "sp_scale";
        private const string SpGraphNode = "sp_graph";

        private const string TfFftSizeNode = "tf_fft_size";
        private const string TfWindowNode = "tf_window";
        private const string TfAveragerNode = "tf_averager";
        private const string TfSmootherNode = "tf_smoother";
        private const string TfAmpOffsetNode = "tf_amp_offset";
        private const string TfGraphNode = "tf_graph";

        private const string DelayNode = "delay";

        private const string OutputSignalTypeNode = "output_signal_type";
        private const string PinkNoiseLevelNode = "pink_noise_level";
        private const string PinkSweepLevelNode = "pink_sweep_level";
        private const string SineLevelNode = "sine_level";
        private const string SineFreqNode = "sine_freq";
        private const string DualSine1LevelNode = "dual_sine1_level";
        private const string DualSine1FreqNode = "dual_sine1_freq";
        private const string DualSine2LevelNode = "dual_sine2_level";
        private const string DualSine2FreqNode = "dual_sine2_freq";

        /// <summary>
        /// 默认的串口号
        /// </summary>
        private const string DefSerialPort = comPortPrefix + "1";


        /// <summary>
        /// Defaults used by the field initializers and by RestoreCommParamToDefault; UDP and TCP
        /// start with the same address and port.
        /// </summary>
        public const string DefUdpIPAddress = "192.168.8.1";
        public const ushort DefUdpPort = 8889;

        public const string DefTCPIPAddress = "192.168.8.1";
        public const ushort DefTCPPort = 8889;

        /// <summary>
        /// Upper bound handed to ConstrainMax by the commRetries setter; DefaultCommRetries is the
        /// initial count.
        /// </summary>
        public const int MaxCommRetries = 2;
        public const int DefaultCommRetries = 1;

        /// <summary>
        /// Alias of ConnectionMethod.All, the mask every connection-method write is reduced to.
        /// </summary>
        public const ConnectionMethod AllConnectionMethodFlag = ConnectionMethod.All;

        /// <summary>
        /// Bounds for temperature and the offset for temperatureIndex, giving 101 indexes from -30
        /// to 70, with the default 20 at index 50.
        /// </summary>
        public const int MinTemperature = -30;
        public const int MaxTemperature = 70;
        public const int DefaultTemperature = 20;

        #endregion

        #region -- private fields --
        /// <summary>
        /// Zero-initialized, so before any file is read each unit is the 0 choice: dB for threshold
        /// and mixer level, milliseconds for channel delay.
        /// </summary>
        private short _thresholdUnit;
        private short _mixerLevelUnit;
        private short _channelDelayUnit;

        /// <summary>
        /// Public field with no change tracking; it is set from sp_manual_mode and written back as
        /// 1 or 0.
        /// </summary>
        public bool isSpManualMode;

        #endregion


    }
}
