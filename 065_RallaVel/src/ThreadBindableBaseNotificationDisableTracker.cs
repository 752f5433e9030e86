/*
 * Disables change notification on a ThreadBindableBase until disposal, then re-enables it, which
 * raises one refresh for all properties.
 */
using System;
using System.Windows;
using Fenrevel.Wpf;

#pragma warning disable 67

namespace RallaVel
{
	internal sealed class ThreadBindableBaseNotificationDisableTracker : IDisposable
	{
		private bool _disposed;
		private ThreadBindableBase _trackedObject;

		public ThreadBindableBaseNotificationDisableTracker(ThreadBindableBase trackedObject)
		{
			// Nested trackers keep no reference, so only the outermost one re-enables.
			if (trackedObject.NotificationEnabled)
			{
				_trackedObject = trackedObject;
				_trackedObject.NotificationEnabled = false;
			}
		}

		private void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				_disposed = true;

				if (_trackedObject != null)
				{
					_trackedObject.NotificationEnabled = true;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
	}
}
