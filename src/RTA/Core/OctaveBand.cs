/*
 * A frequency band given by centre and edge frequencies, with the nominal value initialised to the
 * centre.
 */
namespace GARDENIA.RTA.Core
{
    public class OctaveBand
    {
        public float middle; // 中心频率
        public float lower;  // 下截至频率
        public float upper;  // 上截至频率
        public float nominal; // 额定频率
        public OctaveBand(float mid, float low, float up)
        {
            middle = mid;
            lower = low;
            upper = up;
            nominal = mid;
        }

        /// <summary>
        /// Upper minus lower edge, in the same units as the edges.
        /// </summary>
        public float bandWidth  // 带宽
        {
            get
            {
                return upper - lower;
            }
        }
    }
}
