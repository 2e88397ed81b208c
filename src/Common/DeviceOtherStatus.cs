/*
 * Defines two small mutable holders. One holds custom manufacturer, model, version and description
 * strings, all starting empty; the other holds a custom-model flag that starts false. Each
 * CopyFrom overwrites every field from another instance and dereferences it, so a null argument
 * throws.
 */
using GARDENIA.Core;

namespace GARDENIA.Common
{
    public class ExtendedFunctionData
    {
        public string custom_manufacturer;
        public string custom_device_model;
        public string custom_device_version;
        public string custom_device_description;

        public ExtendedFunctionData()
        {
            custom_manufacturer = string.Empty;
            custom_device_model = string.Empty;
            custom_device_version = string.Empty;
            custom_device_description = string.Empty;
        }

        public void CopyFrom(ExtendedFunctionData other)
        {
            custom_manufacturer = other.custom_manufacturer;
            custom_device_model = other.custom_device_model;
            custom_device_version = other.custom_device_version;
            custom_device_description = other.custom_device_description;
        }
    }

    public class ExtendedFunctionState
    {
        public bool isEnableCustomModel;

        public ExtendedFunctionState()
        {
            isEnableCustomModel = false;
        }

        public void CopyFrom(ExtendedFunctionState other)
        {
            isEnableCustomModel = other.isEnableCustomModel;
        }
    }
}
