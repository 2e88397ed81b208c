/*
 * Defines stereo output modules. Each one holds left and right OutputChannel objects on parameter
 * addresses 0x19 and 0x1C, and exposes a single mute state for both channels. CopyFrom copies the
 * base settings before the channel settings. The main output uses module index 5 and the surround
 * output uses index 8.
 */
namespace GARDENIA.Effectors.KX.Modules
{
	using System.Drawing;
	using GARDENIA.Common;
	using GARDENIA.Core;

	//**  base module class of effectors' output-channels

	public class StereoOutputModule: OutputBaseModule
	{
		public readonly OutputChannel leftChannel;
		public readonly OutputChannel rightChannel;

		/// <summary>
		/// The output reads as muted if either channel is muted; setting the property writes the
		/// same value to both channels.
		/// </summary>
		public override bool outputIsMute{
			get { return leftChannel.mute.value || rightChannel.mute.value; }
			set { leftChannel.mute.value = value;
			rightChannel.mute.value = value; }
		}

		public StereoOutputModule(OutputChannelType outputChannel,byte index, EventBus effectorEvent_, MusicModule music_)
			: base(outputChannel, index, effectorEvent_, music_)
		{
			leftChannel = new OutputChannel(moduleIndex, 0x19, MaxDelayIndex, OnParamChanged);
			rightChannel = new OutputChannel(moduleIndex, 0x1C, MaxDelayIndex, OnParamChanged);
		}

		public void CopyFrom(StereoOutputModule other)
		{
			base.CopyFrom(other);
			leftChannel.CopyFrom(other.leftChannel);
			rightChannel.CopyFrom(other.rightChannel);
		}
	}

	internal class MainOutputModule : StereoOutputModule
	{
		public MainOutputModule(EventBus effectorEvent_, MusicModule music_) : base(OutputChannelType.MainOutput, 5, effectorEvent_, music_) 
		{
			_themeColor = Color.FromArgb(0x48, 0xD0, 0x07);	// #48D007
		}
	}

	internal class SurOutputModule : StereoOutputModule
	{
		public SurOutputModule(EventBus effectorEvent_, MusicModule music_) : base(OutputChannelType.SurOutput, 8, effectorEvent_, music_) 
		{
			_themeColor = Color.FromArgb(0xbd, 0x21, 0xed);	// #bd21ed
		}
	}

}
