/*
 * Models a VX output stage on top of OutputBaseModule, with left and right delay and mute
 * parameters and an EQ bypass flag bound into the EQ group. outputIsMute gives one view over both
 * mutes. The two subclasses fix channel type, module index, EQ band frequencies and theme color
 * for the main and surround outputs. CopyFrom takes another module's current values as this one's
 * initial values.
 */
using GARDENIA.Core;
using System.Drawing;

namespace GARDENIA.Effectors.VX.Modules
{
    public class OutputModule : OutputBaseModule
    {
        public readonly ShortParam leftChDelay;
        public readonly ShortParam rightChDelay;
        public readonly BoolParam leftChMute;
        public readonly BoolParam rightChMute;

        /// <summary>
        /// Reads true if either channel is muted, so left muted and right unmuted gives true;
        /// writing sets both channels to the same value.
        /// </summary>
        public override bool outputIsMute
        {
            get
            {
                return leftChMute.value || rightChMute.value;
            }
            set
            {
                leftChMute.value = value;
                rightChMute.value = value;
            }
        }

        public OutputModule(OutputChannelType outputChannel, byte index, EventBus effectorEvent_, EQGroup eqGroup_, MusicModule music_)
            : base(outputChannel, index, effectorEvent_, eqGroup_, music_)
        {
            // Arguments are module index, address, maximum and change handler; both delays allow
            // up to 220.
            leftChDelay = new ShortParam(this.moduleIndex, 27, 220, this.OnParamChanged);
            rightChDelay = new ShortParam(this.moduleIndex, 28, 220, this.OnParamChanged);
            leftChMute = new BoolParam(this.moduleIndex, 29, this.OnParamChanged);
            rightChMute = new BoolParam(this.moduleIndex, 30, this.OnParamChanged);

            // Created here, then passed to BindingBypassParam, so it must exist before that call.
            eqIsPassParam = new BoolParam(this.moduleIndex, 33, this.OnParamChanged);
            _eqGroup.BindingBypassParam(eqIsPassParam);
        }

        public void CopyFrom(OutputModule other)
        {
            // Base state is copied first; then each channel's current v becomes this module's
            // initV.
            base.CopyFrom(other);

            this.leftChDelay.initV = other.leftChDelay.v;
            this.rightChDelay.initV = other.rightChDelay.v;

            this.leftChMute.initV = other.leftChMute.v;
            this.rightChMute.initV = other.rightChMute.v;
        }
    }

    internal class MainOutputModule : OutputModule
    {
        /// <summary>
        /// Seven ascending EQ band frequencies in Hz; the surround output uses five.
        /// </summary>
        public static readonly double[] initFreqList = new double[] { 80.3, 191.0, 463.0, 1100.0, 2620.0, 6350.0, 15100.0 };

        public MainOutputModule(EventBus effectorEvent_, MusicModule music_)
            : base(OutputChannelType.MainOutput, 5, effectorEvent_, new EQGroup(initFreqList, true), music_)
        {
            _themeColor = Color.FromArgb(72, 208, 7);
        }
    }

    internal class SurOutputModule : OutputModule
    {
        public static readonly double[] initFreqList = new double[] { 80.3, 297.0, 1100.0, 4080.0, 15100.0 };

        public SurOutputModule(EventBus effectorEvent_, MusicModule music_)
            : base(OutputChannelType.SurOutput, 8, effectorEvent_, new EQGroup(initFreqList, true), music_)
        {
            _themeColor = Color.FromArgb(189, 33, 237);
        }
    }
}
