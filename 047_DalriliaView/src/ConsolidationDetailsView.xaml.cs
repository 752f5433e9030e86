using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ConsolidationDetailsView.xaml
    /// </summary>
    public partial class ConsolidationDetailsView : UserControl
    {
        /// <summary>
        /// The period combo box is declared in XAML and has no code-behind logic.
        /// </summary>
        public ConsolidationDetailsView()
        {
            InitializeComponent();
        }
    }
}
