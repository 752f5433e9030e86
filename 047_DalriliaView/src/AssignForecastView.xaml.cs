/*
 * Code-behind that only builds the control from its XAML. Its Loaded handler is empty, so any
 * behaviour comes from markup and bindings.
 */
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for AssignForecastView.xaml
    /// </summary>
    public partial class AssignForecastView : UserControl
    {
        public AssignForecastView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Empty, so loading the control does no extra work here.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {        }

        

    }
}
