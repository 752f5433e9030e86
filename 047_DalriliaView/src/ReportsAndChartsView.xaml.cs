using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ReportsAndChartsView.xaml
    /// </summary>
    public partial class ReportsAndChartsView : UserControl
    {
        public ReportsAndChartsView()
        {
            // Code-behind only builds the XAML; behaviour lives in the bound view model.
            InitializeComponent();
        }
    }
}
