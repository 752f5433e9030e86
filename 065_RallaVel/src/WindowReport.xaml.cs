/*
 * Shows a print preview of a XamDataGrid and exports it to Excel or Word, optionally limited to
 * what is selected in the grid. The constructor snapshots the selected records, or else the
 * selected cells, along with their data items, then builds a one-section report over the grid and
 * generates the preview. For selection printing, section_PaginationStarting hooks the presenter
 * that the report paginates. Its record and field-layout handlers then collapse every record and
 * field outside the snapshot. Page orientation is read from and written back to application
 * settings, and changing it regenerates the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Reporting;
using System.Printing;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infragistics.Windows.Reporting.Events;
using Infragistics.Windows.DataPresenter.Events;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for WindowReport.xaml
    /// </summary>
    partial class WindowReport : Window
    {
        /// <summary>
        /// All is the default, and it also applies when selection printing is asked for but nothing
        /// is selected; then no collection is filled and nothing is hidden.
        /// </summary>
        enum RecordDisplayMode { All, SelectedRecords, SelectedCells };

        RecordDisplayMode _recordDisplayMode;
        /// <summary>
        /// Holds the data items behind the selected records or cells; records met while printing
        /// are matched by data item against this list.
        /// </summary>
        List<object> _selectedDataItems = new List<object>();
        List<Cell> _selectedCellCollection;
        List<Record> _selectedRecordCollection;
        bool _isSelectedOnly;

        XamDataGrid _grid;
        DataPresenterBase _presenter;

        bool _orientationPortrait = false;
        bool _orientationLandscape = false;

        public WindowReport(XamDataGrid grid, bool isSelectedOnly, bool generatePreviewTwice = false)
        {
            _grid = grid;
            _isSelectedOnly = isSelectedOnly;

            if (_isSelectedOnly)
            {
                // Records take precedence over cells: cells are only examined when no record is
                // selected.
                if (grid.SelectedItems.Records.Count > 0)
                {
                    _recordDisplayMode = RecordDisplayMode.SelectedRecords;
                    _selectedRecordCollection = new List<Record>();
                    foreach (Record record in grid.SelectedItems.Records)
                    {
                        _selectedRecordCollection.Add(record);

                        // Only DataRecord entries carry a data item; other record kinds are kept
                        // in _selectedRecordCollection but add nothing here.
                        if (record is DataRecord)
                        {
                            object o = (record as DataRecord).DataItem;
                            if (o != null)
                            {
                                _selectedDataItems.Add(o);
                            }
                        }

                    }
                }
                else if (grid.SelectedItems.Cells.Count > 0)
                {
                    _recordDisplayMode = RecordDisplayMode.SelectedCells;
                    _selectedCellCollection = new List<Cell>();
                    foreach (Cell cell in grid.SelectedItems.Cells)
                    {
                        _selectedCellCollection.Add(cell);
                        // Several selected cells in one row add the same data item more than once;
                        // that does no harm because the list is only queried with Contains.
                        object o = cell.Record.DataItem;
                        if (o != null)
                        {
                            _selectedDataItems.Add(o);
                        }
                    }
                }
            }

            using (new MouseCursorOverride(Cursors.Wait))
            {
                // The saved setting holds the enum name, so it is compared with
                // Landscape.ToString(); any other value, including empty, means portrait.
                _orientationLandscape = Properties.Settings.Default.PageOrientation == Infragistics.Windows.Reporting.PageOrientation.Landscape.ToString();
                // The backing fields are set directly, before InitializeComponent, so the starting
                // values are in place without running the property setters, which would regenerate
                // the preview.
                _orientationPortrait = !_orientationLandscape;

                InitializeComponent();

                Report aReport = new Report();
                EmbeddedVisualReportSection reportSection = new EmbeddedVisualReportSection(grid);
                aReport.Sections.Add(reportSection);

                if (_isSelectedOnly)
                {
                    // This handler is only needed for selection printing; without it every record
                    // of the grid is printed.
                    reportSection.PaginationStarting += section_PaginationStarting;
                }

                Owner = App.Current.MainWindow;
                xamReportPreview1.GeneratePreview(aReport, false, false);

                // Switching to landscape regenerates the preview once more with the new
                // orientation.
                if (_orientationLandscape)
                {
                    SetPageOrientationLandscape();
                }

                Show();

                // generatePreviewTwice because the Infragistics report printing gets 
                // hinky when there are portrait-oriented headers followed by landscape pages
                if (generatePreviewTwice)
                {
                    xamReportPreview1.GeneratePreview(aReport, false, false);
                }




            }

        }


        public bool OrientationPortrait
        {
            get { return _orientationPortrait; }
            set
            {
                _orientationPortrait = value;

                // Only setting true has an effect: it saves Portrait and rebuilds the preview,
                // while false is just stored; the null check covers a set that happens before the
                // preview control exists.
                if (_orientationPortrait && (xamReportPreview1 != null))
                {
                    Properties.Settings.Default.PageOrientation = Infragistics.Windows.Reporting.PageOrientation.Portrait.ToString();
                    xamReportPreview1.Report.ReportSettings.PageOrientation = Infragistics.Windows.Reporting.PageOrientation.Portrait;
                    xamReportPreview1.GeneratePreview(xamReportPreview1.Report, false, false);
                }
            }
        }

        public bool OrientationLandscape
        {
            get { return _orientationLandscape; }

            set
            {
                _orientationLandscape = value;
                // As with OrientationPortrait, false is only stored; true saves the setting and
                // regenerates through SetPageOrientationLandscape.
                if (_orientationLandscape && (xamReportPreview1 != null))
                {
                    Properties.Settings.Default.PageOrientation = Infragistics.Windows.Reporting.PageOrientation.Landscape.ToString();
                    SetPageOrientationLandscape();
                }
            }

        }

        void section_PaginationStarting(object sender, EmbeddedVisualPaginationEventArgs e)
        {
            // the printed item is going to be a grid, and we want to grab it as it is being printed
            DataPresenterBase db = e.VisualPaginator as DataPresenterBase;
            // The paginator is the presenter used to print the grid; it is kept so the export
            // buttons can export the same filtered view.
            _presenter = db;
            db.InitializeRecord += presenter_InitializeRecord;
            db.FieldLayoutInitializing += presenter_FieldLayoutInitializing;
        }


        // This accomplishes flattening hierarchy too.
        void presenter_FieldLayoutInitializing(object sender, FieldLayoutInitializingEventArgs e)
        {
            // Applies only in cell mode: for example, cells selected from fields Name and City in
            // any rows give the distinct set {Name, City}, and every other field of the layout is
            // collapsed.
            if (_selectedCellCollection != null)
            {
                var fields = _selectedCellCollection.Select(n => n.Field.Name).Distinct();
                foreach (Field f in e.FieldLayout.Fields.Where(n => !fields.Any(m => m == n.Name)))
                {
                    f.Visibility = Visibility.Collapsed;
                }
            }
        }

        void presenter_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            object dataItem = null;
            if (e.Record is DataRecord)
            {
                dataItem = (e.Record as DataRecord).DataItem;
            }
            else if (e.Record is GroupByRecord)
            {
                GroupByRecord gbr = e.Record as GroupByRecord;

                // Group rows have no data item of their own, so the first data record reached by
                // following the first child down, at most 10 levels, stands in for the group; a
                // group is kept when that first row was selected.
                var maxNestedCount = 10;
                for (int i = 0; i < maxNestedCount; i++)
                {
                    if (gbr.HasChildren)
                    {
                        if (gbr.ChildRecords.ElementAt(0) is DataRecord)
                        {
                            dataItem = (gbr.ChildRecords.ElementAt(0) as DataRecord).DataItem;
                            break;
                        }
                        else if (gbr.ChildRecords.ElementAt(0) is GroupByRecord)
                        {
                            gbr = gbr.ChildRecords.ElementAt(0) as GroupByRecord;
                        }

                    }
                }
            }



            // In record mode, a row whose data item was not selected is collapsed; the constructor
            // never adds null, so a row left with a null data item is collapsed as well.
            if (_selectedRecordCollection != null)
            {
                if (!_selectedDataItems.Contains(dataItem))
                {
                    e.Record.Visibility = Visibility.Collapsed;
                }
            }

            // Cell mode applies the same row test, so only rows holding at least one selected cell
            // remain.
            if (_recordDisplayMode == RecordDisplayMode.SelectedCells)
            {   
                if (!_selectedDataItems.Contains(dataItem))
                {
                    e.Record.Visibility = Visibility.Collapsed;                    
                }
            }



        }






        void SetPageOrientationLandscape()
        {
            // Sets landscape on the report currently shown and then regenerates its preview.
            xamReportPreview1.Report.ReportSettings.PageOrientation = Infragistics.Windows.Reporting.PageOrientation.Landscape;
            Report report = xamReportPreview1.Report;
            if ((report != null) && (report.ReportSettings.PageOrientation == Infragistics.Windows.Reporting.PageOrientation.Landscape))
            {
                xamReportPreview1.GeneratePreview(report, false, false);
                
            }
        }

        void PreviewLandscape()
        {
            // Builds a separate report over a new, empty grid with Mosaic horizontal pagination,
            // sized to the printable area of the default print queue under a portrait ticket, and
            // shows that preview.
            PRISAVEXXamDataGrid xamDataGrid = new PRISAVEXXamDataGrid();

            Report report = new Report();
            EmbeddedVisualReportSection reportVisualSection = new EmbeddedVisualReportSection(xamDataGrid);
            report.ReportSettings.HorizontalPaginationMode = HorizontalPaginationMode.Mosaic;
            report.Sections.Add(reportVisualSection);

            PrintTicket printTicket = new PrintTicket();
            printTicket.PageOrientation = System.Printing.PageOrientation.Portrait;
            PrintQueue printQueue = LocalPrintServer.GetDefaultPrintQueue();

            printQueue.UserPrintTicket = printTicket;

            PrintDialog printDialog = new PrintDialog();

            printDialog.PrintTicket = printTicket;

            // set ticket to printer
            printDialog.PrintQueue = printQueue;
            printDialog.PrintQueue.UserPrintTicket = printDialog.PrintTicket;


            report.ReportSettings.PrintQueue = printDialog.PrintQueue;

            // The printable area reflects the ticket just assigned and becomes the report's page
            // media size.
            double height = printDialog.PrintableAreaHeight;
            double width = printDialog.PrintableAreaWidth;

            report.ReportSettings.PageMediaSize = new PageMediaSize(width, height);

            xamReportPreview1.GeneratePreview(report, false, true);

            xamReportPreview1.Visibility = Visibility.Visible;

        }

        private void ButtonExportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataPresenterBase d = null;
                // Selection exports use the paginating presenter, which carries the collapsed
                // records and fields; _presenter is only set once pagination of the report section
                // has started.
                if (_isSelectedOnly)
                {
                    d = _presenter;
                }
                else
                {
                    d = _grid;
                }

                GridExporter.ExportGrid(d, GridExporterDocumentType.Excel);

            }
            catch (Exception ex)
            {
                // Any export failure is reported to the user in a message box instead of
                // propagating.
                MessageBox.Show(ex.Message);
            }

        }

        private void ButtonExportWord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same choice of export source as the Excel export.
                DataPresenterBase d = null;
                if (_isSelectedOnly)
                {
                    d = _presenter;
                }
                else
                {
                    d = _grid;
                }


                GridExporter.ExportGrid(d, GridExporterDocumentType.Word);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


    }

}
