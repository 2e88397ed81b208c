/*
 * Converts an FXEffectorModel to and from XML, either as a file or as a byte array, and checks the
 * root's name, model and version before reading anything. On load, a copy of the temp model is
 * filled module by module, and modules that are missing from the XML keep the temp model's values.
 * On save, the document is built in a fixed order: eq, extended, then system. GetExtendedGroups is
 * the one name-to-parameter map used by both the writer and the reader, so the element names that
 * are written are exactly the ones that can be read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GARDENIA.Core;
using GARDENIA.Effectors.FX.Modules;
using GARDENIA.Effectors.KX;

namespace GARDENIA.Effectors.FX
{
    // Converts an FXEffectorModel to and from the XML layout of KXDataStorage, whose element
    // readers and writers it shares: an eq module with its eqGroup, an extended module with the
    // volume param and drcdre, compressor and limiter elements, and the system module.
    public class FXDataStorage
    {
        /// <summary>
        /// These names are written into the XML and matched when it is read back, so renaming one
        /// makes earlier files lose that module or parameter when loaded.
        /// </summary>
        private const string eqModule = "eq";
        private const string extendedModule = "extended";
        private const string volumeAttr = "volume";
        private const string drcdreNode = "drcdre";
        /// <summary>
        /// Only the drcdre group has a depth parameter; compressor and limiter use the shared
        /// KXDataStorage attribute names alone.
        /// </summary>
        private const string depthAttr = "depth";

        /// <summary>
        /// XmlDocument.Save writes to the path and replaces any file that is already there.
        /// </summary>
        public static void SaveToFile(FXEffectorModel effector, string model, string filePath, bool isContainAllSystemData)
        {
            CreateEffectorXmlDoc(effector, model, isContainAllSystemData).Save(filePath);
        }

        // Like KXDataStorage, a file load reads the system module in its reduced form.
        public static FXEffectorModel LoadFromFile(string filePath, string model)
        {
            // FileMode.Open throws if the file does not exist; the file is opened read-only.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            FXEffectorModel effector = LoadFromStream(fileStream, model, false);
            fileStream.Close();
            return effector;
        }

        /// <summary>
        /// Reads bytes such as those produced by Effector2Buffer; both default to the reduced
        /// system data, so a round trip with the defaults matches.
        /// </summary>
        public static FXEffectorModel Buffer2Effector(byte[] buffer, string model, bool isContainAllSystemData = false)
        {
            return LoadFromStream(new MemoryStream(buffer), model, isContainAllSystemData);
        }

        public static byte[] Effector2Buffer(FXEffectorModel effector, string model, bool isContainAllSystemData = false)
        {
            MemoryStream memoryStream = new MemoryStream();
            CreateEffectorXmlDoc(effector, model, isContainAllSystemData).Save(memoryStream);
            // ToArray returns the whole written content no matter where the stream's position is
            // after Save.
            return memoryStream.ToArray();
        }

        // Fills and returns the temp model; a wrong root name, model or version throws.
        private static FXEffectorModel LoadFromStream(Stream stream, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while the document loads.
            xmldoc.XmlResolver = null;
            xmldoc.Load(stream);
            XmlElement root = xmldoc.DocumentElement;
            // The version must equal KXDataStorage.version exactly as a string, and the model must
            // equal the caller's model; a file saved for another model is therefore rejected.
            if (root == null || root.LocalName != KXDataStorage.rootNodeName ||
                root.GetAttribute(KXDataStorage.modelAttr) != model || root.GetAttribute(KXDataStorage.versionAttr) != KXDataStorage.version)
            {
                // The exception carries no message, so callers can only tell that the load failed,
                // not which check failed.
                throw new Exception();
            }
            // A copy, so that each load returns its own model.
            FXEffectorModel effector = new FXEffectorModel();
            // Starting from the temp model's values means any parameter that is absent from the
            // XML keeps that value instead of a zero.
            effector.CopyFrom(FXEffectorModel.GetTempModel(), true);
            // Each child is cast to XmlElement, so the root is expected to hold only elements.
            foreach (XmlElement moduleNode in root.ChildNodes)
            {
                // Children other than module elements are skipped.
                if (moduleNode.Name != KXDataStorage.moduleNode)
                {
                    continue;
                }
                // Unknown module names fall through the switch and are ignored. If a module name
                // appears twice, the later one overwrites the values of the first.
                switch (moduleNode.GetAttribute(KXDataStorage.nameAttr))
                {
                    case eqModule:
                        // Only eqGroup children are parsed; several of them would all be parsed
                        // into the same single eqGroup.
                        foreach (XmlElement node in moduleNode.ChildNodes)
                        {
                            if (node.Name == KXDataStorage.eqGroupNode)
                            {
                                KXDataStorage.ParseEQGroup(node, effector.eqModule.eqGroup);
                            }
                        }
                        break;
                    case extendedModule:
                        ParseExtendedModule(moduleNode, effector.extendedMoudle);
                        break;
                    case KXDataStorage.systemModule:
                        // Whether the full or the reduced system data is read is decided by the
                        // caller's flag, not by what the file holds.
                        KXDataStorage.ParseSystemParam(moduleNode, effector.system, isContainAllSystemData);
                        break;
                }
            }
            return effector;
        }

        private static XmlDocument CreateEffectorXmlDoc(FXEffectorModel effector, string model, bool isContainAllSystemData)
        {
            XmlDocument xmldoc = new XmlDocument();
            // CreateXmlDeclaration accepts only "1.0" as its version, so this line requires
            // KXDataStorage.version to be that value.
            xmldoc.AppendChild(xmldoc.CreateXmlDeclaration(KXDataStorage.version, "utf-8", null));
            XmlElement root = xmldoc.CreateElement(KXDataStorage.rootNodeName);
            xmldoc.AppendChild(root);
            // LoadFromStream compares these two attributes, so a document saved under one model
            // string loads only with that same string.
            root.SetAttribute(KXDataStorage.modelAttr, model);
            root.SetAttribute(KXDataStorage.versionAttr, KXDataStorage.version);

            XmlElement eqNode = KXDataStorage.CreateModuleNode(xmldoc, eqModule);
            eqNode.AppendChild(KXDataStorage.CreateEQGroupElement(xmldoc, effector.eqModule.eqGroup));
            root.AppendChild(eqNode);

            ExtendedFunctionModule extended = effector.extendedMoudle;
            XmlElement extendedNode = KXDataStorage.CreateModuleNode(xmldoc, extendedModule);
            // Volume is written as a param node directly under the extended module, not inside a
            // group; ParseExtendedModule finds it by that position and its name.
            extendedNode.AppendChild(KXDataStorage.CreateParamNode(xmldoc, volumeAttr, extended.volume));
            // Groups and params are written in dictionary enumeration order; the reader looks
            // everything up by name, so it does not depend on that order.
            foreach (KeyValuePair<string, Dictionary<string, ShortParam>> group in GetExtendedGroups(extended))
            {
                // The element name is the group key, and ParseExtendedModule matches node.Name
                // against these same keys.
                XmlElement groupNode = xmldoc.CreateElement(group.Key);
                foreach (KeyValuePair<string, ShortParam> param in group.Value)
                {
                    groupNode.AppendChild(KXDataStorage.CreateParamNode(xmldoc, param.Key, param.Value));
                }
                extendedNode.AppendChild(groupNode);
            }
            root.AppendChild(extendedNode);

            root.AppendChild(KXDataStorage.CreateSystemNode(xmldoc, effector.system, isContainAllSystemData));
            return xmldoc;
        }

        // Unknown names and bad (negative) values are skipped, as in KXDataStorage.
        private static void ParseExtendedModule(XmlElement moduleNode, ExtendedFunctionModule extended)
        {
            // The reader uses the same map as the writer, so every param the writer emits has a
            // matching target here.
            Dictionary<string, Dictionary<string, ShortParam>> groups = GetExtendedGroups(extended);
            foreach (XmlElement node in moduleNode.ChildNodes)
            {
                if (node.Name == KXDataStorage.paramNode && node.GetAttribute(KXDataStorage.nameAttr) == volumeAttr)
                {
                    ParseParam(node, extended.volume);
                }
                else if (groups.ContainsKey(node.Name))
                {
                    foreach (XmlElement paramNode in node.ChildNodes)
                    {
                        ShortParam param;
                        if (paramNode.Name == KXDataStorage.paramNode && groups[node.Name].TryGetValue(paramNode.GetAttribute(KXDataStorage.nameAttr), out param))
                        {
                            ParseParam(paramNode, param);
                        }
                    }
                }
            }
        }

        private static void ParseParam(XmlElement paramNode, ShortParam param)
        {
            // The test is value >= 0, so 0 is accepted and stored, while any negative result
            // leaves initV at the temp model's value.
            short value = KXDataStorage.ParseText2Short(paramNode.InnerText);
            if (value >= 0)
            {
                param.initV = value;
            }
        }

        /// <summary>
        /// Builds a new map on each call: drcdre with five params, compressor with four and limiter
        /// with three. Adding an entry here makes that param both saved and loaded.
        /// </summary>
        private static Dictionary<string, Dictionary<string, ShortParam>> GetExtendedGroups(ExtendedFunctionModule extended)
        {
            return new Dictionary<string, Dictionary<string, ShortParam>>()
            {
                { drcdreNode, new Dictionary<string, ShortParam>()
                    {
                        { KXDataStorage.attackAttr, extended.drcdre.attack },
                        { KXDataStorage.releaseAttr, extended.drcdre.release },
                        { KXDataStorage.thresholdAttr, extended.drcdre.threshold },
                        { KXDataStorage.ratioAttr, extended.drcdre.ratio },
                        { depthAttr, extended.drcdre.depth },
                    }
                },
                { KXDataStorage.compressorNode, new Dictionary<string, ShortParam>()
                    {
                        { KXDataStorage.attackAttr, extended.compressor.attack },
                        { KXDataStorage.releaseAttr, extended.compressor.release },
                        { KXDataStorage.thresholdAttr, extended.compressor.threshold },
                        { KXDataStorage.ratioAttr, extended.compressor.ratio },
                    }
                },
                { KXDataStorage.limiterNode, new Dictionary<string, ShortParam>()
                    {
                        { KXDataStorage.attackAttr, extended.limiter.attack },
                        { KXDataStorage.releaseAttr, extended.limiter.release },
                        { KXDataStorage.thresholdAttr, extended.limiter.threshold },
                    }
                },
            };
        }
    }
}
