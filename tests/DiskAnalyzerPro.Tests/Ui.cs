using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// One UI thread with a message loop for every window test, as the program has one; the
    /// program's start-up state is set up once, as Program.Main does.
    /// </summary>
    public static class Ui
    {
        private static readonly Control marshal;

        static Ui()
        {
            using (ManualResetEvent ready = new ManualResetEvent(false))
            {
                Control created = null;
                Thread thread = new Thread(() =>
                {
                    created = new Control();
                    IntPtr handle = created.Handle;
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                marshal = created;
            }
            Run(Program.Setup);
        }

        public static void Run(Action action)
        {
            marshal.Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)marshal.Invoke(func);
        }

        /// <summary>Polls the condition on the UI thread until it holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (Run(condition)) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Waits (at most a minute) until the thread pool has started every item queued so far: its
        /// queue is first in, first out, so a marker item queued now runs after them.
        /// </summary>
        public static void WaitForThreadPool()
        {
            using (ManualResetEvent reached = new ManualResetEvent(false))
            {
                ThreadPool.QueueUserWorkItem(_ => reached.Set());
                reached.WaitOne(60000);
            }
        }

        /// <summary>The first open window of type T, or null.</summary>
        public static T OpenForm<T>() where T : Form
        {
            return Run(() => Application.OpenForms.OfType<T>().FirstOrDefault());
        }
    }
}
