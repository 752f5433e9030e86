/*
 * Shows forecast report rows in a tree grid and, when a print view model is selected, exports the
 * grid to a new sheet of that view model's Excel workbook and saves it. A DataContext change
 * drives the whole path: the grid receives the master field layout and its data, its columns are
 * sized to the main window, and Export then builds the sheet, hooks the exporter's events and
 * starts it. While exporting, the cell handlers indent names by tree depth, apply currency
 * formats, and bold or border the total rows named in the constants, and the end handler saves the
 * workbook. Export stores the report type and currency symbol in fields that those handlers read
 * later, so it has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Infragistics.Controls.Menus;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Dalrilia.Common;
using Infragistics.Windows.DataPresenter.Events;
using Image = Infragistics.Documents.Report.Graphics.Image;
using System.IO;
using Guid = System.Guid;
using Point = Infragistics.Documents.Report.Graphics.Point;

// ReSharper disable once CheckNamespace
namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for PrintOTR.xaml
    /// </summary>
    public partial class PrintOTR : UserControl
    {
        #region HANDLE HORIZONTAL

        /// <summary>
        /// Row captions compared exactly, case included, with each record's Name cell by the
        /// Check*CellFormat methods. All the constants differ, so a row can match at most one of
        /// them. These first ones serve the funds flow, cash flow and balance sheet groups.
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

        /// <summary>
        /// Profit and loss captions, read only by CheckProfitAndLossCellFormat.
        /// </summary>
        private const string TOTAL_TURNOVER = "TOTAL TURNOVER";
        private const string GROSS_PROFIT = "GROSS PROFIT";
        private const string TOTAL_OTHER_COSTS = "TOTAL OTHER COSTS";
        private const string OPERATING_PROFIT = "OPERATING PROFIT";
        private const string NET_PROFIT = "NET PROFIT";
        private const string PROFIT_AFTER_TAX = "PROFIT AFTER TAX";
        private const string PROFIT_AFTER_TAX_AND_DIVIDEND = "PROFIT AFTER TAX AND DIVIDEND";
        private const string ACCUMULATED_PROFIT = "ACCUMULATED PROFIT";
        #endregion

        #region DECLARATIONS
        /// <summary>
        /// Set by Export and read by ExportedComplete, which passes it to SaveWorkBook once the
        /// exporter finishes.
        /// </summary>
        private NodeType _reportType;
        #endregion
        /// <summary>
        /// Prefix for every currency format built in CellExportedEH. It starts as "$" and is
        /// replaced by the forecast's local currency symbol at the start of each export that has a
        /// forecast.
        /// </summary>
        private string currencySymbol = "$";

        public PrintOTR()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Runs on every DataContext change, and the order matters. InitFieldLayout must put the
        /// master layout in place before ResizeColumns reads FieldLayouts[0], and the grid must
        /// hold its data and expanded rows before CheckExport copies it to Excel.
        /// </summary>
        private void xamDataGrid1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            XamTreeGrid xamDataGrid = (XamTreeGrid)sender;
            this.InitFieldLayout(xamDataGrid);
            ResizeColumns(xamDataGrid);
            CheckExport();
        }

        /// <summary>
        /// A windowWidth of 0, the default, means the width is taken from the main window, or from
        /// the screen when maximized, less 180.
        /// </summary>
        private void ResizeColumns(XamTreeGrid xamDataGrid, double windowWidth = 0)
        {
            if (windowWidth == 0)
            {
                // A maximized window uses the primary screen width, because a WPF window's Width
                // keeps its restored size.
                if (Application.Current.MainWindow.WindowState == WindowState.Maximized)
                    windowWidth = SystemParameters.PrimaryScreenWidth - 180;
                else
                    windowWidth = Application.Current.MainWindow.Width - 180;
            }

            // Visible columns are counted in the first layout only, but the resulting width is
            // applied to every layout.
            int numberOfVisibleColumns = 0;
            foreach (Field field in xamDataGrid.FieldLayouts[0].Fields)
            {
                if (field.Visibility == Visibility.Visible)
                {
                    numberOfVisibleColumns++;
                }
            }
            double descriptionWidth;
            // The description width steps with the window: below 1000 it is 175, below 1500 it is
            // 225, and otherwise 300.
            if (windowWidth < 1000)
            {
                descriptionWidth = 175;
            }
            else if (windowWidth < 1500)
            {
                descriptionWidth = 225;
            }
            else
            {
                descriptionWidth = 300;
            }
            const int minimumWidth = 70;
            // The space left after the description column is spread over the visible columns minus
            // two, then clamped to 70..150. For example, maximized on a 1920-wide screen gives
            // 1740 and a description of 300; with 10 visible columns, 1440 / 8 = 180, which is
            // clamped to 150. A 1200-wide window gives 1020 and 225, so 12 columns give 795 / 10 =
            // 79.5. With exactly two visible columns the double division gives infinity and the
            // result is 150; with fewer, the quotient is negative and becomes 70.
            double adjustedColumnWidth = Math.Min(150, Math.Max(minimumWidth, (windowWidth - descriptionWidth) / (numberOfVisibleColumns - 2)));
            for (int i = 0; i < xamDataGrid.FieldLayouts.Count; i++)
            {   // Make the description column bigger than other columns
                if (xamDataGrid.FieldLayouts[i].Fields.Count > 0)
                    xamDataGrid.FieldLayouts[i].Fields[2].Width = new FieldLength(descriptionWidth);
                try
                {
                    foreach (Field field in xamDataGrid.FieldLayouts[i].Fields)
                    {
                        // Blank fields become 15-wide spacer columns with no header text.
                        if (field.Name == "Blank")
                        {
                            field.Width = new FieldLength(15);
                            field.Label = "";
                        }
                    }
                }
                catch
                {
                    //Blank Field is not needed where selected report is not KLOTR
                }

                // Sets the layout-wide default field width from the clamped value.
                xamDataGrid.FieldLayouts[i].FieldSettings.Width = new FieldLength(adjustedColumnWidth);

            }
        }

        private void xamDataGrid1_AssigningFieldLayoutToItem(object sender, AssigningFieldLayoutToItemEventArgs e)
        {
            // Every record, child records included, gets the first layout, so the whole tree
            // shares the master columns that ResizeColumns sized.
            e.FieldLayout = ((XamTreeGrid)sender).FieldLayouts[0];
        }

        /// <summary>
        /// Initialize the field layout for this XamDataGrid.
        /// </summary>
        private void InitFieldLayout(XamTreeGrid xamDataGrid)
        {
            // Clearing first leaves the master layout at index 0, which ResizeColumns and the
            // layout assignment handler both read.
            xamDataGrid.FieldLayouts.Clear();
            xamDataGrid.FieldLayouts.Add(this.grdReport.Resources["master"] as FieldLayout);
            xamDataGrid.FieldLayouts[0].Key = "master";

            // The DataContext is cast to IEnumerable. A null context gives a null source, and a
            // context that is not enumerable throws InvalidCastException.
            xamDataGrid.DataSource = (System.Collections.IEnumerable)xamDataGrid.DataContext;
            xamDataGrid.FieldLayoutSettings.ExpansionIndicatorDisplayMode = ExpansionIndicatorDisplayMode.CheckOnExpand;
            // Records are expanded before the export, and the export options keep expanded state,
            // so the sheet also lists the child rows.
            xamDataGrid.Records.ExpandAll(true);
        }

        private void CheckExport()
        {
            // With no data there is nothing to export. When a print view model is selected, the
            // export always runs as KLOTR, whatever report is shown.
            if (DataContext == null)
                return;
            if (MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM != null)
                Export(NodeType.KLOTR);
        }

        private void Export(NodeType reportType)
        {
            // Stored first so that ExportedComplete can pass it on after the exporter finishes.
            _reportType = reportType;
            try
            {
                // The workbook and forecast come from the selected print view model, so each
                // export adds a sheet to whatever workbook that view model holds.
                Infragistics.Documents.Excel.Workbook workBook = MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.Workbook;
                ForecastViewModel currentForecastVM = MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.SelectedForecastVM;
                // Without a selected forecast, nothing is written and no sheet is added.
                if (currentForecastVM != null)
                {
                    // Set here, before the exporter runs, because CellExportedEH builds every
                    // currency format from it.
                    currencySymbol = currentForecastVM.Forecast.LocalCurrency.Symbol;
                    Report selectedReport = MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.SelectedReportModel;

                    string worksheetName = MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportLabel.ToUpper();
                    string pageTitle = selectedReport.LocalizedLabel.ToUpper();
                    // Variance reports keep the bare label. Other reports append the node id and
                    // data label to the sheet name, and the data label to the title. For example,
                    // label "otr", node 42 and data label "Q1" give the sheet "OTR(42-Q1)".
                    if (!(selectedReport is VarianceReport))
                    {
                        string nodePath = "(" + currentForecastVM.Forecast.NodeId.ToString() + "-" + MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.ReportDataLabel + ")";
                        string date = "(" + MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.ReportDataLabel + ")";
                        worksheetName += nodePath;
                        pageTitle += date;
                    }
                    // The name is cut to 29 characters. With a one- or two-digit suffix added
                    // below, it still stays within Excel's 31-character limit for sheet names.
                    if (worksheetName.Length > 29)
                    {
                        worksheetName = worksheetName.Substring(0, 29);
                    }
                    // On a name clash, the sheet count plus one is appended. With three sheets,
                    // "OTR(42-Q1)" becomes "OTR(42-Q1)4".
                    if (workBook.Worksheets.Exists(worksheetName))
                    {
                        worksheetName += (workBook.Worksheets.Count() + 1).ToString();
                    }
                    Infragistics.Documents.Excel.Worksheet worksheet = workBook.Worksheets.Add(worksheetName);

                    DataPresenterExcelExporter exporter = new DataPresenterExcelExporter();

                    // These handlers do the indenting, number formats, header text and final save.
                    // They have to be attached before Export is called.
                    exporter.CellExporting += CellExportingEH;
                    exporter.CellExported += CellExportedEH;
                    exporter.ExportEnded += ExportedComplete;
                    exporter.HeaderLabelExported += HeaderLabelExportedComplete;
                    exporter.HeaderLabelExporting += HeaderLabelExporting;

                    worksheet.PrintOptions.Orientation = Infragistics.Documents.Excel.Orientation.Landscape;
                    worksheet.PrintOptions.ScalingType = Infragistics.Documents.Excel.ScalingType.FitToPages;
                    worksheet.PrintOptions.PaperSize = Infragistics.Documents.Excel.PaperSize.A4;
                    // A header already in the workbook is kept, and only a blank one gets the
                    // title. In the header code, &L puts the title in the left section and &20
                    // sets a 20-point font.
                    if (String.IsNullOrEmpty(worksheet.PrintOptions.Header.Trim()))
                    {
                        worksheet.PrintOptions.Header = "&L&20" + pageTitle;
                    }
                    // Zero sets no limit on the number of pages down, so fitting to pages
                    // constrains only the width.
                    worksheet.PrintOptions.MaxPagesVertically = 0;

                    // Assumptions reports are two text columns, so they get fixed widths and
                    // wrapped text instead of the grid's numeric layout: 207 and 597 pixels, as
                    // Width takes 1/256 of a 7-pixel character.
                    if (selectedReport is AssumptionsReport)
                    {
                        worksheet.Columns[0].Width = 207 * 256 / 7;
                        worksheet.Columns[1].Width = 597 * 256 / 7;
                        worksheet.Columns[1].CellFormat.WrapText = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                    }

                    // Keeping field settings, layout settings and expanded state makes the sheet
                    // follow the grid's column widths and expanded rows.
                    exporter.Export(xamDataGrid1, worksheet,
                        new Infragistics.Windows.DataPresenter.ExcelExporter.ExportOptions
                        {
                            ExcludeFieldSettings = false,
                            ExcludeFieldLayoutSettings = false,
                            ExcludeExpandedState = false
                        });
                }
            }
            catch (IOException ex)
            {
                // Only IOException is handled here, and the message suggests closing any open
                // Excel files. Other exceptions propagate to the caller.
                MessageBox.Show("An error occured while using the template: \r\n\r\n" + ex.Message + "\r\n\r\nIf you have any Excel files open, close them and try again.", "Excel Export", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void HeaderLabelExporting(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.HeaderLabelExportingEventArgs e)
        {
            // Called for each header label: the forecast name goes into column 0 of the header
            // row, and the current header cell is centred. SelectedForecastVM is read without a
            // check; this holds because Export starts the exporter only when it is set.
            e.CurrentWorksheet.Rows[e.CurrentRowIndex].SetCellValue(0, MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.SelectedForecastVM.Name.ToString());
            e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex].CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Center;
        }

        private void HeaderLabelExportedComplete(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.HeaderLabelExportedEventArgs e)
        {
            // Centres the cell once its label has been written.
            e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex].CellFormat.Alignment = Infragistics.Documents.Excel.HorizontalCellAlignment.Center;
        }

        private void ExportedComplete(object sender, Infragistics.Windows.DataPresenter.ExcelExporter.ExportEndedEventArgs e)
        {
            // The file is written to WorkBookPath before SaveWorkBook receives the report type
            // that Export stored.
            e.Workbook.Save(MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.WorkBookPath);
            MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.SaveWorkBook(_reportType);
        }

        private void CellExportingEH(object sender, CellExportingEventArgs e)
        {
            // The depth is the number of '/' separators in NodePath. For example, "a/b/c" splits
            // into 3 parts, giving depth 2, so the name gets 4 leading spaces.
            int nodeLevel = e.Record.Cells["NodePath"].Value.ToString().Split(new char[] { '/' }).Length - 1;
            // Only column 0 is replaced, with the indented Name. A null Name leaves just the
            // spaces.
            if (e.CurrentColumnIndex == 0)
            {
                e.Value = new string(' ', nodeLevel * 2) + e.Record.Cells["Name"].Value?.ToString();
            }
        }

        private void CellExportedEH(object sender, CellExportedEventArgs e)
        {
            // The format of the cell just written is adjusted in place, and later steps below can
            // overwrite earlier ones for the same cell.
            Infragistics.Documents.Excel.IWorksheetCellFormat tmCF = e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex].CellFormat;
            // Integer division of the NodeType code by 10000 picks the bold rows: 30500 gives 3
            // and is bold, while 40000 gives 4 and is not. An empty value skips the test.
            if (!(string.IsNullOrEmpty(e.Record.Cells["NodeType"].Value.ToString())) && (int)e.Record.Cells["NodeType"].Value / 10000 <= 3)
            { tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True; }
            // Rows whose NodePath ends in "≡" get a thin top border on every column except the
            // first.
            if (((string)e.Record.Cells["NodePath"].Value).EndsWith("≡") && e.CurrentColumnIndex != 0)
            {
                tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
            }
            decimal cellValue;
            cellValue = default(decimal);
            string budgetDataTypeString = e.Record.Cells["BudgetDataType"].Value.ToString();
            // An empty BudgetDataType counts as 0.
            NodeType budgetDataType = (NodeType)(String.IsNullOrEmpty(budgetDataTypeString) ? 0 : Int32.Parse(budgetDataTypeString));
            // Only values that parse as decimal, on rows whose type is not BudgetDataTypeOther,
            // get a currency format.
            if (e.Value != null && decimal.TryParse(e.Value.ToString(), out cellValue) && budgetDataType != NodeType.BudgetDataTypeOther)
            {
                // Format currency cell      //
                tmCF.FormatString = currencySymbol + "#,##0;(" + currencySymbol + "#,##0);" + currencySymbol + "0";
                // With the symbol "$", the three-part format shows 1234567 as $1,234,567, -500 as
                // ($500) and 0 as $0. Negative values are also coloured red.
                if (cellValue < decimal.Zero)
                {
                    tmCF.Font.ColorInfo = new Infragistics.Documents.Excel.WorkbookColorInfo(System.Drawing.Color.Red);
                }
            }

            // These run last, so their borders override the "≡" top border and the bold rule
            // above. Because all the caption constants differ, at most one branch across the four
            // methods matches any given row.
            CheckFundsFlowCellFormat(e, tmCF);
            CheckCashFlowCellFormat(e, tmCF);
            CheckBalanceSheetCellFormat(e, tmCF);
            CheckProfitAndLossCellFormat(e, tmCF);
        }

        /// <summary>
        /// Each branch matches one caption. Column 0 is only made bold, while the value columns
        /// also get borders. Subtotals get thin over thin, NET PROFIT gets thin over double, and
        /// the after-tax rows get double over double. ACCUMULATED PROFIT has both borders cleared,
        /// which removes any "≡" top border set earlier.
        /// </summary>
        private static void CheckProfitAndLossCellFormat(CellExportedEventArgs e, Infragistics.Documents.Excel.IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_TURNOVER)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == GROSS_PROFIT)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_OTHER_COSTS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == NET_PROFIT)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == PROFIT_AFTER_TAX)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == PROFIT_AFTER_TAX_AND_DIVIDEND)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == ACCUMULATED_PROFIT)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.None;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.None;
                }
            }
        }

        /// <summary>
        /// Column 0 is only made bold. In the value columns, totals get a thin top and a double
        /// bottom border, while TOTAL NET ASSETS and TOTAL CAPITAL AND RESERVES get double borders
        /// on both sides.
        /// </summary>
        private static void CheckBalanceSheetCellFormat(CellExportedEventArgs e, Infragistics.Documents.Excel.IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_FIXED_ASSETS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CURRENT_ASSETS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CREDITORS_DUE_WITHIN_ONE_YEAR)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == NET_CURRENT_ASSETS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CREDITORS_DUE_AFTER_ONE_YEAR)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_NET_ASSETS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CAPITAL_AND_RESERVES)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
        }

        /// <summary>
        /// Receipts, payments and opening bank get thin over double. NET CASHFLOW and CLOSING BANK
        /// get double borders on both sides, in value columns only.
        /// </summary>
        private static void CheckCashFlowCellFormat(CellExportedEventArgs e, Infragistics.Documents.Excel.IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_RECEIPTS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_PAYMENTS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == NET_CASHFLOW)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == OPENING_BANK)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == CLOSING_BANK)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
        }

        /// <summary>
        /// Working capital changes get thin borders on both sides, cash inflow from operations gets
        /// thin over double, and TOTAL CASH INFLOW gets double on both sides.
        /// </summary>
        private static void CheckFundsFlowCellFormat(CellExportedEventArgs e, Infragistics.Documents.Excel.IWorksheetCellFormat tmCF)
        {
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_WORKING_CAPITAL_CHANGES)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CASH_INFLOW_FROM_OPERATIONS)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Thin;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
            if (e.Record.Cells["Name"].Value.ToString() == TOTAL_CASH_INFLOW)
            {
                tmCF.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                if (e.CurrentColumnIndex != 0)
                {
                    tmCF.TopBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                    tmCF.BottomBorderStyle = Infragistics.Documents.Excel.CellBorderLineStyle.Double;
                }
            }
        }

        private void xamDataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void xamDataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void print_Click(object sender, RoutedEventArgs e)
        {
        }

        private void XamDataGrid1_Loaded_1(object sender, RoutedEventArgs e)
        {
        }
    }
}
