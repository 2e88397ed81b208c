/// <summary>
/// These files containing params used in UI and GARDENIA_Core assamble.
/// </summary>
namespace GARDENIA.Core
{
    /// <summary>
    /// A short clamped to max on every set. The constructor value is stored without clamping.
    /// </summary>
    public class MShort
    {
        public readonly short max;
        private short _value;

        public MShort(short max, short value)
        {
            this.max = max;
            _value = value;
        }

        public short v
        {
            get
            {
                return _value;
            }
            set
            {
                // Only the upper bound is constrained through Utils.ConstrainMax.
                _value = Utils.ConstrainMax(value, max);
            }
        }
    }
}
