using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for CheckBoxView.xaml
    /// </summary>
    public partial class CheckBoxView : UserControl
    {
        /// <summary>
        /// Layout is defined in the XAML only.
        /// </summary>
        public CheckBoxView()
        {
            this.InitializeComponent();
        }
    }
}
