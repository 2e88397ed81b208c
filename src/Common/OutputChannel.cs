/*
 * Groups the delay, mute and phase parameters of one output channel. They sit at consecutive
 * addresses of one module and share one change handler.
 */
using System;

using GARDENIA.Core;

namespace GARDENIA.Common
{
    public class OutputChannel
    {

        public readonly ShortParam delay;
        public readonly GARDENIA.Core.BoolParam mute;
        public readonly GARDENIA.Core.BoolParam phase;

        public OutputChannel(byte moduleIndex, byte delayAddress, short delayMaxIndex, EventHandler<DataParamChangedArgs> dataChangedHandler)
        {
            // Post-increment gives out consecutive addresses. With delayAddress 10, delay gets 10,
            // mute gets 11 and phase gets 12.
            delay = new ShortParam(moduleIndex, delayAddress++, delayMaxIndex, dataChangedHandler);
            mute = new BoolParam(moduleIndex, delayAddress++, dataChangedHandler);
            phase = new BoolParam(moduleIndex, delayAddress++, dataChangedHandler);
            // Phase starts from an initial value of 1 rather than its default.
            phase.initV = 1;

        }

        public void CopyFrom(OutputChannel other)
        {

            // The other channel's current values become this channel's initial values.
            this.delay.initV = other.delay.v;
            this.mute.initV = other.mute.v;
            this.phase.initV = other.phase.v;
        }
    }
}
