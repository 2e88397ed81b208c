/*
 * Defines the averaging modes and a factory that turns a mode into an RMS averager. AverageMode
 * combines eight FIFO depths, an infinite average and two exponential speeds, and
 * CreateRMSAverager maps each mode to a FIFO, INF or exponential averager of the given length.
 */
namespace GARDENIA.RTA.Core
{
    public class Averager
    {
        /// <summary>
        /// The members are declared in the same order as the first eight AverageMode members, and
        /// the cast in CreateRMSAverager relies on that order.
        /// </summary>
        public enum FIFOMode
        {
            FIFO1,
            FIFO2,
            FIFO4,
            FIFO8,
            FIFO16,
            FIFO32,
            FIFO64,
            FIFO128
        }

        public enum EXPMode
        {
            FAST,
            SLOW
        }

        public enum AverageMode
        {
            FIFO1,
            FIFO2,
            FIFO4,
            FIFO8,
            FIFO16,
            FIFO32,
            FIFO64,
            FIFO128,
            INF,
            FAST,
            SLOW
        }

        /// <summary>
        /// Number of values the averager handles per call; the RMSAverager constructor sets it.
        /// </summary>
        public int _length
        {
            get;
            protected set;
        }
    }

    public class RMSAverager : Averager
    {
        public AverageMode mode
        {
            get;protected set;
        }

       protected RMSAverager(int length)
       {
           _length = length;
       }
       /// <summary>
       /// Empty in this class; callers get behaviour only from an override.
       /// </summary>
       public  virtual void Execute(double[] data)
        {
        }

       public static RMSAverager CreateRMSAverager(int data_length, AverageMode mode)
       {
           RMSAverager averager = null;
           switch (mode)
           {
               case AverageMode.FIFO1:
               case AverageMode.FIFO2:
               case AverageMode.FIFO4:
               case AverageMode.FIFO8:
               case AverageMode.FIFO16:
               case AverageMode.FIFO32:
               case AverageMode.FIFO64:
               case AverageMode.FIFO128:
                   {
                       // Maps by position; for example, AverageMode.FIFO8 has value 3 and becomes
                       // FIFOMode.FIFO8.
                       FIFOMode fifoMode = (FIFOMode)mode;
                       averager = new FIFORMSAverager(data_length, fifoMode);
                   }
                   break;
               case AverageMode.INF:
                   averager = new INFRMSAverager(data_length);
                   break;
               case AverageMode.FAST:
                   averager = new EXPRMSAverager(data_length, EXPMode.FAST);
                   break;
               case AverageMode.SLOW:
                   {
                       averager = new EXPRMSAverager(data_length, EXPMode.SLOW);
                   }
                   break;
           }
           // Returns null only for a value outside the declared modes.
           return averager;
       }
    }
}
