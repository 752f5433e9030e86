// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. Worksheet, rows and cells: created on first use by index, kept in memory, and copied into an NPOI
// sheet when the workbook is saved.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    public class Worksheet
    {
        private readonly WorksheetRowCollection _rows = new WorksheetRowCollection();

        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public WorksheetRowCollection Rows
        {
            get { return _rows; }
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
        }
    }

    public class WorksheetRowCollection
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
    }

    public class WorksheetCellCollection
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
