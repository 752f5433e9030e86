/*
 * Code-behind for a database selection user control whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for SelectDatabaseView.xaml
    /// </summary>
    public partial class SelectDatabaseView : UserControl
    {
        public SelectDatabaseView()
        {
            InitializeComponent();
        }

        private void newDatabase_GotFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
