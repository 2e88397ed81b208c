/*
 * Routes effector serialization through the storage class of the device model's family: FX, KX, VX
 * or MX, as ProductsConfig.EffectorModelToFamily decides. The Curr and Next public methods differ
 * only in which model of the shared BelreLioEffectorModel they pass. That model is read again on
 * each call, so a change to currModel or nextModel applies to the next call without rebuilding
 * this object. Any family outside those four throws a plain Exception.
 */
using System;

using GARDENIA.Common;
using GARDENIA.Effectors.FX;
using GARDENIA.Effectors.KX;
using GARDENIA.Effectors.VX;
using GARDENIA.Effectors.MX;

namespace GARDENIA.Effectors {
    /// <summary>
    /// Converts effector models to and from device buffers and files for the current or next device
    /// model. The model's family picks the storage format.
    /// </summary>
    public class MEffectorSeralizer {
        /// <summary>
        /// Holds a reference, not a copy, so model changes made elsewhere through the same object
        /// are seen here.
        /// </summary>
        public readonly BelreLioEffectorModel mEffectorModel;

        /// <summary>
        /// Goes through the currModel getter, so an M_Audio device is reported as
        /// ProductsConfig.BelreLioCorrespondingModel.
        /// </summary>
        public DeviceModel currDeviceModel {
            get { return mEffectorModel.currModel; }
        }

        /// <summary>
        /// Returns the stored value without the M_Audio substitution that currDeviceModel gets, so
        /// an M_Audio next model reaches EffectorModelToFamily and EffectorModelToType unchanged.
        /// </summary>
        public DeviceModel nextDeviceModel {
            get { return mEffectorModel.nextModel; }
        }

        /// <summary>
        /// For a model with no map entry, EffectorModelToType falls back to the type of the
        /// corresponding model.
        /// </summary>
        public string currEffectorType {
            get { return BelreLioEffectorModel.EffectorModelToType(currDeviceModel); }
        }
        
        public string nextEffectorType {
            get { return BelreLioEffectorModel.EffectorModelToType(nextDeviceModel); }
        }

        public MEffectorSeralizer(BelreLioEffectorModel mEffectorModel_) {
            mEffectorModel = mEffectorModel_;
        }

        /// <summary>
        /// isContainAllSystemData is passed straight to the family's Effector2Buffer, which decides
        /// what it includes.
        /// </summary>
        public byte[] NextEffectorSeralizeToBinary(EffectorModelBase effectorModel, bool isContainAllSystemData) {
            return EffectorSeralizeToBinary(effectorModel, isContainAllSystemData, nextDeviceModel);
        }

        public byte[] CurrEffectorSeralizeToBinary(EffectorModelBase effectorModel, bool isContainAllSystemData) {
            return EffectorSeralizeToBinary(effectorModel, isContainAllSystemData, currDeviceModel);
        }

        /// <summary>
        /// The format and the type string both come from deviceModel, so the "next" variants encode
        /// the next model's type.
        /// </summary>
        private byte[] EffectorSeralizeToBinary(EffectorModelBase effectorModel, bool isContainAllSystemData, DeviceModel deviceModel) {
            // The as casts yield null if effectorModel is not of the family's type, and
            // Effector2Buffer then receives null.
            switch(ProductsConfig.EffectorModelToFamily(deviceModel)) {
                case MEffectorFamily.FX:
                    return FXDataStorage.Effector2Buffer(effectorModel as FXEffectorModel, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                case MEffectorFamily.KX:
                    return KXDataStorage.Effector2Buffer(effectorModel as KXEffectorModel, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                case MEffectorFamily.VX:
                    return VXDataStorage.Effector2Buffer(effectorModel as VXEffectorModel, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                case MEffectorFamily.MX:
                    return MXDataStorage.Effector2Buffer(effectorModel as MXEffectorModel, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                // The message means an unknown effector model. No narrower exception type is
                // thrown, so a caller has to catch Exception.
                default:
                    throw new Exception("未知效果器型号!");
            }
        }

        /// <summary>
        /// The flag defaults to false here, while the serialize methods require it to be given.
        /// </summary>
        public EffectorModelBase DeseralizeToNextEffectorFromBuffer(byte[] buffer, bool isContainAllSystemData = false) {
            return DeseralizeToEffectorFromBuffer(buffer, isContainAllSystemData, nextDeviceModel);
        }

        public EffectorModelBase DeseralizeToCurrEffectorFromBuffer(byte[] buffer, bool isContainAllSystemData = false) {
            return DeseralizeToEffectorFromBuffer(buffer, isContainAllSystemData, currDeviceModel);
        }

        /// <summary>
        /// Mirrors EffectorSeralizeToBinary: the format and the type string come from deviceModel.
        /// </summary>
        private EffectorModelBase DeseralizeToEffectorFromBuffer(byte[] buffer, bool isContainAllSystemData, DeviceModel deviceModel) {
            // The buffer must be in the layout of the family chosen by deviceModel; a buffer
            // written for another family goes to the wrong parser.
            switch(ProductsConfig.EffectorModelToFamily(deviceModel)) {
                case MEffectorFamily.FX:
                    return FXDataStorage.Buffer2Effector(buffer, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                case MEffectorFamily.KX:
                    return KXDataStorage.Buffer2Effector(buffer, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                case MEffectorFamily.VX:
                    return VXDataStorage.Buffer2Effector(buffer, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                case MEffectorFamily.MX:
                    return MXDataStorage.Buffer2Effector(buffer, BelreLioEffectorModel.EffectorModelToType(deviceModel), isContainAllSystemData);
                default:
                    throw new Exception("未知效果器型号!");
            }
        }

        /// <summary>
        /// Selects the loader by family, as the buffer paths do.
        /// </summary>
        public EffectorModelBase DeseralizeToCurrEffectorFromFile(string filePath, bool isContainAllSystemData = false) {
            // The type string comes from currEffectorType, so an unmapped current model loads with
            // the corresponding model's type.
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
