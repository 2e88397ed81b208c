/*
 * Thin ShortParam subclasses, one per MX module. Each one fixes the module index from
 * MXCommProtocol, so callers give only the address, the max value and an optional change handler.
 * A handler left as null is passed on to ShortParam unchanged.
 */
using GARDENIA.Comm.MXComm;
using GARDENIA.Core;
using GARDENIA.Common;
using System;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// Module index is MXCommProtocol.musicModuleIndex.
    /// </summary>
    public class MusicParam : ShortParam
    {
        public MusicParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(MXCommProtocol.musicModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// Module index is MXCommProtocol.micModuleIndex.
    /// </summary>
    public class MicParam : ShortParam
    {
        public MicParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(MXCommProtocol.micModuleIndex, address, max, dataChangedHandler)
        {

        }
    }

    /// <summary>
    /// Module index is MXCommProtocol.echoModuleIndex.
    /// </summary>
    public class EchoParam : ShortParam
    {
        public EchoParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(MXCommProtocol.echoModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// Used by the reverb module for its short params, with module index
    /// MXCommProtocol.reverbModuleIndex.
    /// </summary>
    public class ReverbParam : ShortParam
    {
        public ReverbParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXCommProtocol.reverbModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// Internal, like the types below, so it is only reachable inside its own assembly. Module
    /// index is mainOutputModuleIndex.
    /// </summary>
    internal class MainOutputParam : ShortParam
    {
        public MainOutputParam(byte address, short max,EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXCommProtocol.mainOutputModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    internal class Aux1Param : ShortParam
    {
        public Aux1Param(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXCommProtocol.aux1ModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    internal class Aux2Param : ShortParam
    {
        public Aux2Param(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXCommProtocol.aux2ModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// Module index is MXCommProtocol.surOutputModuleIndex.
    /// </summary>
    internal class SurOutputParam : ShortParam
    {
        public SurOutputParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXCommProtocol.surOutputModuleIndex, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// Module index is MXCommProtocol.systemModuleIndex.
    /// </summary>
    internal class SystemParam : ShortParam
    {
        public SystemParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXCommProtocol.systemModuleIndex, address, max, dataChangedHandler)
        {
        }
    }
}
