/*
 * Code-behind for a forecast-import user control; its only logic is loading its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ImportForecastData.xaml
    /// </summary>
    public partial class ImportForecastData : UserControl
    {
        public ImportForecastData()
        {
            InitializeComponent();
        }
    }
}
