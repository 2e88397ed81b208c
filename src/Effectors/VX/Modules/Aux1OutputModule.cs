/*
 * Configures the first aux output as channel Aux1Output at module index 6, with a cyan-blue theme
 * colour.
 */
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class Aux1OutputModule : AuxOutputModule
	{
		public Aux1OutputModule(EventBus effectorEvent_, MusicModule music_)
			: base(OutputChannelType.Aux1Output, 6, effectorEvent_, music_)
		{
			this._themeColor = Color.FromArgb(0, 186, 255);
		}
	}
}
