using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for HotLinkTypeView.xaml
    /// </summary>
    public partial class HotLinkTypeView : UserControl
    {
        public HotLinkTypeView()
        {
            // Code-behind only builds the XAML; behaviour lives in the bound view model.
            InitializeComponent();
        }
    }
}
