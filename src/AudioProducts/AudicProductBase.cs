/*
 * Holds a product's brand and model, and treats two products as equal when both strings match
 * ignoring case under the current culture, so an instance can serve as a lookup key.
 */
using System;

namespace GARDENIA.AudioProducts {
    // 产品基本信息
    public class AudicProductBase {
        public string brand;
        public string model;

        public AudicProductBase(string brand_, string model_) {
            brand = brand_;
            model = model_;
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            } else if (!(obj is AudicProductBase)) {
                return false;
            }

            AudicProductBase otherProduct = obj as AudicProductBase;
            // The type check above means the cast cannot yield null, and two null brands or two
            // null models compare equal.
            return string.Equals(this.brand, otherProduct.brand, StringComparison.CurrentCultureIgnoreCase) && string.Equals(this.model, otherProduct.model, StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode() {
            // Case-insensitive like Equals, so a renamed key keeps its bucket.
            return (this.brand + this.model).ToUpper().GetHashCode();
        }

        // 产品信息（含品牌）
        public virtual string basicInfo {
            get {
                // Brand and model are joined by two spaces, so brand "B" with model "M1" gives "B
                // M1", and subclasses may override this.
                return string.Format("{0}  {1}", this.brand, this.model);
            }
        }
    }
}
