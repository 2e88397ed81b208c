/*
 * Supplies threshold-label and text-parsing delegates for the connected device model by wrapping a
 * ThresholdHelper built from a per-model base and maximum. The helper is built in the constructor
 * and rebuilt whenever the shared BelreLioEffectorModel raises its model-changed event. Delegates
 * handed out afterward follow the new model, but delegates obtained earlier stay bound to the old
 * helper instance. GetThresholdLabel and CalcThresholdIndexFromText choose their variant from
 * Config's threshold unit at the moment they are read.
 */
using System.Collections.Generic;

using GARDENIA.Common;
using GARDENIA.Misc;
using GARDENIA.Core;
using GARDENIA.UI;

namespace GARDENIA.Effectors {
    public class MEffectorThreshold {
        /// <summary>
        /// maxLevel adds a model's base and max: K19 gives −51 + 51 = 0, VHi gives −30 + 51 = 21
        /// and M5Pro gives −33 + 50 = 17.
        /// </summary>
        public const short K19ThresholdBase = -51;
        public const short K320ThresholdBase = -37;
        public const short K220ThresholdBase = -37;
        public const short VHiThresholdBase = -30;
        public const short MXThresholdBase = -33;
        public const short E300ThresholdBase = -36;
        public const short DefaultThresholdBase = -34;

        public const short FXThresholdMax = 51;
        public const short KXThresholdMax = 51;
        public const short VXThresholdMax = 51;
        public const short MXThresholdMax = 50;

        /// <summary>
        /// Holds every model ProductsConfig names; one missing here makes CreateThresholdHelper and
        /// maxLevel throw KeyNotFoundException. V0 and V5 reuse the K220 base.
        /// </summary>
        private static readonly Dictionary<DeviceModel, Threshold> model2ThresholdBaseMap =
            new Dictionary<DeviceModel, Threshold>()
            {
                { DeviceModel.K19, new Threshold(K19ThresholdBase, FXThresholdMax)},
                { DeviceModel.VHi, new Threshold(VHiThresholdBase, VXThresholdMax)},
                { DeviceModel.V0, new Threshold(K220ThresholdBase, VXThresholdMax) },
                { DeviceModel.V5, new Threshold(K220ThresholdBase, VXThresholdMax) },
                { DeviceModel.K320, new Threshold(K320ThresholdBase, KXThresholdMax) },
                { DeviceModel.K320_OEM_ELVIRA_ES5Pro, new Threshold(K320ThresholdBase, KXThresholdMax) },
                { DeviceModel.K220, new Threshold(K220ThresholdBase, KXThresholdMax) },
                { DeviceModel.K220_OEM_ELVIRA_ES5Ultra, new Threshold(K220ThresholdBase, KXThresholdMax) },
                { DeviceModel.K220_OEM_VELTAVIA_GARDENIA, new Threshold(K220ThresholdBase, KXThresholdMax) },
                { DeviceModel.E300, new Threshold(DefaultThresholdBase, FXThresholdMax)},
                { DeviceModel.M5Pro, new Threshold(MXThresholdBase, MXThresholdMax)},
                { DeviceModel.A100, new Threshold(MXThresholdBase, MXThresholdMax)}
            };

        public readonly BelreLioEffectorModel effectorModel;
        private ThresholdHelper _thresholdHelper = null;
        private ThresholdHelper thresholdHelper {
            get {
                if(_thresholdHelper == null) {
                    _thresholdHelper = CreateThresholdHelper(effectorModel.currModel);
                }

                return _thresholdHelper;
            }
        }
        /// <summary>
        /// The unit is checked each time a unit-dependent property is read, so a unit change
        /// affects only later reads.
        /// </summary>
        private Config config = Config.GetInstance();

        public GetLabelDelegate GetThresholdLabelIndB {
            get { return new GetLabelDelegate(this.thresholdHelper.GetThresholdLabelIndB); }
        }

        public GetLabelDelegate GetThresholdLabelIndBu {
            get { return new GetLabelDelegate(this.thresholdHelper.GetThresholdLabelIndBu); }
        }
        
        public CalcIndexFromEditTextDelegate CalcThresholdIndexFromTextIndB {
            get { return new CalcIndexFromEditTextDelegate(this.thresholdHelper.CalcThresholdIndexFromTextIndB); }
        }

        public CalcIndexFromEditTextDelegate CalcThresholdIndexFromTextIndBu {
            get { return new CalcIndexFromEditTextDelegate(this.thresholdHelper.CalcThresholdIndexFromTextIndBu); }
        }

        public GetLabelDelegate GetThresholdLabel {
            get {
                // In dB mode this returns the dBu variant, not GetThresholdLabelIndB; any other
                // unit returns the V variant.
                if (config.thresholdUnit == ThresholdUnit.IndB) {
                    return new GetLabelDelegate(this.thresholdHelper.GetThresholdLabelIndBu);
                } else {
                    return new GetLabelDelegate(this.thresholdHelper.GetThresholdLabelInV);
                }
            }
        }

        public CalcIndexFromEditTextDelegate CalcThresholdIndexFromText {
            get {
                // Matches GetThresholdLabel, so a label and its parser always use the same unit as
                // long as the unit does not change between the two reads.
                if (config.thresholdUnit == ThresholdUnit.IndB) {
                    return new CalcIndexFromEditTextDelegate(this.thresholdHelper.CalcThresholdIndexFromTextIndBu);
                } else {
                    return new CalcIndexFromEditTextDelegate(this.thresholdHelper.CalcThresholdIndexFromTextInV);
                }
            }
        }

        /// <summary>
        /// Does not remap M_Audio itself, but the currModel getter already returns the
        /// corresponding model for it, so the lookup receives a mapped key.
        /// </summary>
        public int maxLevel {
            get {
                var currModel = effectorModel.currModel;
                var threshold = model2ThresholdBaseMap[currModel];
                return threshold.thresholdBase + threshold.thresholdMax;
            }
        }

        public MEffectorThreshold(BelreLioEffectorModel effectorModel_) {
            effectorModel = effectorModel_;
            // The handler runs only when the currModel setter actually changes the value; a change
            // to ProductsConfig.BelreLioCorrespondingModel raises no event and leaves the helper
            // as it is.
            effectorModel.RegisterModelChangedHandler(EffectorModelChanged);
            _thresholdHelper = CreateThresholdHelper(effectorModel.currModel);
        }

        private void EffectorModelChanged(object sender, System.EventArgs e) {
            _thresholdHelper = CreateThresholdHelper(effectorModel.currModel);
        }

        /// <summary>
        /// The map has no M_Audio entry, so M_Audio is remapped before the lookup; this covers
        /// callers that pass the raw value to this static method.
        /// </summary>
        public static ThresholdHelper CreateThresholdHelper(DeviceModel model) {
            if (model == DeviceModel.M_Audio) { model = ProductsConfig.BelreLioCorrespondingModel; }
            Threshold data = model2ThresholdBaseMap[model];
            return new ThresholdHelper(data.thresholdBase, data.thresholdMax);
        }
    }
}
