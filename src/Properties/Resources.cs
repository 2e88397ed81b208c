using GARDENIA.Effectors;
using GARDENIA.Effectors.MX;
using GARDENIA.Effectors.VX;

namespace GARDENIA.Properties
{
    // The program's resources. The art and data of the original resource file are not in the
    // source; each member returns its plainest working form (see README). Byte arrays that no
    // data exists for are null, which their readers tolerate. lang_en_US is in Resources.lang_en_US.cs.
    internal static partial class Resources
    {
        internal static byte[] lang_zh_CN => null;
        internal static byte[] Factory_A100_Meng_Echo => MXDefaultMode(DeviceModel.A100);
        internal static byte[] Factory_E300_LG_Echo_Rev_1 => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_E300_LG_Echo_Rev_2 => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_E300_LG_Echo_Rev_3 => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_E300_Meng_Echo => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_E300_PT_Echo => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_E300_PT_Echo_Rev_4 => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_E300_PT_Reverb => VXDefaultMode(DeviceModel.E300);
        internal static byte[] Factory_M5Pro_Meng_Echo => MXDefaultMode(DeviceModel.M5Pro);
        internal static byte[] Factory_V5_LG_Echo_Rev_1 => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_V5_LG_Echo_Rev_2 => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_V5_LG_Echo_Rev_3 => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_V5_Meng_Echo => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_V5_PT_Echo => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_V5_PT_Echo_Rev_4 => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_V5_PT_Reverb => VXDefaultMode(DeviceModel.V5);
        internal static byte[] Factory_VHi_LG_Echo_Rev_1 => VXDefaultMode(DeviceModel.VHi);
        internal static byte[] Factory_VHi_LG_Echo_Rev_2 => VXDefaultMode(DeviceModel.VHi);
        internal static byte[] Factory_VHi_LG_Echo_Rev_3 => VXDefaultMode(DeviceModel.VHi);
        internal static byte[] Factory_VHi_Meng_Echo => VXDefaultMode(DeviceModel.VHi);
        internal static byte[] Factory_VHi_PT_Echo => VXDefaultMode(DeviceModel.VHi);
        internal static byte[] Factory_VHi_PT_Echo_Rev_4 => VXDefaultMode(DeviceModel.VHi);
        internal static byte[] Factory_VHi_PT_Reverb => VXDefaultMode(DeviceModel.VHi);

        // The factory modes' data is not in the source either: each is its model's default mode, a
        // new model of the family as the program writes it (Effector2Buffer), in the form
        // MFactoryModeProvider reads back.
        private static byte[] VXDefaultMode(DeviceModel model) => VXDataStorage.Effector2Buffer(new VXEffectorModel(), BelreLioEffectorModel.EffectorModelToType(model));
        private static byte[] MXDefaultMode(DeviceModel model) => MXDataStorage.Effector2Buffer(new MXEffectorModel(), BelreLioEffectorModel.EffectorModelToType(model));
    }
}
