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

			// As in DispatchAction, each queued event raises the count, and the worker
			// decrements it after each one, so the count returns to zero.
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
					Interlocked.Increment(ref dispatcher.PendingActions);
					dispatcher.Invoke(raiseEvent);
				}
			}
		}
	}
}
