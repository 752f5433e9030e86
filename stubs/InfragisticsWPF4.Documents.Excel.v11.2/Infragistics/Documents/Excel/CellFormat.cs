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
    /// <summary>
    /// The library's enum also lists Excel's patterned fills; this stub has only a solid fill, and
    /// only Solid sets a fill pattern when the format is saved.
    /// </summary>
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

    /// <summary>
    /// The library also has Excel's other line styles, such as medium and dashed; this stub has
    /// only these.
    /// </summary>
    public enum CellBorderLineStyle
    {
        Default,
        None,
        Thin,
        Dotted,
        Double,
        Thick
    }

    /// <summary>
    /// The library also offers fill, justify and Excel's other horizontal alignments, which this
    /// stub lacks.
    /// </summary>
    public enum HorizontalCellAlignment
    {
        Default,
        General,
        Left,
        Center,
        Right
    }

    /// <summary>
    /// The library also has justify and distributed vertical alignments, which this stub lacks.
    /// </summary>
    public enum VerticalCellAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// The library's cell format also has rotation, indent, shrink-to-fit and locking, which this
    /// stub leaves out.
    /// </summary>
    public interface IWorksheetCellFormat
    {
        Color FillPatternForegroundColor { get; set; }
        FillPatternStyle FillPattern { get; set; }
        ExcelDefaultableBoolean WrapText { get; set; }
        Color BottomBorderColor { get; set; }
        Color LeftBorderColor { get; set; }
        CellBorderLineStyle BottomBorderStyle { get; set; }
        CellBorderLineStyle TopBorderStyle { get; set; }
        CellBorderLineStyle LeftBorderStyle { get; set; }
        CellBorderLineStyle RightBorderStyle { get; set; }
        WorkbookColorInfo BottomBorderColorInfo { get; set; }
        WorkbookColorInfo TopBorderColorInfo { get; set; }
        WorkbookColorInfo LeftBorderColorInfo { get; set; }
        WorkbookColorInfo RightBorderColorInfo { get; set; }
        HorizontalCellAlignment Alignment { get; set; }
        VerticalCellAlignment VerticalAlignment { get; set; }
        string FormatString { get; set; }
        IWorkbookFont Font { get; }
    }

    internal class WorksheetCellFormat : IWorksheetCellFormat
    {
        // Colours are kept as ARGB numbers; 0 means none was set.
        private uint _fill, _bottomBorder, _leftBorder, _topBorder, _rightBorder;
        private readonly WorkbookFont _font = new WorkbookFont();

        public Color FillPatternForegroundColor { get { return ToColor(_fill); } set { _fill = FromColor(value); } }
        public FillPatternStyle FillPattern { get; set; }
        public ExcelDefaultableBoolean WrapText { get; set; }
        public Color BottomBorderColor { get { return ToColor(_bottomBorder); } set { _bottomBorder = FromColor(value); } }
        public Color LeftBorderColor { get { return ToColor(_leftBorder); } set { _leftBorder = FromColor(value); } }
        public CellBorderLineStyle BottomBorderStyle { get; set; }
        public CellBorderLineStyle TopBorderStyle { get; set; }
        public CellBorderLineStyle LeftBorderStyle { get; set; }
        public CellBorderLineStyle RightBorderStyle { get; set; }
        public WorkbookColorInfo BottomBorderColorInfo { get { return Info(_bottomBorder); } set { _bottomBorder = Argb(value); } }
        public WorkbookColorInfo TopBorderColorInfo { get { return Info(_topBorder); } set { _topBorder = Argb(value); } }
        public WorkbookColorInfo LeftBorderColorInfo { get { return Info(_leftBorder); } set { _leftBorder = Argb(value); } }
        public WorkbookColorInfo RightBorderColorInfo { get { return Info(_rightBorder); } set { _rightBorder = Argb(value); } }
        public HorizontalCellAlignment Alignment { get; set; }
        public VerticalCellAlignment VerticalAlignment { get; set; }
        public string FormatString { get; set; }
        public IWorkbookFont Font { get { return _font; } }

        private static WorkbookColorInfo Info(uint argb)
        {
            return argb == 0 ? null : new WorkbookColorInfo(argb);
        }

        private static uint Argb(WorkbookColorInfo info)
        {
            return info == null ? 0 : info.Argb;
        }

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
            string key = string.Join(",", _fill, FillPattern, WrapText, _bottomBorder, _leftBorder, BottomBorderStyle, isDate,
                _topBorder, _rightBorder, TopBorderStyle, LeftBorderStyle, RightBorderStyle, Alignment, VerticalAlignment, FormatString, _font.Key);
            if (key == string.Join(",", 0, FillPatternStyle.Default, ExcelDefaultableBoolean.Default, 0, 0, CellBorderLineStyle.Default, false,
                0, 0, CellBorderLineStyle.Default, CellBorderLineStyle.Default, CellBorderLineStyle.Default, HorizontalCellAlignment.Default, VerticalCellAlignment.Default, null, new WorkbookFont().Key))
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
            if (BottomBorderStyle != CellBorderLineStyle.Default) style.BorderBottom = Border(BottomBorderStyle);
            if (TopBorderStyle != CellBorderLineStyle.Default) style.BorderTop = Border(TopBorderStyle);
            if (LeftBorderStyle != CellBorderLineStyle.Default) style.BorderLeft = Border(LeftBorderStyle);
            if (RightBorderStyle != CellBorderLineStyle.Default) style.BorderRight = Border(RightBorderStyle);
            if (Alignment != HorizontalCellAlignment.Default)
            {
                style.Alignment = Alignment == HorizontalCellAlignment.Left ? NPOI.SS.UserModel.HorizontalAlignment.Left
                    : Alignment == HorizontalCellAlignment.Center ? NPOI.SS.UserModel.HorizontalAlignment.Center
                    : Alignment == HorizontalCellAlignment.Right ? NPOI.SS.UserModel.HorizontalAlignment.Right : NPOI.SS.UserModel.HorizontalAlignment.General;
            }
            if (VerticalAlignment != VerticalCellAlignment.Default)
            {
                style.VerticalAlignment = VerticalAlignment == VerticalCellAlignment.Top ? NPOI.SS.UserModel.VerticalAlignment.Top
                    : VerticalAlignment == VerticalCellAlignment.Center ? NPOI.SS.UserModel.VerticalAlignment.Center : NPOI.SS.UserModel.VerticalAlignment.Bottom;
            }
            if (!string.IsNullOrEmpty(FormatString))
            {
                style.DataFormat = book.CreateDataFormat().GetFormat(FormatString);
            }
            if (_font.Key != new WorkbookFont().Key)
            {
                style.SetFont(_font.Create(book));
            }
            XSSFCellStyle xssf = style as XSSFCellStyle;
            if (xssf != null)
            {
                if (_fill != 0) xssf.SetFillForegroundColor(new XSSFColor(Rgb(_fill)));
                if (_bottomBorder != 0) xssf.SetBottomBorderColor(new XSSFColor(Rgb(_bottomBorder)));
                if (_leftBorder != 0) xssf.SetLeftBorderColor(new XSSFColor(Rgb(_leftBorder)));
                if (_topBorder != 0) xssf.SetTopBorderColor(new XSSFColor(Rgb(_topBorder)));
                if (_rightBorder != 0) xssf.SetRightBorderColor(new XSSFColor(Rgb(_rightBorder)));
            }
            else
            {
                HSSFPalette palette = ((HSSFWorkbook)book).GetCustomPalette();
                if (_fill != 0) style.FillForegroundColor = Nearest(palette, _fill);
                if (_bottomBorder != 0) style.BottomBorderColor = Nearest(palette, _bottomBorder);
                if (_leftBorder != 0) style.LeftBorderColor = Nearest(palette, _leftBorder);
                if (_topBorder != 0) style.TopBorderColor = Nearest(palette, _topBorder);
                if (_rightBorder != 0) style.RightBorderColor = Nearest(palette, _rightBorder);
            }
            styles.Add(key, style);
            return style;
        }

        private static BorderStyle Border(CellBorderLineStyle line)
        {
            switch (line)
            {
                case CellBorderLineStyle.Thin: return BorderStyle.Thin;
                case CellBorderLineStyle.Dotted: return BorderStyle.Dotted;
                case CellBorderLineStyle.Double: return BorderStyle.Double;
                case CellBorderLineStyle.Thick: return BorderStyle.Thick;
                default: return BorderStyle.None;
            }
        }

        internal static byte[] Rgb(uint argb)
        {
            return new[] { (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb };
        }

        internal static short Nearest(HSSFPalette palette, uint argb)
        {
            return palette.FindSimilarColor((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb).Indexed;
        }
    }
}
