using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading;

namespace ThreadHelper
{
    /// <summary>
    /// Creates a count down thread for concurrency management. This class wraps a global subtraction and 
    /// can be used by many different threads at once in thread pools. The count is thread safe.
    /// </summary>
    public class Countdown : IDisposable
    {
        // this is the main event that will wait for N signals
        private readonly ManualResetEvent _finish;

        // capture the total so we can reset later
        private readonly int _total;

        // value holds the current count minus(-1) the thread signal
        private long _value;

        /// <summary>
        /// Instantiates the subtraction with a total.
        /// </summary>   
        /// <param name="total">integer representing the countdown total size. This will decrement every signal.</param>
        public Countdown(Int32 total)
        {
            // Keeps the starting count so the countdown can be reset to it later.
            _total = total;
            _value = total;
            // Starts set when there is nothing to count, otherwise Wait blocks until the count reaches zero.
            _finish = new ManualResetEvent(total == 0);
        }

        /// <summary>
        /// Signals to the countdown that a thread has finished.
        /// </summary>
        public void Signal()
        {
            // safely decrement
            if (Interlocked.Decrement(ref _value) == 0)
            {
                // signal the parent thread for safe-release
                _finish.Set();
            }
        }


        /// <summary>
        /// Waits current thread on a mutually exclusive basis for release.
        /// </summary>
        public void Wait()
        {
            // check main wait loop
            _finish.WaitOne();
        }

        /// <summary>
        /// Release resources used by latch.
        /// </summary>
        public void Dispose()
        {
            // property the handle dispose
            _finish.Dispose();
        }

    }
}
