using System.ComponentModel;

namespace DataExplorer
{
	/// <summary>
	/// Base of the view models and rows: raises PropertyChanged for the property its subclasses name.
	/// </summary>
	public abstract class ObservableModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
