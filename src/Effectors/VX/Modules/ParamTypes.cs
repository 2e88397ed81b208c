/*
 * Thin ShortParam subclasses, each fixing the module index passed as the first base argument, so
 * callers give only address, maximum and an optional change handler. The indexes run Music 0, Mic
 * 1, DEffect 2, Echo 3, Reverb 4, MainOutput 5, Aux1 6, Aux2 7 and SurOutput 8, matching those
 * ReverbModule, MainOutputModule and SurOutputModule pass to their bases. SystemParam also passes
 * 0, the index SystemModule gives its base. The output and system classes are internal, so only
 * code in this assembly can create them.
 */
using GARDENIA.Core;

namespace GARDENIA.Effectors.VX.Modules
{
    public class MusicParam : ShortParam
    {
        /// <summary>
        /// dataChangedHandler defaults to null, so a parameter can be created without a change
        /// callback.
        /// </summary>
        public MusicParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(0, address, max, dataChangedHandler)
        {
        }
    }

    public class MicParam : ShortParam
    {
        public MicParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(1, address, max, dataChangedHandler)
        {
        }
    }

    public class DEffectParam : ShortParam
    {
        public DEffectParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(2, address, max, dataChangedHandler)
        {
        }
    }

    public class EchoParam : ShortParam
    {
        public EchoParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(3, address, max, dataChangedHandler)
        {
        }
    }

    public class ReverbParam : ShortParam
    {
        public ReverbParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(4, address, max, dataChangedHandler)
        {
        }
    }

    internal class MainOutputParam : ShortParam
    {
        public MainOutputParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(5, address, max, dataChangedHandler)
        {
        }
    }

    internal class Aux1Param : ShortParam
    {
        public Aux1Param(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(6, address, max, dataChangedHandler)
        {
        }
    }


    internal class Aux2Param : ShortParam
    {
        public Aux2Param(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(7, address, max, dataChangedHandler)
        {
        }
    }

    internal class SurOutputParam : ShortParam
    {
        public SurOutputParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(8, address, max, dataChangedHandler)
        {
        }
    }

    internal class SystemParam : ShortParam
    {
        public SystemParam(byte address, short max,
            System.EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(0, address, max, dataChangedHandler)
        {
        }
    }
}
