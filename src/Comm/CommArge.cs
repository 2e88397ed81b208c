/*
 * Pairs a CommProcess with an optional state object. The one-argument constructor leaves state
 * null, and neither field can change after construction.
 */
using GARDENIA.Core;

namespace GARDENIA.Comm
{
    class CommArge
    {
        public readonly CommProcess process;
        public readonly object state;

        public CommArge(CommProcess process_)
        {
            process = process_;
        }
        public CommArge(CommProcess process_,object state_)
        {
            process = process_;
            state = state_;
        }
    }
}
