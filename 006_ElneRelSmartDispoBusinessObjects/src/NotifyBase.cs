using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Base of the business objects that report property changes. When the application has set
	/// Common.PropertyNotifyBase, the notices go through it (so it can hand them to the UI
	/// thread); otherwise, or when useNotifyBase is false, the handlers are called here directly.
	/// </summary>
	[DataContract]
	public class NotifyBase : INotifyPropertyChanged, INotifyPropertyChanging
	{
		[XmlIgnore]
		[IgnoreDataMember]
		public PropertyChangedEventHandler PropertyChangedEvent { get; private set; }

		[XmlIgnore]
		[IgnoreDataMember]
		public PropertyChangingEventHandler PropertyChangingEvent { get; private set; }

		/// <summary>
		/// While true no notice is sent.
		/// </summary>
		[XmlIgnore]
		[IgnoreDataMember]
		public bool StopNotification { get; set; }

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { PropertyChangedEvent += value; }
			remove { PropertyChangedEvent -= value; }
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			add { PropertyChangingEvent += value; }
			remove { PropertyChangingEvent -= value; }
		}

		protected void OnPropertyChanged(string propertyName, bool useNotifyBase = true)
		{
			if (useNotifyBase && Common.PropertyNotifyBase != null)
				Common.PropertyNotifyBase.OnPropertyChanged(this, propertyName);
			else if (!StopNotification)
				PropertyChangedEvent?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void OnPropertyChanging(string propertyName, bool useNotifyBase = true)
		{
			if (useNotifyBase && Common.PropertyNotifyBase != null)
				Common.PropertyNotifyBase.OnPropertyChanging(this, propertyName);
			else if (!StopNotification)
				PropertyChangingEvent?.Invoke(this, new PropertyChangingEventArgs(propertyName));
		}
	}
}
