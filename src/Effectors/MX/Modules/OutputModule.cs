/*
 * Output channel with separate left and right delay, mute and EQ group, plus an EQ control mode
 * read as Linkage, Left or Right. eqGroup returns the right group only in Right mode, so in the
 * other modes edits reach the left group. While the mode is Linkage, mode changes, EQ edits, group
 * resets and bypass changes are mirrored onto the right group. Both groups share one bypass
 * parameter. MainOutputModule and SurOutputModule fix the channel type and module index (6 and 9)
 * and only set a theme color.
 */
using System;
using System.Drawing;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 输出通道模块
    /// </summary>
    public class OutputModule : OutputBaseModule
    {
        /// <summary>
        /// 左声道延时参数。
        /// </summary>
        public readonly ShortParam leftChDelay;

        /// <summary>
        /// 右声道延时参数。
        /// </summary>
        public readonly ShortParam rightChDelay;

        /// <summary>
        /// 左声道静音参数。
        /// </summary>
        public readonly BoolParam leftChMute;

        /// <summary>
        /// 右声道静音参数。
        /// </summary>
        public readonly BoolParam rightChMute;

        /// <summary>
        /// 均衡器控制模式参数。
        /// </summary>
        public readonly ShortParam eqControlMode;

        /// <summary>
        /// 左声道的EQ组参数。
        /// </summary>
        public readonly EQGroup leftEQGroup;

        /// <summary>
        /// 右声道的EQ组参数。
        /// </summary>
        public readonly EQGroup rightEQGroup;

        /// <summary>
        /// 均衡器控制模式。
        /// </summary>
        public EQControlMode eqMode
        {
            // Reads the raw eqControlMode value through DataConverter; the setter stores the enum
            // as a short.
            get => DataConverter.Short2EQControlMode(eqControlMode.v);
            set
            {
                eqControlMode.v = (short)value;
                // Switching into Linkage copies the whole left group onto the right with the true
                // flag, so both sides start out equal. Switching to Left or Right copies nothing.
                if (eqMode == EQControlMode.Linkage)
                {
                    rightEQGroup.CopyFrom(leftEQGroup, true);
                }
            }
        }

        /// <summary>
        /// 主题颜色。
        /// </summary>
        public override Color themeColor
        {
            get
            {
            // Linkage mode and any unmatched value use the module colour; Left and Right use the
            // fixed per-side colours declared at the end of the class.
            return eqMode switch
            {
                EQControlMode.Linkage => _themeColor,
                EQControlMode.Left => leftChColor,
                EQControlMode.Right => rightChColor,
                _ => _themeColor,
            };
            }
        }

        /// <summary>
        /// 更新EQ信息。
        /// </summary>
        protected override void UpdateEQ(EQ eq)
        {
            base.UpdateEQ(eq);
            if (eqMode == EQControlMode.Linkage)
            {
                // While linked, the right group's current EQ index is set to eq's index, that EQ
                // receives eq's values, and only that band's response is recomputed.
                rightEQGroup.currEQIndex = eq.index;
                rightEQGroup.currEQ.CopyFrom(eq, false);
                rightEQGroup.UpdateEQFreqResp(rightEQGroup.currEQ);
            }
        }

        /// <summary>
        /// 重置指定通道的EQ组。
        /// </summary>
        public override void ResetEQGroup()
        {
            base.ResetEQGroup();
            // In linked mode the right group is also reset after the base reset.
            if (eqMode == EQControlMode.Linkage)
            {
                rightEQGroup.Reset();
            }
        }

        /// <summary>
        /// 是否静音。
        /// </summary>
        public override bool outputIsMute
        {
            // Reports muted if either side is muted, and the setter writes the same value to both
            // sides.
            get => leftChMute.value || rightChMute.value;
            set
            {
                leftChMute.value = value;
                rightChMute.value = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="index">模块索引。</param>
        /// <param name="effectorEvent_">模块事件总线。</param>
        /// <param name="music_">音乐模块。</param>
        public OutputModule(
            OutputChannelType outputChannel,
            byte index,
            EventBus effectorEvent_,
            MusicModule music_
        )
            : base(outputChannel, index, effectorEvent_, music_)
        {
            // 创建参数
            leftChDelay = new ShortParam(moduleIndex, 27, MaxDelay, OnParamChanged);
            rightChDelay = new ShortParam(moduleIndex, 28, MaxDelay, OnParamChanged);
            leftChMute = new BoolParam(moduleIndex, 29, OnParamChanged);
            rightChMute = new BoolParam(moduleIndex, 30, OnParamChanged);
            eqControlMode = new ShortParam(
                moduleIndex,
                31,
                0x02,
                OnParamChanged
            );
            // Assigns the base's protected eqBypassParam, so a single parameter object is bound to
            // both groups.
            eqBypassParam = new BoolParam(moduleIndex, 33, OnParamChanged);
            leftEQGroup = new EQGroup(initFreqList, true);
            rightEQGroup = new EQGroup(initFreqList, true);

            // 绑定滤波器
            leftEQGroup.BindingBypassParam(eqBypassParam);
            rightEQGroup.BindingBypassParam(eqBypassParam);
            // This extra listener handles the linked case, where the right group's bypass state
            // must match the left one after the shared parameter changes.
            eqBypassParam.AddListener(OnBypassChanged);
        }

        /// <summary>
        /// 双EQ旁路成功后，强制同步左右声道的旁路值。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数改动参数对象。</param>
        private void OnBypassChanged(object sender, DataParamChangedArgs e)
        {
            // Checks the sender so that only events from the shared bypass parameter count, then
            // copies the left bypass state to the right while the mode is Linkage.
            if (sender.Equals(eqBypassParam) && eqMode == EQControlMode.Linkage)
            {
                rightEQGroup.isBypass = leftEQGroup.isBypass;
            }
        }

        /// <summary>
        /// 从其他对象中复制数据。
        /// </summary>
        /// <param name="other">其他对象。</param>
        public void CopyFrom(OutputModule other)
        {
            // After the base copy, the delay, mute and control-mode values take other's current v
            // as initV, and both EQ groups are copied with false.
            base.CopyFrom(other);
            leftChDelay.initV = other.leftChDelay.v;
            rightChDelay.initV = other.rightChDelay.v;
            leftChMute.initV = other.leftChMute.v;
            rightChMute.initV = other.rightChMute.v;
            eqControlMode.initV = other.eqControlMode.v;
            leftEQGroup.CopyFrom(other.leftEQGroup, false);
            rightEQGroup.CopyFrom(other.rightEQGroup, false);
        }

        /// <summary>
        /// 当前的EQ组对象。
        /// </summary>
        public override EQGroup eqGroup => eqMode == EQControlMode.Right ? rightEQGroup : leftEQGroup;

        /// <summary>
        /// 静音。
        /// </summary>
        public bool isMute
        {
            get => leftChMute.value || rightChMute.value;
            set
            {
                if (leftChMute.value = value)
                {
                    leftChMute.value = value;
                }

                if (rightChMute.value = value)
                {
                    rightChMute.value = value;
                }
            }
        }

        /// <summary>
        /// 初始化子级输出通道的EQ组的频响信息。
        /// </summary>
        protected override void InitOutputEQGroupFreqResp()
        {
            // Initialises both groups, replacing the base version, which would only initialise the
            // one group that eqGroup returns.
            leftEQGroup.InitFreqResp();
            rightEQGroup.InitFreqResp();
        }

        /// <summary>
        /// 约束当前模块的参数一致性。
        /// </summary>
        public void ConstraintParam()
        {
            // Forces the right group to match the left while linked, and passes false, unlike the
            // eqMode setter.
            if (eqMode == EQControlMode.Linkage)
            {
                rightEQGroup.CopyFrom(leftEQGroup, false);
            }
        }

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            // Clears both EQ groups and zeroes the delays and mutes, then lets the base reset
            // levels, filters and the compressor; eqControlMode keeps its value.
            leftEQGroup.ResetData();
            rightEQGroup.ResetData();
            leftChDelay.initV = 0;
            rightChDelay.initV = 0;
            leftChMute.initV = 0;
            rightChMute.initV = 0;
            base.ResetData();
        }

        private readonly static Color leftChColor = Color.FromArgb(255, 156, 0);
        private readonly static Color rightChColor = Color.FromArgb(231, 0, 0);
    }

    /// <summary>
    /// 主输出模块。
    /// </summary>
    internal class MainOutputModule : OutputModule
    {
        /// <summary>
        /// Main output uses channel MainOutput and module index 6.
        /// </summary>
        public MainOutputModule(EventBus effectorEvent_, MusicModule music_)
            : base(OutputChannelType.MainOutput, 6, effectorEvent_, music_)
        {
            _themeColor = Color.FromArgb(72, 208, 7);
        }
    }

    /// <summary>
    /// 环绕输出模块。
    /// </summary>
    internal class SurOutputModule : OutputModule
    {
        /// <summary>
        /// Surround output uses channel SurOutput and module index 9.
        /// </summary>
        public SurOutputModule(EventBus effectorEvent_, MusicModule music_)
            : base(OutputChannelType.SurOutput, 9, effectorEvent_, music_)
        {
            _themeColor = Color.FromArgb(189, 33, 237);
        }
    }
}
