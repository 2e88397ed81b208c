/*
 * Adds a delay value, a mute flag and one EQ group to the shared output-channel base, with the EQ
 * group's bypass tied to a bool parameter. The mute flag backs outputIsMute. CopyFrom copies these
 * fields on top of the base copy. ResetData clears them before the base resets the levels, filters
 * and compressor.
 */
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 辅助输出模块。
    /// </summary>
    public class AuxOutputModule : OutputBaseModule
    {
        public readonly ShortParam delay;
        public readonly BoolParam mute;
        public readonly EQGroup _eqGroup;

        public override bool outputIsMute
        {
            get => mute.value;
            set => mute.value = value;
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public AuxOutputModule(
            OutputChannelType outputChannel,
            byte index,
            EventBus effectorEvent_,
            MusicModule music_
        )
            : base(outputChannel, index, effectorEvent_, music_)
        {
            // 创建参数对象
            delay = new ShortParam(moduleIndex, 27, MaxDelay, OnParamChanged);
            mute = new BoolParam(moduleIndex, 28, OnParamChanged);
            // This is OutputBaseModule's protected field, and it is assigned before the EQ group
            // is built so that BindingBypassParam gets an existing parameter.
            eqBypassParam = new BoolParam(moduleIndex, 30, OnParamChanged);

            // initFreqList here resolves to OutputBaseModule's seven-point list, so the aux EQ
            // starts from the same frequencies as the other outputs.
            _eqGroup = new EQGroup(initFreqList, true);
            _eqGroup.BindingBypassParam(eqBypassParam);
        }

        /// <summary>
        /// 从其他对象中复制数据。
        /// </summary>
        /// <param name="other">对象。</param>
        public void CopyFrom(AuxOutputModule other)
        {
            base.CopyFrom(other);
            delay.initV = other.delay.v;
            mute.initV = other.mute.v;
            _eqGroup.CopyFrom(other._eqGroup, false);
        }

        /// <summary>
        /// EQ组对象。
        /// </summary>
        public override EQGroup eqGroup => _eqGroup;

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            _eqGroup.ResetData();
            delay.initV = 0;
            mute.initV = 0;
            base.ResetData();
        }
    }
}
