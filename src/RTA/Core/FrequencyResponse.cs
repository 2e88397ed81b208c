/*
 * Serializable amplitude and phase arrays of one length fixed at construction.
 */
using System;

namespace GARDENIA.RTA.Core
{
    [Serializable]
    public class FrequencyResponse
    {
        public int length { get; private set; }
        public double[] amp { get; private set; }
        public double[] phase { get; private set; }

        public FrequencyResponse(int bufferLength)
        {
            this.length = bufferLength;
            amp = new double[length];
            phase = new double[length];
        }

        /// <summary>
        /// Copies this object's length elements from other; Array.Copy throws if other's arrays are
        /// shorter.
        /// </summary>
        public void CopyFrom(FrequencyResponse other)
        {
            Array.Copy(other.amp, amp, length);
            Array.Copy(other.phase, phase, length);
        }
    }
}
