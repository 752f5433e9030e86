// MainView.MarkersStatsAndRta's name for the results export: Miscellaneous/ExportToExcel under the name MainView calls.
namespace DataExplorer
{
    using Infragistics.Windows.DataPresenter;

    public class ExcelExporter
    {
        public static ExcelExporter Default { get; } = new ExcelExporter();

        /// <summary>The results grid's marker-type totals and markers as a workbook: <see cref="Miscellaneous.ExportToExcel"/>.</summary>
        public void Save(MainViewDataContext dataContext, XamDataGrid grid, string sheetName, string fileName) =>
            Miscellaneous.ExportToExcel.Export(dataContext, grid, sheetName, fileName);
    }
}
