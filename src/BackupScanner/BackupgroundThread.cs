using System;
using System.Threading;

namespace BackupScanner
{
	public class BackupgroundThread
	{
		public BackgroundDispatcher dispatcher;

		public BackupgroundThread()
		{
			dispatcher = new BackgroundDispatcher();
		}

		internal void DispatchAction(Action action)
		{
			if (action == null)
				return;

			// Counted here so the decrement after the action runs brings the count back to zero.
			Interlocked.Increment(ref dispatcher.PendingActions);
			dispatcher.Invoke(delegate()
			{
				action();
			});
		}

		internal void RaiseEventOnDispatcher<U>(EventHandler<U> handler, U args, Object sender) where U : EventArgs
		{
			if (handler == null)
				return;

			// Unlike DispatchAction, these queued events do not raise the count, yet the worker
			// still decrements it after each one, so it can fall below zero.
			Delegate[] subscribers = handler.GetInvocationList();
			foreach (Delegate subscriber in subscribers)
			{
				var sub = subscriber as EventHandler<U>;

				Action raiseEvent =
					delegate()
					{
						sub.Invoke(sender, args);
					};

				if (sub != null)
				{
					dispatcher.Invoke(raiseEvent);
				}
			}
		}
	}
}
