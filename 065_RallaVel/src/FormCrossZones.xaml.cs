using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's cross zones: each pair of zones that must both alarm.
    /// </summary>
    internal partial class FormCrossZones : UserControl
    {
        bool _isloaded;

        public FormCrossZones(PDOPanel panel)
        {
            DataContext = panel;
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            xamDataGrid1.DataSource = ((PDOPanel)DataContext).PDOflash_cross_zone.GetCrossZoneWrapperData();
        }
    }
}
