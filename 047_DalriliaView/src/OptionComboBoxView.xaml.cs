using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for OptionComboBoxView.xaml
    /// </summary>
    public partial class OptionComboBoxView : UserControl
    {
        /// <summary>
        /// Layout is defined in the XAML only.
        /// </summary>
        public OptionComboBoxView()
        {
            this.InitializeComponent();
        }
    }
}
