/*
 * Holds module 0, which keeps two EQ groups, one for sing and one for disco, plus two settings
 * with a limit of 1. wm backs the work mode and ws backs the work selection. workSelect decides
 * which group eqGroup returns, so the module response, eqCanBeChanged and every output module
 * reading this instance follow the current selection. InitFreqResp initialises both groups, but
 * UpdateFreqResp draws only the selected one.
 */
using GARDENIA.Common;
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 音乐模块。
    /// </summary>
    public class MusicModule : MusicModuleBase
    {
        /// <summary>
        /// wm and ws hold the raw short values. workMode and workSelect convert them through
        /// DataConverter and write back with a plain cast.
        /// </summary>
        public readonly MusicParam wm;
        public readonly MusicParam ws;
        private readonly BoolParam singEQBypassParam;
        private readonly BoolParam discoEQBypassParam;

        /// <summary>
        /// K歌模式的EQ组。
        /// </summary>
        public readonly EQGroup singEQGroup;

        /// <summary>
        /// 迪斯科模式的EQ组。
        /// </summary>
        public readonly EQGroup discoEQGroup;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="effectorEvent_">模块事件总线。</param>
        public MusicModule(EventBus effectorEvent_)
            : base(0, effectorEvent_)
        {
            _themeColor = Color.FromArgb(211, 14, 14);

            singEQGroup = new EQGroup(initFreqList, true);
            discoEQGroup = new EQGroup(initFreqList, true);
            wm = new MusicParam(
                0,
                1,
                OnParamChanged
            );
            ws = new MusicParam(
                1,
                1,
                OnParamChanged
            );
            singEQBypassParam = new BoolParam(moduleIndex, 3, OnParamChanged);
            discoEQBypassParam = new BoolParam(moduleIndex, 3, OnParamChanged);

            // 设置默认参数
            workModeInit = 1;
            // The defaults go in through the write-only init setters, work mode 1 and selection 0.
            // ResetData repeats them.
            workSelectInit = 0;

            singEQGroup.BindingBypassParam(singEQBypassParam);
            discoEQGroup.BindingBypassParam(discoEQBypassParam);
        }

        /// <summary>
        /// 从另一个对象中复制数据。
        /// </summary>
        /// <param name="other">对象。</param>
        public void CopyFrom(MusicModule other)
        {
            wm.initV = other.wm.v;
            ws.initV = other.ws.v;
            singEQGroup.CopyFrom(other.singEQGroup, false);
            discoEQGroup.CopyFrom(other.discoEQGroup, false);
        }

        /// <summary>
        /// 初始化频响信息。
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            singEQGroup.InitFreqResp();
            discoEQGroup.InitFreqResp();
            // Both groups are initialised, not just the selected one, so either group can be shown
            // after workSelect changes.
            UpdateFreqResp();
        }

        /// <summary>
        /// 更新模块频响信息。
        /// </summary>
        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();
            // eqGroup is evaluated at this moment, so after workSelect changes UpdateFreqResp must
            // run again for freqResp to show the other group.
            EQGroupFreqResp(freqResp, eqGroup);
        }

        /// <summary>
        /// EQ组对象。
        /// </summary>
        public override EQGroup eqGroup => workSelect == WorkSelect.Sing ? singEQGroup : discoEQGroup;

        /// <summary>
        /// 当前EQ组的EQ频点是否能被改动。
        /// </summary>
        public override bool eqCanBeChanged => !eqGroup.isBypass && workMode == WorkMode.Manual;

        /// <summary>
        /// 当前是否处于手动模式。
        /// </summary>
        public bool isManual => workMode == WorkMode.Manual;

        /// <summary>
        /// 工作模式。
        /// </summary>
        public override WorkMode workMode
        {
            // The getter converts through DataConverter, and the setter stores the enum's numeric
            // value cast to short.
            get => DataConverter.Short2WorkMode(wm.v);
            set => wm.v = (short)value;
        }

        /// <summary>
        /// 工作选择。
        /// </summary>
        public override WorkSelect workSelect
        {
            get => DataConverter.Short2WorkSelect(ws.v);
            set => ws.v = (short)value;
        }

        /// <summary>
        /// 初始化工作模式。
        /// </summary>
        public short workModeInit { set => wm.initV = value; }

        /// <summary>
        /// 初始化工作选择。
        /// </summary>
        public short workSelectInit { set => ws.initV = value; }

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            // Applies the same defaults as the constructor; the EQ groups are reset after the mode
            // values.
            workModeInit = 1;
            workSelectInit = 0;
            singEQGroup.ResetData();
            discoEQGroup.ResetData();
        }

        /// <summary>
        /// 初始化空间分布列表（单位：Hz）。
        /// </summary>
        public static new readonly double[] initFreqList = { 80.3, 154, 297, 572, 1100, 2120, 4080, 7850, 15100 };
    }
}
