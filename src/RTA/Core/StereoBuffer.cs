/*
 * Holds equal-length left and right channel sample arrays, allocated once in the constructor.
 */
using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;


namespace GARDENIA.RTA.Core
{
    //stereo sample buffer
    public class StereoBuffer
    {
        //buffer length
        public IntType length { get; private set; }

        //L-ch buffer
        public RealType[] left { get; private set; }

        //R-ch buffer
        public RealType[] right { get; private set; }

        //constructor
        public StereoBuffer(IntType bufferLength)
        {
            length = bufferLength;
            left = new RealType[length];
            right = new RealType[length];
        }

        //copy
        public void CopyFrom(StereoBuffer other)
        {
            // Copies this buffer's length of samples per channel; other must be at least as long,
            // and the arrays stay separate.
            Array.Copy(other.left, left, length);
            Array.Copy(other.right, right, length);
        }
    }
}
