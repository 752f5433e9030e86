/*
 * Code-behind for this integration user control; its constructor only builds the content its XAML
 * declares.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for MyobAdvancedIntegrationView.xaml
    /// </summary>
    public partial class MyobAdvancedIntegrationView : UserControl
    {
        public MyobAdvancedIntegrationView()
        {
            InitializeComponent();
        }
    }
}
