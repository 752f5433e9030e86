/*
 * Exports a three-customer XamDataGrid through DataGridExcelExporter to a file or a stream. The
 * result is read back as strings of outline level, hidden flag and cell texts, so whole layouts
 * can be compared line by line. The tests vary the file name, IsActualPositionExist, grouping and
 * the static formula-injection setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using MELRILIX.CommonUIFramework.Controls;
using MELRILIX.CommonUIFramework.Controls.DataGrid.Export;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

// DataGridExcelExporter.Export over a grid that holds customers, each with its addresses as
// child records; the written file is read back with NPOI.
public class ExcelExportTests : IDisposable
{
    public class Address
    {
        public string City { get; set; }
    }

    public class Customer
    {
        public string Name { get; set; }
        public string Region { get; set; }
        public int Orders { get; set; }
        public List<Address> Addresses { get; set; }
    }

    /// <summary>
    /// A GUID-named folder per instance; xunit creates a new instance for each test, so tests never
    /// share output files.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public ExcelExportTests()
    {
        // The folder is created here and removed recursively in Dispose, along with every exported
        // file.
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    private static XamDataGrid Grid()
    {
        // The first name begins with = to exercise formula neutralising. Brun has a negative
        // Orders value and no addresses, and Oslo is the only child record.
        return new XamDataGrid
        {
            DataSource = new List<Customer>
            {
                new Customer { Name = "=HYPERLINK(\"x\")", Region = "North", Orders = 3, Addresses = new List<Address> { new Address { City = "Oslo" } } },
                new Customer { Name = "Brun", Region = "South", Orders = -1, Addresses = new List<Address>() },
                new Customer { Name = "Cole", Region = "North", Orders = 5, Addresses = new List<Address>() },
            }
        };
    }

    /// <summary>
    /// Each row becomes its outline level, then " hidden " for a zero-height row or a single space,
    /// then its cell texts joined by bars. A missing cell prints as empty, as in "1 hidden |City".
    /// </summary>
    private static List<string> Rows(IWorkbook book)
    {
        ISheet sheet = book.GetSheetAt(0);
        List<string> rows = new List<string>();
        for (int r = 0; r <= sheet.LastRowNum; r++)
        {
            IRow row = sheet.GetRow(r);
            // In NPOI, LastCellNum is one past the last cell index, so the range covers every cell
            // of the row.
            string cells = string.Join("|", Enumerable.Range(0, row.LastCellNum).Select(c => row.GetCell(c) == null ? "" : row.GetCell(c).ToString()));
            rows.Add(row.OutlineLevel + (row.ZeroHeight ? " hidden " : " ") + cells);
        }
        return rows;
    }

    [Theory]
    [InlineData("report.xlsx", typeof(XSSFWorkbook))]
    [InlineData("report.xls", typeof(HSSFWorkbook))]
    [InlineData("report.v2.xlsx", typeof(XSSFWorkbook))]   // the extension runs from the name's first dot
    [InlineData("report", typeof(HSSFWorkbook))]           // no extension: the workbook's own format
    public void The_file_name_chooses_xls_or_xlsx(string name, Type format)
    {
        string file = Path.Combine(_folder, name);
        new DataGridExcelExporter().Export(Grid(), file);

        using (FileStream stream = File.OpenRead(file))
        {
            // WorkbookFactory detects the format from the content, not the file name, so this
            // checks what the exporter actually wrote.
            Assert.IsType(format, WorkbookFactory.Create(stream));
        }
    }

    [Fact]
    public void Header_data_and_child_rows_are_written_with_formulas_neutralised()
    {
        string file = Path.Combine(_folder, "customers.xlsx");
        new DataGridExcelExporter().Export(Grid(), file);

        // Each child record follows its parent at outline level 1 and is hidden, and the text that
        // starts with = gains a leading apostrophe.
        Assert.Equal(new[]
        {
            "0 Name|Region|Orders",
            "0 '=HYPERLINK(\"x\")|North|3",
            "1 hidden |City",                 // the child band's header, one column in
            "1 hidden |Oslo",
            "0 Brun|South|-1",
            "0 Cole|North|5",
        }, Rows(WorkbookFactory.Create(file)));
    }

    [Fact]
    public void Without_actual_positions_headers_stand_over_their_cells()
    {
        string file = Path.Combine(_folder, "plain.xlsx");
        // With IsActualPositionExist off, the child band starts in the first column instead of one
        // column in.
        new DataGridExcelExporter { IsActualPositionExist = false }.Export(Grid(), file);

        List<string> rows = Rows(WorkbookFactory.Create(file));
        Assert.Equal("1 hidden City", rows[2]);
        Assert.Equal("1 hidden Oslo", rows[3]);
    }

    [Fact]
    public void Group_by_rows_carry_their_value_and_nest_the_records()
    {
        XamDataGrid grid = Grid();
        Assert.Equal(3, grid.Records.Count);   // the records make the layout from the item type
        FieldLayout layout = grid.FieldLayouts[0];
        // A group-by sort on Region is added to the layout, then the data source is reassigned
        // with a copy of the same customers.
        layout.SortedFields.Add(new FieldSortDescription { Field = layout.Fields["Region"], IsGroupBy = true });
        grid.DataSource = new List<Customer>(grid.DataSource.Cast<Customer>());
        MemoryStream stream = new MemoryStream();

        new DataGridExcelExporter().Export(grid, stream);

        // Rewound to the start so that NPOI reads the workbook from its first byte.
        stream.Position = 0;
        List<string> rows = Rows(WorkbookFactory.Create(stream));
        // A group row holds its value in the first cell, followed by empty cells for the three
        // fields. Records nest one level under their group and child rows two levels, so child
        // headers move one column further right.
        Assert.Equal("0 North|||", rows[0]);
        Assert.Equal("1 hidden |Name|Region|Orders", rows[1]);
        Assert.Equal("2 hidden ||City", rows[3]);
        Assert.Equal("0 South|||", rows[6]);
        Assert.Equal("1 hidden |Brun|South|-1", rows[8]);
    }

    [Fact]
    public void With_the_grid_setting_off_texts_are_written_as_given()
    {
        string file = Path.Combine(_folder, "plain.xls");
        // The setting is static, so it is restored to true in finally, even if Export throws, to
        // keep other tests from seeing it off.
        PFXDataGrid.MitigateExcelFormulaInjection = false;
        try
        {
            new DataGridExcelExporter().Export(Grid(), file);
        }
        finally
        {
            PFXDataGrid.MitigateExcelFormulaInjection = true;
        }

        Assert.Equal("0 =HYPERLINK(\"x\")|North|3", Rows(WorkbookFactory.Create(file))[1]);
    }
}
