using System;
using GARDENIA.Common;
using GARDENIA.Effectors;

namespace GARDENIA.Core
{
    // Attack, release, threshold, clip threshold and clip release at base+0..4 (FX uses the first
    // three). In auto mode the timings and the clip follow the output's high-pass frequency.
    public class Limiter : CLBase
    {
        public const short MaxClipThreshold = 10;
        private const string ClipThresholdUnit = "dB";
        // Auto mode: attack of one period of the HPF frequency, these release multiples and clip.
        private const int AutoReleaseTimes = 10;
        private const short AutoClipThreshold = 3;

        public readonly ShortParam clipThreshold;
        public readonly ShortParam clipRelease;
        public bool auto;

        public Limiter(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(moduleIndex, baseAddr, dataChangedHandler, MEffectorThreshold.KXThresholdMax)
        {
            clipThreshold = new ShortParam(moduleIndex, (byte)(baseAddr + 3), MaxClipThreshold, dataChangedHandler);
            clipRelease = new ShortParam(moduleIndex, (byte)(baseAddr + 4), ParamGetLabelHelper.MaxRelease, dataChangedHandler);
        }

        public void CopyFrom(Limiter other)
        {
            base.CopyFrom(other);
            clipThreshold.initV = other.clipThreshold.v;
            clipRelease.initV = other.clipRelease.v;
        }

        public override void Reset()
        {
            base.Reset();
            clipThreshold.initV = 0;
            clipRelease.initV = 0;
        }

        // Only the FX limiter panel resets; its block has the first three parameters.
        public void ResetDataAndSendToDSP()
        {
            Reset();
            foreach (ShortParam p in new ShortParam[] { attack, release, threshold })
            {
                p.UpdateParam();
            }
        }

        // Sets and sends the auto values for the given high-pass frequency in Hz.
        public void HpfFreqChangedWhenAutoMode(double hpfFreq)
        {
            attack.v = DataUtils.FindNearestIndexFromOrderedList(1000 / hpfFreq, DataUtils.compressorAttackList);
            release.v = DataUtils.FindNearestIndexFromOrderedList(AutoReleaseTimes, DataUtils.compressorReleaseList);
            clipThreshold.v = AutoClipThreshold;
            clipRelease.v = release.v;
        }

        public void AutoModeChangedHandler(double hpfFreq)
        {
            HpfFreqChangedWhenAutoMode(hpfFreq);
        }

        public static string GetClipThresholdLabel(short index)
        {
            return string.Format("{0} {1}", index, ClipThresholdUnit);
        }

        public static short CalcClipThresholdIndexFromText(string text)
        {
            short t;
            if (!short.TryParse(Utils.RemoveStringSuffix(text, ClipThresholdUnit), out t))
            {
                return -1;
            }
            return Utils.ConstrainMax(t, MaxClipThreshold);
        }
    }
}
