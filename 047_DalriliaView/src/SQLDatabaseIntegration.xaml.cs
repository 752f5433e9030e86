/*
 * Code-behind for a database integration view. Focusing the new-database field or the change tab
 * copies the current server name into the new-server box.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for SQLDatabaseIntegrationView.xaml
    /// </summary>
    public partial class SQLDatabaseIntegrationView : UserControl
    {
        public SQLDatabaseIntegrationView()
        {
            InitializeComponent();
        }

        private void newDatabase_GotFocus(object sender, RoutedEventArgs e)
        {
            PopulatNewServer();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void ChangeSQLTab_GotFocus(object sender, RoutedEventArgs e)
        {
            PopulatNewServer();
        }

        private void PopulatNewServer()
        {
            // The copy happens only while the box is null or empty, so a server name the user has
            // entered survives repeated focus changes.
            if (newServer.Text == null || newServer.Text == "")
            {
                newServer.Text = curServer.Text;
            }
        }
    }
}
