using GARDENIA.Core;
using GARDENIA.Common;
using System;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// Each of these subclasses only fixes the module index for a ShortParam, so a parameter cannot
    /// be given an address inside the wrong module.
    /// </summary>
    public class MusicParam : ShortParam
    {
        public MusicParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(MXModuleIDtoIndex.MUSIC_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    public class MicParam : ShortParam
    {
        public MicParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(MXModuleIDtoIndex.MIC_MODULE, address, max, dataChangedHandler)
        {

        }
    }

    public class EchoParam : ShortParam
    {
        public EchoParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(MXModuleIDtoIndex.ECHO_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// Used for every plain reverb setting; max is the largest index the parameter accepts.
    /// </summary>
    public class ReverbParam : ShortParam
    {
        public ReverbParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXModuleIDtoIndex.REVERB_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    /// <summary>
    /// The output and system param types are internal, so they can be used only inside this
    /// assembly.
    /// </summary>
    internal class MainOutputParam : ShortParam
    {
        public MainOutputParam(byte address, short max,EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXModuleIDtoIndex.MAIN_OUTPUT_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    internal class Aux1Param : ShortParam
    {
        public Aux1Param(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXModuleIDtoIndex.AUX1OUTPUT_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    internal class Aux2Param : ShortParam
    {
        public Aux2Param(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXModuleIDtoIndex.AUX2OUTPUT_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    internal class SurOutputParam : ShortParam
    {
        public SurOutputParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXModuleIDtoIndex.SUR_OUTPUT_MODULE, address, max, dataChangedHandler)
        {
        }
    }

    internal class SystemParam : ShortParam
    {
        public SystemParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(MXModuleIDtoIndex.SYSTEM_MODULE, address, max, dataChangedHandler)
        {
        }
    }
}
