/*
 * Runs queued actions one at a time on a single background thread. Invoke enqueues under a lock on
 * the queue and signals the kick event, and the worker drains the queue and then waits. Stop sets
 * the exit flag and signals, so the worker drains what remains, sets completeEvent and clears
 * IsRunning.
 */
using System;
using System.Collections.Generic;
using System.Threading;



namespace BackupScanner
{
	public class BackgroundDispatcher
	{
		private Queue<Action> _queue;
		private Thread _workerThread;
		private AutoResetEvent _kickEvent;

		private bool _exitThread;
		public AutoResetEvent completeEvent;
		public Int64 PendingActions;
		public BackgroundDispatcher ()
		{
			_queue = new Queue<Action>();
			_kickEvent = new AutoResetEvent(false);
			completeEvent = new AutoResetEvent(false);

			_exitThread = false;
			_workerThread = new Thread(ThreadFunc);
			_workerThread.IsBackground = true;
			IsRunning = true;
			_workerThread.Start();
			PendingActions = 0	;
		}

		~BackgroundDispatcher()
		{
			Stop();
		}
		public bool IsRunning{get ;private set ;}
		public void Invoke(Action action)
		{
			if (!IsRunning)
			{
				throw new InvalidOperationException("Invoke called outside of thread start/stop");
			}
			lock (_queue)
			{
				_queue.Enqueue(action);
			}
			_kickEvent.Set();
		}

		public void Stop()
		{
			_exitThread = true;
			_kickEvent.Set();
		}


		private void ThreadFunc()
		{
			IsRunning = true;
			this.completeEvent.Reset();
			while (!_exitThread)
			{
				Run(); // drain all available tasks
				// An AutoResetEvent stays set if it is signalled while Run is busy, so a late
				// Invoke still wakes the worker.
				_kickEvent.WaitOne();
			}
			Run(); // drain any tasks in progress when Stop() was called
			completeEvent.Set();
			IsRunning = false;
		}

		private void Run()
		{
			while (true)
			{
				Action action = null;
				lock (_queue)
				{
					if (_queue.Count > 0)
					{
						action = _queue.Dequeue();
					}
				}

				if (action == null)
				{
					break;
				}
				// The action runs outside the lock, so Invoke is not blocked while it runs.
				try
				{
					action();
				}
				catch
				{
					// suppress any unhandled exceptions from the task
				}
				finally
				{
					Interlocked.Decrement(ref PendingActions);
				}
			}
		}
	}
}
