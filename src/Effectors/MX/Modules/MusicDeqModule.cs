/*
 * Music DEQ is a DeqModule at module index 2 that only sets a theme color; all DEQ logic lives in
 * the base.
 */
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 音乐DEQ模块。
    /// </summary>
    public class MusicDeqModule : DeqModule
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="effectorEvent_">模块事件总线。</param>
        public MusicDeqModule(EventBus effectorEvent_)
            : base(2, effectorEvent_)
        {
            _themeColor = Color.FromArgb(211, 14, 14);
        }
    }
}
