using System;
using GARDENIA.Core;

namespace GARDENIA.Effectors
{
    // Threshold labels and parsers for one scale. In dB the top index reads 0 dB; in dBu an index
    // reads base + index; in V it is that dBu level as an RMS voltage (0 dBu = 0.775 V).
    public class ThresholdHelper
    {
        private const string UnitdB = "dB";
        private const string UnitdBu = "dBu";
        private const string UnitV = "V";
        private const double dBuReferenceVoltage = 0.775;

        private readonly short thresholdBase;
        private readonly short thresholdMax;

        public ThresholdHelper(short thresholdBase_, short thresholdMax_)
        {
            thresholdBase = thresholdBase_;
            thresholdMax = thresholdMax_;
        }

        public string GetThresholdLabelIndB(short index)
        {
            return string.Format("{0} {1}", index - thresholdMax, UnitdB);
        }

        public string GetThresholdLabelIndBu(short index)
        {
            return string.Format("{0} {1}", thresholdBase + index, UnitdBu);
        }

        public string GetThresholdLabelInV(short index)
        {
            return string.Format("{0:0.000} {1}", dBuReferenceVoltage * Math.Pow(10, (thresholdBase + index) / 20.0), UnitV);
        }

        // The parsers return -1 when the text is not a number and clamp the index to 0..max.
        public short CalcThresholdIndexFromTextIndB(string text)
        {
            return Parse(text, UnitdB, thresholdMax);
        }

        public short CalcThresholdIndexFromTextIndBu(string text)
        {
            return Parse(text, UnitdBu, -thresholdBase);
        }

        public short CalcThresholdIndexFromTextInV(string text)
        {
            double v;
            if (!double.TryParse(Utils.RemoveStringSuffix(text, UnitV), out v))
            {
                return -1;
            }
            return Index(20 * Math.Log10(v / dBuReferenceVoltage) - thresholdBase);
        }

        private short Parse(string text, string unit, int offset)
        {
            double d;
            if (!double.TryParse(Utils.RemoveStringSuffix(text, unit), out d))
            {
                return -1;
            }
            return Index(d + offset);
        }

        private short Index(double index)
        {
            return (short)Utils.ConstrainValue(Math.Round(index, MidpointRounding.AwayFromZero), 0, thresholdMax);
        }
    }
}
