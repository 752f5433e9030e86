/*
 * Code-behind for the database and forecast selection screen, backed by the
 * SelectDatabaseForecastViewModel in DataContext. Loading the control calls UserLogIn, and
 * focusing the user maintenance tab calls UserMaintenanceTabClick. Focusing the new database field
 * or the SQL change tab fills the new-server box from the current server when it is empty.
 */
using Dalrilia.ViewModel;
using Infragistics.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
	public partial class SelectDatabaseForecastView : UserControl
	{
		public SelectDatabaseForecastView()
		{
            this.InitializeComponent();
           
		}

        private void newDatabase_GotFocus(object sender, RoutedEventArgs e)
        {
            PopulatNewServer();
        }

        /// <summary>
        /// WPF can raise Loaded more than once if the control is re-added to the visual tree, and
        /// each time UserLogIn runs again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((SelectDatabaseForecastViewModel)this.DataContext).UserLogIn();
        }

        private void ChangeSQLTab_GotFocus(object sender, RoutedEventArgs e)
        {
            PopulatNewServer();
        }

        private void UserMaintenanceTab_GotFocus(object sender, RoutedEventArgs e)
        {
            ((SelectDatabaseForecastViewModel)this.DataContext).UserMaintenanceTabClick();
        }

        /// <summary>
        /// Text the user has already typed is kept. Only a null or empty box is filled: with
        /// curServer showing X and newServer empty, newServer becomes X.
        /// </summary>
        private void PopulatNewServer()
        {
            if(newServer.Text == null || newServer.Text == "")
            {
                newServer.Text = curServer.Text;
            }
        }
    }
}
