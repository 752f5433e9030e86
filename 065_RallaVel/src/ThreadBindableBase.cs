using System.ComponentModel;
using System.Windows;
using Fenrevel.Wpf;

#pragma warning disable 67

namespace RallaVel
{
	/// <summary>
	/// class handles notifications on the thread of the calling class
	/// </summary>
	internal sealed class ThreadBindableBase : BindableBase
	{
		public bool NotificationEnabled
		{
			get { return _notificationEnabled; }
			set
			{
				if (_notificationEnabled != value)
				{
					_notificationEnabled = value;

					if (_notificationEnabled)
					{
						// A null property name tells bindings that every property may have
						// changed, refreshing anything skipped while disabled.
						RaisePropertyChanged(null);
					}
				}
			}
		}

		private bool _notificationEnabled = true;

		/// <summary>
		/// Invoke blocks the caller until the UI thread has raised the event.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			// Changes made while disabled are dropped, not queued.
			if (NotificationEnabled)
			{
				//direct to the UI thread for change notification
				Application.Current.Dispatcher.Invoke(() => base.OnPropertyChanged(args));
			}
		}

		/// <summary>
		/// create a tracker to disable notification for a short time
		/// </summary>
		public ThreadBindableBaseNotificationDisableTracker CreateNotificationDisableTracker()
		{
			return new ThreadBindableBaseNotificationDisableTracker(this);
		}
	}
}
