// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. Workbook.Load reads an .xls or .xlsx through the served NPOI package: each sheet's name, and each
// cell's value (text, number, boolean, date, or a formula's cached result). Formats are not read back.
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Documents.Excel
{
    public class WorkbookLoadOptions
    {
    }

    public partial class Workbook
    {
        public static Workbook Load(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return Load(stream);
            }
        }

        public static Workbook Load(Stream stream)
        {
            return Load(stream, null);
        }

        public static Workbook Load(Stream stream, WorkbookLoadOptions loadOptions)
        {
            IWorkbook book = WorkbookFactory.Create(stream);
            Workbook workbook = new Workbook(book is XSSFWorkbook ? WorkbookFormat.Excel2007 : WorkbookFormat.Excel97To2003);
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                ISheet sheet = book.GetSheetAt(i);
                Worksheet worksheet = workbook.Worksheets.Add(sheet.SheetName);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    foreach (ICell cell in row.Cells)
                    {
                        // A formula cell keeps only its cached result as a plain value, so the
                        // loaded cell holds no formula; the Infragistics engine loads the formula
                        // itself along with its value.
                        object value = ValueOf(cell, cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType);
                        if (value != null) worksheet.Rows[r].Cells[cell.ColumnIndex].Value = value;
                    }
                }
            }
            return workbook;
        }

        private static object ValueOf(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                default:
                    return null;
            }
        }
    }
}
