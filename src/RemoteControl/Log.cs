/*
 * Forwards composite-format text and its arguments straight to the console, either as written or
 * followed by a line break.
 */
using System;

namespace GARDENIA.RemoteControl
{
    class Log
    {
        public static void Output(string format, params object[] arg)
        {
            Console.Write(format, arg);
        }

        public static void OutputLine(string format, params object[] arg)
        {
            Console.WriteLine(format, arg);
        }
    }
}
