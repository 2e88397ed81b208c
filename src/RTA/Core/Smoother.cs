/*
 * Base class holding SmoothPoint, so derived smoothers name its values unqualified; None means no
 * smoothing and no buffer.
 */
using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;



namespace GARDENIA.RTA.Core
{
    //smooting class
    public class Smoother
    {
        //smoothing controller
        public enum SmoothPoint : int
        {
            None,	//no smoothing
            Point3,
            Point5,
            Point7,
            Point9
        };
    }
}
