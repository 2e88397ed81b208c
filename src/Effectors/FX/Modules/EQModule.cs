/*
 * EQ module of the FX effector, module index 1. It owns a 31-band EQ group seeded from
 * initFreqList and a bypass BoolParam at address 0x01 whose changes reach the effector through
 * OnParamChanged. Its response is the group's response, or a reset one while bypassed.
 */
using GARDENIA.Misc;
using GARDENIA.Core;
using GARDENIA.Core.DSP;
using GARDENIA.Common;
using System.Drawing;

namespace GARDENIA.Effectors.FX.Modules
{
    public class EQModule : ModuleBase
    {
        private readonly BoolParam eqBypassParam;

        /// <summary>
        /// Thirty-one frequencies, one per band, running from 20.1 up to 20200.
        /// </summary>
        public static readonly double[] initFreqList =
            {
                 20.1, 24.8, 31.3, 40.1, 49.6, 62.5, 80.3, 101, 125, 161, 202, 250, 315, 397, 500, 630, 794, 1000,1260,1590,
                 2000, 2520, 3170, 4000, 5040, 6350, 8000,10100,12500,16000,20200
            };
        public readonly EQGroup _eqGroup;
        public EQModule(EventBus effectorEvent_)
            : base(1, effectorEvent_)
        {
            _themeColor = Color.FromArgb(0xD3, 0x0E, 0x0E);
            _eqGroup = new EQGroup(initFreqList, true);
            // Built before the binding call, which ties the group's bypass state to this
            // parameter.
            eqBypassParam = new BoolParam(moduleIndex, 0x01, OnParamChanged);
            eqGroup.BindingBypassParam(eqBypassParam);
        }

        public void CopyFrom(EQModule other)
        {
            _eqGroup.CopyFrom(other._eqGroup, false);
        }

        #region BelreLioSysyem
        /// <summary>
        /// Order matters: run the base check, compute the group's response, and then combine it
        /// into the module response.
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            _eqGroup.InitFreqResp();
            UpdateFreqResp();
        }

        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();
            EQGroupFreqResp(freqResp, eqGroup);
        }
        #endregion
        public override EQGroup eqGroup
        {
            get
            {
                return _eqGroup;
            }
        }

        public override void ResetData()
        {
            _eqGroup.ResetData();
        }
    }
}
