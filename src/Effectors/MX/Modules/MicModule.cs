/*
 * Holds the parameters of module 1: a high-pass filter whose only bound setting is frequency, two
 * scalar settings named fbe and noiseGate, and an EQ group. The EQ group is seeded with fifteen
 * frequencies from 80.3 to 15100 Hz and bound to a bypass parameter. InitFreqResp prepares the EQ
 * group and the filter, and then UpdateFreqResp merges the two into the module response; this
 * module has no low-pass filter. The constructor and ResetData apply the same defaults, DefFbe 2
 * and DefNoiseGate 0.
 */
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 麦克风模块。
    /// </summary>
    public class MicModule : ModuleBase
    {
        /// <summary>
        /// 无源工作模式，高通滤波器频率最大值。
        /// </summary>
        public const double HPFMaxFreq = 303;

        /// <summary>
        /// 无源工作模式，高通滤波器频率初始值。
        /// </summary>
        public const double HPFInitFreq = 50.6;

        /// <summary>
        /// 反馈抑制器，最大值。
        /// </summary>
        public const short MaxFbe = 7;

        /// <summary>
        /// 反馈抑制器，默认值。
        /// </summary>
        public const short DefFbe = 2;

        /// <summary>
        /// 噪声门，最大值。
        /// </summary>
        public const short MaxNoiseGate = 10;

        /// <summary>
        /// 噪声门，默认值。
        /// </summary>
        public const short DefNoiseGate = 0;


        /// <summary>
        /// 高通滤波器。
        /// </summary>
        public readonly HighPassFilter highPassFilter;

        /// <summary>
        /// 高通滤波器-频率参数。
        /// </summary>
        private readonly MicParam hpfFreqParam;

        /// <summary>
        /// 反馈抑制器。
        /// </summary>
        public readonly MicParam fbe;

        /// <summary>
        /// 噪声门。
        /// </summary>
        public readonly MicParam noiseGate;

        /// <summary>
        /// EQ是否为直通模式参数。
        /// </summary>
        private readonly BoolParam eqIsPassParam;

        /// <summary>
        /// EQ组对象。
        /// </summary>
        public readonly EQGroup _eqGroup;


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="effectorEvent_">模块事件总线。</param>
        public MicModule(EventBus effectorEvent_)
            : base(1, effectorEvent_)
        {
            _themeColor = Color.FromArgb(230, 81, 0);

            // 创建对象
            highPassFilter = XPFilterFactory.CreateImmutableTypeHighPassFilter(
                HPFMaxFreq,
                HPFInitFreq,
                FilterType.Biquad
            );
            // The filter is created first because its freqMaxIndex is passed here. The factory
            // call also received HPFInitFreq (50.6) as a starting frequency alongside the 303
            // ceiling.
            hpfFreqParam = new MicParam(
                0,
                highPassFilter.freqMaxIndex,
                OnParamChanged
            );
            // fbe and noiseGate receive MaxFbe (7) and MaxNoiseGate (10) as their second argument.
            fbe = new MicParam(
                2,
                MaxFbe,
                OnParamChanged
            );
            noiseGate = new MicParam(
                3,
                MaxNoiseGate,
                OnParamChanged
            );

            // 创建EQ组、设置默认数值
            _eqGroup = new EQGroup(initFreqList, true);
            fbe.initV = DefFbe;
            noiseGate.initV = DefNoiseGate;
            // The bypass parameter uses number 5 and is bound to the EQ group right after it is
            // created.
            eqIsPassParam = new BoolParam(moduleIndex, 5, OnParamChanged);
            _eqGroup.BindingBypassParam(eqIsPassParam);

            // 绑定对象
            highPassFilter.BindingParams(hpfFreqParam, null, null);
        }

        /// <summary>
        /// 从另一个对象中复制数据。
        /// </summary>
        /// <param name="other">对象。</param>
        public void CopyFrom(MicModule other)
        {
            // The filter copies itself, fbe and noiseGate take other's current v as their initV,
            // and the EQ group copy passes false.
            highPassFilter.CopyFrom(other.highPassFilter);
            fbe.initV = other.fbe.v;
            noiseGate.initV = other.noiseGate.v;
            _eqGroup.CopyFrom(other._eqGroup, false);
        }

        /// <summary>
        /// 初始化频响信息。
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            _eqGroup.InitFreqResp();
            // The filter response is updated before UpdateFreqResp merges it with the EQ group.
            highPassFilter.UpdateFreqResp();
            UpdateFreqResp();
        }

        /// <summary>
        /// 更新模块频响信息。
        /// </summary>
        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();

            // Only the EQ group and the high-pass curve are combined, using the single-filter
            // helper instead of the one that takes both filters.
            EQGroupAddFilterFreqResp(freqResp, eqGroup, highPassFilter);
        }

        /// <summary>
        /// EQ组对象。
        /// </summary>
        public override EQGroup eqGroup => _eqGroup;

        /// <summary>
        /// 高通滤波器。
        /// </summary>
        public override HighPassFilter hpf => highPassFilter;

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            // Restores the defaults the constructor set, then resets the filter and the EQ group.
            fbe.initV = DefFbe;
            noiseGate.initV = DefNoiseGate;
            highPassFilter.Reset();
            _eqGroup.ResetData();
        }

        /// <summary>
        /// 初始化空间分布列表（单位：Hz）。
        /// </summary>
        public static new readonly double[] initFreqList =
            { 80.3, 116, 170, 245, 360, 520, 764, 1100, 1590, 2330, 3360, 4940, 7130, 10300, 15100 };
    }
}
