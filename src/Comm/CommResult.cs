/*
 * Immutable outcome of a communication step: the CommProcess it belongs to and whether it
 * succeeded.
 */
namespace GARDENIA.Comm
{
    public class CommResult
    {
        public readonly CommProcess process;
        public readonly bool success;
        public CommResult(CommProcess process_,
            bool success_)
        {
            process = process_;
            success = success_;
        }
    }
}
