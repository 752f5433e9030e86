/*
 * Receives changed and changing notices along with the NotifyBase that raised them.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public interface IPropertyNotifyBase
	{
		void OnPropertyChanged(NotifyBase nb, string propertyName);
		void OnPropertyChanging(NotifyBase nb, string propertyName);
	}
}
