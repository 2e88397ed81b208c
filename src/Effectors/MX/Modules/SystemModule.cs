/*
 * Binds SystemModuleBase to the MX system module index and passes it the fixed values 18, 2 and 1.
 */
using GARDENIA.Comm.MXComm;
using GARDENIA.Core;
using GARDENIA.Common;

namespace GARDENIA.Effectors.MX.Modules
{
    public class SystemModule : SystemModuleBase
    {
        public SystemModule(EventBus effectorEvent_)
            : base(MXCommProtocol.systemModuleIndex, effectorEvent_, 18, 2, 1)
        {
        }
    }
}
