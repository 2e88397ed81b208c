/*
 * Configures the second aux output as channel Aux2Output at module index 7. It differs from the
 * first aux output only in index, channel and a teal theme colour.
 */
using System.Drawing;
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
	public class Aux2OutputModule : AuxOutputModule
	{
		public Aux2OutputModule(EventBus effectorEvent_, MusicModule music_)
			: base(OutputChannelType.Aux2Output, 7, effectorEvent_, music_)
		{
			this._themeColor = Color.FromArgb(0, 188, 188);
		}
	}
}
