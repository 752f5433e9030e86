/*
 * Shows the network user profiles held by the NetworkSetupViewModel passed to the constructor. The
 * control is its own DataContext, so XAML binds to UserProfiles, and key handling goes to shared
 * grid helpers.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
    partial class FormNetworkUsers : UserControl
    {

        public ObservableCollection<NetworkUserProfileWrapper> UserProfiles
        {
            // Reads through to the view model on every access, so bindings see the view model's
            // current collection.
            get { return _networkSetupViewModel.NetworkUserProfiles; }
        }

        
        NetworkSetupViewModel _networkSetupViewModel;

        public FormNetworkUsers(NetworkSetupViewModel networkSetupViewModel)
        {
            _networkSetupViewModel = networkSetupViewModel;

            // Set before InitializeComponent so the XAML bindings resolve against this control.
            DataContext = this;
            InitializeComponent();
        }

        bool _isloaded = false;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded) return;
            _isloaded = true;
        }

        // common code for all UserControl with Name edit field both code behind
        private void nameKeyDown(object sender, KeyEventArgs e)
        { PRISAVEXXamDataGrid.NameKeyDown(sender, e); }

        private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            PRISAVEXXamDataGrid.SharedKeyDown(sender, e);
        }
    }
}
