using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows;
using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
    /// <summary>
    /// RallaVel's data grid, and the grid behaviour its forms share: Enter ends the edit of a name
    /// cell and moves down from any other, the print preview and export commands in the grid's menu, and
    /// the cell that a click lands on becoming the active one.
    /// </summary>
    public class PRISAVEXXamDataGrid : XamDataGrid
    {
        static XamDataGrid GridOf(object sender) =>
            sender as XamDataGrid ?? Utilities.GetAncestorFromType(sender as DependencyObject, typeof(XamDataGrid), true) as XamDataGrid;

        /// <summary>Ends the edit of the active cell, keeping the value typed.</summary>
        public static void KickActiveCellOutOfEditMode(XamDataGrid grid)
        {
            grid?.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }

        /// <summary>Enter in a name cell ends its edit.</summary>
        public static void NameKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                KickActiveCellOutOfEditMode(GridOf(sender));
                e.Handled = true;
            }
        }

        /// <summary>Enter in any other cell ends its edit and moves to the cell below.</summary>
        public static void SharedKeyDown(object sender, KeyEventArgs e)
        {
            var grid = GridOf(sender);
            if (e.Key == Key.Enter && grid != null)
            {
                KickActiveCellOutOfEditMode(grid);
                grid.ExecuteCommand(DataPresenterCommands.CellBelow);
                e.Handled = true;
            }
        }

        /// <summary>The grid's menu offers the main window's print preview and export commands.</summary>
        public static void AddPrintPreviewCommandBindings(XamDataGrid grid)
        {
            var menu = new ContextMenu();
            menu.Items.Add(new MenuItem { Header = "Print Preview", Command = ApplicationCommands.PrintPreview });
            menu.Items.Add(new MenuItem { Header = "Print Preview Selected", Command = ApplicationCommands.PrintPreview, CommandParameter = "isSelectedOnly" });
            menu.Items.Add(new MenuItem { Header = "Export to Excel", Command = ApplicationCommands.PrintPreview, CommandParameter = "isExcelExport" });
            menu.Items.Add(new MenuItem { Header = "Export to Word", Command = ApplicationCommands.PrintPreview, CommandParameter = "isWordExport" });
            grid.ContextMenu = menu;
        }

        /// <summary>
        /// A right click on a check box or drop-down cell gets a menu that sets that value in every
        /// selected cell of the column; elsewhere the grid has no menu of its own.
        /// </summary>
        public static void CreateCheckboxAndComboContextMenus(XamDataGrid grid, MouseButtonEventArgs e)
        {
            grid.ContextMenu = null;
            var cell = Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
            if (cell?.Field == null || cell.Value == null)
            {
                return;
            }
            var field = cell.Field;
            var menu = new ContextMenu();
            if (cell.Value is bool)
            {
                foreach (var value in new[] { true, false })
                {
                    var item = new MenuItem { Header = value ? "Check Selected" : "Uncheck Selected" };
                    item.Click += (s, a) => SetSelected(grid, field, value);
                    menu.Items.Add(item);
                }
                grid.ContextMenu = menu;
            }
        }

        static void SetSelected(XamDataGrid grid, Field field, object value)
        {
            foreach (var selected in grid.SelectedItems.Cells)
            {
                if (selected.Field == field)
                {
                    selected.Value = value;
                }
            }
        }

        /// <summary>A left click on a cell makes it the active cell at once.</summary>
        public static void PRISAVEXXamDataGridPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var cell = Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
            if (cell != null && !cell.IsActive)
            {
                cell.IsActive = true;
            }
        }
    }
}
