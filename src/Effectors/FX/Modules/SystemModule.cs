/*
 * Concrete system module with module index 0, 18 device modes, an input gain maximum of 1 and the
 * default port maximum. It creates the three mute params, numbers 38 to 40, that the base class
 * leaves null, so CopyFrom can copy mutes between two such modules.
 */
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Comm;

namespace GARDENIA.Effectors.FX.Modules
{
    public class SystemModule : SystemModuleBase
    {
        private const short MusicInputGainMax = 1;
        public SystemModule(EventBus effectorEvent_)
            : base(0, effectorEvent_, 18, MusicInputGainMax, DefMusicInputPortMax)
        {
            musicMute = new BoolParam(moduleIndex, (byte)38, OnParamChanged);
            micMute = new BoolParam(moduleIndex, (byte)39, OnParamChanged);
            effectMute = new BoolParam(moduleIndex, (byte)40, OnParamChanged);
        }
    }
}
