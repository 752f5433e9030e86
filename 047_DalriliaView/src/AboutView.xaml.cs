/*
 * Code-behind for an about panel whose two hyperlink click handlers pass fixed web addresses to
 * Process.Start, which opens each one in the default browser.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            InitializeComponent();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }
        
        private void ReleaseNotesHyperlink_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor.example/kb/release-notes");
        }
    }
}
