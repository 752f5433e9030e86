using System.Windows;
using System.Windows.Input;

namespace PELLERIX.InstallerUX
{
    /// <summary>
    /// RootViewModel is exposed by the launching Window (hosted by RootView). It includes the child view models that isolate
    /// the objects that are exposed to the xaml in rootview.xaml.
    /// </summary>
    public class RootViewModel : PropertyNotifyBase
    {
        public RootViewModel()
        {
            // Model.Version must be readable here, so the engine has to be available before this
            // constructor runs.
            Title = WixUX.Model.Engine.StringVariables["AppTitle"] + " "  + WixUX.Model.Version.ToString();
            InstallationViewModel = new InstallationViewModel(this);
        }

        #region Public properties
        public InstallationViewModel InstallationViewModel { get; private set; }
        #endregion

        #region Commands
        ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                if (closeCommand == null)
                {
                    // Closing the view ends the dispatcher and so the whole bootstrapper run.
                    closeCommand = new RelayCommand(param => WixUX.View.Close());
                }

                return closeCommand;
            }
        }

        ICommand refreshCommand;
        public ICommand RefreshCommand
        {
            get
            {
                if (refreshCommand == null)
                {
                    // The can-execute predicate always returns false, so this command is never
                    // enabled from the UI; Refresh is only called directly.
                    refreshCommand = new RelayCommand(param => Refresh(), param => false);
                }

                return refreshCommand;
            }
        }
        #endregion

        #region Data properties
        public string Title { get; private set; }
        #endregion

        public void Refresh()
        {
            InstallationViewModel.Refresh();
        }
    }
}
