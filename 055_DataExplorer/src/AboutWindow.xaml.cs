/*
 * Shows the program's title and the executing assembly's version in the About dialog, which OK
 * closes.
 */
using System.Reflection;
using System.Windows;

namespace DataExplorer
{
    /// <summary>The program's name and version, from the Help menu's About.</summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            // This must run first, because it creates the TitleText and VersionText elements that
            // the next lines fill.
            InitializeComponent();
            TitleText.Text = MainWindow.ApplicationTitle;
            VersionText.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
