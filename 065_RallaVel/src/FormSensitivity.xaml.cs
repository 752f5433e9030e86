using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// Day/night sensitivity: the night hours, the work week and the holiday list of the panel's system options.
    /// </summary>
    internal partial class FormSensitivity : UserControl
    {
        bool _isloaded;

        public FormSensitivity()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            // The DataContext is the window's PDOPanel; the holiday rows edit its system options in place.
            xamDataGrid1.DataSource = ((PDOPanel)DataContext).PDOflash_system_options.GetSensitivityHolidayData();
        }
    }
}
