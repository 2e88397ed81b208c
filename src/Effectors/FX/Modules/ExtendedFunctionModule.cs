/*
 * Extended function module, index 2. It holds the volume parameter with a maximum of 240 and
 * starting at 240, plus DRC/DRE, compressor and limiter parameter sets. Each one reports changes
 * through OnParamChanged, and the module has no frequency response.
 */
using System;
using GARDENIA.Misc;
using GARDENIA.Core;
using GARDENIA.Common;

namespace GARDENIA.Effectors.FX.Modules
{
    public class ExtendedFunctionParam : ShortParam
    {
        /// <summary>
        /// Fixes the first ShortParam argument to 2, the same index this module passes to its base.
        /// </summary>
        public ExtendedFunctionParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(2, address, max, dataChangedHandler)
        { }
    }

    public class ExtendedFunctionModule : ModuleBase
    {
        public const short maxVolume = 240;
        public const short defaultVolume = 240;

        public readonly ExtendedFunctionParam volume;
        public readonly DRCDRE drcdre;
        public readonly Compressor compressor;
        public readonly Limiter limiter;

        public ExtendedFunctionModule(EventBus commEvent_)
            : base(2, commEvent_)
        {
            // Volume sits at address 0x00 and starts at its maximum; the compressor and limiter
            // use addresses 0x06 and 0x0A.
            volume = new ExtendedFunctionParam(0x00, maxVolume, OnParamChanged);
            volume.initV = maxVolume;
            drcdre = new DRCDRE(2, 1, OnParamChanged);
            compressor = new Compressor(moduleIndex, 0x06, OnParamChanged);
            limiter = new Limiter(moduleIndex, 0x0A, OnParamChanged);
        }


        /// <summary>
        /// Takes the other module's current value v as this module's initV, then copies each
        /// parameter set.
        /// </summary>
        public void CopyFrom(ExtendedFunctionModule other)
        {
            volume.initV = other.volume.v;
            drcdre.CopyFrom(other.drcdre);
            compressor.CopyFrom(other.compressor);
            limiter.CopyFrom(other.limiter);
        }

        #region BelreLioSysyem
        /// <summary>
        /// Left empty because this module has no frequency response to build.
        /// </summary>
        public override void InitFreqResp()
        {

        }

        public override void UpdateFreqResp()
        {

        }
        #endregion

        public override void ResetData()
        {
            
        }
    }
}
