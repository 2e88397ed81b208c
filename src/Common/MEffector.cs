/*
 * Pairs an effect model with a communication service; both are fixed at construction and exposed
 * as read-only fields.
 */
using GARDENIA.Comm;
using GARDENIA.Misc;
using GARDENIA.Common;

namespace GARDENIA.Common
{
    public class MEffector
    {
        public readonly EffectorModelBase effectorModel;
        public readonly AbstractCommService commService;

        public MEffector(EffectorModelBase effectorModel_, AbstractCommService commService_)
        {
            effectorModel = effectorModel_;
            commService = commService_;
        }
    }
}
