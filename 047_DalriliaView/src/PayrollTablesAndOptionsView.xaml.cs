/*
 * Only creates the payroll tables and options user control and loads its XAML-defined content; it
 * has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for PayrollTablesAndOptionsView.xaml
    /// </summary>
    public partial class PayrollTablesAndOptionsView : UserControl
    {
        public PayrollTablesAndOptionsView()
        {
            this.InitializeComponent();
        }
    }
}
