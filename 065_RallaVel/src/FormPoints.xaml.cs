using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// Every point of the panel, with the zones it is in.
    /// </summary>
    internal partial class FormPoints : UserControl
    {
        bool _isloaded;

        public FormPoints(PDOPanel panel)
        {
            DataContext = panel;
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            xamDataGrid1.DataSource = ((PDOPanel)DataContext).PointData;
        }
    }
}
