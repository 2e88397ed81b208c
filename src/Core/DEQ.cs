/*
 * Extends an EQ band with seven dynamic parameters that carry only a range, with no module or
 * address. GetParam maps each DeqParamType to its field, and CopyFrom and ResetDEQ walk the static
 * dynamicParamTypes array through it. Adding a dynamic parameter therefore needs a field, a case
 * in GetParam and an entry in the array.
 */
using GARDENIA.Common;
using GARDENIA.Effectors;

namespace GARDENIA.Core
{
    // A dynamic EQ band: an EQ plus pass, control mode, attack, release, threshold, ratio and
    // dynamic mode. The parameters carry no address; CommServiceBase sends them by DeqParamType.
    public class DEQ : EQ
    {
        public const short MaxDynamicMode = 1;

        public readonly ShortParam deqIsPass = new ShortParam(1);
        public readonly ShortParam deqCM = new ShortParam((short)DEQControlMode.Above);
        public readonly ShortParam attack = new ShortParam(ParamGetLabelHelper.MaxAttack);
        public readonly ShortParam release = new ShortParam(ParamGetLabelHelper.MaxRelease);
        public readonly ShortParam threshold = new ShortParam(MEffectorThreshold.MXThresholdMax);
        public readonly ShortParam ratio = new ShortParam(ParamGetLabelHelper.MaxRatio);
        public readonly ShortParam deqDM = new ShortParam(MaxDynamicMode);

        public DEQ(short eqIndex)
            : base(eqIndex)
        {
        }

        public bool isPass
        {
            get { return DataConverter.Short2Bool(deqIsPass.v); }
            set { deqIsPass.v = DataConverter.Bool2Short(value); }
        }

        public DEQControlMode dcm
        {
            get { return (DEQControlMode)deqCM.v; }
            set { deqCM.v = (short)value; }
        }

        public void CopyFrom(DEQ other)
        {
            // The EQ part is copied with false passed through; each dynamic value then takes the
            // other band's current v into initV.
            base.CopyFrom(other, false);
            foreach (DeqParamType t in dynamicParamTypes)
            {
                GetParam(t).initV = other.GetParam(t).v;
            }
        }

        public void ResetDEQ(short initFreqIndex)
        {
            ResetEQAndFreqResp(initFreqIndex);
            foreach (DeqParamType t in dynamicParamTypes)
            {
                // The EQ part is reset first using initFreqIndex; every dynamic value, pass and
                // control mode included, then restarts at 0.
                GetParam(t).initV = 0;
            }
        }

        public ShortParam GetParam(DeqParamType type)
        {
            switch (type)
            {
                case DeqParamType.DeqIsPass: return deqIsPass;
                case DeqParamType.DCM: return deqCM;
                case DeqParamType.Attack: return attack;
                case DeqParamType.Release: return release;
                case DeqParamType.Threshold: return threshold;
                case DeqParamType.Ratio: return ratio;
                case DeqParamType.DM: return deqDM;
                // CopyFrom and ResetDEQ pass only types listed in dynamicParamTypes, each of which
                // has a case above.
                default: return null;
            }
        }

        /// <summary>
        /// Static, so it is filled before any instance method can walk it, even though it is
        /// declared after them.
        /// </summary>
        private static readonly DeqParamType[] dynamicParamTypes =
        {
            DeqParamType.DeqIsPass, DeqParamType.DCM, DeqParamType.Attack, DeqParamType.Release,
            DeqParamType.Threshold, DeqParamType.Ratio, DeqParamType.DM,
        };
    }
}
