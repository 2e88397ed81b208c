/*
 * Groups two Level objects for one output source and forwards copy and reset to both.
 */
using System;

namespace GARDENIA.Core
{
    // The sing and disco levels of one output source: levels at base+0/+1, phases at base+2/+3.
    public class OutputLevel
    {
        public readonly Level singLevel;
        public readonly Level discoLevel;

        public OutputLevel(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler, short max)
        {
            singLevel = new Level(moduleIndex, baseAddr, (byte)(baseAddr + 2), dataChangedHandler, max);
            // The disco level's addresses are one above the sing level's, so each level sits two
            // addresses below its own phase switch.
            discoLevel = new Level(moduleIndex, (byte)(baseAddr + 1), (byte)(baseAddr + 3), dataChangedHandler, max);
        }

        public void CopyFrom(OutputLevel other)
        {
            singLevel.CopyFrom(other.singLevel);
            discoLevel.CopyFrom(other.discoLevel);
        }

        public void Reset()
        {
            singLevel.Reset();
            discoLevel.Reset();
        }
    }
}
