/*
 * Keeps a process-wide catalogue of loudspeakers, power amplifiers and microphones, made of a
 * fixed built-in list plus custom products that are read from and written back to an XML file
 * beside the application. The single instance is created by a static field initializer. Its
 * constructor fills the built-in arrays, loads the custom file, then derives the per-kind brand
 * sets from both sources. Lookups scan the built-in array first and the custom set second,
 * matching brand and model without regard to letter case. UpdateAudioSystemProduct is the write
 * path: it aligns each product's brand spelling with existing entries, merges products that are
 * not built in into the custom and brand sets, and rewrites the whole file when anything changed.
 * AudioSystem groups one product of each kind into a value that is compared by its parts.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using GARDENIA.Tools;

namespace GARDENIA.AudioProducts
{
    // this class maintain GARDENIA supported audio product set
    // including: loudspeaker, power amplifier and microphone
    // singleton
    public class AudioProductManagement
    {
        #region define xml nodes constants

        /// <summary>
        /// These are the element and attribute names of the custom products file. LoadFromStream
        /// reads them and CreateAudioProductsXmlDoc writes them, so renaming one changes the file
        /// format for both reading and writing.
        /// </summary>
        private const string rootNodeName     = "CustomAudioProducts";

        private const string typeAttr         = "type";
        private const string nameAttr         = "name";

        /// <summary>
        /// The expected layout is the root element holding one list element per product kind, each
        /// list holding product elements whose data sits in attributes; the XPath in LoadFromStream
        /// is built from these pairs.
        /// </summary>
        private const string lsListNode       = "loudspeakerList";
        private const string lsNode           = "loudspeaker";

        private const string paListNode       = "powerAmplifierList";
        private const string paNode           = "powerAmplifier";

        private const string micListNode      = "microphoneList";
        private const string micNode          = "microphone";

        private const string brandAttr        = "brand";
        private const string modelAttr        = "model";

        /// <summary>
        /// CreateSpecNode produces an element with this name, using nameAttr for the spec name and
        /// the element text for its value.
        /// </summary>
        private const string specNode         = "spec";

        private const string powerAttr        = "power";
        private const string sizeAttr         = "size";
        private const string impedanceAttr    = "impedance";
        private const string sensitivityAttr  = "sensitivity";
        private const string recommendedVolumeAttr = "recommendedVolume";

        #endregion

        /// <summary>
        /// These arrays are assigned once, by InitBuildInAudioProducts during construction. Lookups
        /// hand out these same instances rather than copies, so a caller that changes a returned
        /// built-in object changes the catalogue.
        /// </summary>
        private Loudspeaker[] buildInLS;
        private PowerAmplifier[] buildInPA;
        private Microphone[] buildInMic;
        /// <summary>
        /// The instance already exists before this call, because the static field initializer
        /// creates it; this method does no lazy construction.
        /// </summary>
        public static AudioProductManagement GetInstance()
        {
            return _instance;
        }

        #region define fields

        /// <summary>
        /// externalProductsFilePath appends this name to the application base directory.
        /// </summary>
        private const string ExternalProductsFileName = "CustomAudioProducts.xml";

        /// <summary>
        /// Each dictionary is used as a set of brand names, and its values are always null. The
        /// default comparer is case-sensitive, which is why parsing and updating first rewrite a
        /// brand to an existing spelling before adding it here.
        /// </summary>
        private readonly Dictionary<string, object> lsBrandSet = new Dictionary<string, object>();
        private readonly Dictionary<string, object> paBrandSet = new Dictionary<string, object>();
        private readonly Dictionary<string, object> micBrandSet = new Dictionary<string, object>();

        /// <summary>
        /// Each entry maps a product to the very same instance, so the Keys collection serves as
        /// the product list. Key lookup goes through the product type's own Equals and GetHashCode.
        /// </summary>
        private Dictionary<Loudspeaker, Loudspeaker> customLSSet = new Dictionary<Loudspeaker, Loudspeaker>();
        private Dictionary<PowerAmplifier, PowerAmplifier> customPASet = new Dictionary<PowerAmplifier, PowerAmplifier>();
        private Dictionary<Microphone, Microphone> customMicSet = new Dictionary<Microphone, Microphone>();

        #endregion

        #region constructor

        /// <summary>
        /// The constructor is private, so _instance is the only object of this class.
        /// </summary>
        private AudioProductManagement()
        {
            // The order matters. The custom loaders compare against the built-in arrays, so those
            // must exist first. InitBrandSet must run last, because it collects brands from both
            // the built-in arrays and the freshly loaded custom sets.
            InitBuildInAudioProducts();
            InitCustomAudioProducts();
            InitBrandSet();
        }

        // init build-in audio product set
        private void InitBuildInAudioProducts()
        {
            //add loudspeakers here
            //USA JBL
            buildInLS = new Loudspeaker[]{
                new Loudspeaker(lsBrandMap[LSBrand.JBL],"KP051",400,10,8),
                new Loudspeaker(lsBrandMap[LSBrand.JBL],"KP052",500,12,8),
                new Loudspeaker(lsBrandMap[LSBrand.JBL],"KP055",600,15,8),
                new Loudspeaker(lsBrandMap[LSBrand.JBL],"KP4012",350,10,8),
                new Loudspeaker(lsBrandMap[LSBrand.JBL],"Ki512",500,12,8),
                new Loudspeaker(lsBrandMap[LSBrand.Martin],"FX10",250,10,8),
                new Loudspeaker(lsBrandMap[LSBrand.Martin],"FX12",300,12,8),
                new Loudspeaker(lsBrandMap[LSBrand.Martin],"FX15",400,15,8),
            };

            //add power amplifiers here
            //USA Crown
            buildInPA = new PowerAmplifier[]{
                new PowerAmplifier(paBrandMap[PABrand.Crown],"T3",450,8,0.775f),
                new PowerAmplifier(paBrandMap[PABrand.Crown],"T5",750,8,0.775f),
                new PowerAmplifier(paBrandMap[PABrand.Crown],"T7",1000,8,0.775f),
                new PowerAmplifier(paBrandMap[PABrand.Crown],"T10",1350,8,0.775f),
                new PowerAmplifier(paBrandMap[PABrand.Yamaha],"RX-V385",675,6,0.775f)
            };


            //add microphones here
            //Taiwan BBS wireless microphone
            //USA Shure wired microphone
            buildInMic = new Microphone[]{
                new Microphone(micBrandMap[micBrand.BBS],"U898",15),
                new Microphone(micBrandMap[micBrand.BBS],"U998",15),
                new Microphone(micBrandMap[micBrand.BBS],"U-1880S",15),
                new Microphone(micBrandMap[micBrand.Shure],"SM58",0),
                new Microphone(micBrandMap[micBrand.Shure],"BETA 58A",0)
            };
        }

        //init avaliable brand set
        private void InitBrandSet()
        {
            // Each loop registers the brand of every product, and a brand already present is left
            // alone, so repeated brands collapse to one key; two spellings that differ only in
            // case would still become two keys.
            foreach (Loudspeaker ls in buildInLS)
            {
                if (!lsBrandSet.ContainsKey(ls.brand))
                {
                    lsBrandSet[ls.brand] = null;
                }
            }
            foreach (PowerAmplifier pa in buildInPA)
            {
                if (!paBrandSet.ContainsKey(pa.brand))
                {
                    paBrandSet[pa.brand] = null;
                }
            }
            foreach (Microphone mic in buildInMic)
            {
                if (!micBrandSet.ContainsKey(mic.brand))
                {
                    micBrandSet[mic.brand] = null;
                }
            }
            // Custom brands come after built-in ones. By this point the parsers have already
            // rewritten any custom brand that matches a built-in one (ignoring case) to the
            // built-in spelling, so case differences add no extra key here.
            foreach (Loudspeaker ls in customLSSet.Keys)
            {
                if (!lsBrandSet.ContainsKey(ls.brand))
                {
                    lsBrandSet[ls.brand] = null;
                }
            }
            foreach (PowerAmplifier pa in customPASet.Keys)
            {
                if (!paBrandSet.ContainsKey(pa.brand))
                {
                    paBrandSet[pa.brand] = null;
                }
            }
            foreach (Microphone mic in customMicSet.Keys)
            {
                if (!micBrandSet.ContainsKey(mic.brand))
                {
                    micBrandSet[mic.brand] = null;
                }
            }
        }

        #endregion

        #region enquiry interfaces

        // get loudspeaker brand array for developer to choose
        public enum LSBrand
        {
            /// <summary>
            /// The enum values serve only as keys into lsBrandMap. Products store the mapped
            /// string, not the enum value.
            /// </summary>
            JBL,
            Martin
        }
        /// <summary>
        /// This map is initialised before _instance, because static field initializers run in
        /// textual order; the constructor reads it while it builds the built-in loudspeaker array.
        /// </summary>
        public readonly static Dictionary<LSBrand,string> lsBrandMap = new Dictionary<LSBrand,string> 
        {
            {LSBrand.JBL,"JBL"},
            {LSBrand.Martin,"Martin"}
        };
        /// <summary>
        /// Each call returns a fresh array copied from the brand keys, so callers may change it
        /// freely. It includes brands added later by UpdateCustomLoudspeaker.
        /// </summary>
        public string[] LSBrands
        {
            get
            {
                return new List<string>(this.lsBrandSet.Keys).ToArray();
            }
        }

        /// <summary>
        /// Formats a raw power value for display; for example, 450 gives "450 W". LSPowers and
        /// PAPowers call this only after sorting the numbers.
        /// </summary>
        public static string GetPowerLabel(short power)
        {
            return string.Format("{0} W", power);
        }

        // get loudspeaker power array for developer to choose
        public string[] LSPowers
        {
            // Collects the distinct power values of built-in and custom loudspeakers, sorts them
            // as numbers, and only then turns them into labels. With the built-in list alone, the
            // powers 400, 500, 600, 350, 500, 250, 300 and 400 reduce to 250, 300, 350, 400, 500
            // and 600, giving "250 W" through "600 W".
            get
            {
                //for sorted by ascending
                List<short> ls = new List<short>();

                foreach (var item in buildInLS)
                {
                    if (!ls.Contains(item.power))
                    {
                        ls.Add(item.power);
                    }
                }
                foreach (var item in customLSSet.Keys)
                {
                    if (!ls.Contains(item.power))
                    {
                        ls.Add(item.power);
                    }
                }
                ls.Sort();
                List<string> newLS = new List<string>();
                foreach (var item in ls)
                {
                    newLS.Add(GetPowerLabel(item));
                }
                return newLS.ToArray();
            }
        }

        // get power amplifier power array for developer to choose
        public string[] PAPowers
        {
            // Follows the same steps as LSPowers, for amplifiers. The built-in powers 450, 750,
            // 1000, 1350 and 675 sort to 450, 675, 750, 1000 and 1350; sorting the labels as text
            // would instead put "1000 W" and "1350 W" ahead of "450 W".
            get
            {
                //for sorted by ascending
                List<short> pa = new List<short>();

                foreach (var item in buildInPA)
                {
                    if (!pa.Contains(item.power))
                    {
                        pa.Add(item.power);
                    }
                }
                foreach (var item in customPASet.Keys)
                {
                    if (!pa.Contains(item.power))
                    {
                        pa.Add(item.power);
                    }
                }
                pa.Sort();
                List<string> newPA = new List<string>();
                foreach (var item in pa)
                {
                    newPA.Add(GetPowerLabel(item));
                }
                return newPA.ToArray();
            }
        }

        // get power amplifier brand array for developer to choose
        public enum PABrand
        {
            Crown,
            Yamaha
        }
        /// <summary>
        /// This map is initialised before _instance for the same textual-order reason as
        /// lsBrandMap, and the constructor reads it for the built-in amplifiers.
        /// </summary>
        public readonly static Dictionary<PABrand, string> paBrandMap = new Dictionary<PABrand, string> 
        {
            {PABrand.Crown, "Crown"},
            {PABrand.Yamaha, "Yamaha"}
        };

        /// <summary>
        /// Returns a copy of the amplifier brand keys, in the dictionary's enumeration order; no
        /// sorting is applied.
        /// </summary>
        public string[] PABrands
        {
            get
            {
                return new List<string>(this.paBrandSet.Keys).ToArray();
            }
        }

        // get microphone brand array for developer to choose
        public enum micBrand
        {
            BBS,
            Shure
        }
        /// <summary>
        /// The constructor reads this map for the built-in microphones; its declaration above
        /// _instance ensures it is filled in time.
        /// </summary>
        public readonly static Dictionary<micBrand, string> micBrandMap = new Dictionary<micBrand, string> 
        { 
            {micBrand.BBS,"BBS"},
            {micBrand.Shure,"Shure"}
        };

        /// <summary>
        /// Returns a copy of the microphone brand keys, including brands registered by
        /// UpdateCustomMicrophone.
        /// </summary>
        public string[] MicBrands
        {
            get
            {
                return new List<string>(this.micBrandSet.Keys).ToArray();
            }
        }

        // get loudspeaker model array for developer to choose
        public string[] GetLSModels(string brand)
        {
            // for return by insertion order
            List<string> modelList = new List<string>();

            // Returns the models of the given brand, built-in ones first and then custom ones in
            // enumeration order. Brand matching ignores case under the current culture, so any
            // capitalisation of a stored brand finds it. Duplicates are not removed, and an
            // unknown brand yields an empty array.
            foreach (var item in buildInLS)
            {
                if (string.Equals(item.brand, brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    modelList.Add(item.model);
                }
            }

            foreach (var item in customLSSet.Keys)
            {
                if (string.Equals(item.brand, brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    modelList.Add(item.model);
                }
            }

            return modelList.ToArray();
        }

        // get power amplifier model array for developer to choose
        public string[] GetPAModels(string brand)
        {
            // for return by insertion order
            List<string> modelList = new List<string>();

            // Uses the same two-pass scan as GetLSModels, over built-in and then custom
            // amplifiers.
            foreach (var item in buildInPA)
            {
                if (string.Equals(item.brand, brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    modelList.Add(item.model);
                }
            }

            foreach (var item in customPASet.Keys)
            {
                if (string.Equals(item.brand, brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    modelList.Add(item.model);
                }
            }

            return modelList.ToArray();
        }

        // get microphone model array for developer to choose
        public string[] GetMicModels(string brand)
        {
            // for return by insertion order
            List<string> modelList = new List<string>();

            // Uses the same two-pass scan as GetLSModels, over built-in and then custom
            // microphones.
            foreach (var item in buildInMic)
            {
                if (string.Equals(item.brand, brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    modelList.Add(item.model);
                }
            }

            foreach (var item in customMicSet.Keys)
            {
                if (string.Equals(item.brand, brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    modelList.Add(item.model);
                }
            }

            return modelList.ToArray();
        }

        /// <summary>
        /// Returns the first product whose brand and model both match, ignoring case. Built-in
        /// products are searched before custom ones, so a built-in product wins over a custom entry
        /// spelled the same way. Returns null when nothing matches. The result is the stored
        /// instance, not a copy.
        /// </summary>
        public Loudspeaker GetLoudSpeaker(string brand, string model)
        {
            foreach (var item in buildInLS)
            {
                if (string.Equals(brand, item.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(model, item.model, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            foreach (var item in customLSSet.Keys)
            {
                if (string.Equals(brand, item.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(model, item.model, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same lookup as GetLoudSpeaker over amplifiers; it returns null when neither
        /// array nor set has a match.
        /// </summary>
        public PowerAmplifier GetPowerAmplifier(string brand, string model)
        {
            foreach (var item in buildInPA)
            {
                if (string.Equals(brand, item.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(model, item.model, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            foreach (var item in customPASet.Keys)
            {
                if (string.Equals(brand, item.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(model, item.model, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same lookup as GetLoudSpeaker over microphones; built-in entries take
        /// precedence over custom ones.
        /// </summary>
        public Microphone GetMicrophone(string brand, string model)
        {
            foreach (var item in buildInMic)
            {
                if (string.Equals(brand, item.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(model, item.model, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            foreach (var item in customMicSet.Keys)
            {
                if (string.Equals(brand, item.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(model, item.model, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a microphone brand to its connection type by lower-casing and trimming the brand,
        /// then matching it against two fixed strings. Any other value, including an empty string,
        /// gives MicWiringMode.Unkonwn. A null brand throws at ToLower. The method reads no
        /// catalogue state, so custom microphones of other brands always map to Unkonwn.
        /// </summary>
        public static MicWiringMode GetMicWiringMode(string brand)
        {
            brand = brand.ToLower().Trim();
            switch (brand)
            {
                case "bbs":
                    return MicWiringMode.Wireless;
                case "shure":
                    return MicWiringMode.Wired;
                default:
                    return MicWiringMode.Unkonwn;
            }
        }

        #endregion

        #region private methods

        // path of the file save parameters of custom audio product
        private static string externalProductsFilePath
        {
            // Joins the base directory and the file name by plain concatenation, relying on
            // BaseDirectory ending in a path separator. The file therefore sits beside the
            // application, and saving needs write access to that folder.
            get
            {
                string baseDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                return baseDirectory + ExternalProductsFileName;
            }
        }
        // init custom audio product set
        public void InitCustomAudioProducts()
        {
            // This method can be called again: each call rereads the file and merges its entries
            // into the custom sets. The brand sets, however, are filled only by InitBrandSet in
            // the constructor. A missing file leaves the custom sets untouched.
            if (!File.Exists(externalProductsFilePath))
            {
                return;
            }
            try
            {
                // LoadFromStream catches its own exceptions, so Close is reached whenever the
                // stream opens. A failure to open the file is only logged below, and the custom
                // sets stay as they were.
                FileStream fs = new FileStream(externalProductsFilePath, FileMode.Open, FileAccess.Read);
                LoadFromStream(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                LogHelper.WriteDebug("AudioProductManagement.LoadCustomAudioProducts()... Exception: ", ex);
            }
        }

        // load custom audio product set from parameter stream
        private void LoadFromStream(Stream stream)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // Clearing the resolver stops the parser from fetching external DTDs or entities
                // that the file refers to.
                xmldoc.XmlResolver = null;
                xmldoc.Load(stream);

                // A document whose root has a different local name is ignored silently, and
                // nothing is loaded. Comparing LocalName disregards any namespace prefix on the
                // root.
                if (xmldoc.DocumentElement != null  && xmldoc.DocumentElement.LocalName == rootNodeName)
                {
                    XmlElement root = xmldoc.DocumentElement;

                    //load loud speaker list
                    XmlNodeList lsNodeList = root.SelectNodes(string.Format("{0}/{1}", lsListNode, lsNode));
                    // The relative XPath selects every product element under every matching list
                    // element directly below the root, so several list elements are all read. An
                    // absent list gives an empty node list, and the parser returns at once.
                    ParseLoudspeakerList(lsNodeList);

                    //load power amplifier list.
                    XmlNodeList paNodeList = root.SelectNodes(string.Format("{0}/{1}", paListNode, paNode));
                    ParsePowerAmplifierList(paNodeList);

                    //load microphone list
                    XmlNodeList micNodeList = root.SelectNodes(string.Format("{0}/{1}", micListNode, micNode));
                    ParseMicrophoneList(micNodeList);
                }
            }
            catch (Exception ex)
            {
                // Malformed XML or any other exception during parsing is logged and swallowed.
                // Products already added from earlier lists remain in the custom sets.
                LogHelper.WriteDebug("LoadFromStream()...Exception:", ex);
            }
        }

        // load build custom loadspeak product set
        private void ParseLoudspeakerList(XmlNodeList lsNodeList)
        {
            //loudspeaker node count equals to 0, read next
            if (lsNodeList == null || lsNodeList.Count == 0)
            {
                return;
            }
            // A path of element names selects only elements, so the XmlElement cast in the loop
            // holds.
            foreach (XmlElement lsEle in lsNodeList)
            {
                // GetAttribute returns an empty string for a missing attribute, so brand and model
                // are never null here. Both are trimmed before they are compared and stored.
                string brand = lsEle.GetAttribute(brandAttr).Trim();
                string model = lsEle.GetAttribute(modelAttr).Trim();
                string sPowerStr = lsEle.GetAttribute(powerAttr);
                string sSizeStr = lsEle.GetAttribute(sizeAttr);
                string sImpedanceStr = lsEle.GetAttribute(impedanceAttr);

                // Only a node lacking both brand and model is skipped; a node with just one of
                // them still goes on to number parsing.
                if (string.IsNullOrEmpty(brand) && string.IsNullOrEmpty(model))
                {
                    continue;
                }

                // All three numbers must parse as short, which means within -32768 to 32767 and
                // read with the current culture, and must also pass the matching Loudspeaker range
                // check.
                short power = 0, size = 0, impedance = 0;
                if (!short.TryParse(sPowerStr, out power) || !Loudspeaker.PowerIsValid(power)
                    || !short.TryParse(sSizeStr, out size) || !Loudspeaker.SizeIsValid(size)
                    || !short.TryParse(sImpedanceStr, out impedance) || !Loudspeaker.ImpedanceIsValid(impedance))
                {
                    break;
                }

                Loudspeaker ls = new Loudspeaker(brand,model,power,size,impedance);

                //first deal with build in loudspeaker
                foreach(var item in buildInLS)
                {
                    if (string.Equals(ls.brand,item.brand,StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls.brand = item.brand;
                        break;
                    }
                }

                //second deal with custom loudspeaker
                foreach (var item in customLSSet.Keys)
                {
                    if (string.Equals(ls.brand,item.brand,StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls.brand = item.brand;
                        break;
                    }
                }

                // An entry equal to a built-in loudspeaker, by Loudspeaker.Equals, is not added to
                // the custom set.
                bool isBuildInLS = false;

                foreach (var item in buildInLS)
                {
                    if (item.Equals(ls))
                    {
                        isBuildInLS = true;
                        break;
                    }
                }
                if (isBuildInLS)
                {
                    break;
                }
                // Removing first matters. The dictionary indexer on an existing key replaces only
                // the value and keeps the old key object, whereas Remove followed by assignment
                // makes the new instance both key and value. A later duplicate in the file
                // therefore fully replaces an earlier one.
                if (customLSSet.ContainsKey(ls))
                {
                    customLSSet.Remove(ls);
                }

                customLSSet[ls] = ls;
            }
        }

        // load build custom power amplifier product set
        private void ParsePowerAmplifierList(XmlNodeList paNodeList)
        {
            //power amplifier node count equals to 0, read next
            if (paNodeList == null || paNodeList.Count == 0)
            {
                return;
            }
            foreach (XmlElement paEle in paNodeList)
            {
                // Follows the same flow as ParseLoudspeakerList. Brand and model are trimmed, and
                // the same empty test and spelling alignment follow.
                string brand = paEle.GetAttribute(brandAttr).Trim();
                string model = paEle.GetAttribute(modelAttr).Trim();
                string sSensitivityStr = paEle.GetAttribute(sensitivityAttr);
                string sPowerStr = paEle.GetAttribute(powerAttr);
                string sImpedanceStr = paEle.GetAttribute(impedanceAttr);

                if (string.IsNullOrEmpty(brand) && string.IsNullOrEmpty(model))
                {
                    continue;
                }

                float sensitivity = 0;
                short power = 0, impedance = 0;
                // float.TryParse reads sensitivity using the current culture's decimal separator,
                // the same culture CreatePowerAmplifierNode uses when writing with ToString.
                if (!float.TryParse(sSensitivityStr, out sensitivity) || !PowerAmplifier.SensitivityIsValid(sensitivity)
                    || !short.TryParse(sPowerStr,out power) || !PowerAmplifier.PowerIsValid(power)
                    || !short.TryParse(sImpedanceStr,out impedance)||!PowerAmplifier.ImpedanceIsValid(impedance))
                {
                    break;
                }
                // The constructor takes power, impedance, sensitivity in that order, which differs
                // from the order the attributes were read above.
                PowerAmplifier pa = new PowerAmplifier(brand,model,power,impedance,sensitivity);

                //first deal with build in power amplifier
                foreach (var item in buildInPA)
                {
                    if (string.Equals(pa.brand,item.brand,StringComparison.CurrentCultureIgnoreCase))
                    {
                        pa.brand = item.brand;
                        break;
                    }
                }

                //second deal with custom power amplifier
                foreach (var item in customPASet.Keys)
                {
                    if (string.Equals(pa.brand,item.brand,StringComparison.CurrentCultureIgnoreCase))
                    {
                        pa.brand = item.brand;
                        break;
                    }
                }

                bool isBuildInPA = false;

                foreach (var item in buildInPA)
                {
                    if (item.Equals(pa))
                    {
                        isBuildInPA = true;
                        break;
                    }
                }
                if (isBuildInPA)
                {
                    break;
                }
                // Same Remove-then-assign step as for loudspeakers, so the newest parsed instance
                // becomes both key and value.
                if (customPASet.ContainsKey(pa))
                {
                    customPASet.Remove(pa);
                }

                customPASet[pa] = pa;
            }
        } 

        //load custom microphone product set
        private void ParseMicrophoneList(XmlNodeList micNodeList)
        {
            //microphone node count equals to 0, read next
            if (micNodeList == null || micNodeList.Count == 0)
            {
                return;
            }

            foreach (XmlElement micEle in micNodeList)
            {
                // Unlike the loudspeaker and amplifier parsers, brand and model are used
                // untrimmed, so any surrounding spaces remain part of the stored strings.
                string brand = micEle.GetAttribute(brandAttr);
                string model = micEle.GetAttribute(modelAttr);
                string sRecommendedVolumeStr = micEle.GetAttribute(recommendedVolumeAttr);

                if(string.IsNullOrEmpty(brand)&&string.IsNullOrEmpty(model))
                {
                    continue;
                }

                short recommendedVolume = 0;
                // Besides brand and model, a microphone carries only its recommended volume. The
                // value must parse as short and pass Microphone.RecommendedVolumeIsValid.
                if (!short.TryParse(sRecommendedVolumeStr,out recommendedVolume)||!Microphone.RecommendedVolumeIsValid(recommendedVolume))
                {
                    break;
                }
                Microphone mic = new Microphone(brand,model,recommendedVolume);

                //first deal with build in microphone
                foreach (var item in buildInMic)
                {
                    if (string.Equals(mic.brand,item.brand,StringComparison.CurrentCultureIgnoreCase))
                    {
                        mic.brand = item.brand;
                        break;
                    }
                }

                //second deal with custom microphone
                foreach (var item in customMicSet.Keys)
                {
                    if (string.Equals(mic.brand,item.brand,StringComparison.CurrentCultureIgnoreCase))
                    {
                        mic.brand = item.brand;
                        break;
                    }
                }

                bool isBuildInMic = false;

                foreach (var item in buildInMic)
                {
                    if (item.Equals(mic))
                    {
                        isBuildInMic = true;
                        break;
                    }
                }
                if (isBuildInMic)
                {
                    break;
                }
                // Same Remove-then-assign step as for the other kinds.
                if (customMicSet.ContainsKey(mic))
                {
                    customMicSet.Remove(mic);
                }

                customMicSet[mic] = mic;
            }
        }


        #endregion

        #region Update Audio Products

        //update Audio product Management by update-customAudioProductList form and save it to external file
        //only when new audio product be added and have not save to the external file before
        //the corresponding [key,value] update the file.
        public bool UpdateAudioSystemProduct(Loudspeaker ls, PowerAmplifier pa, Microphone mic)
        {
            // Each IsBuildIn call runs, because the three statements are separate, and it may
            // rewrite the argument's brand and model spelling as a side effect. Thanks to the &&,
            // the Update call runs only for a product that is not built in. All three arguments
            // must be non-null, since each check reads its brand.
            bool ret = false;
            ret |= (!LoudspeakerIsBuildIn(ls) && UpdateCustomLoudspeaker(ls));
            ret |= (!PowerAmplifierIsBuildIn(pa) && UpdateCustomPowerAmplifier(pa));
            ret |= (!MicrophoneIsBuildIn(mic) && UpdateCustomMicrophone(mic));
            // The file is rewritten once, and only when at least one custom or brand set changed.
            // A failed save is logged inside the export and does not change the returned true.
            if(ret)
            {
                ExportCustomAudioProductToFile();
            }
            return ret;
        }

        /// <summary>
        /// The first loop rewrites ls.brand to a built-in brand's spelling whenever they match
        /// ignoring case, so the caller's object can change even when the method returns false. The
        /// second loop uses Loudspeaker.Equals and, on a match, also copies the built-in model
        /// spelling.
        /// </summary>
        public bool LoudspeakerIsBuildIn(Loudspeaker ls)
        {
            //if not matching exactly, still have chance to matching by brand ,the same as the other products
            foreach (var item in buildInLS)
            {
                if (string.Equals(ls.brand, item.brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    ls.brand = item.brand;
                    break;
                }
            }

            foreach (var item in buildInLS)
            {
                if (item.Equals(ls))
                {
                    ls.brand = item.brand;
                    ls.model = item.model;
                    //buildInLS and customLS are dont have the same key,it's safe to copy the key
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Merges ls into the custom set and reports whether anything changed. The first loop gives
        /// every custom loudspeaker of the same brand, ignoring case, the spelling of ls.brand and
        /// moves the brand-set key to match. It sets ret for each such match, even when the
        /// spelling was already identical.
        /// </summary>
        private bool UpdateCustomLoudspeaker(Loudspeaker ls)
        {
            bool ret = false;
            foreach (var item in customLSSet.Keys)
            {
                if (string.Equals(item.brand, ls.brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (lsBrandSet.ContainsKey(item.brand))
                    {
                        lsBrandSet.Remove(item.brand);
                    }
                    item.brand = ls.brand;
                    lsBrandSet[item.brand] = null;
                    ret = true;
                }
            }
            // Membership is decided by Loudspeaker equality. For an existing entry, the stored
            // instance is updated in place rather than replaced. The != checks are ordinal, so a
            // model differing only in letter case is rewritten, and the three specs are copied
            // together if any one of them differs.
            if (customLSSet.ContainsKey(ls))
            {
                Loudspeaker tmpLs = customLSSet[ls];
                if (tmpLs.model != ls.model)
                {
                    tmpLs.model = ls.model;
                    ret = true;
                }
                if (tmpLs.size != ls.size || tmpLs.power != ls.power ||
                    tmpLs.impedance != ls.impedance)
                {
                    tmpLs.size = ls.size;
                    tmpLs.power = ls.power;
                    tmpLs.impedance = ls.impedance;
                    ret = true;
                }
                return ret;
            }

            // A new product becomes both key and value, and its brand is registered; this path
            // always reports a change.
            customLSSet[ls] = ls;
            lsBrandSet[ls.brand] = null;
            return true;
        }

        /// <summary>
        /// Mirrors LoudspeakerIsBuildIn for amplifiers. The brand spelling may be rewritten even
        /// when no built-in amplifier equals pa.
        /// </summary>
        public bool PowerAmplifierIsBuildIn(PowerAmplifier pa)
        {
            //if not matching exactly, still have chance to matching by brand ,the same as the other products
            foreach (var item in buildInPA)
            {
                if (string.Equals(pa.brand, item.brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    pa.brand = item.brand;
                    break;
                }
            }

            foreach (var item in buildInPA)
            {
                if (item.Equals(pa))
                {
                    pa.brand = item.brand;
                    pa.model = item.model;
                    //buildInPA and customPA are dont have the same key,it's safe to copy the key
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirrors UpdateCustomLoudspeaker, except that the spec copy covers sensitivity, power and
        /// impedance together. Sensitivity is compared as a float with !=.
        /// </summary>
        private bool UpdateCustomPowerAmplifier(PowerAmplifier pa)
        {
            bool ret = false;
            foreach (var item in customPASet.Keys)
            {
                if (string.Equals(item.brand, pa.brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (paBrandSet.ContainsKey(item.brand))
                    {
                        paBrandSet.Remove(item.brand);
                    }
                    item.brand = pa.brand;
                    paBrandSet[item.brand] = null;
                    ret = true;
                }
            }
            if (customPASet.ContainsKey(pa))
            {
                PowerAmplifier tmpPa = customPASet[pa];
                if (tmpPa.model != pa.model)
                {
                    tmpPa.model = pa.model;
                    ret = true;
                }
                if (tmpPa.sensitivity != pa.sensitivity || tmpPa.power != pa.power ||
                    tmpPa.impedance != pa.impedance)
                {
                    tmpPa.sensitivity = pa.sensitivity;
                    tmpPa.power = pa.power;
                    tmpPa.impedance = pa.impedance;
                    ret = true;
                }
                return ret;
            }

            customPASet[pa] = pa;
            paBrandSet[pa.brand] = null;
            return true;
        }
        /// <summary>
        /// Mirrors LoudspeakerIsBuildIn for microphones, including the side effect on mic.brand.
        /// </summary>
        public bool MicrophoneIsBuildIn(Microphone mic)
        {
            //if not matching exactly, still have chance to matching by brand ,the same as the other products
            foreach (var item in buildInMic)
            {
                if (string.Equals(mic.brand, item.brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    mic.brand = item.brand;
                    break;
                }
            }

            foreach (var item in buildInMic)
            {
                if (item.Equals(mic))
                {
                    mic.brand = item.brand;
                    mic.model = item.model;
                    //buildInMic and customMic are dont have the same key,it's safe to copy the key
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirrors UpdateCustomLoudspeaker, except that the only spec compared and copied is the
        /// recommended volume.
        /// </summary>
        private bool UpdateCustomMicrophone(Microphone mic)
        {
            bool ret = false;
            foreach (var item in customMicSet.Keys)
            {
                if (string.Equals(mic.brand, item.brand, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (micBrandSet.ContainsKey(item.brand))
                    {
                        micBrandSet.Remove(item.brand);
                    }
                    item.brand = mic.brand;
                    micBrandSet[item.brand] = null;
                    ret = true;
                }
            }
            if (customMicSet.ContainsKey(mic))
            {
                Microphone tmpMic = customMicSet[mic];
                if (tmpMic.model != mic.model)
                {
                    tmpMic.model = mic.model;
                    ret = true;
                }
                if (tmpMic.recommendedVolume != mic.recommendedVolume)
                {
                    tmpMic.recommendedVolume = mic.recommendedVolume;
                    ret = true;
                }
                return ret;
            }

            customMicSet[mic] = mic;
            micBrandSet[mic.brand] = null;
            return true;
        }

        // export all custom audio products to a file
        private void ExportCustomAudioProductToFile()
        {
            // Serialises only the custom sets, so the file holds just what the constructor must
            // add on top of the built-ins at the next start. Errors such as a read-only folder are
            // logged, not rethrown.
            XmlDocument xmldoc = CreateAudioProductsXmlDoc();

            try
            {
                xmldoc.Save(externalProductsFilePath);
            }
            catch (Exception ex)
            {
                LogHelper.WriteDebug("AudioProductManagement.ExportAllAudioToFile() Exception: ", ex);
            }
        }
        
        //create xml document according to audio product list
         private XmlDocument CreateAudioProductsXmlDoc()
        {
            // Builds the layout LoadFromStream expects: an XML declaration, the root element, then
            // one list element per product kind. List elements are written even when empty, and
            // the loader then simply finds no products under them.
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmldoc.AppendChild(xmldecl);

            XmlElement rootNode = xmldoc.CreateElement(rootNodeName);
            xmldoc.AppendChild(rootNode);

            // Each list holds the current custom instances in the dictionary's enumeration order,
            // which becomes their order in the file.
            rootNode.AppendChild(CreateLoudspeakerNode(xmldoc, new List<Loudspeaker>(customLSSet.Keys)));
            rootNode.AppendChild(CreatePowerAmplifierNode(xmldoc, new List<PowerAmplifier>(customPASet.Keys)));
            rootNode.AppendChild(CreateMicrophoneNode(xmldoc, new List<Microphone>(customMicSet.Keys)));

            return xmldoc;
        }

        // create loudspeaker node for export. Includes all custom loudspeakers
        private XmlElement CreateLoudspeakerNode(XmlDocument xmldoc, List<Loudspeaker> loudspeakerList)
        {
            // The attribute names match those the parser reads. Short values are written with
            // ToString, and short.TryParse reads that form back.
            XmlElement listNode = xmldoc.CreateElement(lsListNode);

            if (loudspeakerList.Count > 0)
            {
                foreach (var ls in loudspeakerList)
                {
                    XmlElement lsNodeNew = xmldoc.CreateElement(lsNode);
                    lsNodeNew.SetAttribute(brandAttr, ls.brand);
                    lsNodeNew.SetAttribute(modelAttr, ls.model);
                    lsNodeNew.SetAttribute(powerAttr, ls.power.ToString());
                    lsNodeNew.SetAttribute(sizeAttr, ls.size.ToString());
                    lsNodeNew.SetAttribute(impedanceAttr, ls.impedance.ToString());

                    listNode.AppendChild(lsNodeNew);
                }
            }

            return listNode;
        }
        

        // create power amplifier node for export. Includes all custom power amplifiers
        private XmlElement CreatePowerAmplifierNode(XmlDocument xmldoc, List<PowerAmplifier> powerAmplifierList)
        {
            XmlElement listNode = xmldoc.CreateElement(paListNode);

            if (powerAmplifierList.Count > 0)
            {
                foreach (var pa in powerAmplifierList)
                {
                    XmlElement paNodeNew = xmldoc.CreateElement(paNode);
                    paNodeNew.SetAttribute(brandAttr, pa.brand);
                    paNodeNew.SetAttribute(modelAttr, pa.model);

                    // Sensitivity is formatted with the current culture, so 0.775 becomes "0,775"
                    // where a comma is the decimal separator. The parser's float.TryParse reads it
                    // back only under a culture with the same separator.
                    paNodeNew.SetAttribute(sensitivityAttr, pa.sensitivity.ToString());
                    paNodeNew.SetAttribute(powerAttr, pa.power.ToString());
                    paNodeNew.SetAttribute(impedanceAttr, pa.impedance.ToString());

                    listNode.AppendChild(paNodeNew);
                }
            }

            return listNode;
        }
        

        // create microphone node for export. Includes all custom microphones
        private XmlElement CreateMicrophoneNode(XmlDocument xmldoc, List<Microphone> microphoneList)
        {
            XmlElement listNode = xmldoc.CreateElement(micListNode);

            if (microphoneList.Count>0)
            {
                foreach (var mic in microphoneList)
                {
                    // Brand and model are written exactly as stored, including any spaces kept by
                    // the untrimmed microphone parser.
                    XmlElement micNodeNew = xmldoc.CreateElement(micNode);
                    micNodeNew.SetAttribute(brandAttr, mic.brand);
                    micNodeNew.SetAttribute(modelAttr, mic.model);

                    //recommendedVolume
                    micNodeNew.SetAttribute(recommendedVolumeAttr, mic.recommendedVolume.ToString());

                    listNode.AppendChild(micNodeNew);
                }
            }

            return listNode;
        }

        /// <summary>
        /// The float and int overloads format the value with ToString in the current culture and
        /// delegate to the string overload.
        /// </summary>
        private XmlElement CreateSpecNode(XmlDocument xmldoc, string name, float value)
        {
            return CreateSpecNode(xmldoc, name, value.ToString());
        }

        private XmlElement CreateSpecNode(XmlDocument xmldoc, string name, int value)
        {
            return CreateSpecNode(xmldoc, name, value.ToString());
        }

        private XmlElement CreateSpecNode(XmlDocument xmldoc, string name, string value)
        {
            // The element is created by xmldoc but not attached to it, so a caller must append it
            // to place it in the document.
            XmlElement specNode = xmldoc.CreateElement(AudioProductManagement.specNode);
            specNode.SetAttribute(AudioProductManagement.nameAttr, name);
            specNode.InnerText = value;
            return specNode;
        }

        /// <summary>
        /// Filters by exact, case-sensitive brand equality (== on strings), unlike the public
        /// lookups, which ignore case. It returns an empty array when nothing matches.
        /// </summary>
        private AudicProductBase[] GetAudicProducts(AudicProductBase[] allAudicProducts,string brand)
        {
            List<AudicProductBase> baList = new List<AudicProductBase>();
            foreach (var item in allAudicProducts)
            {
                if (item.brand == brand)
                {
                    baList.Add(item);
                }
            }
            return baList.ToArray();
        }

        /// <summary>
        /// Applies the same exact-brand filter, typed for loudspeakers.
        /// </summary>
        private Loudspeaker[] GetLoudspeakers(Loudspeaker[] allLoudspeaker, string brand)
        {
            List<Loudspeaker> lsList = new List<Loudspeaker>();
            foreach (var item in allLoudspeaker)
            {
                if (item.brand == brand)
                {
                    lsList.Add(item);
                }
            }
            return lsList.ToArray();
        }

        /// <summary>
        /// Applies the same exact-brand filter, typed for amplifiers.
        /// </summary>
        private PowerAmplifier[] GetPowerAmplifiers(PowerAmplifier[] allPowerAmplifier, string brand)
        {
            List<PowerAmplifier> paList = new List<PowerAmplifier>();
            foreach (var item in allPowerAmplifier)
            {
                if (item.brand == brand)
                {
                    paList.Add(item);
                }
            }
            return paList.ToArray();
        }
        #endregion

        /// <summary>
        /// This field must stay below the three brand maps. Static field initializers run in
        /// textual order, so the maps are already filled when this constructor call reads them;
        /// placed above them, the constructor would read null maps and type initialization would
        /// fail.
        /// </summary>
        private static AudioProductManagement _instance = new AudioProductManagement();
    }

    /// <summary>
    /// An immutable grouping of one loudspeaker, one amplifier and one microphone, compared by
    /// value through the Equals of its parts.
    /// </summary>
    public class AudioSystem
    {
        public readonly Loudspeaker ls;
        public readonly PowerAmplifier pa;
        public readonly Microphone mic;
        public AudioSystem(Loudspeaker ls_,PowerAmplifier pa_,Microphone mic_)
        {
            this.ls = ls_;
            this.pa = pa_;
            this.mic = mic_;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Comparing exact types means an instance of a subclass never equals a plain
            // AudioSystem, even with equal parts. It also guarantees that the as cast below is
            // non-null.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            AudioSystem tmpAudioSystem = obj as AudioSystem;

            // All three parts of this instance must be non-null, since Equals is called on each of
            // them.
            return
                (this.ls.Equals(tmpAudioSystem.ls)
                && this.pa.Equals(tmpAudioSystem.pa)
                && this.mic.Equals(tmpAudioSystem.mic));

        }
        public override int GetHashCode()
        {
            // Adding the three hashes ignores their order, and overflow wraps in the default
            // unchecked context. Equal systems get equal hashes as long as each part's GetHashCode
            // agrees with its Equals.
            return (this.ls.GetHashCode() + this.pa.GetHashCode() + this.mic.GetHashCode());
        }
    }
}
