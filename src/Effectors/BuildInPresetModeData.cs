/*
 * Six shared lists of raw byte arrays, one per preset family, each created empty. Readonly fixes
 * only the list references, so entries can still be added or cleared at run time.
 */
using System.Collections.Generic;

namespace GARDENIA.Effectors
{
    public class BuildInPresetModeData
    {
        public static readonly List<byte[]> vhiPresetModeList = new List<byte[]>();
        public static readonly List<byte[]> v0PresetModeList = new List<byte[]>();
        public static readonly List<byte[]> v5PresetModeList = new List<byte[]>();
        public static readonly List<byte[]> e300PresetModeList = new List<byte[]>();
        public static readonly List<byte[]> m5ProPresetModeList = new List<byte[]>();
        public static readonly List<byte[]> a100PresetModeList = new List<byte[]>();
    }

}
