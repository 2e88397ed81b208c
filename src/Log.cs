/*
 * Writes formatted lines to the console, each stamped with the time down to milliseconds, while
 * isOutput is true.
 */
using System;

namespace GARDENIA
{
    internal class Log
    {
        public static bool isOutput = true; 
        public static void OutputLine(String format, params object[] arg)
        {
            if (isOutput)
            {
                String str = String.Format("{0:HH:mm:ss:fff} {1}", DateTime.Now,
                    String.Format(format, arg));
                Console.WriteLine(str);
            }
        }
    }
}
