/*
 * Wraps a zero-filled array of real magnitudes of a fixed length, used as a smoothing buffer.
 */
using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;


namespace GARDENIA.RTA.Core
{
    //magnitude spectrum container
    public class SignalMag
    {
        public RealType[] mags;

        public SignalMag(IntType length)
        {
            mags = new RealType[length];
        }
    }
}
