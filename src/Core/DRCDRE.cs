using System;
using GARDENIA.Effectors;

namespace GARDENIA.Core
{
    // The FX dynamic range control/enhancement: the Compressor parameters plus depth at base+4.
    // Attack and release labels are the inherited CLBase ones.
    public class DRCDRE : Compressor
    {
        public const short MaxDepth = 20;
        private const string DepthUnit = "dB";
        private static readonly ThresholdHelper thresholdHelper = new ThresholdHelper(MEffectorThreshold.K19ThresholdBase, MEffectorThreshold.FXThresholdMax);

        public readonly ShortParam depth;

        public DRCDRE(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(moduleIndex, baseAddr, dataChangedHandler, MEffectorThreshold.FXThresholdMax)
        {
            depth = new ShortParam(moduleIndex, (byte)(baseAddr + 4), MaxDepth, dataChangedHandler);
        }

        public void CopyFrom(DRCDRE other)
        {
            base.CopyFrom(other);
            depth.initV = other.depth.v;
        }

        public override void Reset()
        {
            base.Reset();
            depth.initV = 0;
        }

        public override void ResetDataAndSendToDSP()
        {
            base.ResetDataAndSendToDSP();
            depth.UpdateParam();
        }

        // The threshold reads in dB below the top, as MEffectorThreshold.GetThresholdLabelIndB does.
        public static string GetThresholdLabel(short index)
        {
            return thresholdHelper.GetThresholdLabelIndB(index);
        }

        public static short CalcThresholdIndexFromText(string text)
        {
            return thresholdHelper.CalcThresholdIndexFromTextIndB(text);
        }

        public static string GetDepthLabel(short index)
        {
            return string.Format("{0} {1}", index, DepthUnit);
        }

        public static short CalcDepthIndexFromText(string text)
        {
            short t;
            if (!short.TryParse(Utils.RemoveStringSuffix(text, DepthUnit), out t))
            {
                return -1;
            }
            return Utils.ConstrainMax(t, MaxDepth);
        }
    }
}
