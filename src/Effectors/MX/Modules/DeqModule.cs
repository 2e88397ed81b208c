/*
 * Wraps a single DEQ group as a module. The group is exposed both as deqGroup and through the
 * eqGroup override, so code written for ordinary EQ groups reaches it. The module's frequency
 * response is a plain copy of the group's, and UpdateFreqResp refreshes it after InitFreqResp has
 * set the group up. Copying and resetting touch only the group.
 */
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// DEQ模块。
    /// </summary>
    public class DeqModule : ModuleBase
    {
        /// <summary>
        /// DEQ的EQ组对象（公有）。
        /// </summary>
        public DEQGroup deqGroup => _deqGroup;

        /// <summary>
        /// DEQ的EQ组对象。
        /// </summary>
        public readonly DEQGroup _deqGroup;


        /// <summary>
        /// 构造函数。
        /// </summary>
        public DeqModule(byte index, EventBus effectorEvent_)
            : base(index, effectorEvent_)
        {
            // Uses this class's three-point initFreqList, which hides any base list of the same
            // name.
            _deqGroup = new DEQGroup(initFreqList);
        }

        /// <summary>
        /// 从另一个对象中复制数据。
        /// </summary>
        /// <param name="other">对象。</param>
        public void CopyFrom(DeqModule other)
        {
            _deqGroup.CopyFrom(other._deqGroup);
        }

        /// <summary>
        /// 初始化频响信息。
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            _deqGroup.InitFreqResp();
            UpdateFreqResp();
        }

        /// <summary>
        /// 更新模块频响信息。
        /// </summary>
        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();
            // No filters are merged here, so the module curve equals the group curve.
            freqResp.CopyFrom(eqGroup.freqResp);
        }

        /// <summary>
        /// EQ组对象。
        /// </summary>
        public override EQGroup eqGroup => _deqGroup;

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            _deqGroup.ResetData();
        }


        /// <summary>
        /// 初始化空间分布列表（单位：Hz）。
        /// </summary>
        public static new readonly double[] initFreqList = { 80.3, 1100, 15100 };
    }
}
