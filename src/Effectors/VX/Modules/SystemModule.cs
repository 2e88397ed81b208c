/*
 * Sets up the VX system module as index 0 and creates its music, mic and effect mute flags at
 * addresses 38, 39 and 40.
 */
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
    public class SystemModule : GARDENIA.Common.SystemModuleBase
    {
        const short MusicInputGainMax = 1;

        public SystemModule(EventBus effectorEvent_)
            : base(0, effectorEvent_, 18, MusicInputGainMax, 1)
        {
            this.musicMute = new BoolParam(this.moduleIndex, 38, this.OnParamChanged);
            this.micMute = new BoolParam(this.moduleIndex, 39, this.OnParamChanged);
            this.effectMute = new BoolParam(this.moduleIndex, 40, this.OnParamChanged);
        }
    }
}
