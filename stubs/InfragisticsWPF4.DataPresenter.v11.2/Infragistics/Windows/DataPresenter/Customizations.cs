// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. The kinds of user customization a grid can clear; this grid keeps none, so clearing them does nothing.
using System;

namespace Infragistics.Windows.DataPresenter
{
    [Flags]
    public enum CustomizationType
    {
        None = 0,
        FieldExtent = 1,
        FieldPosition = 2,
        GroupingAndSorting = 4,
        RecordFilters = 8,
        Summaries = 16,
    }

    public partial class DataPresenterBase
    {
        public void ClearCustomizations(CustomizationType customizations)
        {
        }
    }
}
