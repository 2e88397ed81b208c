/*
 * Adds one enum-valued mode parameter to the base compressor and keeps it in step with the base
 * class's copy and reset.
 */
using System;
using GARDENIA.Effectors;

namespace GARDENIA.Core
{
    // The MX output compressor: the Compressor parameters plus a fast/medium/slow mode at base+4.
    public class MXCompressor : Compressor
    {
        public readonly ShortParam mode;

        public MXCompressor(byte moduleIndex, byte baseAddr, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(moduleIndex, baseAddr, dataChangedHandler, MEffectorThreshold.MXThresholdMax)
        {
            mode = new ShortParam(moduleIndex, (byte)(baseAddr + 4), (short)CompressorMode.Slow, dataChangedHandler);
        }

        /// <summary>
        /// Typed view of mode: reading casts the stored short to CompressorMode, and writing stores
        /// the enum's numeric value. The parameter caps that value at CompressorMode.Slow.
        /// </summary>
        public CompressorMode cm
        {
            get { return (CompressorMode)mode.v; }
            set { mode.v = (short)value; }
        }

        public void CopyFrom(MXCompressor other)
        {
            base.CopyFrom(other);
            mode.initV = other.mode.v;
        }

        public override void Reset()
        {
            base.Reset();
            mode.initV = 0;
        }
    }
}
