using System;
using System.Linq;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
    /// <summary>After rows are deleted, the grid selects what stands in their place: the record, or its cell in the field that was active.</summary>
    internal static class DataGridHelpers
    {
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
