/*
 * Shows a report as a hierarchical grid and can export it to the selected forecast's Excel
 * workbook. Whenever the grid's DataContext changes, the grid is rebound and fully expanded, and
 * then CheckExport decides whether to export. Export writes the grid to a named worksheet. During
 * the export, the cell handlers indent names, bold some rows, add borders and apply currency
 * formats. When the export ends, ExportedComplete saves the workbook and reports the report type
 * recorded in _reportType.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Dalrilia.ViewModel;
using Dalrilia.Model;
using Dalrilia.Common;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Documents.Excel;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for AssumptionReportView.xaml
    /// </summary>
    public partial class AssumptionReportView
    {
        /// <summary>
        /// Set by Export before the export starts and read by ExportedComplete when it ends.
        /// </summary>
        NodeType _reportType;
        public AssumptionReportView()
        {
            InitializeComponent();
        }

        // Bind the DataSource when the DataContext is set
        private void XamDataGrid1_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var grid = (XamDataGrid)sender;
            grid.DataSource = (System.Collections.IEnumerable) grid.DataContext;

            // Expand all levels
            grid.Records.ExpandAll(true);

            // Runs after binding and ExpandAll, so an export sees every row already expanded.
            CheckExport();
        }

        private void print_Click(object sender, RoutedEventArgs e)
        {
            string courtesyMessage = "Prepared using Forecast 5";
            string userDate = "";

            Report report = ((ReportDataViewModel)DataContext).Report;
            Forecast forecast = report.Forecast;
            if (forecast.Settings.CourtesyMessageSource != CourtesyMessageSource.BuiltIn)
            {
                // A custom message sits on its own line above the standard text.
                courtesyMessage = forecast.Settings.Message + "\n" + courtesyMessage;
            }
            if (forecast.Settings.ShowDate)
            {
                userDate = " - " + DateTime.Now.ToString("dd-MMM-yyyy");
            }
            // The heading has two lines: company and subheading, then the report label in upper
            // case.
            string heading = forecast.CompanyName + " - " + forecast.SubHeading + "\n" + report.LocalizedLabel.ToUpper();
            DataTemplate pageHeaderTemplate = Resources["PagePresenterHeaderTemplate"] as DataTemplate;
            DataTemplate pageFooterTemplate = Resources["PagePresenterFooterTemplate"] as DataTemplate;
            ViewUtilities.DoGridPrint(heading, XamDataGrid1, pageHeaderTemplate, pageFooterTemplate, courtesyMessage + userDate);
        }

        private void Export(NodeType reportType)
        {
            try
            {
                Workbook wkb = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Workbook;
                ForecastViewModel fvm = MainWindowViewModel.MainWindowVM.SelectedForecastVM;
                // For example, a label "Assumptions" and cycle 2 give the sheet name
                // "ASSUMPTIONS(2)".
                string sheetName = ((ReportDataViewModel)DataContext).Report.LocalizedLabel.ToUpper() + "(" + fvm.SelectedExportCycle + ")";
                Worksheet ws;
                // An existing sheet of that name is reused instead of adding a second one.
                if (wkb.Worksheets.Exists(sheetName))
                    ws = wkb.Worksheets[sheetName];
                else
                    ws = wkb.Worksheets.Add(sheetName);

                DataPresenterExcelExporter exporter = new DataPresenterExcelExporter();
                _reportType = reportType;
                // Each call uses a new exporter, so the handlers are attached once per export.
                exporter.CellExporting += this.CellExportingEH;
                exporter.CellExported += this.CellExportedEH;
                exporter.ExportEnded += this.ExportedComplete;
                // The options keep field settings, layout settings and the expanded state, so the
                // exported rows follow the grid's hierarchy.
                exporter.Export(XamDataGrid1, ws, new ExportOptions() { ExcludeFieldSettings = false, ExcludeFieldLayoutSettings = false, ExcludeExpandedState = false });
            }

            catch (IOException ex)
            {
                // Only IOException is handled here.
                MessageBox.Show("An error occured while using the template: \r\n\r\n" + ex.Message + "\r\n\r\nIf you have any Excel files open, close them and try again.", "Excel Export", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ExportedComplete(object sender, ExportEndedEventArgs e)
        {
            // The workbook is written to the forecast's path before SaveWorkBook is told which
            // report type was exported.
            e.Workbook.Save(MainWindowViewModel.MainWindowVM.SelectedForecastVM.WorkBookPath);
            MainWindowViewModel.MainWindowVM.SelectedForecastVM.SaveWorkBook(_reportType);
        }

        private void CellExportingEH(object sender, CellExportingEventArgs e)
        {
            // The depth is the number of '/' in NodePath. For example, "A/B/C" gives 2, which
            // prefixes four spaces to the Name in column 0.
            int indent = e.Record.Cells["NodePath"].Value.ToString().Split(new char[] { '/' }).Length - 1;
            if (e.CurrentColumnIndex == 0)
            {
                e.Value = new String(' ', indent * 2) + e.Record.Cells["Name"].Value?.ToString();
            }
        }

        private void CellExportedEH(object sender, CellExportedEventArgs e)
        {
            var cf = e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex].CellFormat;
            // Make Group Nodes Bold Fonts
            if (!string.IsNullOrEmpty(e.Record.Cells["NodeType"].Value.ToString()))
            {
                // Integer division: a NodeType of 35000 gives 3 and is bolded, while 40000 gives 4
                // and is not.
                if ((int)e.Record.Cells["NodeType"].Value / 10000 <= 3)
                    cf.Font.Bold = ExcelDefaultableBoolean.True;
            }

            // Make Top Level Nodes have a Top Border
            if (e.Record.Cells["NodePath"].Value.ToString().Split(new char[] { '/' }).Length - 1 == 0)
            {
                // A top-level row has no '/' in its path. Every cell is bolded, and every column
                // except the first gets a thick top border.
                cf.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                    cf.TopBorderStyle = CellBorderLineStyle.Thick;
            }

            // If its a Summary Node, clear the top border
            if (((string)e.Record.Cells["NodePath"].Value).EndsWith("?") && e.CurrentColumnIndex != 0)
            {
                // This check runs after the top-level check, so a path ending in "?" removes any
                // border set there.
                cf.TopBorderStyle = CellBorderLineStyle.None;
            }

            // Number Formatting
            decimal result;
            if (e.Value != null && decimal.TryParse(e.Value.ToString(), out result))
            {
                // Any value that parses as a decimal gets this format. For example, -1234.5 shows
                // as ($1,234.50), and zero shows as $0.00.
                cf.FormatString = "$#,##0.00;($#,##0.00);$0.00";
                if (result < 0)
                {
                    cf.Font.ColorInfo = new WorkbookColorInfo(System.Drawing.Color.Red);
                }
            }
        }

        private void CheckExport()
        {
            if (DataContext == null)
                return;
            // An export runs only for an AssumptionsReport while the selected forecast is flagged
            // as exporting assumptions.
            if (((ReportDataViewModel)DataContext).Report is AssumptionsReport && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsAssumptionsExporting)
                Export(NodeType.AssumpitionListReport);
        }
    }
}
