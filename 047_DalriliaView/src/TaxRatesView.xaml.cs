using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for TaxRatesView.xaml
    /// </summary>
    public partial class TaxRatesView : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML; this view adds no code-behind behaviour.
        /// </summary>
        public TaxRatesView()
        {
            this.InitializeComponent();
        }
    }
}
