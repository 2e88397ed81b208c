using System;
using System.Threading;

namespace GARDENIA.RTA.Utils
{
    /// <summary>
    /// A worker thread that calls Run once each time run_event_ is signalled (by ExecuteOnce or by
    /// the sound card through the event's handle). An exception from Entrance or Run is logged and
    /// the thread keeps serving.
    /// </summary>
    public abstract class ThreadBase
    {
        protected AutoResetEvent run_event_ = new AutoResetEvent(false);
        public ManualResetEvent idleEvent = new ManualResetEvent(true);
        private ManualResetEvent stop_event_ = new ManualResetEvent(false);
        private Thread thread;
        private volatile bool suspended;

        public void Start()
        {
            suspended = false;
            if (thread != null)
            {
                return;
            }
            stop_event_.Reset();
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Name = GetType().Name;
            thread.Start();
        }

        public void Stop()
        {
            Thread t = thread;
            thread = null;
            if (t == null)
            {
                return;
            }
            stop_event_.Set();
            if (t != Thread.CurrentThread)
            {
                t.Join(1000);
            }
        }

        /// <summary>
        /// Signals that arrive while suspended are dropped; Start resumes.
        /// </summary>
        public void SuspendRun()
        {
            suspended = true;
        }

        public void ExecuteOnce()
        {
            run_event_.Set();
        }

        protected virtual void Entrance()
        {
        }

        protected abstract void Run();

        private void Loop()
        {
            Guard(Entrance);
            WaitHandle[] events = new WaitHandle[] { stop_event_, run_event_ };
            while (WaitHandle.WaitAny(events) != 0)
            {
                if (suspended)
                {
                    continue;
                }
                idleEvent.Reset();
                Guard(Run);
                idleEvent.Set();
            }
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                GARDENIA.Tools.LogHelper.WriteDebug(GetType().Name + " worker exception: ", e);
            }
        }
    }
}
