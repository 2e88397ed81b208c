/*
 * Abstract ModuleBase for music modules that adds settable workMode and workSelect properties for
 * subclasses to implement; the constructor passes straight to the base.
 */
using GARDENIA.Core;

namespace GARDENIA.Common
{
    /// <summary>
    /// 音乐模块基类
    /// </summary>
    public abstract class MusicModuleBase : ModuleBase
    {
        public abstract WorkMode workMode { get;set; }
        public abstract WorkSelect workSelect { get;set; }
        public MusicModuleBase(byte index, EventBus effectorEvent_)
            : base(index, effectorEvent_)
        {
        }
    }
}
