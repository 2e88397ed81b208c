/*
 * Microphone DEQ is a DeqModule at module index 3 that only adds a theme color; all DEQ behaviour
 * comes from the base.
 */
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 麦克风DEQ模块。
    /// </summary>
    public class MicDeqModule : DeqModule
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="effectorEvent_">模块事件总线。</param>
        public MicDeqModule(EventBus effectorEvent_)
            : base(3, effectorEvent_)
        {
            _themeColor = Color.FromArgb(230, 81, 0);
        }
    }
}
