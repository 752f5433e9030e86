/*
 * Code-behind for this accounts integration user control; the constructor only builds the content
 * declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for Sage50AccountsIntegrationView.xaml
    /// </summary>
    public partial class Sage50AccountsIntegrationView : UserControl
    {
        public Sage50AccountsIntegrationView()
        {
            InitializeComponent();
        }
    }
}
