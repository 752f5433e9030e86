using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormReportingAccountsGen1.xaml
    /// </summary>
    partial class FormReportingAccountsGen1 : UserControl
    {
        public FormReportingAccountsGen1()
        {
            InitializeComponent();
        }

        bool _isloaded = false;
        /// <summary>
        /// The grid is bound only on first load; later Loaded events leave the existing binding in
        /// place.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded) return;
            _isloaded = true;
            PDOPanel panel1 = (PDOPanel)this.DataContext;
            xamDataGrid1.DataSource = panel1.PDOflash_dialer.GetReportingAccountData(-1);
        }

        // common code for all UserControl with Name edit field both code behind
        private void nameKeyDown(object sender, KeyEventArgs e)
        { PRISAVEXXamDataGrid.NameKeyDown(sender, e); }

    }
}
