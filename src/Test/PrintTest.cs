/*
 * Writes debug log lines. PointNow reads the clock twice, so the second and millisecond may come
 * from different instants.
 */
using System;

namespace GARDENIA.Test
{
    class PrintTest
    {
        public static void Print()
        {
            GARDENIA.Tools.LogHelper.WriteDebug("Hello, GARDENIA!");
        }

        public static void PointNow(string mark = "")
        {
            int s = DateTime.Now.Second;
            int ms = DateTime.Now.Millisecond;
            GARDENIA.Tools.LogHelper.WriteDebug("{0}: {1}s:{2}ms", mark, s, ms);
        }
    }
}
