/*
 * Shared base for output channels. It holds music, mic, echo and reverb send levels (each with a
 * sing and a disco variant), a crossover high-pass/low-pass pair, a limiter, and a nine-band EQ
 * with bypass. The constructor builds the filters before the ShortParams that read their index
 * ranges, then binds those params. Level getters read the MusicModule given at construction to
 * pick the sing or disco variant, so it must be set before they are used. A change to HPF
 * frequency is forwarded to the limiter while it is in auto mode. Mono subclasses add one
 * OutputChannel that also carries the mute state.
 */
using System;
using GARDENIA.Common;
using GARDENIA.Core;
using System.Drawing;

namespace GARDENIA.Effectors.KX.Modules
{
    public abstract class OutputBaseModule : ModuleBase
    {
        /// <summary>
        /// Base addresses 0x00, 0x04, 0x08 and 0x0C, one per source, each built with a limit of
        /// 500.
        /// </summary>
        public readonly OutputLevel musicLevel;
        public readonly OutputLevel micLevel;
        public readonly OutputLevel echoLevel;
        public readonly OutputLevel reverbLevel;
        public readonly HighPassFilter highPassFilter;
        public readonly LowPassFilter lowPassFilter;
        private readonly ShortParam hpfTypeParam;
        private readonly ShortParam hpfFreqParam;
        private readonly ShortParam lpfTypeParam;
        private readonly ShortParam lpfFreqParam;
        public readonly Limiter limiter;
        protected BoolParam eqIsPassParam;

        public readonly EQGroup _eqGroup;
        /// <summary>
        /// Centre frequencies in Hz for the nine EQ bands.
        /// </summary>
        public static readonly double[] initFreqList = new double[] { 31.3, 62.5, 125d, 250d, 500d, 1000d, 2000d, 4000d, 8000d };
        /// <summary>
        /// Rounds 3840 to one decimal, giving 3840 delay steps. That equals 80 ms times 48 steps
        /// per ms, since 80 × 48000 / 1000 = 3840.
        /// </summary>
        public static readonly short MaxDelayIndex = (short)Math.Round(3840d, 1, MidpointRounding.AwayFromZero);
        /// <summary>
        /// Builds delay labels from a 48 kHz step rate and the 80 ms ceiling. MaxDelayInms is a
        /// const, so it is already known when this static field is initialised.
        /// </summary>
        public static readonly ChannelDelayParamLabelProvider channelDelayParamLabelProvider = new ChannelDelayParamLabelProvider(48000d, OutputBaseModule.MaxDelayInms);
        public const double MaxDelayInms = 80;
        /// <summary>
        /// One delay step in milliseconds, about 0.0208 ms. So 3840 steps × 0.0208 ms ≈ 80 ms,
        /// matching MaxDelayInms.
        /// </summary>
        public const double DelayStep = 1000.0 / 48000.0;
        public const string DelayUnit = "ms";
        public const short maxCompressorThreshold = 36;
        public const short compressorThresholdBase = -22;

        public readonly MusicModule music;
        public readonly OutputChannelType outputChannelType;

        public OutputBaseModule(OutputChannelType outputChannelType, byte index, EventBus effectorEvent_, MusicModule music_)
            : base(index, effectorEvent_)
        {
            this.outputChannelType = outputChannelType;
            musicLevel = new OutputLevel(moduleIndex, (byte)0x00, this.OnParamChanged, 500);
            micLevel = new OutputLevel(moduleIndex, (byte)0x04, this.OnParamChanged, 500);
            echoLevel = new OutputLevel(moduleIndex, (byte)0x08, this.OnParamChanged, 500);
            reverbLevel = new OutputLevel(moduleIndex, (byte)0x0C, this.OnParamChanged, 500);
            highPassFilter = XPFilterFactory.CreateProfessinalXoverHighPassFilter();
            lowPassFilter = XPFilterFactory.CreateProfessinalXoverLowPassFilter();
            // The limiter starts at decimal address 20 (0x14), right after the filter params at
            // 0x10 to 0x13.
            limiter = new Limiter(moduleIndex, (byte)20, OnParamChanged);
            this._eqGroup = new EQGroup(OutputBaseModule.initFreqList, true);
            // Type and frequency ranges come from the crossover filters created above, so these
            // lines must follow the filter creation.
            hpfTypeParam = new ShortParam(moduleIndex, (byte)0x10, highPassFilter.typeMaxIndex, this.OnParamChanged);
            hpfFreqParam = new ShortParam(moduleIndex, (byte)0x11, highPassFilter.freqMaxIndex, this.OnParamChanged);
            lpfTypeParam = new ShortParam(moduleIndex, (byte)0x12, lowPassFilter.typeMaxIndex, this.OnParamChanged);
            lpfFreqParam = new ShortParam(moduleIndex, (byte)0x13, lowPassFilter.freqMaxIndex, this.OnParamChanged);
            // EQ bypass sits at address 0x21 and is bound to the group below.
            eqIsPassParam = new BoolParam(moduleIndex, (byte)0x21, this.OnParamChanged);
            highPassFilter.BindingParams(hpfFreqParam, hpfTypeParam, null);
            lowPassFilter.BindingParams(lpfFreqParam, lpfTypeParam, null);
            _eqGroup.BindingBypassParam(eqIsPassParam);
            // Stored last. The sing/disco getters dereference it, so a null music_ makes them
            // throw.
            this.music = music_;
        }

