/*
 * Queues callbacks and event-handler calls on one shared static dispatcher, so they run in order
 * on a single background thread.
 */
using System;
namespace BackupScanner {
    public static class Utils {
		private static BackgroundDispatcher backgroundQueue = new BackgroundDispatcher();

		internal static void DispatchAction(Action C) {
			if (C == null)
				return;

			backgroundQueue.Invoke(delegate() {

				C();
			}
			);

		}
		internal static void RaiseStaticEvent<U>(EventHandler<U> E, U e, Object sender) where U : EventArgs {
			if (E == null)
				return;


			// Each subscriber is queued separately, so one that throws does not stop the rest.
			Delegate[] subscribers = E.GetInvocationList();
			foreach (Delegate subscriber in subscribers) {
				var sub = subscriber as EventHandler<U>;

				Action raiseEvent =
					delegate() {
						sub.Invoke(sender, e);
						
					};

				if (sub != null) {
					backgroundQueue.Invoke(raiseEvent);
				}
			}
		}
    }
}
