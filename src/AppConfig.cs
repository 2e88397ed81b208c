/*
 * Holds compile-time feature switches and a fixed list of supported device models, and answers
 * model questions against that list. GetSupportedDeviceModelList walks the list in order and turns
 * each model into a display name through ProductsConfig.deviceModelMap, so its output depends on
 * both tables agreeing.
 */
using System;
using System.Collections.Generic;

namespace GARDENIA {
    public class AppConfig {
        /// <summary>
        /// Being const, these flags are inlined into callers at compile time, so code in other
        /// assemblies must be recompiled after a flag changes.
        /// </summary>
        public const bool isShowMainForm = false;

        public const bool isEncryptCommunication = false;

        public const bool isOutputDebugLog = true;

        public const bool isLoadCustomDeviceInfo = false;

        public const bool isLogOutputToConsole = true;

        public const bool isSupportSwitchDeviceModel = false;

// 定制版
        public const bool isOEMVersion = false;

		/// <summary>
		/// The models ProductsConfig.deviceModelMap names; a device reporting any other model is rejected.
		/// </summary>
		public static readonly List<Effectors.DeviceModel> supportedDeviceModelList = new List<Effectors.DeviceModel> {
			Effectors.DeviceModel.K320, Effectors.DeviceModel.K320_OEM_ELVIRA_ES5Pro, Effectors.DeviceModel.K220,
			Effectors.DeviceModel.K220_OEM_ELVIRA_ES5Ultra, Effectors.DeviceModel.K220_OEM_VELTAVIA_GARDENIA, Effectors.DeviceModel.VHi,
			Effectors.DeviceModel.V0, Effectors.DeviceModel.V5, Effectors.DeviceModel.E300, Effectors.DeviceModel.M5Pro,
			Effectors.DeviceModel.A100, Effectors.DeviceModel.K19 };

        // 检查机型是否支持
        public static bool DeviceModelIsSupported(Effectors.DeviceModel deviceModel) {
            return supportedDeviceModelList.Contains(deviceModel);
        }

        // 判断是否支持多余一种机型
        public static bool IsSupportOverOneDeviceModel() {
            // With the twelve models listed this returns true, and it turns false only if the list
            // is changed to hold one model or none.
            return supportedDeviceModelList.Count > 1;
        }

		// 判断是否显示切换选择菜单的菜单项
		public static bool IsShowSwitchDeviceModelMenuItem() {
			// Fixed to false, whatever isSupportSwitchDeviceModel or the model count says.
			return false;
		}

        // 根据支持的产品，获取对应的显示的机型名称
        public static List<string> GetSupportedDeviceModelList() {
            List<string> displayList = new List<string>();

            foreach (Effectors.DeviceModel deviceModel in supportedDeviceModelList) {
                // Models missing from the map are skipped, and when two models share one display
                // name only the first keeps its place, so the result can be shorter than the model
                // list.
                if (ProductsConfig.deviceModelMap.ContainsKey(deviceModel) && !displayList.Contains(ProductsConfig.deviceModelMap[deviceModel])) {
                    displayList.Add(ProductsConfig.deviceModelMap[deviceModel]);
                }
            }

            return displayList;
        }
    }
}
