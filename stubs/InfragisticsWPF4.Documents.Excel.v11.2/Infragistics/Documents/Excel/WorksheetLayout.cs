// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. A worksheet's columns (width in 1/256 characters, hidden, outline level, format), merged regions,
// print options (orientation, paper, fit to pages, header) and display options; written into the NPOI sheet on
// save.
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// Columns, merged regions and print and display options are only stored until the workbook is
    /// saved; WriteLayoutTo then sets column widths, hidden flags, outline groups and default
    /// styles, styles every cell of each region, merges regions wider or taller than one cell, and
    /// copies orientation, paper, fit-to-page, header and footer into the NPOI print setup, while
    /// the display options are not written.
    /// </summary>
    public enum Orientation
    {
        Default,
        Portrait,
        Landscape
    }

    public enum ScalingType
    {
        UseScalingFactor,
        FitToPages
    }

    public enum PaperSize
    {
        Undefined = 0,
        Letter = 1,
        A4 = 9
    }

    public class PrintOptions
    {
        public Orientation Orientation { get; set; }

        public ScalingType ScalingType { get; set; }

        public PaperSize PaperSize { get; set; }

        public int MaxPagesHorizontally { get; set; } = 1;

        public int MaxPagesVertically { get; set; } = 1;

        /// <summary>The page header, in Excel's header codes (&amp;L, &amp;C, &amp;R, &amp;20, …).</summary>
        public string Header { get; set; }

        public string Footer { get; set; }
    }

    public class DisplayOptions
    {
        public ExcelDefaultableBoolean ShowExpansionIndicatorToRightOfGroupedColumns { get; set; }

        public ExcelDefaultableBoolean ShowExpansionIndicatorBelowGroupedRows { get; set; }
    }

    public class WorksheetColumn
    {
        private readonly WorksheetCellFormat _format = new WorksheetCellFormat();

        internal WorksheetColumn(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }

        /// <summary>Width in 1/256 of a character; 0 leaves the default.</summary>
        public int Width { get; set; }

        public bool Hidden { get; set; }

        public int OutlineLevel { get; set; }

        public IWorksheetCellFormat CellFormat
        {
            get { return _format; }
        }

        internal WorksheetCellFormat Format
        {
            get { return _format; }
        }
    }

    public class WorksheetColumnCollection
    {
        private readonly SortedDictionary<int, WorksheetColumn> _columns = new SortedDictionary<int, WorksheetColumn>();

        public WorksheetColumn this[int index]
        {
            get
            {
                WorksheetColumn column;
                if (!_columns.TryGetValue(index, out column))
                {
                    column = new WorksheetColumn(index);
                    _columns.Add(index, column);
                }
                return column;
            }
        }

        internal IEnumerable<WorksheetColumn> InOrder()
        {
            return _columns.Values;
        }
    }

    public class WorksheetMergedCellsRegion
    {
        private readonly WorksheetCellFormat _format = new WorksheetCellFormat();

        internal WorksheetMergedCellsRegion(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public int FirstRow { get; private set; }

        public int FirstColumn { get; private set; }

        public int LastRow { get; private set; }

        public int LastColumn { get; private set; }

        public object Value { get; set; }

        /// <summary>The format of every cell of the region.</summary>
        public IWorksheetCellFormat CellFormat
        {
            get { return _format; }
        }

        internal WorksheetCellFormat Format
        {
            get { return _format; }
        }
    }

    public class WorksheetMergedCellsRegionCollection : IEnumerable<WorksheetMergedCellsRegion>
    {
        private readonly List<WorksheetMergedCellsRegion> _regions = new List<WorksheetMergedCellsRegion>();

        public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            WorksheetMergedCellsRegion region = new WorksheetMergedCellsRegion(firstRow, firstColumn, lastRow, lastColumn);
            _regions.Add(region);
            return region;
        }

        public int Count
        {
            get { return _regions.Count; }
        }

        public IEnumerator<WorksheetMergedCellsRegion> GetEnumerator()
        {
            return _regions.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class Worksheet
    {
        private void WriteLayoutTo(IWorkbook book, ISheet sheet, Dictionary<string, ICellStyle> styles)
        {
            foreach (WorksheetColumn column in Columns.InOrder())
            {
                if (column.Width > 0) sheet.SetColumnWidth(column.Index, column.Width);
                if (column.Hidden) sheet.SetColumnHidden(column.Index, true);
                for (int level = 0; level < column.OutlineLevel; level++) sheet.GroupColumn(column.Index, column.Index);
                ICellStyle style = column.Format.GetStyle(book, styles, false);
                if (style != null) sheet.SetDefaultColumnStyle(column.Index, style);
            }
            foreach (WorksheetMergedCellsRegion region in MergedCellsRegions)
            {
                if (region.Value != null)
                {
                    // A region's value goes into its top-left cell as text through ToString, even
                    // a number or a date, unlike a cell's Value, which WriteTo keeps typed;
                    // Infragistics stores the region's value in that cell with its own type.
                    IRow row = sheet.GetRow(region.FirstRow) ?? sheet.CreateRow(region.FirstRow);
                    (row.GetCell(region.FirstColumn) ?? row.CreateCell(region.FirstColumn)).SetCellValue(region.Value.ToString());
                }
                ICellStyle regionStyle = region.Format.GetStyle(book, styles, false);
                for (int r = region.FirstRow; regionStyle != null && r <= region.LastRow; r++)
                {
                    IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                    for (int c = region.FirstColumn; c <= region.LastColumn; c++)
                    {
                        (row.GetCell(c) ?? row.CreateCell(c)).CellStyle = regionStyle;
                    }
                }
                if (region.LastRow > region.FirstRow || region.LastColumn > region.FirstColumn)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(region.FirstRow, region.LastRow, region.FirstColumn, region.LastColumn));
                }
            }
            IPrintSetup print = sheet.PrintSetup;
            if (PrintOptions.Orientation != Orientation.Default) print.Landscape = PrintOptions.Orientation == Orientation.Landscape;
            if (PrintOptions.PaperSize != PaperSize.Undefined) print.PaperSize = (short)PrintOptions.PaperSize;
            if (PrintOptions.ScalingType == ScalingType.FitToPages)
            {
                sheet.FitToPage = true;
                print.FitWidth = (short)PrintOptions.MaxPagesHorizontally;
                print.FitHeight = (short)PrintOptions.MaxPagesVertically;
            }
            if (!string.IsNullOrEmpty(PrintOptions.Header)) sheet.Header.Left = PrintOptions.Header.StartsWith("&L") ? PrintOptions.Header.Substring(2) : PrintOptions.Header;
            if (!string.IsNullOrEmpty(PrintOptions.Footer)) sheet.Footer.Left = PrintOptions.Footer;
        }
    }
}
