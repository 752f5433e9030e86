/*
 * Collects an output folder and, for an MC-1000 client, a host file, then hands both to
 * DacrReportRunner along with the configuration stream. The configuration stream belongs to the
 * caller and is only read here. The host stream is opened and closed within one Create click.
 */
using System;
using System.IO;
using System.Windows;

namespace RallaVel
{
    /// <summary>
    /// Creates the DACR report (066) of a panel or network configuration. An MC-1000 client panel asks for its
    /// host's file first; the workbooks go to the chosen folder.
    /// </summary>
    internal partial class DialogCreateDacrReport : Window
    {
        readonly Stream _configuration;
        readonly string _fileName;

        public DialogCreateDacrReport(Stream configuration, string fileName)
        {
            InitializeComponent();
            _configuration = configuration;
            _fileName = fileName;
            textFile.Text = string.IsNullOrEmpty(fileName) ? "Untitled" : fileName;
            // By default the report goes beside a saved file; an unsaved one starts in the default
            // file path.
            txtFolder.Text = File.Exists(fileName) ? Path.GetDirectoryName(fileName) : Utils.GetDefaultFilePath();
            // Whether the host row shows also decides, at Create, whether a host file is opened.
            panelHost.Visibility = DacrReportRunner.NeedsHostFile(configuration) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void buttonHost_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog
            {
                Title = "MC-1000 Host Panel File",
                CheckFileExists = true,
                Filter = Oem.OemResources.PanelFileFilter,
                InitialDirectory = txtFolder.Text,
            };
            if (dlg.ShowDialog(this) == true)
            {
                txtHost.Text = dlg.FileName;
            }
        }

        private void buttonFolder_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new CommonDialogWrappers.BrowseForFolderDialog
            {
                Title = "Select a folder",
                InitialExpandedFolder = txtFolder.Text,
                OKButtonText = "OK",
            };
            if (dialog.ShowDialog(this) == true)
            {
                txtFolder.Text = dialog.SelectedFolder;
            }
        }

        private void buttonCreate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!Directory.Exists(txtFolder.Text))
                {
                    MessageBox.Show(this, "The folder does not exist.");
                    return;
                }
                Stream host = null;
                try
                {
                    if (panelHost.Visibility == Visibility.Visible)
                    {
                        // An empty or missing path throws here; the catch below shows its message
                        // and the dialog stays open.
                        host = File.OpenRead(txtHost.Text);
                        if (!DacrReportRunner.IsReportingHost(host))
                        {
                            MessageBox.Show(this, "That file is not an MC-1000 host that reports.");
                            // The finally below still closes the host stream on this early return.
                            return;
                        }
                    }
                    // oneLine is true only when the box is checked, not when it is indeterminate.
                    var result = DacrReportRunner.Create(_configuration, host, _fileName, txtFolder.Text, checkOneLine.IsChecked == true);
                    MessageBox.Show(this, DacrReportRunner.Describe(result));
                }
                finally
                {
                    host?.Dispose();
                }
                // Reached after any report result, including no accounts, since that result's
                // message was already shown.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                // Errors from opening the host or writing the report leave the dialog open for
                // another try.
                MessageBox.Show(this, ex.Message);
            }
        }
    }
}
