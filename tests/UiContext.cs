using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace GARDENIA.Tests
{
    // The UI thread's context for a test that opens the program's forms. Under Mono,
    // WindowsFormsSynchronizationContext posts through one static control made on the first thread
    // that used it (in a test run, maybe another test's thread, since gone), and drops what posted
    // work throws. This one posts through a control of the current thread and keeps the exceptions.
    // While it is current, controls do not put Mono's context back in its place.
    sealed class UiContext : SynchronizationContext, IDisposable
    {
        private readonly List<Exception> errors = new List<Exception>();
        private readonly SynchronizationContext previous = Current;
        private readonly bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly Control marshal;

        public UiContext()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            marshal = new Control();
            marshal.CreateControl();
            SetSynchronizationContext(this);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            marshal.BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    lock (errors) errors.Add(e);
                }
            });
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            marshal.Invoke(d, state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        // Lets posted work run, then fails on any exception it (or Application.ThreadException) met.
        public void Pump()
        {
            for (int i = 0; i < 3; i++)
            {
                Application.DoEvents();
            }
            lock (errors)
            {
                if (errors.Count > 0)
                {
                    throw new AggregateException("the UI thread threw", errors);
                }
            }
        }

        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            lock (errors) errors.Add(e.Exception);
        }

        public void Dispose()
        {
            SetSynchronizationContext(previous);
            WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
            marshal.Dispose();
        }
    }
}
