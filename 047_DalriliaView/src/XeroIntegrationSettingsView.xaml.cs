/*
 * Shows the integration settings view. Its only code-behind step is loading the XAML-defined
 * content in the constructor.
 */
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for XeroIntegrationSettingsView.xaml
    /// </summary>
    public partial class XeroIntegrationSettingsView : UserControl
    {
        public XeroIntegrationSettingsView()
        {
            InitializeComponent();
        }
    }
}
