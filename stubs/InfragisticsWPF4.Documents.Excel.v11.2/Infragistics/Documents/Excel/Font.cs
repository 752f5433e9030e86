// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. A cell format's font (bold, italic, height in twips, name, colour) and a workbook colour; the font
// becomes an NPOI font when the workbook is saved.
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Documents.Excel
{
    public interface IWorkbookFont
    {
        ExcelDefaultableBoolean Bold { get; set; }
        ExcelDefaultableBoolean Italic { get; set; }
        int Height { get; set; }
        string Name { get; set; }
        WorkbookColorInfo ColorInfo { get; set; }
    }

    /// <summary>A colour given to a font or border (ARGB).</summary>
    public class WorkbookColorInfo
    {
        internal WorkbookColorInfo(uint argb)
        {
            Argb = argb;
        }

        public WorkbookColorInfo(System.Drawing.Color color)
            : this((uint)color.ToArgb())
        {
        }

        internal uint Argb { get; private set; }

        public static implicit operator WorkbookColorInfo(System.Drawing.Color color)
        {
            return new WorkbookColorInfo(color);
        }
    }

    internal class WorkbookFont : IWorkbookFont
    {
        public ExcelDefaultableBoolean Bold { get; set; }
        public ExcelDefaultableBoolean Italic { get; set; }
        public int Height { get; set; }
        public string Name { get; set; }
        public WorkbookColorInfo ColorInfo { get; set; }

        internal string Key
        {
            get { return string.Join("/", Bold, Italic, Height, Name, ColorInfo == null ? 0 : ColorInfo.Argb); }
        }

        internal IFont Create(IWorkbook book)
        {
            IFont font = book.CreateFont();
            if (Bold == ExcelDefaultableBoolean.True) font.IsBold = true;
            if (Italic == ExcelDefaultableBoolean.True) font.IsItalic = true;
            if (Height > 0) font.FontHeight = Height;
            if (!string.IsNullOrEmpty(Name)) font.FontName = Name;
            if (ColorInfo != null)
            {
                XSSFFont xssf = font as XSSFFont;
                if (xssf != null) xssf.SetColor(new XSSFColor(WorksheetCellFormat.Rgb(ColorInfo.Argb)));
                else font.Color = WorksheetCellFormat.Nearest(((HSSFWorkbook)book).GetCustomPalette(), ColorInfo.Argb);
            }
            return font;
        }
    }
}
