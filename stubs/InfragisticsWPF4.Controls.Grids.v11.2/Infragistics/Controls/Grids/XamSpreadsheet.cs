// Stand-in for the Infragistics WPF spreadsheet (Infragistics.Controls.Grids, InfragisticsWPF4.Controls.Grids.v11.2),
// which no served package provides: a control (it draws nothing) over a workbook of the Excel stand-in, with the
// active worksheet and cell and the events that report their changes.
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using Infragistics.Documents.Excel;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Grids")]

namespace Infragistics.Controls.Grids
{
    public class XamSpreadsheet : Control
    {
        private Workbook _workbook;
        private Worksheet _activeWorksheet;
        private CellAddress _activeCell;

        public Workbook Workbook
        {
            get { return _workbook; }
            set
            {
                _workbook = value;
                ActiveWorksheet = value != null && value.Worksheets.Count > 0 ? value.Worksheets[0] : null;
            }
        }

        public Worksheet ActiveWorksheet
        {
            get { return _activeWorksheet; }
            set
            {
                if (ReferenceEquals(_activeWorksheet, value)) return;
                Worksheet old = _activeWorksheet;
                _activeWorksheet = value;
                ActiveWorksheetChanged?.Invoke(this, new SpreadsheetActiveWorksheetChangedEventArgs(old, value));
                ActiveCell = new CellAddress(0, 0);
            }
        }

        /// <summary>
        /// The stub accepts any address, even a negative row or column, and raises
        /// ActiveCellChanged on every set, including when the address is unchanged. The real
        /// spreadsheet keeps the active cell within the worksheet.
        /// </summary>
        public CellAddress ActiveCell
        {
            get { return _activeCell; }
            set
            {
                CellAddress old = _activeCell;
                _activeCell = value;
                ActiveCellChanged?.Invoke(this, new SpreadsheetActiveCellChangedEventArgs(old, value));
            }
        }

        public event EventHandler<SpreadsheetActiveWorksheetChangedEventArgs> ActiveWorksheetChanged;

        public event EventHandler<SpreadsheetActiveCellChangedEventArgs> ActiveCellChanged;
    }

    /// <summary>A cell's place: zero-based row and column; written as in Excel (A1).</summary>
    public struct CellAddress
    {
        public CellAddress(int row, int column)
            : this()
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public override string ToString()
        {
            string letters = string.Empty;
            for (int c = Column + 1; c > 0; c = (c - 1) / 26)
            {
                letters = (char)('A' + (c - 1) % 26) + letters;
            }
            return letters + (Row + 1);
        }
    }

    public class SpreadsheetActiveWorksheetChangedEventArgs : EventArgs
    {
        public SpreadsheetActiveWorksheetChangedEventArgs(Worksheet oldValue, Worksheet newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public Worksheet OldValue { get; private set; }

        public Worksheet NewValue { get; private set; }
    }

    public class SpreadsheetActiveCellChangedEventArgs : EventArgs
    {
        public SpreadsheetActiveCellChangedEventArgs(CellAddress oldValue, CellAddress newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public CellAddress OldValue { get; private set; }

        public CellAddress NewValue { get; private set; }
    }
}
