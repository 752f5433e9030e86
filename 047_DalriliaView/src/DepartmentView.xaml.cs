/*
 * Code-behind for a user control whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Dalrilia.ViewModel;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DepartmentView.xaml
    /// </summary>
    public partial class DepartmentView : UserControl
    {
        public DepartmentView()
        {
            InitializeComponent();
        }
    }
}
