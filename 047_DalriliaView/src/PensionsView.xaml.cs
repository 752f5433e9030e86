using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for PensionsView.xaml
    /// </summary>
    public partial class PensionsView : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML; this view adds no code-behind behaviour.
        /// </summary>
        public PensionsView()
        {
            this.InitializeComponent();
        }
    }
}
