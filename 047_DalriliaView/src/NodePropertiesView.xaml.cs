using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for NodePropertiesView.xaml
    /// </summary>
    public partial class NodePropertiesView : UserControl
    {
        public NodePropertiesView()
        {
            // Code-behind only builds the XAML; behaviour lives in the bound view model.
            InitializeComponent();
        }
    }
}
