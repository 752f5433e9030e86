// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. Cell format: fill, wrapping and borders, turned into a shared NPOI cell style when saved (an .xls
// takes the nearest colour of its palette).
using System.Collections.Generic;
using System.Windows.Media;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Documents.Excel
{
    public enum FillPatternStyle
    {
        Default,
        None,
        Solid
    }

    public enum ExcelDefaultableBoolean
    {
        Default,
        True,
        False
    }

    public enum CellBorderLineStyle
    {
        Default,
        None,
        Thin,
        Dotted
    }

    public interface IWorksheetCellFormat
    {
        Color FillPatternForegroundColor { get; set; }
        FillPatternStyle FillPattern { get; set; }
        ExcelDefaultableBoolean WrapText { get; set; }
        Color BottomBorderColor { get; set; }
        Color LeftBorderColor { get; set; }
        CellBorderLineStyle BottomBorderStyle { get; set; }
    }

    internal class WorksheetCellFormat : IWorksheetCellFormat
    {
        // Colours are kept as ARGB numbers; 0 means none was set.
        private uint _fill, _bottomBorder, _leftBorder;

        public Color FillPatternForegroundColor { get { return ToColor(_fill); } set { _fill = FromColor(value); } }
        public FillPatternStyle FillPattern { get; set; }
        public ExcelDefaultableBoolean WrapText { get; set; }
        public Color BottomBorderColor { get { return ToColor(_bottomBorder); } set { _bottomBorder = FromColor(value); } }
        public Color LeftBorderColor { get { return ToColor(_leftBorder); } set { _leftBorder = FromColor(value); } }
        public CellBorderLineStyle BottomBorderStyle { get; set; }

        private static uint FromColor(Color c)
        {
            return (uint)(c.A << 24 | c.R << 16 | c.G << 8 | c.B);
        }

        private static Color ToColor(uint argb)
        {
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        internal ICellStyle GetStyle(IWorkbook book, Dictionary<string, ICellStyle> styles, bool isDate)
        {
            string key = string.Join(",", _fill, FillPattern, WrapText, _bottomBorder, _leftBorder, BottomBorderStyle, isDate);
            if (key == string.Join(",", 0, FillPatternStyle.Default, ExcelDefaultableBoolean.Default, 0, 0, CellBorderLineStyle.Default, false))
            {
                return null;
            }
            ICellStyle style;
            if (styles.TryGetValue(key, out style))
            {
                return style;
            }
            style = book.CreateCellStyle();
            if (isDate)
            {
                style.DataFormat = HSSFDataFormat.GetBuiltinFormat("m/d/yy h:mm");
            }
            if (FillPattern == FillPatternStyle.Solid)
            {
                style.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            }
            if (WrapText == ExcelDefaultableBoolean.True)
            {
                style.WrapText = true;
            }
            if (BottomBorderStyle == CellBorderLineStyle.Thin)
            {
                style.BorderBottom = BorderStyle.Thin;
            }
            else if (BottomBorderStyle == CellBorderLineStyle.Dotted)
            {
                style.BorderBottom = BorderStyle.Dotted;
            }
            XSSFCellStyle xssf = style as XSSFCellStyle;
            if (xssf != null)
            {
                if (_fill != 0) xssf.SetFillForegroundColor(new XSSFColor(Rgb(_fill)));
                if (_bottomBorder != 0) xssf.SetBottomBorderColor(new XSSFColor(Rgb(_bottomBorder)));
                if (_leftBorder != 0) xssf.SetLeftBorderColor(new XSSFColor(Rgb(_leftBorder)));
            }
            else
            {
                HSSFPalette palette = ((HSSFWorkbook)book).GetCustomPalette();
                if (_fill != 0) style.FillForegroundColor = Nearest(palette, _fill);
                if (_bottomBorder != 0) style.BottomBorderColor = Nearest(palette, _bottomBorder);
                if (_leftBorder != 0) style.LeftBorderColor = Nearest(palette, _leftBorder);
            }
            styles.Add(key, style);
            return style;
        }

        private static byte[] Rgb(uint argb)
        {
            return new[] { (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb };
        }

        private static short Nearest(HSSFPalette palette, uint argb)
        {
            return palette.FindSimilarColor((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb).Indexed;
        }
    }
}
