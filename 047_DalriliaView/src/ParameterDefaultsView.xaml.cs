using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ParameterDefaultsView.xaml
    /// </summary>
    public partial class ParameterDefaultsView : UserControl
    {
        /// <summary>
        /// Builds the controls declared in the XAML; this view adds no code-behind behaviour.
        /// </summary>
        public ParameterDefaultsView()
        {
            this.InitializeComponent();
        }
    }
}
