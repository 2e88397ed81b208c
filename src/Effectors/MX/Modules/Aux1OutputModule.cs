/*
 * Defines the first auxiliary output, which passes channel type Aux1Output and module index 7 to
 * AuxOutputModule; AuxOutputModule builds every parameter, and this class only sets a theme color.
 */
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 辅助输出1模块。
    /// </summary>
    public class Aux1OutputModule : AuxOutputModule
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public Aux1OutputModule(
            EventBus effectorEvent_,
            MusicModule music_
        )
            : base(
                OutputChannelType.Aux1Output,
                7,
                effectorEvent_,
                music_
            )
        {
            _themeColor = Color.FromArgb(0, 186, 255);
        }
    }
}
