using System;

using GARDENIA.Common;
using GARDENIA.Effectors.FX;
using GARDENIA.Effectors.KX;
using GARDENIA.Effectors.VX;
using GARDENIA.Effectors.MX;

namespace GARDENIA.Effectors {
    /// <summary>
    /// Converts effector models to and from device buffers and files for the current or next device
    /// model. The model only picks the VX or MX storage format.
    /// </summary>
    public class MEffectorSeralizer {
        public readonly BelreLioEffectorModel mEffectorModel;

        public DeviceModel currDeviceModel {
            get { return mEffectorModel.currModel; }
        }

        public DeviceModel nextDeviceModel {
            get { return mEffectorModel.nextModel; }
        }

        public string currEffectorType {
            get { return BelreLioEffectorModel.EffectorModelToType(currDeviceModel); }
        }
        
        public string nextEffectorType {
            get { return BelreLioEffectorModel.EffectorModelToType(nextDeviceModel); }
        }

        public MEffectorSeralizer(BelreLioEffectorModel mEffectorModel_) {
            mEffectorModel = mEffectorModel_;
        }

        public byte[] NextEffectorSeralizeToBinary(EffectorModelBase effectorModel, bool isContainAllSystemData) {
            return EffectorSeralizeToBinary(effectorModel, isContainAllSystemData, nextDeviceModel);
        }

        public byte[] CurrEffectorSeralizeToBinary(EffectorModelBase effectorModel, bool isContainAllSystemData) {
            return EffectorSeralizeToBinary(effectorModel, isContainAllSystemData, currDeviceModel);
        }

        /// <summary>
        /// The format is chosen from deviceModel, but currEffectorType is always passed on. The
        /// "next" variants therefore still encode the current model's type.
        /// </summary>
        private byte[] EffectorSeralizeToBinary(EffectorModelBase effectorModel, bool isContainAllSystemData, DeviceModel deviceModel) {
            DeviceModel model = deviceModel;
            switch(model) {
                case DeviceModel.VHi:
                case DeviceModel.V0:
                case DeviceModel.V5:
                case DeviceModel.E300:
                case DeviceModel.M_Audio:
                    // The as cast yields null if effectorModel is not a VXEffectorModel, and
                    // Effector2Buffer then receives null.
                    return VXDataStorage.Effector2Buffer(effectorModel as VXEffectorModel, currEffectorType, isContainAllSystemData);

                case DeviceModel.M5Pro:
                case DeviceModel.A100:
                    return MXDataStorage.Effector2Buffer(effectorModel as MXEffectorModel, currEffectorType, isContainAllSystemData);

                // Any model outside the VX and MX groups, including FX and KX models, throws here.
                // File loading below does accept those families.
                default:
                    throw new Exception("未知效果器型号!");
            }
        }

        public EffectorModelBase DeseralizeToNextEffectorFromBuffer(byte[] buffer, bool isContainAllSystemData = false) {
            return DeseralizeToEffectorFromBuffer(buffer, isContainAllSystemData, nextDeviceModel);
        }

        public EffectorModelBase DeseralizeToCurrEffectorFromBuffer(byte[] buffer, bool isContainAllSystemData = false) {
            return DeseralizeToEffectorFromBuffer(buffer, isContainAllSystemData, currDeviceModel);
        }

        /// <summary>
        /// Mirrors EffectorSeralizeToBinary: the format comes from deviceModel, the type string
        /// from the current model.
        /// </summary>
        private EffectorModelBase DeseralizeToEffectorFromBuffer(byte[] buffer, bool isContainAllSystemData, DeviceModel deviceModel) {
            DeviceModel model = deviceModel;
            switch(model) {
                case DeviceModel.VHi:
                case DeviceModel.V0:
                case DeviceModel.V5:
                case DeviceModel.E300:
                case DeviceModel.M_Audio:
                    return VXDataStorage.Buffer2Effector(buffer, currEffectorType, isContainAllSystemData);

                case DeviceModel.M5Pro:
                case DeviceModel.A100:
                    return MXDataStorage.Buffer2Effector(buffer, currEffectorType, isContainAllSystemData);

                default:
                    throw new Exception("未知效果器型号!");
            }
        }

        /// <summary>
        /// Selects the loader by family, unlike the buffer paths, so FX and KX files can be loaded
        /// here.
        /// </summary>
        public EffectorModelBase DeseralizeToCurrEffectorFromFile(string filePath, bool isContainAllSystemData = false) {
            MEffectorFamily family = ProductsConfig.EffectorModelToFamily(currDeviceModel);
            switch(family) {
                case MEffectorFamily.FX:
                    return FXDataStorage.LoadFromFile(filePath, currEffectorType);
                case MEffectorFamily.KX:
                    return KXDataStorage.LoadFromFile(filePath, currEffectorType);
                case MEffectorFamily.VX:
                    return VXDataStorage.LoadFromFile(filePath, currEffectorType);
                case MEffectorFamily.MX:
                    return MXDataStorage.LoadFromFile(filePath, currEffectorType);
                default:
                    throw new Exception("未知效果器型号!");
            }
        }
    }
}