        /// <summary>
        /// Copies each part through its own CopyFrom, then takes over the other module's
        /// dataIsPrivateParam as well.
        /// </summary>
        public void CopyFrom(OutputBaseModule other)
        {
            musicLevel.CopyFrom(other.musicLevel);
            micLevel.CopyFrom(other.micLevel);
            echoLevel.CopyFrom(other.echoLevel);
            reverbLevel.CopyFrom(other.reverbLevel);
            highPassFilter.CopyFrom(other.highPassFilter);
            lowPassFilter.CopyFrom(other.lowPassFilter);
            limiter.CopyFrom(other.limiter);
            _eqGroup.CopyFrom(other._eqGroup, false);
            this.dataIsPrivateParam = other.dataIsPrivateParam;
        }

        /// <summary>
        /// Refreshes the EQ and each filter first, so UpdateFreqResp combines current per-part
        /// curves.
        /// </summary>
        public override void InitFreqResp()
        {
            base.InitFreqResp();
            _eqGroup.InitFreqResp();
            highPassFilter.UpdateFreqResp();
            lowPassFilter.UpdateFreqResp();
            UpdateFreqResp();
        }

        public override void UpdateFreqResp()
        {
            base.UpdateFreqResp();
            EQGroupAddHLPFilterFreqResp(freqResp, eqGroup, lpf, hpf);
        }

        /// <summary>
        /// The base handles the filter change first. Only an HPF frequency change reaches the
        /// limiter, and only while limiter.auto is true.
        /// </summary>
        public override void UpdateXPFilter(XPFilterType xpFilterType, FilterElement filterElement)
        {
            base.UpdateXPFilter(xpFilterType, filterElement);
            if (xpFilterType == XPFilterType.HighPass && filterElement == FilterElement.Freq)
            { //只有HPF的参数在Auto模式有效
                if (this.limiter.auto)
                {
                    // Hands the HPF's current frequency to the limiter after the base update has
                    // run.
                    limiter.HpfFreqChangedWhenAutoMode(highPassFilter.freq);
                }
            }
        }

        public override EQGroup eqGroup
        {
            get { return _eqGroup; }
        }

        public override HighPassFilter hpf
        {
            get { return highPassFilter; }
        }

        public override LowPassFilter lpf
        {
            get { return lowPassFilter; }
        }

        /// <summary>
        /// Any work selection other than Sing leads the level getters to return the disco variant.
        /// </summary>
        private bool isSingMode
        {
            get { return music.workSelect == WorkSelect.Sing; }
        }

        private bool isManualMode
        {
            get { return music.workMode == WorkMode.Manual; }
        }

        /// <summary>
        /// Picks the sing or disco Level of each source at the time of the call, so the result
        /// follows the music module's current selection.
        /// </summary>
        public Level musicLevelParam
        {
            get
            {
                return isSingMode ? this.musicLevel.singLevel : this.musicLevel.discoLevel;
            }
        }

        public Level micLevelParam
        {
            get
            {
                return isSingMode ? this.micLevel.singLevel : this.micLevel.discoLevel;
            }
        }

        public Level echoLevelParam
        {
            get
            {
                return isSingMode ? this.echoLevel.singLevel : this.echoLevel.discoLevel;
            }
        }

        public Level reverbLevelParam
        {
            get
            {
                return isSingMode ? this.reverbLevel.singLevel : this.reverbLevel.discoLevel;
            }
        }

        /// <summary>
        /// Each concrete output decides where its mute state lives.
        /// </summary>
        public abstract bool outputIsMute
        {
            get;
            set;
        }

        /// <summary>
        /// Resets levels, filters, limiter and EQ. dataIsPrivateParam and the music reference are
        /// left unchanged.
        /// </summary>
        public override void ResetData()
        {
            this.musicLevel.Reset();
            this.micLevel.Reset();
            this.echoLevel.Reset();
            this.reverbLevel.Reset();
            this.highPassFilter.Reset();
            this.lowPassFilter.Reset();
            this.limiter.Reset();
            this._eqGroup.ResetData();
        }
    }

    /// <summary>
    /// Output with a single channel. Muting reads and writes that channel's mute value.
    /// </summary>
    public class MonoOutputModule : OutputBaseModule
    {
        public override bool outputIsMute { get { return this.monoChannel.mute.value; } set { this.monoChannel.mute.value = value; } }
        public readonly OutputChannel monoChannel;
        public MonoOutputModule(OutputChannelType outputChannelType, byte index, EventBus effectorEvent_, MusicModule music_)
            : base(outputChannelType, index, effectorEvent_, music_)
        {
            // Channel params start at address 0x19, with delay bounded by MaxDelayIndex (3840
            // steps).
            monoChannel = new OutputChannel(moduleIndex, (byte)0x19, OutputBaseModule.MaxDelayIndex, this.OnParamChanged);
        }
        /// <summary>
        /// Runs the shared copy first, then copies the mono channel.
        /// </summary>
        public void CopyFrom(MonoOutputModule other)
        {
            base.CopyFrom(other);
            this.monoChannel.CopyFrom(other.monoChannel);
        }
    }


    /// <summary>
    /// Fixed to module index 6 and the Aux1Output channel type.
    /// </summary>
    public class Aux1OutputModule : MonoOutputModule
    {
        public Aux1OutputModule(EventBus effectorEvent_, MusicModule music_)
            : base(OutputChannelType.Aux1Output, (byte)6, effectorEvent_, music_)
        {
            this._themeColor = Color.FromArgb(0, 186, 255);
        }
    }

    /// <summary>
    /// Fixed to module index 7 and the Aux2Output channel type.
    /// </summary>
    public class Aux2OutputModule : MonoOutputModule
    {
        public Aux2OutputModule(EventBus effectorEvent_, MusicModule music_)
            : base(OutputChannelType.Aux2Output, (byte)7, effectorEvent_, music_)
        {
            this._themeColor = Color.FromArgb(0, 188, 188);
        }
    }
}
