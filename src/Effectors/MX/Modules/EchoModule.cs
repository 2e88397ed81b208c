/*
 * Holds the parameters of module 4: two levels, a high-pass and a low-pass filter, five timing
 * parameters and an EQ group seeded with five frequencies. Each parameter reports edits through
 * OnParamChanged. The filters take only their frequency from a parameter, because their type is
 * fixed when they are created. InitFreqResp first brings the EQ group and both filters up to date,
 * and then UpdateFreqResp merges all three into the module's own response. CopyFrom and ResetData
 * walk the same set of members.
 */
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 回音模块。
    /// </summary>
    public class EchoModule : ModuleBase
    {
        /// <summary>
        /// 高通最大频率参数。
        /// </summary>
        public const double MaxHpfFreq = 1000;

        /// <summary>
        /// 低通最小频率参数。
        /// </summary>
        public const double MinLpfFreq = 5990;

        /// <summary>
        /// 延时最大值。
        /// </summary>
        public const short MaxDelay = 250;

        /// <summary>
        /// 预延时最大值。
        /// </summary>
        public const short MaxPreDelay = 125;

        /// <summary>
        /// 重复最大值。
        /// </summary>
        public const short MaxRepeat = 90;

        /// <summary>
        /// 双声道延时时间最大值。
        /// </summary>
        public const short MaxRChDelay = 100;

        /// <summary>
        /// 双声道预延时最大值。
        /// </summary>
        public const short MaxRChPreDelay = 50;

        /// <summary>
        /// 延时，默认值。
        /// </summary>
        public const short DefDelay = 100;

        /// <summary>
        /// 重复，默认值。
        /// </summary>
        public const short DefRepeat = 60;

        /// <summary>
        /// 双声道延时时间，默认值。
        /// </summary>
        public const short DefRChDelay = 50;


        /// <summary>
        /// 回音电平。
        /// </summary>
        public readonly Level echoLevel;

        /// <summary>
        /// 直达电平。
        /// </summary>
        public readonly Level directLevel;

        /// <summary>
        /// 高通滤波器。
        /// </summary>
        public readonly HighPassFilter highPassFilter;

        /// <summary>
        /// 低通滤波器。
        /// </summary>
        public readonly LowPassFilter lowPassFilter;

        /// <summary>
        /// 高通滤波器-频率参数。
        /// </summary>
        private readonly EchoParam hpfFreqParam;

        /// <summary>
        /// 低通滤波器-频率参数。
        /// </summary>
        private readonly EchoParam lpfFreqParam;

        /// <summary>
        /// 预延时。
        /// </summary>
        public readonly EchoParam preDelay;

        /// <summary>
        /// 延时时间。
        /// </summary>
        public readonly EchoParam delayTime;

        /// <summary>
        /// 重复。
        /// </summary>
        public readonly EchoParam repeat;

        /// <summary>
        /// 双声道延时时间。
        /// </summary>
        public readonly EchoParam rChDelayTime;

        /// <summary>
        /// 双声道预延时。
        /// </summary>
        public readonly EchoParam rChPreDelay;

        /// <summary>
        /// EQ背旁路触发性参数。
        /// </summary>
        private readonly BoolParam eqBypassParam;

        /// <summary>
        /// EQ组对象。
        /// </summary>
        public readonly EQGroup _eqGroup;


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="effectorEvent_">模块事件总线。</param>
        public EchoModule(EventBus effectorEvent_)
            : base(4, effectorEvent_)
        {
            _themeColor = Color.FromArgb(255, 171, 0);

            // Each Level takes two numbers after the module index: 1 and 0 here, 3 and 2 for the
            // direct level. Each is capped at OutputBaseModule.MaxLevel, which is 100.
            echoLevel = new Level(
                moduleIndex,
                1,
                0,
                OnParamChanged,
                OutputBaseModule.MaxLevel
            );
            directLevel = new Level(
                moduleIndex,
                3,
                2,
                OnParamChanged,
                OutputBaseModule.MaxLevel
            );
            // The filter type is fixed to Biquad. The high-pass filter is given a frequency
            // ceiling of 1000, and the low-pass filter is given MinLpfFreq, which is 5990.
            highPassFilter = XPFilterFactory.CreateImmutableTypeHighPassFilter(
                MaxHpfFreq,
                FilterType.Biquad
            );
            lowPassFilter = XPFilterFactory.CreateImmutableTypeLowPassFilter(
                MinLpfFreq,
                FilterType.Biquad
            );

            // Filter parameters get their limit argument from the filter itself, so each filter
            // must be created before its parameter.
            hpfFreqParam = new EchoParam(
                4,
                highPassFilter.freqMaxIndex,
                OnParamChanged
            );
            lpfFreqParam = new EchoParam(
                5,
                lowPassFilter.freqMaxIndex,
                OnParamChanged
            );
            // The timing parameters use the consecutive numbers 6 to 10, each with its matching
            // Max constant as second argument, for example 125 for preDelay and 90 for repeat.
            preDelay = new EchoParam(
                6,
                MaxPreDelay,
                OnParamChanged
            );
            delayTime = new EchoParam(
                7,
                MaxDelay,
                OnParamChanged
            );
            repeat = new EchoParam(
                8,
                MaxRepeat,
                OnParamChanged
            );
            rChDelayTime = new EchoParam(
                9,
                MaxRChDelay,
                OnParamChanged
            );
            rChPreDelay = new EchoParam(
                10,
                MaxRChPreDelay,
                OnParamChanged
            );

            // 设置默认数值
            delayTime.initV = 100;
            // These literals, together with delayTime above, equal DefDelay, DefRepeat and
            // DefRChDelay. ResetData repeats the same three values, so both places must change
            // together.
            repeat.initV = 60;
            rChDelayTime.initV = 50;

            // 创建EQ组
            _eqGroup = new EQGroup(initFreqList, true);
            // The EQ bypass parameter uses number 15, which lies outside the 4 to 10 range used by
            // the filter and timing parameters above.
            eqBypassParam = new BoolParam(moduleIndex, 15, OnParamChanged);

            // 绑定参数
            highPassFilter.BindingParams(hpfFreqParam, null, null);
            // Only a frequency parameter is bound; type and Q are passed as null.
            lowPassFilter.BindingParams(lpfFreqParam, null, null);
            _eqGroup.BindingBypassParam(eqBypassParam);
        }

        /// <summary>
        /// 从另一个对象中复制数据。
        /// </summary>
        /// <param name="other">对象。</param>
        public void CopyFrom(EchoModule other)
        {
            // Levels and filters copy through their own CopyFrom. The timing values take other's
            // current value v as this module's initV.
            echoLevel.CopyFrom(other.echoLevel);
            directLevel.CopyFrom(other.directLevel);
            highPassFilter.CopyFrom(other.highPassFilter);
            lowPassFilter.CopyFrom(other.lowPassFilter);
            preDelay.initV = other.preDelay.v;
            delayTime.initV = other.delayTime.v;
            repeat.initV = other.repeat.v;
            rChDelayTime.initV = other.rChDelayTime.v;
            rChPreDelay.initV = other.rChPreDelay.v;
            // Passes false as the second argument, which differs from OutputModule's eqMode
            // setter, where true is passed.
            _eqGroup.CopyFrom(other._eqGroup, false);
        }

        /// <summary>
        /// 初始化频响信息。
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            _eqGroup.InitFreqResp();
            // Both filters refresh their own responses before UpdateFreqResp reads them, so the
            // merge works from current filter curves.
            highPassFilter.UpdateFreqResp();
            lowPassFilter.UpdateFreqResp();
            UpdateFreqResp();
        }

        /// <summary>
        /// 更新模块频响信息。
        /// </summary>
        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();

            // 将EQ组、高通滤波器、低通滤波器的频响信息都叠加到当前模块中。
            EQGroupAddHLPFilterFreqResp(
                freqResp,
                eqGroup,
                lowPassFilter,
                highPassFilter
            );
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
        /// 低通滤波器。
        /// </summary>
        public override LowPassFilter lpf => lowPassFilter;

        /// <summary>
        /// EQ组的标签内容
        /// </summary>
        public override string eqGroupLabel
            => string.Format(localization["eqGroupPanel.xBandEchoEq"], _eqGroup.eqBandCount);

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            // Levels and filters use their own Reset. preDelay and rChPreDelay go back to 0, and
            // the other three timing values return to the constructor defaults.
            echoLevel.Reset();
            directLevel.Reset();
            highPassFilter.Reset();
            lowPassFilter.Reset();
            preDelay.initV = 0;
            delayTime.initV = 100;
            repeat.initV = 60;
            rChDelayTime.initV = 50;
            rChPreDelay.initV = 0;
            _eqGroup.ResetData();
        }


        /// <summary>
        /// 初始化空间分布列表（单位：Hz）。
        /// </summary>
        public static new readonly double[] initFreqList = { 80.3, 297, 1100, 4080, 15100 };
    }
}
