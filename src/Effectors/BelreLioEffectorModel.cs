using System;

using GARDENIA.Common;

namespace GARDENIA.Effectors {
    /// <summary>
    /// Tracks the connected device model (curr) and a model to switch to (nextModel). M_Audio
    /// stands for whichever model ProductsConfig.BelreLioCorrespondingModel gives.
    /// </summary>
    public class BelreLioEffectorModel {
        private event EventHandler modelChanged;
        private DeviceModel _currModel = DeviceModel.M_Audio;
        private DeviceModel _nextModel = DeviceModel.M_Audio;

        public BelreLioEffectorModel(DeviceModel deviceModel) {
            _currModel = deviceModel;
            _nextModel = _currModel;
        }

        /// <summary>
        /// The getter resolves M_Audio to its corresponding model. The setter compares against the
        /// raw stored value, and only a real change raises modelChanged.
        /// </summary>
        public DeviceModel currModel {
            get {
                if (_currModel == DeviceModel.M_Audio) {
                    return ProductsConfig.BelreLioCorrespondingModel;
                } else {
                    return _currModel;
                }
            }
            set {
                if (_currModel != value) {
                    _currModel = value;
                    if (modelChanged != null) { modelChanged(this, EventArgs.Empty); }
                }
            }
        }

        /// <summary>
        /// Setting nextModel raises no event.
        /// </summary>
        public DeviceModel nextModel {
            get { return _nextModel; }
            set {
                if (_nextModel != value) {
                    _nextModel = value;
                }
            }
        }

        /// <summary>
        /// Uses the raw _currModel, so an M_Audio device gets the label for M_Audio itself, not for
        /// the model it maps to.
        /// </summary>
        public string modelLabel {
            get { return GetModelLabel(_currModel); }
        }

        public string currModelType {
            get { return EffectorModelToType(_currModel); }
        }

        /// <summary>
        /// Mellaria-brand and neutral models use the type name as the folder name. Other OEM models get
        /// a "Brand Type" folder, unless the type already starts with the brand, which avoids names
        /// like "X X100".
        /// </summary>
        public string currModelPresetFolder {
            get {
                if (ProductsConfig.ProductIsMellariaBrand(currModel) || ProductsConfig.ProductIsNeutral(currModel)) {
                    return currModelType;
                } else {
                    string oemBrand = ProductsConfig.GetOEMBrand(_currModel);
                    if (currModelType.StartsWith(oemBrand)) {
                        return currModelType;
                    } else {
                        return string.Format("{0} {1}", ProductsConfig.GetOEMBrand(_currModel), currModelType);
                    }
                }
            }
        }

        /// <summary>
        /// Falls back to "BelreLio" for unmapped models. Neutral models show their OEM brand instead
        /// of a model name.
        /// </summary>
        public static string GetModelLabel(DeviceModel model) {
            if (ProductsConfig.ProductIsMellariaBrand(model)) {
                if (ProductsConfig.deviceModelMap.ContainsKey(model)) {
                    return ProductsConfig.deviceModelMap[model];
                } else {
                    return "BelreLio";
                }
            } else if (ProductsConfig.ProductIsNeutral(model)) {
                return ProductsConfig.GetOEMBrand(model);
            } else {
                if (ProductsConfig.deviceModelMap.ContainsKey(model)) {
                    return ProductsConfig.deviceModelMap[model];
                } else {
                    return "BelreLio";
                }
            }
        }

        /// <summary>
        /// An unmapped model falls back to the type of BelreLioCorrespondingModel. That lookup throws
        /// KeyNotFoundException if the corresponding model is unmapped too.
        /// </summary>
        public static string EffectorModelToType(DeviceModel model) {
            if (ProductsConfig.deviceModelMap.ContainsKey(model)) {
                return ProductsConfig.deviceModelMap[model];
            } else {
                return ProductsConfig.deviceModelMap[ProductsConfig.BelreLioCorrespondingModel];
            }
        }

        public void RegisterModelChangedHandler(EventHandler handler) {
            this.modelChanged += handler;
        }

        public void RemoveModelChangedHandler(EventHandler handler) {
            this.modelChanged -= handler;
        }

    }
}
