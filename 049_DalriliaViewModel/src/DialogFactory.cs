/*
 * Static helpers for dialogs, message boxes and forecast XML import/export. Dialog calls are
 * forwarded to the application's main window through dynamic dispatch. Message boxes share a
 * single builder that sets the title and reduces the answer to a bool. Import checks the forecast
 * name first and asks for another name through a dialog if it is taken. It then imports,
 * recalculates the new forecast under a modal progress dialog and refreshes any open
 * database-forecast selection dialogs.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System;
using System.Windows;

namespace Dalrilia.ViewModel
{
    public static class DialogFactory
    {
        #region Variables

        private static readonly string DefaultDialogName = "Dalrilia";

        #endregion Variables

        #region Methods ******************************************************************

        /// <summary>
        /// If the name is already unique it comes back unchanged. If not, the user is offered the
        /// sibling-unique suggestion: OK returns the suggestion, and Cancel returns the original,
        /// still clashing name.
        /// </summary>
        internal static string GetUniqueName(Node node, string name)
        {
            string uniqueName = node.GetUniqueSiblingName(name);
            if (name != uniqueName
                && ShowMessageBoxOkCancel("This name is already in use. Use '" + uniqueName + "' instead? Or Cancel to enter another name."))
                return uniqueName;
            else
                return name;
        }

        /// <summary>
        /// These calls are resolved at run time, so the main window's type must provide a public
        /// method with this name and a compatible signature, or the call throws.
        /// </summary>
        public static void CloseAllDialogs()
        {
            ((dynamic)Application.Current.MainWindow).CloseAllDialogs();
        }

        public static void CloseTopMostDialog()
        {
            ((dynamic)Application.Current.MainWindow).CloseTopMostDialog();
        }

        public static void ShowDialogWindow(DialogViewModel dataContext, int iheight, int iwidth)
        {
            ((dynamic)Application.Current.MainWindow).ShowDialogWindow(dataContext, iheight, iwidth);
        }

        public static void ShowDialog(IDialogViewModel viewModel)
        {
            ((dynamic)Application.Current.MainWindow).ShowDialog(viewModel);
        }

        // MessageBox
        public static bool ShowMessageBoxOk(string message, string messageBoxName = null)
        {
            return ShowMessageBox(message, messageBoxName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        public static bool ShowMessageBoxOkCancel(string message, string messageBoxName = null)
        {
            return ShowMessageBox(message, messageBoxName, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
        }

        public static bool ShowMessageBoxYesNo(string message, string messageBoxName = null)
        {
            return ShowMessageBox(message, messageBoxName, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        public static bool ShowMessageBoxYesNoCancel(string message, string messageBoxName = null)
        {
            return ShowMessageBox(message, messageBoxName, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }

        /// <summary>
        /// The title is built as "Dalrilia - name", or just "Dalrilia" when no name is given.
        /// </summary>
        private static bool ShowMessageBox(string message, string messageBoxName
                                      , MessageBoxButton button, MessageBoxImage icon)
        {
            // The title is the default name plus " - " and the given name, e.g. "Export" gives
            // "Dalrilia - Export"; a null or empty name leaves just the default.
            string name;
            if (DefaultDialogName == null || DefaultDialogName == "")
            {
                name = messageBoxName;
            }
            else
            {
                if (messageBoxName == null || messageBoxName == "")
                    name = DefaultDialogName;
                else
                    name = DefaultDialogName + " - " + messageBoxName;
            }

            // The box is owned by the last window in the application's window list, so it opens
            // over that window.
            var result = MessageBox.Show(Application.Current.Windows[Application.Current.Windows.Count - 1], message, name, button, icon);

            // Only Yes and OK count as true, so No, Cancel and closing the box all return false.
            return result == MessageBoxResult.Yes || result == MessageBoxResult.OK;
        }

        #endregion Methods ******************************************************************

        #region Import/Export methods

        public static void ExportToXml(int? forecastNodeId)
        {
            string path = FileHandler.GetSavePath("Export Forecast to file", FileFilter.XML
                                                , Node.GetNode(forecastNodeId).Name);
            // A null or empty path ends the export without writing a file or showing an error.
            if (path == null || path == "")
                return;
            try
            {
                // The wait cursor lasts only for the export; it is disposed before the
                // confirmation splash appears.
                using (new WaitCursor())
                {
                    Importer.ExportToXml(forecastNodeId, path);
                }

                new Dalrilia.Common.Splash("XML file generated." + "\n" + path, 2000);
            }
            catch (Exception ex)
            {
                Utilities.ShowException(ex, "Export Forecast error");
            }
        }

        public static void ImportFromXml()
        {
            string path = FileHandler.GetLoadPath("Import Forecast from file", FileFilter.XML, null);

            try
            {
                if (path == null || path == "")
                    return;

                // The file name becomes the forecast name, and it must be unique among the
                // children of the root node to be imported straight away.
                string name = FileHandler.GetFileName(path);
                if (Node.IsUniqueChildrenName(name, Node.ROOT))
                {
                    ImportFromXml(path, name);

                    foreach (IDialogViewModel dialog in MainWindowViewModel.CurrentDialogsVM)
                    {
                        if (dialog is SelectDatabaseForecastViewModel)
                        {
                            dialog.Refresh();
                        }
                    }

                    return;
                }

                // When the name is taken, the rename dialog receives a callback that imports the
                // same file under whatever name the user enters.
                DialogFactory.ShowDialog(new ImportRenameDialogViewModel(name, (object n) => ImportFromXml(path, (string)n)));  
            }
            catch (Exception ex)
            {
                Utilities.ShowException(ex, "Import Forecast error");
            }
        }

        private static void ImportFromXml(string path, string forecastName)
        {
            using (new WaitCursor())
            {
                Importer.ImportFromXml(path, forecastName);
            }

            // The imported forecast is located through the importer's latest forecast node id;
            // recalculation is skipped if that node is missing or does not hold a forecast.
            var n = Node.GetNode(Importer.latestForecastNodeId);
            if (n != null && n.Entity is Dalrilia.Model.Forecast)
            {
                Dalrilia.Model.Forecast importedForecast = (Dalrilia.Model.Forecast)n.Entity;
                MainWindowViewModel.DoWorkWithModal((IProgress<string> progress) =>
                {
                    progress.Report("Calculating budget records...\r\nPlease Wait.");
                    // Budget records are recalculated before system records, and progress messages
                    // update the modal dialog as each step begins.
                    importedForecast.CalculateAllBudgetRecords();

                    progress.Report("Calculating system records...\r\nPlease Wait.");
                    importedForecast.CalculateAllSystemRecords(true, false);
                }, "Importing Forecast...\r\nPlease Wait.");
            }

            // Open forecast-selection dialogs are refreshed so that the new forecast appears in
            // their lists.
            foreach (IDialogViewModel dialog in MainWindowViewModel.CurrentDialogsVM)
            {
                if (dialog is SelectDatabaseForecastViewModel)
                {
                    dialog.Refresh();
                }
            }

            new Dalrilia.Common.Splash("Import successful.", 2000);
        }

        #endregion Import/Export methods
    }
}
