/*
 * Hosts a panel network document as a tab group: a Network Setup tab followed by one tab per
 * networked panel, all sharing the NetworkSetupViewModel held in it. Tabs are created once on the
 * first Loaded event, and the window's commands (save, save as, download, convert, report) act on
 * that shared view model. Each of these commands, and pane closing, first calls
 * ForceFocusedElementOutOfEditMode so pending form and grid edits reach the view model.
 * PromptForChanges compares the view model with its last saved copy, and SaveToFile calls back
 * into RunAuditErrorsDialog so the user can stop a save that has audit errors. Tab order is held
 * by reordering on selection change and by refusing every pane drag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Windows;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using RallaVel.Oem;
using RallaVel.PanelConvert;
using Microsoft.Win32;

namespace RallaVel
{
    internal partial class WindowNetwork : WindowDoc
    {
        /// <summary>
        /// One static command instance shared by every window; its handler cmdDownloadExecuted runs
        /// Download.
        /// </summary>
        public static RoutedCommand cmdDownload = new RoutedCommand();
        /// <summary>
        /// WPF can raise Loaded more than once, so this flag keeps tab creation and the
        /// Closing/Closed hookups to the first time only.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// The single view model shared by the setup tab, the panel tabs' headers and every command
        /// in this window.
        /// </summary>
        public NetworkSetupViewModel it { get; set; }

        public WindowNetwork()
        {
            // An empty name marks a document that has never been saved; Download and
            // PromptForChanges treat it differently from a named one.
            FileName = string.Empty;
            it = new NetworkSetupViewModel();
            // Set before InitializeComponent so bindings declared in XAML resolve against the view
            // model as they are built.
            DataContext = it;

            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = it;
            if (!loaded)
            {
                loaded = true;

                // append a networksetup tab as the first tab in the panel networking dock window
                var InnerPanelNetworkingDocument = new WindowNetworkSetup(this.it, this)
                {
                    AllowDocking = true,
                    AllowFloatingOnly = false,
                    Header = "Network Setup",
                };
                // The setup tab is added before LoadPanelWindows adds the panel tabs, so it starts
                // at index 0.
                AddTab(InnerPanelNetworkingDocument);
                InnerPanelNetworkingDocument.Activate();
                
                LoadPanelWindows();

                // Subscribed only inside the first-load branch; ContentPane_Closed removes both
                // handlers again.
                Closing += ContentPane_Closing;
                Closed += ContentPane_Closed;
            }
        }

        /// <summary>
        /// Besides adding the tab, a panel tab's header is bound to NetworkPanelName of its
        /// networked panel view model, so renaming the panel updates the tab text.
        /// </summary>
        private void AddTab(WindowDoc doc)
        {
            tabgroup.Items.Add(doc);
            if (doc is WindowOptions windowOptions)
            {
                var nameBinding = new Binding("NetworkPanelName")
                {
                    Source = windowOptions._panel._NetworkedPanelViewModel
                };
                windowOptions.SetBinding(HeaderedContentControl.HeaderProperty, nameBinding);
            }
        }

        /// <summary>
        /// Edits are committed first so the change test sees the latest values; a Cancel answer
        /// keeps the pane open, while Yes or No lets it close. Any exception is shown and the close
        /// is cancelled.
        /// </summary>
        private void ContentPane_Closing(object sender, PaneClosingEventArgs e)
        {
            ForceFocusedElementOutOfEditMode();
            try
            {
                if (MessageBoxResult.Cancel == PromptForChanges())
                    e.Cancel = true;
                e.Handled = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                (e.Cancel, e.Handled) = (true, true);
            }
        }

        /// <summary>
        /// Unhooks the handlers attached in Window_Loaded once the pane has closed.
        /// </summary>
        private void ContentPane_Closed(object sender, PaneClosedEventArgs e)
        {
            Closing -= ContentPane_Closing;
            Closed -= ContentPane_Closed;
        }

        private void cmdDownloadExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Download();
        }
        /// <summary>
        /// An unsaved document (empty FileName) always gets the save prompt, because there is no
        /// file to compare with; a named one is prompted only if it changed. Any answer but Cancel
        /// continues, but a network with audit errors in any panel is never sent. The transfer uses
        /// the network id as its URI and is handed to the main window's transfers pane for editing.
        /// </summary>
        public void Download()
        {
            try
            {
                ForceFocusedElementOutOfEditMode();
                bool firstcondition = false;
                if (string.IsNullOrEmpty(FileName))
                {
                    // download regardless of changes;
                    if (MessageBoxResult.Cancel != PromptForChanges(false))
                    {
                        firstcondition = true;
                    }
                }
                else if (MessageBoxResult.Cancel != PromptForChanges()) // = save the file if changed
                {
                    firstcondition = true;
                }

                if (firstcondition == true)
                {
                    if (it.AuditErrorsAllPanels().Any())
                    {
                        MessageBox.Show("You cannot download a file with audit errors.");
                    }
                    else
                    {
                        PDOTransfer PDOtransfer = new PDOTransfer()
                        {
                            TransferType = PDOTransfer.EnumTransfer.Download,
                            URI = it.NetworkId.ToString(),
                            Filename = FileName,
                            NetworkId = it.NetworkId,
                            User = it.RemoteAccessUserName,
                            Password = it.RemoteAccessPassword,
                        };

                        // If the main window has no element of this type named TransfersPane, the
                        // download silently does nothing.
                        if (Application.Current.MainWindow.FindName("TransfersPane") is UserControlTransfers uct)
                        {
                            uct.ExternalAddOreditDialog(PDOtransfer);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        /// <summary>
        /// Returns Yes without asking when testForChanges is true and nothing changed since the
        /// last save. Otherwise asks Yes/No/Cancel; a Yes whose save fails becomes Cancel, so
        /// callers treat a failed save like a cancelled one. Example: unchanged document, default
        /// argument, gives Yes and no dialog.
        /// </summary>
        private MessageBoxResult PromptForChanges(bool testForChanges = true)
        {
            MessageBoxResult result = MessageBoxResult.Cancel;
            if (testForChanges && it.IsByteArrayEqual()) // true if no changes since last save
            {
                result = MessageBoxResult.Yes; // return yes as though the user had said yes.
            }
            else
            {
                // A never-saved document is named by its tab header in the prompt.
                string whatfile =
                    (FileName.Length == 0)
                        ? Header.ToString()
                        : FileName;

                result = MessageBox.Show(Application.Current.MainWindow, whatfile + " has changed." + " Save changes?",
                    "Save Changes", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                
                if (MessageBoxResult.Yes == result)
                {
                    if (!SaveFile())
                        result = MessageBoxResult.Cancel;
                }
            }
            return result;
        }

        /// <summary>
        /// First each panel tab's forms get CallBeforeDeselecting so they push pending values, then
        /// any data grid cell still in edit mode under keyboard focus has its edit ended with the
        /// value accepted.
        /// </summary>
        private void ForceFocusedElementOutOfEditMode()
        {
            // refresh the bound data items in panels
            foreach (var item in tabgroup.Items)
                if (item is WindowOptions)
                {
                    var wo = item as WindowOptions;
                    if (wo.theForms != null)
                        wo.theForms
                            .Where(n => n != null)
                            .ToList().ForEach(
                            x =>
                            {
                                if (x != null && x is IOptionsForm form)
                                {
                                    form.CallBeforeDeselecting();
                                }
                            });
                }

            // if the user has edited any items, commit the changes before committing
            var o = Keyboard.FocusedElement;
            if (o != null)
            {
                // Walks up from the focused element; this is null when focus is not inside a grid
                // cell.
                var cvp = Utilities.GetAncestorFromType(o as DependencyObject,
                    typeof(CellValuePresenter), false) as CellValuePresenter;

                if (cvp != null && cvp.Editor != null) // valuepresenter of the cell edited via datagrid
                {
                    if (cvp.Editor.IsInEditMode)
                        cvp.Editor.EndEditMode(true, true);
                }
            }
        }

        private void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// The success flag from SaveFile is not used here.
        /// </summary>
        private void OnFileSave(object sender, ExecutedRoutedEventArgs e)
        {
            SaveFile();
        }
        /// <summary>
        /// A file that exists on disk is saved in place, and this returns false if SaveToFile
        /// throws or the audit errors dialog is declined. Any other name, including an empty one
        /// or "Untitled", goes through Save As.
        /// </summary>
        public bool SaveFile()
        {
            bool result = true;
            if (File.Exists(FileName))
            {
                try
                {
                    // result is only assigned inside the callback, so it stays true if SaveToFile
                    // never invokes it.
                    it.SaveToFile(FileName, () => result = RunAuditErrorsDialog());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    result = false;
                }
            }
            else
            {
                result = SaveAs();
            }
            return result;
        }
        /// <summary>
        /// Returns true when no panel has audit errors; otherwise shows the modal error list and
        /// returns true only if that dialog ends with a true result, so closing it counts as
        /// declining.
        /// </summary>
        public bool RunAuditErrorsDialog()
        {
            var result = true;
            var auditErrs = it.AuditErrorsAllPanels();
            if (auditErrs.Any())
            {
                var dialogAuditErrors = new DialogAuditErrors(false)
                {
                    Owner = Application.Current.MainWindow,
                    auditErrors = auditErrs
                };
                dialogAuditErrors.ShowDialog();
                if (dialogAuditErrors.DialogResult != true)
                    result = false;
            }
            return result;
        }
        /// <summary>
        /// The dialog opens in the most recently used folder for a file not on disk, else in the
        /// file's own folder. A failed write or declined audit dialog returns false and leaves
        /// FileName, the recent list and the header unchanged.
        /// </summary>
        public override bool SaveAs()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                DefaultExt = ".fpcf",
                AddExtension = true,
                Title = "Save Panel Network File",
                OverwritePrompt = true,
                ValidateNames = true,
                CheckPathExists = true,
                CreatePrompt = false,
                FileName = FileName,
                Filter = OemResources.PanelFileFilter,
            };
            
            if (!File.Exists(FileName))
                saveFileDialog.InitialDirectory = App.Current.MRUFilePath;
            else
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(FileName);

            if (saveFileDialog.ShowDialog(Application.Current.MainWindow) == true)
            {
                // Updated as soon as the user picks a path, even if the save below then fails.
                App.Current.MRUFilePath = Path.GetDirectoryName(saveFileDialog.FileName);

                bool resultNoAuditErrorsOrUserSaysSaveAnyway = true;

                try
                {
                    it.SaveToFile(saveFileDialog.FileName, () =>
                      {
                          resultNoAuditErrorsOrUserSaysSaveAnyway = RunAuditErrorsDialog();
                          return resultNoAuditErrorsOrUserSaysSaveAnyway;
                      });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Cannot save file", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                
                if (!resultNoAuditErrorsOrUserSaysSaveAnyway)
                    return false;
                
                FileName = saveFileDialog.FileName;
                (Application.Current.MainWindow as WindowMain).RecentFileList.InsertFile(FileName);

                // Underscores are doubled so WPF does not read one as an access key marker;
                // my_net.fpcf shows as my__net.fpcf.
                Header = Path.GetFileName(FileName).Replace("_", "__");
                return true;
            }
            return false;
        }
        /// <summary>
        /// FileName is set only after ReadFromFile returns; if it throws, the old name stays.
        /// </summary>
        public override void OpenFile(string filename)
        {
            it.ReadFromFile(filename);
            FileName = filename;
        }
        public void OpenStream(MemoryStream ms)
        {
            it.ReadFromStream(ms);
            // Untitled names no existing file, so SaveFile goes through Save As, yet being
            // non-empty it makes Download use the change test instead of always prompting.
            FileName = "Untitled";
        }

        /// <summary>
        /// Shows a wait cursor, restored by the using block, while one tab is built per panel in
        /// the view model. Each tab and then the view model record their last saved copy, so a
        /// freshly loaded network counts as unchanged. An exception stops the remaining tabs and is
        /// shown.
        /// </summary>
        private void LoadPanelWindows()
        {
            using (new MouseCursorOverride(Cursors.Wait))
            {
                try
                {
                    // create a new window and tab for each panel
                    foreach (NetworkedPanelViewModel ViewModel in it.PanelList)
                    {
                        WindowOptions panel = new WindowOptions(true);
                        panel._panel = ViewModel.Panel;
                        panel.AllowDockingInTabGroup = false;
                        panel.AllowClose = false;
                        panel.Panel.Header = ViewModel.Panel.ModelToDisplay;
                        panel.UpdateLastSavedCopy();
                        AddTab(panel);
                    }
                    it.UpdateLastSavedCopy();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        private void OnFileSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            SaveAs();
        }
        /// <summary>
        /// Converts the selected panel to another model without touching this document: the view
        /// model is cloned, the converted panel replaces its panel in the clone, and the clone is
        /// serialized and opened by the main window as a new network. If ConvertPanel returns null
        /// nothing opens.
        /// </summary>
        private void OnFileConvert(object sender, ExecutedRoutedEventArgs e)
        {
            PDOPanel originalPanel = (tabgroup.SelectedItem as WindowOptions)?._panel;

            try
            {
                DialogFileConvert d = new DialogFileConvert(originalPanel, App.Current.PanelModels)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.Manual,
                    Top = PointToScreen(Mouse.GetPosition(this)).Y,
                    Left = PointToScreen(Mouse.GetPosition(this)).X
                };
                d.ShowDialog();
                if (d.DialogResult == true)
                {
                    using (new MouseCursorOverride(Cursors.Wait))
                    {
                        // clone the existing view model
                        var clonedView = it.Clone();

                        // convert the original panel to the new one
                        var newPanel = PanelConvert.PanelConvert.ConvertPanel(App.Current.PanelModels, originalPanel, d.SelectedPanelModel.SoftwarePartNumber);
                        
                        if (newPanel != null)
                        {
                            // replace the cloned viewmodel's panel with the converted panel
                            clonedView.ReplacePanel(newPanel);

                            // open the new panel into a network setting context
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                clonedView.WriteToMemoryStream(memoryStream, false);
                                // Rewound because writing leaves the position at the end, where
                                // the reader would find no data.
                                memoryStream.Seek(0, SeekOrigin.Begin);

                                (Application.Current.MainWindow as WindowMain).OpenNetworkStream(memoryStream);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        /// <summary>
        /// Conversion needs a panel, so it is enabled only when a panel tab, not the setup tab, is
        /// selected.
        /// </summary>
        private void CanFileConvertExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = tabgroup.SelectedItem is WindowOptions;
        }

        /// <summary>
        /// The report is built from the current in-memory network, not from the file on disk, so
        /// unsaved edits are included.
        /// </summary>
        private void OnFileCreateDacrReport(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // get the network solution as a stream
                using (MemoryStream ms = new MemoryStream())
                {
                    it.WriteToMemoryStream(ms, false);
                    ms.Seek(0, SeekOrigin.Begin);
                    new DialogCreateDacrReport(ms, FileName) { Owner = Application.Current.MainWindow }.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Keeps the setup tab first. Example: items P1, Setup, P2; P1 is removed giving Setup, P2,
        /// then reinserted at 1 giving Setup, P1, P2, and P1, now at index 1, is activated and
        /// focused.
        /// </summary>
        private void tabgroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // if the network setup tab exists, move it to the front
            if (tabgroup.Items.Count >= 2 && tabgroup.Items[1] is WindowNetworkSetup)
            {
                var o = tabgroup.Items[0];
                tabgroup.Items.RemoveAt(0);
                tabgroup.Items.Insert(1, o);
                (tabgroup.Items[1] as ContentPane).Activate();
                (tabgroup.Items[1] as ContentPane).BringIntoView();
                (tabgroup.Items[1] as ContentPane).Focus();
            }
        }
        /// <summary>
        /// Matches the tab by panel reference, lifts the no-close lock set when the tab was added,
        /// removes it from the group and closes it with RemovePane; only the first match is
        /// handled.
        /// </summary>
        internal void PanelDeleted(PDOPanel panel)
        {
            for (int i = 0; i < tabgroup.Items.Count; i++)
            {
                var doc = tabgroup.Items[i] as WindowDoc;
                if (doc is WindowOptions && (doc as WindowOptions)._panel == panel)
                {
                    doc.AllowClose = true;
                    tabgroup.Items.RemoveAt(i);
                    doc.CloseAction = PaneCloseAction.RemovePane;
                    doc.ExecuteCommand(ContentPaneCommands.Close);
                    return;
                }
            }
        }
        /// <summary>
        /// FileNew fills the new tab's panel from the stream before it is registered with the view
        /// model under nextPanelNumber; only then is the tab added.
        /// </summary>
        internal void AddPanel(MemoryStream ms, string SoftwarePartNumber, int nextPanelNumber)
        {
            WindowOptions panel = new WindowOptions(true);
            panel.FileNew(ms, SoftwarePartNumber);
            panel.AllowDockingInTabGroup = false;
            panel.AllowClose = false;
            it.AddPanel(panel._panel, nextPanelNumber);
            AddTab(panel);
        }
        /// <summary>
        /// Adds only a tab; unlike the stream overload it does not register the panel with the view
        /// model.
        /// </summary>
        public void AddPanel(PDOPanel panel, bool activate = false)
        {
            WindowOptions doc = new WindowOptions(true)
            {
                _panel = panel,
                AllowDockingInTabGroup = false,
                AllowClose = false
            };
            AddTab(doc);

            if (activate)
            {
                doc.BringIntoView();
                doc.Focus();
            }
        }
        /// <summary>
        /// The stream wraps the given bytes and is disposed once the panel has been read from it.
        /// </summary>
        internal void AddPanel(byte[] rawData, string SoftwarePartNumber, int nextPanelNumber)
        {
            using (MemoryStream ms = new MemoryStream(rawData))
            {
                AddPanel(ms, SoftwarePartNumber, nextPanelNumber);
            }
        }
        /// <summary>
        /// The network's tabs stay where the window put them (the setup tab first, one tab per panel), so no
        /// pane of it may be dragged elsewhere.
        /// </summary>
        private void xamDockManagerDocument_PaneDragOver(object sender, PaneDragOverEventArgs e)
        {
            e.IsValidDragAction = false;
        }
        /// <summary>
        /// Menu entries whose header starts with Panel are taken out and appended again ordered by
        /// the first run of digits in the header, so Panel 10 sorts after Panel 2 instead of
        /// between Panel 1 and Panel 2. They end up after every other entry in the menu.
        /// </summary>
        private void tabgroup_FilesMenuOpening(object sender, FilesMenuOpeningEventArgs e)
        {
            // remove panel _db#_pcbr* items
            var elements =
                e.Items.Cast<MenuItem>().ToList()
                .Where(n => n.Header != null)
                .Where(n => !String.IsNullOrEmpty((string)n.Header))
                .Where(n => ((string)n.Header).StartsWith("Panel "))
                .ToList();
            elements.ForEach(n => e.Items.Remove(n));

            // add them back sorted by number
            elements.OrderBy(s => int.Parse(new string(((string)s.Header).SkipWhile(c => !char.IsNumber(c))
                .TakeWhile(c => char.IsNumber(c)).ToArray()))).ToList().ForEach(n => e.Items.Add(n));
        }
    }
}
