using System;
using System.Collections.Generic;

namespace GARDENIA {
    public class AppConfig {
        public const bool isShowMainForm = false;

        public const bool isEncryptCommunication = false;

        public const bool isOutputDebugLog = true;

        public const bool isLoadCustomDeviceInfo = false;

        public const bool isLogOutputToConsole = true;

        public const bool isSupportSwitchDeviceModel = false;

// 定制版
        public const bool isOEMVersion = false;

		/// <summary>
		/// Only UNKNOW is listed, so only that model counts as supported and the count never
		/// exceeds one.
		/// </summary>
		public static readonly List<Effectors.DeviceModel> supportedDeviceModelList = new List<Effectors.DeviceModel> { Effectors.DeviceModel.UNKNOW };

        // 检查机型是否支持
        public static bool DeviceModelIsSupported(Effectors.DeviceModel deviceModel) {
            return supportedDeviceModelList.Contains(deviceModel);
        }

        // 判断是否支持多余一种机型
        public static bool IsSupportOverOneDeviceModel() {
            return supportedDeviceModelList.Count > 1;
        }

		// 判断是否显示切换选择菜单的菜单项
		public static bool IsShowSwitchDeviceModelMenuItem() {
			// Always false, whatever isSupportSwitchDeviceModel or the list size says.
			return false;
		}

        // 根据支持的产品，获取对应的显示的机型名称
        public static List<string> GetSupportedDeviceModelList() {
            List<string> displayList = new List<string>();

            foreach (Effectors.DeviceModel deviceModel in supportedDeviceModelList) {
                // Models missing from the name map are skipped. A name shared by several models is
                // added once. Names keep the order of supportedDeviceModelList.
                if (ProductsConfig.deviceModelMap.ContainsKey(deviceModel) && !displayList.Contains(ProductsConfig.deviceModelMap[deviceModel])) {
                    displayList.Add(ProductsConfig.deviceModelMap[deviceModel]);
                }
            }

            return displayList;
        }
    }
}
