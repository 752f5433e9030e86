using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's users: name, code and the functions each may use.
    /// </summary>
    internal partial class FormUsers : UserControl
    {
        bool _isloaded;

        public FormUsers()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            xamDataGrid1.DataSource = ((PDOPanel)DataContext).PDOflash_user_profiles.GetUserProfileData();
        }
    }
}
