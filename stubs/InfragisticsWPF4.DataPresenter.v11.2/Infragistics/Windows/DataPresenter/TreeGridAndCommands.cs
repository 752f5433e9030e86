// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides: the tree grid, the grid view, the grid's commands.
using System.Windows.Input;

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>A data grid that shows child records as a tree.</summary>
    public class XamTreeGrid : XamDataGrid
    {
    }

    /// <summary>The rows-and-columns view of a data presenter.</summary>
    public class GridView
    {
    }

    public static partial class DataPresenterCommands
    {
        public static readonly RoutedCommand ClearAllSelected = new RoutedCommand("ClearAllSelected", typeof(DataPresenterCommands));

        public static readonly RoutedCommand RecordFirstOverall = new RoutedCommand("RecordFirstOverall", typeof(DataPresenterCommands));

        public static readonly RoutedCommand StartEditMode = new RoutedCommand("StartEditMode", typeof(DataPresenterCommands));

        public static readonly RoutedCommand EndEditModeAndAcceptChanges = new RoutedCommand("EndEditModeAndAcceptChanges", typeof(DataPresenterCommands));

        public static readonly RoutedCommand CellBelow = new RoutedCommand("CellBelow", typeof(DataPresenterCommands));

        public static readonly RoutedCommand CellLastInRecord = new RoutedCommand("CellLastInRecord", typeof(DataPresenterCommands));
    }
}

namespace Infragistics.Windows.DataPresenter.ExportOptions
{
    /// <summary>Imported by 055; nothing of it is called.</summary>
    internal static class NamespaceMarker
    {
    }
}
