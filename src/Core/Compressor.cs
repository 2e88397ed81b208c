using System;
using GARDENIA.Common;
using GARDENIA.Effectors;

namespace GARDENIA.Core
{
    // Attack, release and threshold at base+0..2, shared by the compressors and the limiter.
    // The threshold starts at its maximum, where nothing is compressed.
    public abstract class CLBase
    {
        public readonly ShortParam attack;
        public readonly ShortParam release;
        public readonly ShortParam threshold;

        protected CLBase(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler, short thresholdMax)
        {
            attack = new ShortParam(moduleIndex, baseAddr, ParamGetLabelHelper.MaxAttack, dataChangedHandler);
            release = new ShortParam(moduleIndex, (byte)(baseAddr + 1), ParamGetLabelHelper.MaxRelease, dataChangedHandler);
            threshold = new ShortParam(moduleIndex, (byte)(baseAddr + 2), thresholdMax, dataChangedHandler);
            threshold.initV = thresholdMax;
        }

        protected void CopyFrom(CLBase other)
        {
            attack.initV = other.attack.v;
            release.initV = other.release.v;
            threshold.initV = other.threshold.v;
        }

        public virtual void Reset()
        {
            attack.initV = 0;
            release.initV = 0;
            threshold.initV = threshold.max;
        }

        public static string GetAttackLabel(short index)
        {
            return ParamGetLabelHelper.GetAttackLabel(index);
        }

        public static short CalcAttackIndexFromText(string text)
        {
            return ParamGetIndexHelper.CalcAttackIndexFromText(text);
        }

        public static string GetReleaseLabel(short index)
        {
            return ParamGetLabelHelper.GetReleaseLabel(index);
        }

        public static short CalcReleaseIndexFromText(string text)
        {
            return ParamGetIndexHelper.CalcReleaseIndexFromText(text);
        }
    }

    // Attack, release, threshold and ratio at base+0..3.
    public class Compressor : CLBase
    {
        public readonly ShortParam ratio;

        public Compressor(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : this(moduleIndex, baseAddr, dataChangedHandler, MEffectorThreshold.KXThresholdMax)
        {
        }

        protected Compressor(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler, short thresholdMax)
            : base(moduleIndex, baseAddr, dataChangedHandler, thresholdMax)
        {
            ratio = new ShortParam(moduleIndex, (byte)(baseAddr + 3), ParamGetLabelHelper.MaxRatio, dataChangedHandler);
        }

        public void CopyFrom(Compressor other)
        {
            base.CopyFrom(other);
            ratio.initV = other.ratio.v;
        }

        public override void Reset()
        {
            base.Reset();
            ratio.initV = 0;
        }

        public virtual void ResetDataAndSendToDSP()
        {
            Reset();
            foreach (ShortParam p in new ShortParam[] { attack, release, threshold, ratio })
            {
                p.UpdateParam();
            }
        }
    }
}
