/*
 * Code-behind for the folder user control; its constructor only builds the content declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for FolderView.xaml
    /// </summary>
    public partial class FolderView : UserControl
    {
        public FolderView()
        {
            InitializeComponent();
        }

        private void NodeView_Loaded(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
