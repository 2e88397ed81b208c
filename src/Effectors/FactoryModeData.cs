/*
 * Maps factory preset mode names to byte buffers from the application resources, with one
 * dictionary per device family. The VHi, V5 and E300 tables share the same seven names, the M5Pro
 * and A100 tables hold only Meng-Echo, and the V0 table is empty. Because the fields are static
 * readonly, the references cannot be reassigned, but any code holding a dictionary can still
 * change its contents.
 */
using System.Collections.Generic;

using GARDENIA.Properties;

namespace GARDENIA.Effectors {
    public class FactoryModeData
    {
        /// <summary>
        /// Keys are the mode names that are looked up; the static initializers read every listed
        /// resource when the class is first used.
        /// </summary>
        public static readonly Dictionary<string, byte[]> vhiFactoryModeList = new Dictionary<string, byte[]>() {
			{"LG-Echo+Rev 1",		Resources.Factory_VHi_LG_Echo_Rev_1},
			{"LG-Echo+Rev 2",		Resources.Factory_VHi_LG_Echo_Rev_2},
			{"LG-Echo+Rev 3",		Resources.Factory_VHi_LG_Echo_Rev_3},
			{"PT-Echo+Rev 4",		Resources.Factory_VHi_PT_Echo_Rev_4},
            { "PT-Echo",		    Resources.Factory_VHi_PT_Echo},
			{"PT-Reverb",			Resources.Factory_VHi_PT_Reverb},
            { "Meng-Echo",           Resources.Factory_VHi_Meng_Echo }
		};

        /// <summary>
        /// Empty, so the indexer throws KeyNotFoundException for any name looked up here.
        /// </summary>
        public static readonly Dictionary<string, byte[]> v0FactoryModeList = new Dictionary<string, byte[]>();

        public static readonly Dictionary<string, byte[]> v5FactoryModeList = new Dictionary<string, byte[]>() {
			{"LG-Echo+Rev 1",		Resources.Factory_V5_LG_Echo_Rev_1},
			{"LG-Echo+Rev 2",		Resources.Factory_V5_LG_Echo_Rev_2},
			{"LG-Echo+Rev 3",		Resources.Factory_V5_LG_Echo_Rev_3},
			{"PT-Echo+Rev 4",		Resources.Factory_V5_PT_Echo_Rev_4},
            { "PT-Echo",		    Resources.Factory_V5_PT_Echo},
			{"PT-Reverb",			Resources.Factory_V5_PT_Reverb},
            { "Meng-Echo"     ,     Resources.Factory_V5_Meng_Echo }
		};

        public static readonly Dictionary<string, byte[]> e300FactoryModeList = new Dictionary<string, byte[]>() {
			{"LG-Echo+Rev 1",		Resources.Factory_E300_LG_Echo_Rev_1},
			{"LG-Echo+Rev 2",		Resources.Factory_E300_LG_Echo_Rev_2},
			{"LG-Echo+Rev 3",		Resources.Factory_E300_LG_Echo_Rev_3},
			{"PT-Echo+Rev 4",		Resources.Factory_E300_PT_Echo_Rev_4},
            { "PT-Echo",		    Resources.Factory_E300_PT_Echo},
			{"PT-Reverb",			Resources.Factory_E300_PT_Reverb},
            { "Meng-Echo"     ,     Resources.Factory_E300_Meng_Echo}
		};

        /// <summary>
        /// Only one entry; looking up any of the seven names used by the larger tables throws here
        /// and in the A100 table.
        /// </summary>
        public static readonly Dictionary<string, byte[]> m5ProFactoryModeList = new Dictionary<string, byte[]>() {
            { "Meng-Echo"     ,     Resources.Factory_M5Pro_Meng_Echo}
		};

        public static readonly Dictionary<string, byte[]> a100FactoryModeList = new Dictionary<string, byte[]>() {
            { "Meng-Echo"     ,     Resources.Factory_A100_Meng_Echo}
		};
    }
}
