/*
 * Holds a complex frequency-domain array whose length is fixed at construction.
 */
using GARDENIA.RTA.FFTW;

namespace GARDENIA.RTA.Core
{
    public class FreqDomainSignal
    {
        public Complex[] signals;

        public FreqDomainSignal(int length)
        {
            signals = new Complex[length];
        }
    }
}
