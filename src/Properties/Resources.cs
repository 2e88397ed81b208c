namespace GARDENIA.Properties
{
    // The program's resources. The art and data of the original resource file are not in the
    // source; each member returns its plainest working form (see README). Byte arrays that no
    // data exists for are null, which their readers tolerate. lang_en_US is in Resources.lang_en_US.cs.
    internal static partial class Resources
    {
        internal static byte[] lang_zh_CN => null;
        internal static byte[] Factory_A100_Meng_Echo => null;
        internal static byte[] Factory_E300_LG_Echo_Rev_1 => null;
        internal static byte[] Factory_E300_LG_Echo_Rev_2 => null;
        internal static byte[] Factory_E300_LG_Echo_Rev_3 => null;
        internal static byte[] Factory_E300_Meng_Echo => null;
        internal static byte[] Factory_E300_PT_Echo => null;
        internal static byte[] Factory_E300_PT_Echo_Rev_4 => null;
        internal static byte[] Factory_E300_PT_Reverb => null;
        internal static byte[] Factory_M5Pro_Meng_Echo => null;
        internal static byte[] Factory_V5_LG_Echo_Rev_1 => null;
        internal static byte[] Factory_V5_LG_Echo_Rev_2 => null;
        internal static byte[] Factory_V5_LG_Echo_Rev_3 => null;
        internal static byte[] Factory_V5_Meng_Echo => null;
        internal static byte[] Factory_V5_PT_Echo => null;
        internal static byte[] Factory_V5_PT_Echo_Rev_4 => null;
        internal static byte[] Factory_V5_PT_Reverb => null;
        internal static byte[] Factory_VHi_LG_Echo_Rev_1 => null;
        internal static byte[] Factory_VHi_LG_Echo_Rev_2 => null;
        internal static byte[] Factory_VHi_LG_Echo_Rev_3 => null;
        internal static byte[] Factory_VHi_Meng_Echo => null;
        internal static byte[] Factory_VHi_PT_Echo => null;
        internal static byte[] Factory_VHi_PT_Echo_Rev_4 => null;
        internal static byte[] Factory_VHi_PT_Reverb => null;
    }
}
