using System.ComponentModel;

namespace Fenrevel.Wpf
{
    /// <summary>
    /// Base of RallaVel's bindable objects: raises PropertyChanged for a property name (null or
    /// empty for all properties) through OnPropertyChanged, which a derived class may redirect.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
    }
}
