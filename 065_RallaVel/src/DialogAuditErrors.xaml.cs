/*
 * Shows a list of audit errors in a dialog and lets the user print it or export it to Excel or
 * Word. The caller sets auditErrors before any button is used. Window_Loaded makes the window its
 * own DataContext, and when the dialog was built for a download it becomes a close-only notice.
 * Each output handler copies the errors into a one-column DataTable, binds its default view to a
 * new XamDataGrid with the "Print Basic" theme, and passes that grid to WindowReport or
 * GridExporter, with the cursor override scoped to the handler's using block.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Fenrevel.Wpf;

namespace RallaVel;

internal sealed partial class DialogAuditErrors
{
    /// <summary>
    /// Set only by the constructor and read in Window_Loaded to choose between the normal confirm
    /// layout and the download-blocked layout.
    /// </summary>
    private readonly bool _downloadAttempt;
    /// <summary>
    /// Loaded can be raised more than once for a WPF window, so this flag makes the setup in
    /// Window_Loaded run only on the first raise.
    /// </summary>
    private bool _isloaded;

    public DialogAuditErrors(bool downloadAttempt = false)
    {
        // Runs first so the named elements such as buttonOK and textBlockMessage exist before any
        // handler uses them.
        InitializeComponent();
        _downloadAttempt = downloadAttempt;
    }

    /// <summary>
    /// All three output handlers enumerate this; if it is null when one of them runs, the foreach
    /// throws, and only the export handlers catch that and show the message.
    /// </summary>
    public AuditErrors auditErrors { get; set; }

    private void buttonOK_Click(object sender, RoutedEventArgs e)
    {
        // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog return
        // true; the Cancel handler does the same with false.
        DialogResult = true;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        if (_isloaded) return;
        _isloaded = true;

        // Binding paths in the XAML resolve against this window, which lets them reach
        // auditErrors.
        DataContext = this;

        // If we reach here from download, then we hide the OK button and prompt the user with a different message

        if (_downloadAttempt)
        {
            // With OK collapsed, the renamed Cancel button is the only button left, so a download
            // attempt ends with DialogResult false.
            buttonOK.Visibility = Visibility.Collapsed;
            textBlockMessage.Text = "You cannot download a file with audit errors";
            buttonCancel.Content = "Close";
        }
    }

    private void buttonCancel_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    private void ButtonPrint_Click(object sender, RoutedEventArgs e)
    {
        using (new MouseCursorOverride(Cursors.Wait))
        {
            // wrap the point name strings in a datatable
            var dataTable = new DataTable();
            // Each error fills the single column of one new row, so a list of 3 errors gives a
            // table of 3 rows.
            dataTable.Columns.Add("Audit Errors", typeof(string));
            foreach (var error in auditErrors)
            {
                dataTable.Rows.Add(error);
            }

            // set up the XamDataGrid to print
            var xdg = new XamDataGrid
            {
                // also set it to autosize width 
                Margin = new Thickness(10),
                FieldSettings = { AutoSizeOptions = FieldAutoSizeOptions.All, Width = new FieldLength(1.0, FieldLengthUnitType.Auto) },
                FieldLayoutSettings = { RecordSelectorLocation = RecordSelectorLocation.None }
            };

            // The lambda captures this flag so the autosize pass below runs on the first
            // initialized record only, not once per row; the AllRecords scope then sizes each
            // field against all rows at once.
            var lockoutInitialize = false;
            xdg.InitializeRecord +=
                (_, r) =>
                {
                    if (lockoutInitialize) return;
                    lockoutInitialize = true;

                    foreach (var ctrl in r.Record.FieldLayout.Fields)
                    {
                        ctrl.Width = new FieldLength(1.0, FieldLengthUnitType.Auto);
                        ctrl.PerformAutoSize(FieldAutoSizeOptions.All, FieldAutoSizeScope.AllRecords);
                    }
                };

            // bind the datatable to the datagrid simulating a very simple 
            // grid
            xdg.Theme = "Print Basic";
            xdg.DataSource = dataTable.DefaultView;

            // The instance is discarded, so whatever it does with the grid happens inside its
            // constructor.
            _ = new WindowReport(xdg, false, true);
        }
    }

    private void ButtonExportExcel_Click(object sender, RoutedEventArgs e)
    {
        // Any exception from building the table or exporting is shown as its message instead of
        // leaving the handler.
        try
        {
            using (new MouseCursorOverride(Cursors.Wait))
            {
                // wrap the point name strings in a datatable
                var dataTable = new DataTable();
                dataTable.Columns.Add("Audit Errors", typeof(string));
                foreach (var error in auditErrors)
                {
                    dataTable.Rows.Add(error);
                }

                // set up the XamDataGrid to print
                var xdg = new XamDataGrid
                {
                    // also set it to autosize width 
                    Margin = new Thickness(10),
                    FieldSettings = { AutoSizeOptions = FieldAutoSizeOptions.All, Width = new FieldLength(1.0, FieldLengthUnitType.Auto) },
                    FieldLayoutSettings = { RecordSelectorLocation = RecordSelectorLocation.None }
                };

                var lockoutInitialize = false;
                xdg.InitializeRecord +=
                    (_, r) =>
                    {
                        if (lockoutInitialize) return;
                        lockoutInitialize = true;
                    };

                // bind the datatable to the datagrid simulating a very simple 
                // grid
                xdg.Theme = "Print Basic";
                // The data source assignment sits between BeginInit and EndInit, so the grid
                // applies it as one batched initialization before the export reads it.
                xdg.BeginInit();
                xdg.DataSource = dataTable.DefaultView;
                xdg.EndInit();

                // Uses the same steps as the print handler, except the per-record autosize is not
                // run and the grid goes to GridExporter as an Excel document.
                GridExporter.ExportGrid(xdg, GridExporterDocumentType.Excel);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    private void ButtonExportWord_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            using (new MouseCursorOverride(Cursors.Wait))
            {
                // wrap the point name strings in a datatable
                var dataTable = new DataTable();
                dataTable.Columns.Add("Audit Errors", typeof(string));
                foreach (var error in auditErrors)
                {
                    dataTable.Rows.Add(error);
                }

                // set up the XamDataGrid to print
                var xdg = new XamDataGrid
                {
                    // also set it to autosize width 
                    Margin = new Thickness(10),
                    FieldSettings = { AutoSizeOptions = FieldAutoSizeOptions.All, Width = new FieldLength(1.0, FieldLengthUnitType.Auto) },
                    FieldLayoutSettings = { RecordSelectorLocation = RecordSelectorLocation.None }
                };

                var lockoutInitialize = false;
                xdg.InitializeRecord +=
                    (_, r) =>
                    {
                        if (lockoutInitialize) return;
                        lockoutInitialize = true;
                    };

                // bind the datatable to the datagrid simulating a very simple 
                // grid
                xdg.Theme = "Print Basic";
                xdg.BeginInit();
                xdg.DataSource = dataTable.DefaultView;
                xdg.EndInit();

                // Identical to the Excel export apart from the Word document type.
                GridExporter.ExportGrid(xdg, GridExporterDocumentType.Word);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }
}
