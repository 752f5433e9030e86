using System.ComponentModel;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.ViewModels
{
    /// <summary>
    /// Base of the shell's view models: raises PropertyChanged for the property named.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
