using System;
using System.ComponentModel;
using System.Windows.Threading;

namespace PELLERIX.Common
{
	/// <summary>
	/// Base for classes that report property changes. It belongs to the dispatcher of the thread
	/// that created it; with useDispatcher a change raised on another thread is handed to that
	/// dispatcher, otherwise handlers run on the calling thread. While StopNotification is set
	/// no change is reported.
	/// </summary>
	public class PropertyNotifyBase : DispatcherObject, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public bool StopNotification { get; set; }

		protected void OnPropertyChanged(string propertyName, bool useDispatcher = false)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler == null || StopNotification)
				return;
			if (useDispatcher && !CheckAccess())
				Dispatcher.BeginInvoke(handler, this, new PropertyChangedEventArgs(propertyName));
			else
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
