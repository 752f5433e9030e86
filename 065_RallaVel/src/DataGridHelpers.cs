using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
    /// <summary>
    /// After rows are deleted, the grid selects what stands in their place: the record, or its cell in the field that was active.
    /// A dialer's reporting accounts are added and deleted so on its account grid (IP and phone dialer pages alike).
    /// </summary>
    internal static class DataGridHelpers
    {
        public static void AddReportingAccount(ListCollectionView accounts)
        {
            // Accounts are never created or removed. The first unused slot in the fixed pool is
            // marked in use. Refresh re-applies the view's filtering so the row appears.
            var item = accounts.SourceCollection.OfType<IReportingEntryWrapper>().FirstOrDefault(n => !n.IsAccountInUse);
            if (item != null)
            {
                item.IsAccountInUse = true;
                accounts.Refresh();
            }
            else
            {
                MessageBox.Show("Unable to add an additional Reporting Account. All accounts are in use.");
            }
        }

        public static void DeleteSelectedReportingAccounts(XamDataGrid xamDataGrid1, ListCollectionView accounts)
        {
            var bResetSelectionToRow = false;
            IEnumerable<IReportingEntryWrapper> items = null;

            // Cell selection takes priority over record selection. Duplicate rows from several
            // cells in one record are simply cleared again.
            if (xamDataGrid1.SelectedItems.Cells.Count > 0)
            {
                items = xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as IReportingEntryWrapper).ToList();
            }
            else if(xamDataGrid1.SelectedItems.Records.Count > 0)
            {
                items = xamDataGrid1.SelectedItems.Records.Cast<DataRecord>().Select(n => n.DataItem as IReportingEntryWrapper).ToList();
                bResetSelectionToRow = true;
            }

            // The active field name is captured before the refresh so selection can be restored to
            // the same column afterward.
            string selectedField = string.Empty;
            if(xamDataGrid1.ActiveCell != null)
            {
                selectedField = xamDataGrid1.ActiveCell.Field.Name;
            }

            if (items != null)
            {
                foreach (var item in items)
                {
                    // Deleting only marks the slot unused, returning it to the pool for
                    // AddReportingAccount. The entry's other values are left as they are here.
                    item.IsAccountInUse = false;
                }
            }
            
            accounts.Refresh();

            FixupSelectionAfterDelete(xamDataGrid1, bResetSelectionToRow, selectedField);
        }

        public static void FixupSelectionAfterDelete(XamDataGrid grid, bool rowsSelected, string fieldName)
        {
            var record = grid.ActiveRecord as DataRecord ?? grid.Records.OfType<DataRecord>().LastOrDefault();
            grid.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
            if (record == null)
            {
                return;
            }
            grid.ActiveRecord = record;
            if (rowsSelected || string.IsNullOrEmpty(fieldName) || !record.Cells.Any(c => c.Field.Name == fieldName))
            {
                grid.SelectedItems.Records.Add(record);
            }
            else
            {
                var cell = record.Cells[fieldName];
                grid.SelectedItems.Cells.Add(cell);
                grid.ActiveCell = cell;
            }
        }
    }

    /// <summary>Shows a cursor (the wait cursor) until disposed, then the one before.</summary>
    internal sealed class MouseCursorOverride : IDisposable
    {
        readonly Cursor _previous;

        public MouseCursorOverride(Cursor cursor)
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = cursor;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previous;
        }
    }
}
