using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DailyCashflowView.xaml
    /// </summary>
    public partial class DailyCashflowView : UserControl
    {
        /// <summary>
        /// Markup splits into five rows; only the scroll area stretches.
        /// </summary>
        public DailyCashflowView()
        {
            InitializeComponent();
        }
    }
}
