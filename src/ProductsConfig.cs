/*
 * Holds the product catalogue: display names, brand strings and device-communication identifiers
 * per model, with lookups in both directions between DeviceModel and display text. Several lookups
 * are filtered through AppConfig.supportedDeviceModelList and fall back to its first entry when a
 * model is not supported, so that list must be non-empty when this class initializes. The static
 * constructor fixes BelreLioCorrespondingModel once, and EffectorModelToFamily later uses it to
 * give M_Audio a family. Brand checks are split: two methods test fixed lists, while GetOEMBrand
 * uses its own switch.
 */
using GARDENIA.Effectors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARDENIA
{
    public static class ProductsConfig
    {
        public const string ProductName = "Cylelin DSP";
        public const string DefaultBrand = "Mellaria";
        public const string DefaultNeutralPresentation = "GARDENIA";
        public const string Model_BelreLio_Presentation = "BelreLio";
        public const string Model_K320_Presentation = "VK5";
        public const string Model_K220_Presentation = "VK3";
        public const string Model_VHi_Presentation = "VHi";
        public const string Model_V0_Presentation = "V0";
        public const string Model_V5_Presentation = "V5";
        public const string Model_E300_Presentation = "E300";
        public const string Model_M5Pro_Presentation = "M5Pro";
        public const string Model_A100_Presentation = "A100";
        public const string Model_K19_Presentation = "K19";

        public const string Model_K320_OEM_ELVIRA_ES5Pro_Presentation = "ELVIRA ES5 Pro";
        public const string Model_K220_OEM_ELVIRA_ES5Ultra_Presentation = "ELVIRA ES5 Ultra";
        public const string Model_K220_OEM_VELTAVIA_GARDENIA_Presentation = "VELTAVIA GARDENIA";

        public const string Brand_OEM_ELVIRA = "ELVIRA";
        public const string Brand_OEM_VELTAVIA = "VELTAVIA";

        /// <summary>
        /// The numeric values identify models in device communication. The OEM variants sit next to
        /// their base model, for example K320 is 0x30 and its ELVIRA ES5 Pro variant is 0x31.
        /// </summary>
        public enum DeviceCommIdentity : uint
        {
            Model_Cylelin_K19 = 1,
            Model_V0 = 2,
            Model_V5 = 3,
            Model_M5Pro = 0x10,
            Model_A100 = 0x11,
            Model_E300 = 0x20,
            Model_K320 = 0x30,
            Model_K320_OEM_ELVIRA_ES5Pro = 0x31,
            Model_K220 = 0x40,
            Model_K220_OEM_ELVIRA_ES5Ultra = 0x41,
            Model_K220_OEM_VELTAVIA_GARDENIA = 0x42,
            Model_VHi = 255,
        }

        /// <summary>
        /// Models with the own-brand name. The OEM variants and K19 are not included, so
        /// ProductIsMellariaBrand returns false for them.
        /// </summary>
        private static readonly List<DeviceModel> MellariaBrandModels = new List<DeviceModel>() { DeviceModel.K320, DeviceModel.K220, DeviceModel.VHi, DeviceModel.V0, DeviceModel.V5, DeviceModel.E300, DeviceModel.M5Pro, DeviceModel.A100, DeviceModel.M_Audio };
        /// <summary>
        /// Display names keyed by model. Every value is a distinct constant, so a reverse search by
        /// text finds at most one model. M_Audio has no entry, so lookups for it return empty text
        /// or no match.
        /// </summary>
        public static readonly Dictionary<DeviceModel, string> deviceModelMap = new Dictionary<DeviceModel, string> {
            {DeviceModel.K320, Model_K320_Presentation},
            {DeviceModel.K320_OEM_ELVIRA_ES5Pro, Model_K320_OEM_ELVIRA_ES5Pro_Presentation},
            {DeviceModel.K220, Model_K220_Presentation},
            {DeviceModel.K220_OEM_ELVIRA_ES5Ultra, Model_K220_OEM_ELVIRA_ES5Ultra_Presentation},
            {DeviceModel.K220_OEM_VELTAVIA_GARDENIA, Model_K220_OEM_VELTAVIA_GARDENIA_Presentation},
            {DeviceModel.VHi, Model_VHi_Presentation},
            {DeviceModel.V0, Model_V0_Presentation},
            {DeviceModel.V5, Model_V5_Presentation},
            {DeviceModel.E300, Model_E300_Presentation},
            {DeviceModel.M5Pro, Model_M5Pro_Presentation},
            {DeviceModel.A100, Model_A100_Presentation},
            {DeviceModel.K19, Model_K19_Presentation},
        };

        /// <summary>
        /// Holds K320 from this initializer, but the static constructor runs afterwards and may
        /// overwrite it.
        /// </summary>
        public static readonly DeviceModel BelreLioCorrespondingModel = DeviceModel.K320;

        /// <summary>
        /// Returns an empty string for models with no display name. M_Audio is one of these, even
        /// though Model_BelreLio_Presentation exists.
        /// </summary>
        public static string GetDeviceModelText(DeviceModel deviceModel)
        {
            // For example, K220 returns "VK3" and K320 returns "VK5", so the shown text differs
            // from the enum member's name.
            if (deviceModelMap.ContainsKey(deviceModel))
                return deviceModelMap[deviceModel];

            return string.Empty;
        }

        /// <summary>
        /// Searches every map entry, including models absent from the supported list, with exact,
        /// case-sensitive equality. On a miss it returns false and leaves model unchanged, so the
        /// caller's prior value survives.
        /// </summary>
        public static bool GetDeviceModelFromText(string deviceModel, ref DeviceModel model)
        {
            foreach (DeviceModel temp in deviceModelMap.Keys)
            {
                // Because the names are unique, enumeration order does not change which model is
                // found.
                if (deviceModelMap[temp] == deviceModel)
                {
                    model = temp;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Contains only the VELTAVIA GARDENIA variant, which is also the only model GetOEMBrand
        /// maps to the VELTAVIA brand.
        /// </summary>
        public static readonly List<DeviceModel> NeutralProductsList = new List<DeviceModel> { DeviceModel.K220_OEM_VELTAVIA_GARDENIA };

        public static bool ProductIsMellariaBrand(DeviceModel deviceModel)
        {
            return MellariaBrandModels.Contains(deviceModel);
        }

        /// <summary>
        /// Runs after all static field initializers, so the lists and map above are already built
        /// when this executes.
        /// </summary>
        static ProductsConfig() {
            // 1. 在初始化阶段确定 M_Audio 勾选时的实际硬件映射型号
            BelreLioCorrespondingModel = DeviceModel.K320;
            // If K320 is not supported, M_Audio maps to whatever model is first in the supported
            // list. Its family then follows that model, for example VX if it is V5.
            if (!AppConfig.supportedDeviceModelList.Contains(BelreLioCorrespondingModel)) {
                BelreLioCorrespondingModel = AppConfig.supportedDeviceModelList[0];
            }
        }

        public static bool ProductIsNeutral(DeviceModel deviceModel)
        {
            return NeutralProductsList.Contains(deviceModel);
        }

        /// <summary>
        /// Every model without an explicit OEM case, including M_Audio and K19, reports
        /// DefaultBrand, whether or not it appears in MellariaBrandModels.
        /// </summary>
        public static string GetOEMBrand(DeviceModel deviceModel) {
            switch (deviceModel) {
                case DeviceModel.K320_OEM_ELVIRA_ES5Pro:
                case DeviceModel.K220_OEM_ELVIRA_ES5Ultra:
                    return Brand_OEM_ELVIRA;
                case DeviceModel.K220_OEM_VELTAVIA_GARDENIA:
                    return Brand_OEM_VELTAVIA;
                default:
                    return ProductsConfig.DefaultBrand;
            }
        }

        /// <summary>
        /// Unlike GetDeviceModelFromText, this always returns a model and only accepts labels of
        /// supported models. For example, "VK3" with K220 supported yields K220, while "VK3" with
        /// K220 unsupported ends at the fallback below.
        /// </summary>
        public static DeviceModel GetDeviceModelFromModelLabel(string modelLabel)
        {
            // The starting value for null, empty or unmatched labels, including "BelreLio", which
            // is not a map value.
            var deviceModel = DeviceModel.M_Audio;
            if (!string.IsNullOrEmpty(modelLabel)) {
                foreach (var model in AppConfig.supportedDeviceModelList) {
                    if (deviceModelMap.ContainsKey(model) && deviceModelMap[model] == modelLabel) {
                        deviceModel = model;
                        break;
                    }
                }
            }

            // Also catches M_Audio when it is not itself in the supported list, so an unmatched
            // label still resolves to a supported model.
            if (!AppConfig.supportedDeviceModelList.Contains(deviceModel)) {
                deviceModel = AppConfig.supportedDeviceModelList[0];
            }

            return deviceModel;
        }

        /// <summary>
        /// M_Audio has no family of its own and is resolved through BelreLioCorrespondingModel. Any
        /// model not listed in the switch, including one newly added to DeviceModel, throws.
        /// </summary>
        public static MEffectorFamily EffectorModelToFamily(DeviceModel model)
        {
            if (model == DeviceModel.M_Audio)
            {
                model = BelreLioCorrespondingModel; // 转换映射型号
            }

            // Both OEM variants of each base model share the base model's family, so adding a
            // variant needs a case here as well as in the map.
            switch (model) {
                case DeviceModel.K19:
                    return MEffectorFamily.FX;
                case DeviceModel.K320:
                case DeviceModel.K320_OEM_ELVIRA_ES5Pro:
                case DeviceModel.K220:
                case DeviceModel.K220_OEM_ELVIRA_ES5Ultra:
                case DeviceModel.K220_OEM_VELTAVIA_GARDENIA:
                    return MEffectorFamily.KX;
                case DeviceModel.VHi:
                case DeviceModel.V0:
                case DeviceModel.V5:
                case DeviceModel.E300:
                    return MEffectorFamily.VX;
                case DeviceModel.M5Pro:
                case DeviceModel.A100:
                    return MEffectorFamily.MX;
                default:
                    throw new Exception("MController.EffectorModelToFamily 参数错误!");
            }
        }

    }
}
