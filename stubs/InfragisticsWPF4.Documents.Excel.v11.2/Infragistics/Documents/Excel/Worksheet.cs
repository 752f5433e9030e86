// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. Worksheet, rows and cells: created on first use by index, kept in memory, and copied into an NPOI
// sheet when the workbook is saved.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    public partial class Worksheet
    {
        /// <summary>
        /// Rows and cells sit in sorted dictionaries and are created the first time their index is
        /// read, so even a read through Rows[i] or Cells[j] adds an entry that Count, enumeration
        /// and Save then include. WriteTo copies rows and cells in index order into the NPOI sheet,
        /// groups each row once per outline level, gives hidden rows zero height, and then hands
        /// over to the layout writer for columns, merged regions and print setup.
        /// </summary>
        private readonly WorksheetRowCollection _rows = new WorksheetRowCollection();
        private readonly WorksheetColumnCollection _columns = new WorksheetColumnCollection();
        private readonly WorksheetMergedCellsRegionCollection _merged = new WorksheetMergedCellsRegionCollection();
        private readonly PrintOptions _printOptions = new PrintOptions();
        private readonly DisplayOptions _displayOptions = new DisplayOptions();

        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>The workbook whose Worksheets hold this sheet.</summary>
        public Workbook Workbook { get; internal set; }

        public WorksheetRowCollection Rows
        {
            get { return _rows; }
        }

        public WorksheetColumnCollection Columns
        {
            get { return _columns; }
        }

        public WorksheetMergedCellsRegionCollection MergedCellsRegions
        {
            get { return _merged; }
        }

        public PrintOptions PrintOptions
        {
            get { return _printOptions; }
        }

        public DisplayOptions DisplayOptions
        {
            get { return _displayOptions; }
        }

        internal void WriteTo(IWorkbook book, ISheet sheet, Dictionary<string, ICellStyle> styles)
        {
            foreach (WorksheetRow source in _rows.InOrder())
            {
                IRow row = sheet.CreateRow(source.Index);
                foreach (WorksheetCell cell in source.Cells.InOrder())
                {
                    cell.WriteTo(book, row.CreateCell(cell.ColumnIndex), styles);
                }
                // Each grouping raises the row's outline level by one.
                for (int level = 0; level < source.OutlineLevel; level++)
                {
                    sheet.GroupRow(source.Index, source.Index);
                }
                row.ZeroHeight = source.Hidden;
            }
            WriteLayoutTo(book, sheet, styles);
        }
    }

    public class WorksheetRowCollection : IEnumerable<WorksheetRow>
    {
        private readonly SortedDictionary<int, WorksheetRow> _rows = new SortedDictionary<int, WorksheetRow>();

        public WorksheetRow this[int index]
        {
            get
            {
                WorksheetRow row;
                if (!_rows.TryGetValue(index, out row))
                {
                    row = new WorksheetRow(index);
                    _rows.Add(index, row);
                }
                return row;
            }
        }

        internal IEnumerable<WorksheetRow> InOrder()
        {
            return _rows.Values;
        }

        /// <summary>The number of rows in use.</summary>
        public int Count
        {
            get { return _rows.Count; }
        }

        public IEnumerator<WorksheetRow> GetEnumerator()
        {
            return _rows.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class WorksheetRow
    {
        private readonly WorksheetCellCollection _cells = new WorksheetCellCollection();

        internal WorksheetRow(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }

        public int OutlineLevel { get; set; }

        public bool Hidden { get; set; }

        public WorksheetCellCollection Cells
        {
            get { return _cells; }
        }

        public void SetCellValue(int columnIndex, object value)
        {
            _cells[columnIndex].Value = value;
        }
    }

    public class WorksheetCellCollection : IEnumerable<WorksheetCell>
    {
        private readonly SortedDictionary<int, WorksheetCell> _cells = new SortedDictionary<int, WorksheetCell>();

        public WorksheetCell this[int index]
        {
            get
            {
                WorksheetCell cell;
                if (!_cells.TryGetValue(index, out cell))
                {
                    cell = new WorksheetCell(index);
                    _cells.Add(index, cell);
                }
                return cell;
            }
        }

        internal IEnumerable<WorksheetCell> InOrder()
        {
            return _cells.Values;
        }

        /// <summary>The number of cells in use.</summary>
        public int Count
        {
            get { return _cells.Count; }
        }

        public IEnumerator<WorksheetCell> GetEnumerator()
        {
            return _cells.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class WorksheetCell
    {
        private readonly WorksheetCellFormat _format = new WorksheetCellFormat();

        internal WorksheetCell(int columnIndex)
        {
            ColumnIndex = columnIndex;
        }

        public int ColumnIndex { get; private set; }

        public object Value { get; set; }

        public IWorksheetCellFormat CellFormat
        {
            get { return _format; }
        }

        /// <summary>The cell's value as text (empty when there is none).</summary>
        public string GetText()
        {
            return Value == null ? string.Empty : Convert.ToString(Value, System.Globalization.CultureInfo.CurrentCulture);
        }

        internal void WriteTo(IWorkbook book, ICell cell, Dictionary<string, ICellStyle> styles)
        {
            object value = Value;
            bool isDate = value is DateTime;
            if (value is string)
            {
                cell.SetCellValue((string)value);
            }
            else if (value is bool)
            {
                cell.SetCellValue((bool)value);
            }
            else if (isDate)
            {
                cell.SetCellValue((DateTime)value);
            }
            else if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (value != null)
            {
                cell.SetCellValue(value.ToString());
            }
            ICellStyle style = _format.GetStyle(book, styles, isDate);
            if (style != null)
            {
                cell.CellStyle = style;
            }
        }
    }
}
