/*
 * Code-behind for a user control whose constructor only loads its XAML markup; behaviour comes
 * from the markup and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter.Events;
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for SalesCostImport.xaml
    /// </summary>
    public partial class SalesCostImport : UserControl
    {
        public SalesCostImport()
        {
            InitializeComponent();
        }
    }
}
