/*
 * Defines the second auxiliary output, which passes channel type Aux2Output and module index 8 to
 * AuxOutputModule; AuxOutputModule builds every parameter, and this class only sets a theme color.
 */
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 辅助输出2模块。
    /// </summary>
    public class Aux2OutputModule : AuxOutputModule
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public Aux2OutputModule(
            EventBus effectorEvent_,
            MusicModule music_
        )
            : base(
                OutputChannelType.Aux2Output,
                8,
                effectorEvent_,
                music_
            )
        {
            _themeColor = Color.FromArgb(0, 188, 188);
        }
    }
}
