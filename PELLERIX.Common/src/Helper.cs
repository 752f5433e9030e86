using System;
using System.Windows;
using System.Windows.Threading;

namespace PELLERIX.Common
{
	public static class Helper
	{
		/// <summary>
		/// Queues the delegate on the application's UI dispatcher (the calling thread's dispatcher
		/// when there is no application) and returns the operation, which can be awaited.
		/// </summary>
		public static DispatcherOperation callDispatcherDelegate(Delegate d, params object[] args)
		{
			return callDispatcherDelegate(d, args, DispatcherPriority.Normal);
		}

		public static DispatcherOperation callDispatcherDelegate(Delegate d, object[] args, DispatcherPriority priority)
		{
			Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
			return dispatcher.BeginInvoke(d, priority, args);
		}
	}
}
