using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : UserControl
    {
        /// <summary>
        /// All content for this tab host is declared in XAML.
        /// </summary>
        public ReportView()
        {
            InitializeComponent();
        }
    }
}
