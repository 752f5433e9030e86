/*
 * Code-behind for a user control whose only logic is loading its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    public partial class EmployeeListDataView : UserControl
    {
        public EmployeeListDataView()
        {
            InitializeComponent();
        }
    }
}
