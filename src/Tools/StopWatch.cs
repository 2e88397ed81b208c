/*
 * Wraps Stopwatch to time one labeled step. Stop prints the label and the elapsed whole
 * milliseconds to the console, then resets, so the next Start times from zero.
 */
using System;
using System.Diagnostics;

namespace GARDENIA.Tools
{
    class StopWatch
    {
        private int _elapsed;

        Stopwatch stopWatch = new Stopwatch();

        private string _process = string.Empty;


        public StopWatch(string process="")
        {
            _process = process;
        }

        public void Start()
        {
            stopWatch.Start();
        }

        public void Stop()
        {
            stopWatch.Stop();
            // Milliseconds are truncated to int.
            _elapsed = (int)stopWatch.ElapsedMilliseconds;
            Output(_process, _elapsed);
            stopWatch.Reset();
        }

        public void Output(string process, int elapsed)
        {
            Console.WriteLine(process+"耗时:"+elapsed.ToString()+"ms");
        }
    }
}
