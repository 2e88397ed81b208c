/*
 * Configures the system module at module index 0. It passes 18, a music input gain maximum of 1
 * and DefMusicInputPortMax to the base, and adds music, mic and effect mute switches at addresses
 * 0x26 to 0x28.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARDENIA.Effectors.KX.Modules
{
	using Common;
	using GARDENIA.Core;

	public class SystemModule : SystemModuleBase
	{
		private const short MusicInputGainMax = 1;

		/*****************************    constructors    *****************************/

		public SystemModule(EventBus effectorEvent_): base(0, effectorEvent_, 18, MusicInputGainMax, DefMusicInputPortMax)
		{
			musicMute = new BoolParam(moduleIndex, 0x26, OnParamChanged);
			micMute = new BoolParam(moduleIndex, 0x27, OnParamChanged);
			effectMute = new BoolParam(moduleIndex, 0x28, OnParamChanged);
		}
	}
}
