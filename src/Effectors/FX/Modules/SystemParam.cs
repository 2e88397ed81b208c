/*
 * ShortParam with its first constructor argument fixed to 0; callers supply the address, maximum
 * and change handler.
 */
using System;
using GARDENIA.Core;

namespace GARDENIA.Effectors.FX.Modules
{
    class SystemParam : ShortParam
    {
        public SystemParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            :base(0, address, max, dataChangedHandler)
        { }
    }
}
