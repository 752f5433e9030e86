// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served package
// provides. Field: a column of a data grid. 058 only names the type (ISearchCriteriaView.Fields).
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    public class Field : DependencyObject
    {
    }
}
