/*
 * A WPF user control that shows a report view model as an expandable tree grid, and can print it,
 * copy it through a routed command, drill into a row on double-click, or export it into the
 * selected forecast's shared Excel workbook. Each DataContext change rebuilds the grid from the
 * "master" layout, sizes the columns to the main window, then checks the forecast's per-report
 * exporting flags. An export writes the grid into a named worksheet while exporter events indent
 * names, apply number formats and bold totals with borders, then saves the workbook. Export stores
 * the currency symbol and report type in fields that those handlers read later.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Documents.Excel;
using Color = System.Drawing.Color;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dalrilia.View
{
    /// <summary>
    ///     Interaction logic for DataGridView.xaml
    /// </summary>
    public partial class DataGridView : UserControl
    {
        #region Event Handlers
        /// <summary>
        /// Bound in the constructor to ExecutedCopyCommand, which calls the view model's Export
        /// rather than copying anything itself.
        /// </summary>
        public static RoutedCommand CopyCommand = new RoutedCommand();
        #endregion
        #region Field Names

        /// <summary>
        /// Exact total-row names in the Name column that get bold text and borders on export,
        /// grouped for funds flow, cash flow, balance sheet and profit and loss. GROSS_PROFIT_PER
        /// is matched by suffix instead.
        /// </summary>
        private const string TOTAL_WORKING_CAPITAL_CHANGES = "TOTAL WORKING CAPITAL CHANGES";
        private const string TOTAL_CASH_INFLOW_FROM_OPERATIONS = "TOTAL CASH INFLOW FROM OPERATIONS";
        private const string TOTAL_CASH_INFLOW = "TOTAL CASH INFLOW";

        private const string TOTAL_RECEIPTS = "TOTAL RECEIPTS";
        private const string TOTAL_PAYMENTS = "TOTAL PAYMENTS";
        private const string NET_CASHFLOW = "NET CASHFLOW";
        private const string OPENING_BANK = "OPENING BANK";
        private const string CLOSING_BANK = "CLOSING BANK";

        private const string TOTAL_FIXED_ASSETS = "TOTAL FIXED ASSETS";
        private const string TOTAL_CURRENT_ASSETS = "TOTAL CURRENT ASSETS";
        private const string TOTAL_CREDITORS_DUE_WITHIN_ONE_YEAR = "TOTAL CREDITORS DUE WITHIN ONE YEAR";
        private const string NET_CURRENT_ASSETS = "NET CURRENT ASSETS";
        private const string TOTAL_CREDITORS_DUE_AFTER_ONE_YEAR = "TOTAL CREDITORS DUE AFTER ONE YEAR";
        private const string TOTAL_NET_ASSETS = "TOTAL NET ASSETS";
        private const string TOTAL_CAPITAL_AND_RESERVES = "TOTAL CAPITAL AND RESERVES";

        private const string TOTAL_TURNOVER = "TOTAL TURNOVER";
        private const string GROSS_PROFIT = "GROSS PROFIT";
        private const string GROSS_PROFIT_PER = "GROSS PROFIT %";
        private const string TOTAL_OTHER_COSTS = "TOTAL OTHER COSTS";
        private const string OPERATING_PROFIT = "OPERATING PROFIT";
        private const string NET_PROFIT = "NET PROFIT";
        private const string PROFIT_AFTER_TAX = "PROFIT AFTER TAX";
        private const string PROFIT_AFTER_TAX_AND_DIVIDEND = "PROFIT AFTER TAX AND DIVIDEND";
        private const string ACCUMULATED_PROFIT = "ACCUMULATED PROFIT";

        #endregion
        /// <summary>
        /// Defaults to "$" and is replaced from the forecast's local currency each time Export
        /// runs, before CellExportedEH reads it.
        /// </summary>
        private String currencySymbol = "$";
        private String percentageSymbol = "%";
        /// <summary>
        /// Set by Export just before the exporter runs, so that ExportedComplete can pass the same
        /// report type to SaveWorkBook when the export ends.
        /// </summary>
        private NodeType _reportType;

        public DataGridView()
        {
            InitializeComponent();
            // The binding lives in this control's CommandBindings, so CopyCommand reaches
            // ExecutedCopyCommand only when it is routed through this control.
            CommandBinding commandBinding = new CommandBinding(CopyCommand, ExecutedCopyCommand);
            CommandBindings.Add(commandBinding);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void xamDataGrid1_AssigningFieldLayoutToItem(object sender, AssigningFieldLayoutToItemEventArgs e)
        {
            // Every record, child records included, gets the first layout (the "master" layout
            // added by InitFieldLayout), so the whole tree shares one set of columns.
            e.FieldLayout = ((DataPresenterBase) sender).FieldLayouts[0];
        }

        /// <summary>
        /// Gives the name column a fixed width by size band and splits the rest evenly across the
        /// other columns. Example: a restored window 1200 wide gives 1020, which is below 1500, so
        /// the name width is 225; with 10 visible fields, (1020 - 225) / 8 = 99.4, which falls
        /// inside 70..150.
        /// </summary>
        private void ResizeColumns(XamTreeGrid xamDataGrid, double windowWidth = 0)
        {
            // A width of 0, the default, means the width is measured from the main window here,
            // less 180 reserved pixels.
            if (windowWidth == 0)
            {
                if (Application.Current.MainWindow.WindowState == WindowState.Maximized)
                {
                    // A maximised window's Width does not report its full maximised size, so the
                    // primary screen width is used instead.
                    windowWidth = SystemParameters.PrimaryScreenWidth - 180;
                }
                else
                {
                    windowWidth = Application.Current.MainWindow.Width - 180;
                }
            }
            var count = 0;
            // Only the first layout's visible fields are counted, and that count sets the width of
            // columns in every layout.
            foreach (var field in xamDataGrid.FieldLayouts[0].Fields)
            {
                if (field.Visibility == Visibility.Visible)
                {
                    count ++;
                }
            }

            var nameFieldLength = 0.0;

            if (windowWidth < 1000)
            {
                nameFieldLength = 175.0;
            }
            else if (windowWidth < 1500)
            {
                nameFieldLength = 225.0;
            }
            else
            {
                nameFieldLength = 300.0;
            }

            var minWidth = 70;
            // The share is clamped to 70..150. The maths is in double, so exactly two visible
            // fields gives a zero divisor and an infinite share, which the clamp turns into 150.
            var columnWidth = Math.Min(150.0, Math.Max(minWidth, (windowWidth - nameFieldLength) / (count - 2)));


            for (var i = 0; i < xamDataGrid.FieldLayouts.Count; i++)
            {
                if (xamDataGrid.FieldLayouts[i].Fields.Count > 0)
                {
                    // The third field is the name column. The guard only checks that the layout
                    // has fields at all.
                    xamDataGrid.FieldLayouts[i].Fields[2].Width = new FieldLength(nameFieldLength);  //  Name
                }
                // Any exception while styling Blank fields is swallowed, so the layout-wide width
                // below is still applied.
                try
                {
                    foreach (var field in xamDataGrid.FieldLayouts[i].Fields)
                    {
                        // Fields named "Blank" become 15-pixel spacer columns with an empty
                        // header.
                        if (field.Name == "Blank")
                        {
                            field.Width = new FieldLength(15);
                            field.Label = "";
                        }
                    }
                }
                catch
                {
                    // ignored
                }
                // The computed share is set as the layout-wide field width after the explicit
                // widths given to the name and Blank fields.
                xamDataGrid.FieldLayouts[i].FieldSettings.Width = new FieldLength(columnWidth);

            }
        }

        /// <summary>
        /// The order matters: ResizeColumns needs the layout that InitFieldLayout installs, and
        /// CheckExport exports the grid only after it has been filled and sized.
        /// </summary>
        private void xamDataGrid1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var xamDataGrid = (XamTreeGrid)sender;
            InitFieldLayout(xamDataGrid);

            ResizeColumns(xamDataGrid);

            CheckExport();
        }

        private void InitFieldLayout(XamTreeGrid xamDataGrid)
        {
            // Clearing first means each DataContext change starts from the single "master" layout
            // taken from grdReport's resources, not from layouts built up earlier.
            xamDataGrid.FieldLayouts.Clear();
            xamDataGrid.FieldLayouts.Add(grdReport.Resources["master"] as FieldLayout);
            xamDataGrid.FieldLayouts[0].Key = "master";
            // The DataContext is used directly as the grid's items. It must be enumerable, or the
            // cast throws.
            xamDataGrid.DataSource = (System.Collections.IEnumerable)xamDataGrid.DataContext;

            // Expanding every record recursively matters later: Export keeps the expanded state,
            // so the whole tree reaches the worksheet.
            xamDataGrid.FieldLayoutSettings.ExpansionIndicatorDisplayMode = ExpansionIndicatorDisplayMode.CheckOnExpand;
            xamDataGrid.Records.ExpandAll(true);
        }

        private void xamDataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Expects the active record to wrap a DataRowView with a RecordNodeId column. A
                // missing active record or any failed cast ends up in the empty catch, so the
                // double-click does nothing.
                var dataRecord = (DataRecord) ((DataPresenterBase) sender).ActiveRecord;

                var recordNodeId = ((DataRowView) dataRecord.DataItem).Row["RecordNodeId"];
                // Rows with no node id (DBNull) are not drilled into. Other values are unboxed as
                // int? and passed to the forecast view model's DrillDown.
                if (!(recordNodeId is DBNull))
                {
                    ((ReportDataViewModel)DataContext).ForecastVM.DrillDown((int?)recordNodeId);
                }
            }
            catch
            {
                // ignored
            }
        }

        void ExecutedCopyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            ((ReportDataViewModel) DataContext).Export();
        }

        private void print_Click(object sender, RoutedEventArgs e)
        {
            // The footer is the fixed courtesy line, prefixed by the forecast's own message on a
            // separate line unless the watermark is the message source, then followed by " - " and
            // the date in dd-MMM-yyyy form when ShowDate is set.
            string courtesyMessage = "Prepared using Forecast 5";
            string date            = "";

            var report             = ((ReportDataViewModel) DataContext).Report;
            var forecast           = report.Forecast;

            // Two header lines: "company - subheading", then the report's localized label in upper
            // case.
            var headerText         = forecast.CompanyName + " - " + forecast.SubHeading + "\n" + report.LocalizedLabel.ToUpper();

            var headerTemplate     = Resources["PagePresenterHeaderTemplate"] as DataTemplate;
            var footerTemplate     = Resources["PagePresenterFooterTemplate"] as DataTemplate;

            if (forecast.Settings.CourtesyMessageSource != CourtesyMessageSource.CurrentWatermark)
            {
                courtesyMessage = forecast.Settings.Message + "\n" + courtesyMessage;
            }

            if (forecast.Settings.ShowDate)
            {
                date = " - " + DateTime.Now.ToString("dd-MMM-yyyy");
            }

            ViewUtilities.DoGridPrint(headerText, xamDataGrid1, headerTemplate, footerTemplate, courtesyMessage + date);
        }

        /// <summary>
        /// Exports the grid into the selected forecast's workbook. Only IOException is caught here,
        /// and the user is told to close open Excel files; any other exception propagates to the
        /// caller.
        /// </summary>
        private void Export(NodeType reportType)
        {
            try
            {
                var workbook = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Workbook;
                var forecastVM = MainWindowViewModel.MainWindowVM.SelectedForecastVM;
                currencySymbol = forecastVM.Forecast.LocalCurrency.Symbol;

                var report = ((ReportDataViewModel)DataContext).Report;

                // The sheet name is the upper-cased OtrLabel. Non-variance reports append the view
                // model's Label in brackets with no space, so OtrLabel "Cash Flow" with Label
                // "Monthly" gives "CASH FLOW(Monthly)".
                var name = report.OtrLabel.ToUpper();
                var label = report.LocalizedLabel.ToUpper();
                if (!(report is VarianceReport))
                {

                    var reportType1 = ((ReportDataViewModel)DataContext).Label;

                    var suffix = "(" + reportType1 + ")";
                    name += suffix;
                    label += suffix;
                }

                Worksheet worksheet;

                // An existing sheet with the same name is reused, so a repeated export writes into
                // it again, and any header it already has is kept by the blank check below.
                if (workbook.Worksheets.Exists(name))
                {
                    worksheet = workbook.Worksheets[name];
                }
                else
                {
                    worksheet = workbook.Worksheets.Add(name);
                }

                // A new exporter is created on each call, so its handlers are attached once per
                // export.
                var exporter = new DataPresenterExcelExporter();

                _reportType = reportType;

                exporter.CellExporting += CellExportingEH;
                exporter.CellExported += CellExportedEH;
                exporter.ExportEnded += ExportedComplete;
                exporter.HeaderLabelExported += HeaderLabelExportedComplete;

                worksheet.PrintOptions.Orientation = Infragistics.Documents.Excel.Orientation.Landscape;
                worksheet.PrintOptions.ScalingType = ScalingType.FitToPages;
                worksheet.PrintOptions.PaperSize = PaperSize.A4;
                // "&L&20" puts the label in the left header section at font size 20. Only a blank
                // header is overwritten.
                if (string.IsNullOrEmpty(worksheet.PrintOptions.Header.Trim()))
                {
                    worksheet.PrintOptions.Header = "&L&20" + label;
                }
                // A vertical page count of 0 puts no limit on the number of pages down, within the
                // fit-to-pages scaling.
                worksheet.PrintOptions.MaxPagesVertically = 0;
                // The assumptions report has a fixed first column and a wide second column that
                // wraps its text: 207 and 597 pixels, as Width takes 1/256 of a 7-pixel character.
                if (report is AssumptionsReport)
                {
                    worksheet.Columns[0].Width = 207 * 256 / 7;
                    worksheet.Columns[1].Width = 597 * 256 / 7;
                    worksheet.Columns[1].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                }

                // Field settings, layout settings and the expanded state are all kept, so the
                // sheet mirrors the on-screen widths and the fully expanded tree.
                exporter.Export(xamDataGrid1, worksheet, new ExportOptions { ExcludeFieldSettings = false, ExcludeFieldLayoutSettings = false, ExcludeExpandedState = false });
            }
            catch (IOException e)
            {
                System.Windows.MessageBox.Show("An error occured while using the template: \r\n\r\n" + e.Message + "\r\n\r\nIf you have any Excel files open, close them and try again.",
                    "Excel Export", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void HeaderLabelExportedComplete(object sender, HeaderLabelExportedEventArgs e)
        {
           // Centres each exported column header cell.
           e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex].CellFormat.Alignment = HorizontalCellAlignment.Center;
        }

        /// <summary>
        /// Runs when the exporter finishes. It saves the whole shared workbook to the forecast's
        /// WorkBookPath, then hands the report type stored by Export to SaveWorkBook.
        /// </summary>
        void ExportedComplete(object sender, ExportEndedEventArgs e)
        {
            e.Workbook.Save(MainWindowViewModel.MainWindowVM.SelectedForecastVM.WorkBookPath);
            MainWindowViewModel.MainWindowVM.SelectedForecastVM.SaveWorkBook(_reportType);
        }

        void CellExportingEH(object sender, CellExportingEventArgs e)
        {
            // The nesting depth is the number of '/' separators in NodePath. "a/b/c" gives 2, so
            // four spaces are added. This assumes every record has a NodePath value.
            var indent = e.Record.Cells["NodePath"].Value.ToString().Split('/').Length - 1;
            
            if (e.CurrentColumnIndex == 0)
            {
                // Only the first column is rewritten, as the record's Name with two spaces per
                // level, because Excel shows no tree.
                e.Value = (new string(' ', indent*2)) + e.Record.Cells["Name"].Value;
            }
        }

        void CellExportedEH(object sender, CellExportedEventArgs e)
        {
            var ratio = false;

            // The format of the worksheet cell just written. Every rule below changes this one
            // cell only.
            var tmCF =
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex].
                    CellFormat;
            

            // Integer division by 10000 makes this bold any node type below 40000. For example,
            // 25000 gives 2 and is bold, while 41000 gives 4 and is not. An empty NodeType skips
            // the test, and the value must be a boxed int.
            if (!string.IsNullOrEmpty(e.Record.Cells["NodeType"].Value.ToString()) &&
                (int) e.Record.Cells["NodeType"].Value/10000 <= 3)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if ((int)e.Record.Cells["NodeType"].Value == (int)NodeType.Ratio)
                {
                    ratio = true;
                }
            }

            // A NodePath ending in "?" gets a thin top border on its value cells, but not on the
            // name cell.
            if (((string) e.Record.Cells["NodePath"].Value).EndsWith("?") && e.CurrentColumnIndex != 0)
            {
                tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
            }

            decimal value;
            value = 0;
            var budgetDataTypeString = e.Record.Cells["BudgetDataType"].Value.ToString();
            // An empty BudgetDataType counts as 0. Otherwise the text must parse as an int, or
            // int.Parse throws.
            var sty = (NodeType)(string.IsNullOrEmpty(budgetDataTypeString) ? 0 : int.Parse(budgetDataTypeString));

            // Number formats apply only when the cell value parses as a decimal, so text cells
            // keep their default format.
            if (e.Value  != null &&  Decimal.TryParse(e.Value.ToString(), out value))
            {
                if (sty != NodeType.StaffBudgetVariable && !ratio)
                {
                    // Excel sections for positive, negative and zero: with "$", 1234.6 shows
                    // "$1,235", -1234.6 shows "($1,235)" in red, and 0 shows "$0".
                    // StaffBudgetVariable rows that are not ratios get no format at all.
                    tmCF.FormatString = currencySymbol + "#,##0;(" + currencySymbol +"#,##0);" + currencySymbol +"0";
                    if (value < 0)
                    {
                        tmCF.Font.ColorInfo = new WorkbookColorInfo(Color.Red);
                    }
                }
                else if (ratio)
                {
                    // Ratio rows use the same layout without the currency symbol.
                    tmCF.FormatString = "#,##0;(#,##0);0";
                    if (value < 0)
                    {
                        tmCF.Font.ColorInfo = new WorkbookColorInfo(Color.Red);
                    }
                }
            }

            // The name-based rules run for every row of every report, after the formats above. A
            // matching total can therefore replace the "?" top border, and a name matches at most
            // one of these rules.
            CheckFundsFlowCellFormat(e, tmCF);
            CheckCashFlowCellFormat(e, tmCF);
            CheckBalanceSheetCellFormat(e, tmCF);
            CheckProfitAndLossCellFormat(e, tmCF);
        }

        /// <summary>
        /// Profit and loss totals are bold in every column, but get borders only on value columns.
        /// ACCUMULATED PROFIT and rows ending in GROSS PROFIT % explicitly clear both borders,
        /// which also removes a "?" top border.
        /// </summary>
        private static void CheckProfitAndLossCellFormat(CellExportedEventArgs e, IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_TURNOVER)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Thin;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == GROSS_PROFIT)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Thin;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_OTHER_COSTS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Thin;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == NET_PROFIT)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == PROFIT_AFTER_TAX)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == PROFIT_AFTER_TAX_AND_DIVIDEND)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == ACCUMULATED_PROFIT)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.None;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.None;
                }
            }

            // Matched by suffix, so any name ending in "GROSS PROFIT %" is styled, including ones
            // with a prefix.
            if (e.Record.Cells["Name"].Value.ToString().EndsWith(GROSS_PROFIT_PER))
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.None;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.None;
                }
            }
        }

        /// <summary>
        /// Balance sheet subtotals get a thin top and double bottom border on value cells. TOTAL
        /// NET ASSETS and TOTAL CAPITAL AND RESERVES get double borders on both sides.
        /// </summary>
        private static void CheckBalanceSheetCellFormat(CellExportedEventArgs e, IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_FIXED_ASSETS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CURRENT_ASSETS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CREDITORS_DUE_WITHIN_ONE_YEAR)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == NET_CURRENT_ASSETS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CREDITORS_DUE_AFTER_ONE_YEAR)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_NET_ASSETS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CAPITAL_AND_RESERVES)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }
        }

        /// <summary>
        /// Receipts, payments and opening bank totals get thin over double. NET CASHFLOW and
        /// CLOSING BANK get double on both sides.
        /// </summary>
        private static void CheckCashFlowCellFormat(CellExportedEventArgs e, IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_RECEIPTS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_PAYMENTS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == NET_CASHFLOW)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == OPENING_BANK)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == CLOSING_BANK)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }
        }

        /// <summary>
        /// Matching is exact, so TOTAL CASH INFLOW does not also catch TOTAL CASH INFLOW FROM
        /// OPERATIONS. Each of the two gets its own borders.
        /// </summary>
        private static void CheckFundsFlowCellFormat(CellExportedEventArgs e, IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_WORKING_CAPITAL_CHANGES)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Thin;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CASH_INFLOW_FROM_OPERATIONS)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }

            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CASH_INFLOW)
            {
                tmCF.Font.Bold = ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = CellBorderLineStyle.Double;
                }
            }
        }

        /// <summary>
        /// Called after every DataContext change. An export runs only when the shown report's type
        /// matches and the selected forecast's matching exporting flag is set.
        /// </summary>
        private void CheckExport()
        {

            // A null DataContext means there is no report to check, so it returns before the view
            // model cast.
            if (DataContext == null)
            {
                return;
            }

            var report = ((ReportDataViewModel)DataContext).Report;

            // Each test is a separate if, not else-if, so every matching type and flag pair
            // triggers its own Export with the node type that is later passed to SaveWorkBook.
            if (report is ProfitAndLoss && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsPnLExporting)
            {
                Export(NodeType.ProfitAndLossReport);
            }
            if (report is ProfitAndLossByDepartment && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsPnLByDepartmentExporting)
            {
                Export(NodeType.ProfitAndLossByDepartmentReport);
            }
            if (report is BalanceSheet && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsBalanceSheetExporting)
            {
                Export(NodeType.BalanceSheetReport);
            }
            if (report is CashFlow && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsCashFlowExporting)
            {
                Export(NodeType.CashFlowReport);
            }
            if (report is DailyCashFlow && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsDailyCashFlowExporting)
            {
                Export(NodeType.DailyCashFlowReport);
            }
            if (report is FundsFlow && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsFundsFlowExporting)
            {
                Export(NodeType.FundsFlowReport);
            }
            if (report is FixedAssetSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsFixedAssetScheduleExporting)
            {
                Export(NodeType.FixedAssetScheduleReport);
            }
            if (report is VarianceProfitAndLoss && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsVariancePnLExporting)
            {
                Export(NodeType.VarianceProfitAndLossReport);
            }
            if (report is VarianceProfitAndLossByDepartment && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsVariancePnLByDepartmentExporting)
            {
                Export(NodeType.VarianceProfitAndLossByDepartmentReport);
            }
            if (report is VarianceBalanceSheet && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsVarianceBalanceSheetExporting)
            {
                Export(NodeType.VarianceBalanceSheetReport);
            }
            if (report is VarianceCashFlow && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsVarianceCashFlowExporting)
            {
                Export(NodeType.VarianceCashFlowReport);
            }
            if (report is VarianceFundsFlow && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsVarianceFundsFlowExporting)
            {
                Export(NodeType.VarianceFundsFlowReport);
            }
            if (report is EmployeeSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsEmployeeScheduleExporting)
            {
                Export(NodeType.EmployeeScheduleReport);
            }
            if (report is LoansReceivedSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsLoansReceivedScheduleExporting)
            {
                Export(NodeType.LoansReceivedScheduleReport);
            }
            if (report is LoansMadeSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsLoansMadeScheduleExporting)
            {
                Export(NodeType.LoansMadeScheduleReport);
            }
            if (report is SalesTaxSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsSalesTaxScheduleExporting)
            {
                Export(NodeType.SalesTaxScheduleReport);
            }
            if (report is StatisticsAndRatios && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsStatsAndRatiosScheduleExporting)
            {
                Export(NodeType.StatsAndRatiosScheduleReport);
            }
            
            // The consolidation schedules map to the Cons node types.
            if (report is AssociateInterestSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsAssociateInterestScheduleExporting)
            {
                Export(NodeType.ConsAssociateScheduleReport);
            }
            if (report is MinorityInterestSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsMinorityInterestScheduleExporting)
            {
                Export(NodeType.ConsMinorityInterestScheduleReport);
            }
            if (report is EliminationPnLSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsEliminationPnLScheduleExporting)
            {
                Export(NodeType.ConsEliminationPnLScheduleReport);
            }
            if (report is EliminationCashFlowSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsEliminationCashFlowScheduleExporting)
            {
                Export(NodeType.ConsEliminationCashFlowScheduleReport);
            }
            if (report is EliminationBalanceSheetSchedule && MainWindowViewModel.MainWindowVM.SelectedForecastVM.IsEliminationBalanceSheetScheduleExporting)
            {
                Export(NodeType.ConsEliminationBalanceSheetScheduleReport);
            }
        }

        private void xamDataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
