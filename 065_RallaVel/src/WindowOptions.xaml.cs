/*
 * Hosts one panel configuration document as a dockable pane, in which a side list box picks which
 * option form is shown in CenterContent and every form edits the one shared PDOPanel held in
 * _panel. Window_Loaded hides list entries that do not fit the panel model or the container, then
 * LoadForms builds each form at once, queues it on the dispatcher, or leaves it until first
 * selection, storing it in theForms at its list item's index. Saving, closing and downloading
 * first push pending edits out of the forms, then compare the panel with the byte snapshot taken
 * after the last load or save to decide whether to ask. An audit failure on write lets the user
 * retry with invalid data allowed, and Download rereads the saved file and refuses it if its audit
 * fails.
 */
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DockManager.Events;
using static Infragistics.Windows.Utilities;
using Infragistics.Windows;
using RallaVel.FormOptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace RallaVel
{
    internal partial class WindowOptions : WindowDoc
    {
        const string _layoutFilename = "doclayout.xml";

        /// <summary>
        /// Matched by name against each list item's Tag string; LoadOnDemand items get no form
        /// until they are first selected.
        /// </summary>
        private enum EnumFormLoadAction
        {
            LoadImmediate, LoadBackground, LoadOnDemand
        }
        public static RoutedCommand cmdDownload = new RoutedCommand();

        /// <summary>
        /// Parallel to theListBox.Items: slot i holds the form for item i, or null while that form
        /// is not built yet, was discarded, or the item has no name.
        /// </summary>
        public List<UserControl> theForms;
        /// <summary>
        /// The single panel model shared by the window's DataContext, the forms given it in their
        /// constructors, saving and downloading.
        /// </summary>
        public PDOPanel _panel = new PDOPanel();

        /// <summary>
        /// Snapshot taken after each load, new file or successful write; PromptForChanges compares
        /// the panel against it to detect unsaved edits.
        /// </summary>
        private byte[] _panelLastSavedByteArray;
        private bool _isloaded = false;
        private bool _isInNetworkEditorContainer = false;

        /// <summary>
        /// Index of the cross-zones list entry once it has been selected, or -1 before that; used
        /// to throw that form away when another entry is picked.
        /// </summary>
        private int _indexCrossZones = -1;
        /// <summary>
        /// Layout captured on first load so ResetWindowLayout can restore it; stays empty if the
        /// capture throws.
        /// </summary>
        private string _defaultLayout = string.Empty;

        public WindowOptions(bool isInNetworkEditorContainer = false)
        {
            _isInNetworkEditorContainer = isInNetworkEditorContainer;
            InitializeComponent();
            // The list box binds to the window itself, for example NavBarImage, while the window's
            // own DataContext becomes _panel in Window_Loaded.
            theListBox.DataContext = this;
        }

        public string NavBarImage
        {
            get
            {
                return Oem.OemResources.ItemHeaderFile;
            }
        }


        /// <summary>
        /// Runs on the UI thread through a dispatcher post; the form type is found by reflection as
        /// the assembly name plus "." plus formName, so it must live in that namespace and have a
        /// constructor taking the PDOPanel. It is added hidden so it does not show until selected.
        /// </summary>
        private static void LoadFormInBackground(string formName, WindowOptions theThis, int indexList)
        {
            UserControl newForm = null;
            newForm = (UserControl)Activator.CreateInstance(Type.GetType(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + "." + formName), theThis._panel);
            newForm.Visibility = Visibility.Hidden;
            theThis.theForms[indexList] = newForm;
            theThis.CenterContent.Children.Add(newForm);
        }

        /// <summary>
        /// Maps a list item name to a new form; a name not listed here yields null. Some entries
        /// pick a variant by panel generation or by whether the window sits inside the network
        /// editor.
        /// </summary>
        private UserControl CreateForm(string formName)
        {
            UserControl newForm = null;

            switch (formName)
            {
                case "FormRemoteAccess":
                    newForm = new FormRemoteAccess();
                    break;
                case "FormEmailReminders":
                    newForm = new FormEmailReminders(_panel);
                    break;
                case "FormJobDetails":
                    newForm = new FormJobDetails();
                    break;
                case "FormGeneralOptions":
                    newForm = new FormGeneralOptions();
                    break;
                case "FormZones":
                    // The networked zones form is used inside the network editor, or for any model
                    // listed in AllowedNetworkableModels; every other model gets the plain zones
                    // form.
                    if(_isInNetworkEditorContainer || NetworkSetupViewModel.AllowedNetworkableModels.Contains(_panel.ModelNumber))
                        newForm = new FormNetworkZones(_panel);
                    else
                        newForm = new FormZones(_panel);
                    break;
                case "FormCrossZones":
                    newForm = new FormCrossZones(_panel);
                    break;
                case "FormPoints":
                    newForm = new FormPoints(_panel);
                    break;
                case "FormSensitivity":
                    newForm = new FormSensitivity();
                    break;
                case "FormEmailReporting":
                    newForm = new FormEmailReporting();
                    break;
                case "FormUsers":
                    newForm = new FormUsers();
                    break;
                case "FormNetwork":
                    newForm = new FormNetwork();
                    break;
                case "FormDialer":
                    // The cast on the second branch gives the conditional a common UserControl
                    // type, since the two forms are different classes.
                    newForm = _panel.IsGen2Panel ? new FormDialer() : (UserControl)new FormDialerGen1();
                    break;
                case "FormIPReporting":
                    newForm = _panel.IsGen2Panel ? new FormIPReporting() : (UserControl)new FormIPReportingGen1();
                    break;
                case "FormClassACard":
                    newForm = new FormClassACard();
                    break;
                case "FormAnnunciators":
                    newForm = _isInNetworkEditorContainer ? new FormNetworkAnnunciators() : (UserControl)new FormAnnunciators();
                    break;
                case "FormSLCLoop":
                    newForm = _panel.IsGen2Panel ? new FormSLCLoop() : (UserControl)new FormSLCLoopGen1();
                    break;
                case "FormPowerSupply":
                    newForm = new FormPowerSupply();
                    break;
                case "FormDrv50":
                    newForm = new FormDrv50();
                    break;
                case "FormLED16":
                    newForm = new FormLED16();
                    break;
                case "FormRelay5":
                    newForm = new FormRelay5();
                    break;
                case "FormFCB":
                    newForm = new FormFCB();
                    break;
                case "FormNCE":
                    newForm = new FormNCE();
                    break;
                case "FormNCF":
                    newForm = new FormNCF();
                    break;
                case "FormSPG":
                    newForm = new FormSPG();
                    break;
                case "FormFIB":
                    newForm = new FormFIB();
                    break;
                case "FormMC1000":
                    newForm = new FormMC1000();
                    break;
                case "FormIDC6":
                    newForm = new FormIDC6();
                    break;
            }
            return newForm;

        }

        /// <summary>
        /// Fills the slots with nulls first so forms can be stored by list index even though
        /// creation order and timing differ per load action.
        /// </summary>
        private void LoadForms()
        {
            theForms = new List<System.Windows.Controls.UserControl>(theListBox.Items.Count);

            for (int i = 0; i < theListBox.Items.Count; i++)
            {
                theForms.Add(null);
            }
            for (int i = 0; i < theListBox.Items.Count; i++)
            {
                ListBoxItem li = theListBox.Items.GetItemAt(i) as ListBoxItem;
                // Items without a name are skipped and keep a null slot, so selecting them shows
                // no form.
                if (li != null && li.Name != null && li.Name != "")
                {
                    UserControl newForm = null;
                    if (li.Tag.ToString() == EnumFormLoadAction.LoadImmediate.ToString())
                    {
                        // Remote access is never built inside the network editor, even when marked
                        // for immediate load; its list entry is collapsed there too.
                        if(!(_isInNetworkEditorContainer && li.Name == "FormRemoteAccess"))
                        {
                            newForm = CreateForm(li.Name);
                        }
                    }
                    else if(li.Tag.ToString() == EnumFormLoadAction.LoadBackground.ToString())
                    {
                        // Copies the loop counter because the lambda would otherwise capture the
                        // single shared i and see its final value when it runs.
                        int index = i;
                        // The thread only posts LoadFormInBackground to the dispatcher, so the
                        // form itself is created on the UI thread once the dispatcher processes
                        // the post after this handler returns.
                        Thread t = new Thread(() =>
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => LoadFormInBackground(li.Name, this, index)));
                        });
                        t.Start();
                    }
                    theForms[i] = newForm;
                    if (newForm != null)
                    {
                        CenterContent.Children.Add(newForm);
                    }
                }
            }
        }

        /// <summary>
        /// Loaded can be raised again when the pane is re-attached to the visual tree, for example
        /// after docking changes; the flag limits setup, handler hookup and form creation to the
        /// first time.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
            {
                return;
            }
            _isloaded = true;
            if(_isInNetworkEditorContainer)
            {
                // Inside the network editor the window's own command bindings are dropped so its
                // commands are not handled here.
                this.CommandBindings.Clear();
            }
            try
            {
                // Captured before anything alters the layout so ResetWindowLayout has the starting
                // arrangement to go back to.
                _defaultLayout = xamDockManagerDocument.SaveLayout(); //needed to put the layout back to default
            }
            catch(Exception)
            {

            }
            this.DataContext = _panel;
            // These names are list items; later blocks can override earlier ones, so for example
            // the MC1000 entry stays collapsed in the network editor even on a Gen2 panel, and
            // IDC6 is only made visible here.
            if (_panel.Is6006)
            {
                FormCrossZones.Visibility = Visibility.Collapsed;
                FormSensitivity.Visibility = Visibility.Collapsed;
                FormClassACard.Visibility = Visibility.Collapsed;
                FormSLCLoop.Visibility = Visibility.Collapsed;
                FormPowerSupply.Visibility = Visibility.Collapsed;
                FormDrv50.Visibility = Visibility.Collapsed;
                FormLED16.Visibility = Visibility.Collapsed;
                FormRelay5.Visibility = Visibility.Collapsed;
                FormFCB.Visibility = Visibility.Collapsed;
                FormSPG.Visibility = Visibility.Collapsed;
                FormFIB.Visibility = Visibility.Collapsed;
            }
            if(!_panel.IsGen2Panel)
            {
                FormMC1000.Visibility = Visibility.Collapsed;
            }
            if(_panel.Is4064)
            {
                FormSLCLoop.Visibility = Visibility.Collapsed;
                FormSensitivity.Visibility = Visibility.Collapsed;
            }
            if(_panel.Is4064 || _panel.IsIPA || _panel.IsAFC)
            {
                FormIDC6.Visibility = Visibility.Visible;
            }
            if (_isInNetworkEditorContainer)
            {
                FormUsers.Visibility = Visibility.Collapsed;
                FormRemoteAccess.Visibility = Visibility.Collapsed;
                FormMC1000.Visibility = Visibility.Collapsed;
                FormNCE.Visibility = Visibility.Visible;
                FormNCF.Visibility = Visibility.Visible;
            }
            LoadForms();
            this.Closing += new EventHandler<PaneClosingEventArgs>(ContentPane_Closing);
            this.Closed += new EventHandler<PaneClosedEventArgs>(ContentPane_Closed);
            // Newly created forms are added visible, so the zones form is hidden here until the
            // selection below shows the form for the chosen entry.
            UserControl zones = theForms.Find(n => n is FormZones);
            if(zones != null)
            {
                zones.Visibility = Visibility.Hidden;
            }
            if(_isInNetworkEditorContainer)
            {
                // Setting SelectedIndex raises SelectionChanged, which builds or shows the first
                // form; the network editor starts on the second entry rather than the first.
                theListBox.SelectedIndex = 1;
            }
            else
            {
                theListBox.SelectedIndex = 0;
            }

            
        }

        private void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Writes to the current FileName when that file exists; otherwise, including an empty
        /// FileName, it falls through to SaveAs. Returns false if the user cancels the audit dialog
        /// or the write fails.
        /// </summary>
        public bool SaveFile()
        {
            bool success = true;
            bool saveInvalid = false;

            if (File.Exists(FileName))
            {
                while (true)
                {
                    try
                    {
                        _panel.WriteToFile(FileName, saveInvalid);
                        _panelLastSavedByteArray = _panel.DeepCopyToByteArray();
                    }
                    catch (AuditException ex)
                    {
                        var dialog = new DialogAuditErrors(false) { Owner = App.Current.MainWindow, auditErrors = ex.AuditErrors };
                        dialog.ShowDialog();
                        // Accepting the audit errors retries the same write with saveInvalid set;
                        // declining leaves success false and the loop ends.
                        if (dialog.DialogResult == true)
                        {
                            saveInvalid = true;
                            continue;
                        }
                        success = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Cannot save file", MessageBoxButton.OK, MessageBoxImage.Hand);
                        success = false;
                    }
                    // Reached after a successful write or a failure; only the audit retry path
                    // goes round again.
                    break;
                }
            }
            else
            {
                success = SaveAs();
            }

            return success;
        }

        public void FileNew(MemoryStream ms, string altModelNumber = "")
        {
            // Clears the file name so the first save goes through SaveAs and asks where to store
            // the new document.
            this.FileName = "";
            _panel.ReadFromStream(ms, altModelNumber, null);
            _panel.PDOflash_ethernet_id.NetBIOS_name = ""; //do not share same netbios name; remove it
            // Snapshot right after loading, so an untouched new document is treated as unchanged
            // when closing.
            _panelLastSavedByteArray = _panel.DeepCopyToByteArray();
            Panel.Header = this.FormattedHeader;

        }

        public void UpdateLastSavedCopy()
        {
            _panelLastSavedByteArray = _panel.DeepCopyToByteArray();
        }

        /// <summary>
        /// Inside the network editor, every MC1000 host and client device is deleted after loading
        /// and no snapshot is taken here.
        /// </summary>
        public override void OpenFile(string filename)
        {
             using (new MouseCursorOverride(Cursors.Wait))
            {
                this.FileName = filename;
                _panel.ReadFromFile(this.FileName);
                if(!_isInNetworkEditorContainer)
                {
                    _panelLastSavedByteArray = _panel.DeepCopyToByteArray();
                }
                else
                {
                    // The views are copied to lists first because DeleteDevice changes the
                    // collections being walked; the callback answers every message with true.
                    var points = _panel.CollectionViewSourceDeviceMC1000Host.View.Cast<IPDODevice>().ToList();
                    foreach (var point in points)
                    {
                        _panel.DeleteDevice(point, (msg) => { return true; }, false);
                    }
                    var pointsR = _panel.CollectionViewSourceDeviceMC1000Client.View.Cast<IPDODevice>().ToList();
                    foreach (var point in pointsR)
                    {
                        _panel.DeleteDevice(point, (msg) => { return true; }, false);
                    }

                }
                Panel.Header = this.FormattedHeader;
            }
        }

        public string FormattedHeader
        {

            get
            {
                return _panel.ModelToDisplay;
            }
        }

        private void OnFileSave(object sender, ExecutedRoutedEventArgs e)
        {
            ForceFocusedElementOutOfEditMode();

            SaveFile();
        }

        /// <summary>
        /// Leaves CanExecute at its default of false inside the network editor, so commands using
        /// this handler are disabled there.
        /// </summary>
        private void cmdCanExecuteDisallowIfInNetworkEditor(object sender, CanExecuteRoutedEventArgs e)
        {
            if(!_isInNetworkEditorContainer)
            {
                e.CanExecute = true;
            }
        }
        private void OnFileSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            ForceFocusedElementOutOfEditMode();

            SaveAs();
        }

        /// <summary>
        /// Shows a save dialog starting in the file's folder, or the last used folder for a new
        /// document, then writes with the same audit retry loop as SaveFile. FileName, the recent
        /// list and the header change only after a write succeeds.
        /// </summary>
        public override bool SaveAs()
        {
            bool saveInvalid = false;
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                DefaultExt = ".fpcf",
                AddExtension = true,
                Title = "Save Panel File",
                OverwritePrompt = true,
                ValidateNames = true,
                CheckPathExists = true,
                CreatePrompt = false,
                FileName = this.FileName,
                Filter = Oem.OemResources.PanelFileFilter,
            };
            if (System.IO.File.Exists(FileName))
            {
                saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(FileName);
            }
            else
            {
                saveFileDialog.InitialDirectory = App.Current.MRUFilePath;
            }

            if (saveFileDialog.ShowDialog(App.Current.MainWindow) == true)
            {
                // The chosen folder is remembered even when the write then fails.
                App.Current.MRUFilePath = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);

                while (true)
                {
                    try
                    {
                        _panel.WriteToFile(saveFileDialog.FileName, saveInvalid);
                        _panelLastSavedByteArray = _panel.DeepCopyToByteArray();
                    }
                    catch (AuditException ex)
                    {
                        var dialog = new DialogAuditErrors(false) { Owner = App.Current.MainWindow, auditErrors = ex.AuditErrors };
                        dialog.ShowDialog();
                        if (dialog.DialogResult == true)
                        {
                            saveInvalid = true;
                            continue;
                        }
                        return false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Cannot save file", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                    break;
                }

                this.FileName = saveFileDialog.FileName;

                ((App.Current.MainWindow as WindowMain)).RecentFileList.InsertFile(FileName);

                // Doubling underscores keeps WPF from reading them as access-key markers, so the
                // file name shows as typed.
                this.Header = System.IO.Path.GetFileName(this.FileName).Replace("_", "__");
                return true;
            }

            return false;
        }
        
        private void OnFileConvert(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The dialog opens at the mouse position, converted to screen coordinates from
                // this pane.
                var dialog = new DialogFileConvert(_panel, App.Current.PanelModels) { Owner = App.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.Manual, Top = this.PointToScreen(Mouse.GetPosition(this)).Y, Left = this.PointToScreen(Mouse.GetPosition(this)).X };
                dialog.ShowDialog();
                if (dialog.DialogResult == true)
                {
                    // Conversion builds a separate panel image for the selected model, which opens
                    // as a new document; the current document is left as it is, and a null result
                    // opens nothing.
                    var newPanelImage = RallaVel.PanelConvert.PanelConvert.ConvertPanel(App.Current.PanelModels, _panel, dialog.SelectedPanelModel.SoftwarePartNumber);
                    if (newPanelImage != null)
                    {
                        (App.Current.MainWindow as WindowMain).OpenPanelDocument(newPanelImage);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);


            }

        }

        private void OnFileCreateDacrReport(object sender, ExecutedRoutedEventArgs e)
        {

            try
            {
                // Serializes the in-memory panel, including unsaved edits, and rewinds the stream
                // so the dialog reads from the start; the stream is disposed once the modal dialog
                // closes.
                using (var s = new MemoryStream())
                {
                    _panel.WriteToStream(s, false);
                    s.Seek(0, SeekOrigin.Begin);

                    var dialog = new DialogCreateDacrReport(s, FileName) { Owner = App.Current.MainWindow };
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Gives every loaded form its deselect hook, then ends editing of the grid cell that holds
        /// keyboard focus, accepting its value, so in-progress edits reach the data before save,
        /// download or close.
        /// </summary>
        private void ForceFocusedElementOutOfEditMode()
        {
            theForms.ForEach(x =>
            {
                if (x != null && x is IOptionsForm)
                {
                    (x as IOptionsForm).CallBeforeDeselecting();
                }
            });
            object focusedElement = Keyboard.FocusedElement;
            if (focusedElement != null)
            {
                var valuePresenter = Utilities.GetAncestorFromType(focusedElement as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
                if (valuePresenter != null && valuePresenter.Editor != null && valuePresenter.Editor.IsInEditMode)
                {
                    valuePresenter.Editor.EndEditMode(true, true);
                }
            }
        }

        /// <summary>
        /// Cancels the close when the user picks Cancel or the save they asked for fails; Yes with
        /// a successful save, or No, lets the pane close.
        /// </summary>
        private void ContentPane_Closing(object sender, PaneClosingEventArgs e)
        {
            ForceFocusedElementOutOfEditMode();
            if (MessageBoxResult.Cancel == PromptForChanges(true))
            {
                e.Cancel = true;
            }
            e.Handled = true;
        }

        private void ContentPane_Closed(object sender, PaneClosedEventArgs e)
        {
            // Removes the handlers added in Window_Loaded; since that setup runs once, each
            // handler was attached once.
            this.Closing -= new EventHandler<PaneClosingEventArgs>(ContentPane_Closing);
            this.Closed -= new EventHandler<PaneClosedEventArgs>(ContentPane_Closed);
        }

        /// <summary>
        /// With testForChanges true an unchanged panel returns Yes without asking; with false the
        /// prompt always appears. Yes then saves and turns into Cancel if the save fails, while No
        /// is returned as is.
        /// </summary>
        private MessageBoxResult PromptForChanges(bool testForChanges = true)
        {
            MessageBoxResult result = MessageBoxResult.Cancel;

            if (testForChanges && _panel.Equals(_panelLastSavedByteArray))
            {
                result = MessageBoxResult.Yes;
            }
            else
            {
                // A document that was never saved has no file name, so the pane header names it in
                // the message.
                string filename = FileName.Length == 0 ? this.Header.ToString() : FileName;
                result = MessageBox.Show(App.Current.MainWindow, filename + " has changed. Save changes?", "Save Changes", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    if (!SaveFile())
                    {
                        result = MessageBoxResult.Cancel;
                    }
                }
            }

            return result;
        }

        private void theListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so selector controls inside the forms would also reach
            // this handler; only events raised by a list box are handled.
            if (e.Source is ListBox)
            {
                int selectedIndex = theListBox.SelectedIndex;
                if (selectedIndex >= 0)
                {
                    // The form being left gets its deselect hook before the new one is shown.
                    if (e.RemovedItems.Count > 0)
                    {
                        ListBoxItem li = e.RemovedItems[0] as ListBoxItem;
                        int itemIndex = theListBox.Items.IndexOf(li);
                        if (itemIndex >= 0)
                        {
                            if(theForms[itemIndex] != null && theForms[itemIndex] is IOptionsForm)
                            {
                                (theForms[itemIndex] as IOptionsForm).CallBeforeDeselecting();
                            }
                        }
                    }
                    ListBoxItem selectedListBoxItem = theListBox.SelectedItem as ListBoxItem;
                    // The cross-zones form is dropped each time another entry is chosen, so it is
                    // built again from the panel on its next selection.
                    if(selectedListBoxItem.Name == "FormCrossZones")
                    {
                        _indexCrossZones = selectedIndex;
                    }
                    else if(_indexCrossZones >= 0)
                    {
                        if(theForms[_indexCrossZones] != null)
                        {
                            this.CenterContent.Children.Remove(theForms[_indexCrossZones]);
                            theForms[_indexCrossZones] = null;
                        }
                    }

                    // Hides every built form, then shows only the one for the selected entry.
                    theForms.ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.Visibility = Visibility.Hidden;
                        }
                    });
                    UserControl currentForm = theForms.ElementAt(selectedIndex);
                    if (currentForm == null)
                    {
                        // An on-demand form is built on first selection and kept in its slot for
                        // later visits.
                        if(selectedListBoxItem.Tag.ToString() == EnumFormLoadAction.LoadOnDemand.ToString())
                        {
                            currentForm = CreateForm(selectedListBoxItem.Name);
                            theForms[theListBox.SelectedIndex] = currentForm;
                            this.CenterContent.Children.Add(currentForm);
                        }
                        else if(selectedListBoxItem.Tag.ToString() == EnumFormLoadAction.LoadBackground.ToString())
                        {
                            bool found = false;
                            // A background form may not be built yet; each pass sleeps 1 ms and
                            // pumps the dispatcher so the queued LoadFormInBackground can run,
                            // giving up after 30000 passes, which is at least 30 seconds.
                            for (int i = 0; i < 30000; i++)
                            {
                                Thread.Sleep(1);
                                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { }));
                                if (theForms.ElementAt(theListBox.SelectedIndex) != null)
                                {
                                    found = true;
                                    currentForm = theForms.ElementAt(theListBox.SelectedIndex);
                                    break;
                                }
                            }
                            if(!found)
                            {
                                throw new InvalidOperationException("Time-out unabled to create form:" + selectedListBoxItem.Name);
                            }
                        }
                    }
                    if (currentForm != null)
                    {
                        currentForm.Visibility = Visibility.Visible;
                        currentForm.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// An unsaved new document always gets the save prompt, while a named one is prompted only
        /// if changed. The file is then read fresh from disk and audited, so what gets transferred
        /// is the saved copy.
        /// </summary>
        public void Download()
        {
            ForceFocusedElementOutOfEditMode();
            bool download = false;
            if (string.IsNullOrEmpty(this.FileName))
            {
                if (PromptForChanges(false) != MessageBoxResult.Cancel)
                {
                    download = true;
                }

            }
            else if (PromptForChanges(true) != MessageBoxResult.Cancel)
            {
                download = true;
            }
            if (download)
            {
                var p = new PDOPanel();
                try
                {
                    p.ReadFromFile(FileName);
                    p.AuditPanel(null);
                }
                catch (AuditException)
                {
                    MessageBox.Show("You cannot download a file with audit errors.");
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error reading file", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                var transferFile = new PDOTransfer();
                transferFile.Filename = FileName;
                transferFile.TransferType = PDOTransfer.EnumTransfer.Download;
                // The target is the NetBIOS name if set, otherwise the local IP when static IP is
                // on and an address is set; if neither applies, URI is left unset.
                if (_panel.PDOflash_ethernet_id.NetBIOS_name.Length > 0)
                {
                    transferFile.URI = _panel.PDOflash_ethernet_id.NetBIOS_name;
                }
                else if(_panel.PDOflash_ethernet_id.StaticIP == true && _panel.PDOflash_ethernet_id.local_ip.Length > 0)
                {
                    transferFile.URI = _panel.PDOflash_ethernet_id.local_ip;
                }

                transferFile.User = _panel.PDOflash_system_options.remote_access_user_name;
                transferFile.Password = _panel.PDOflash_system_options.remote_access_password;

                // The transfer is handed to the main window's transfers pane for the user to
                // confirm or edit; if that pane is not found, nothing more happens.
                UserControlTransfers uctransfers = App.Current.MainWindow.FindName("TransfersPane") as UserControlTransfers;
                if (uctransfers != null)
                {
                    uctransfers.ExternalAddOreditDialog(transferFile);
                }
            }
        }

        private void cmdDownloadExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Download();
        }

        /// <summary>
        /// Returns the focused grid itself, or the nearest grid above the focused element, or null
        /// when no grid contains the focus.
        /// </summary>
        private static XamDataGrid GetFocusedElementAsXamDataGrid()
        {
            XamDataGrid result = null;
            object focusedElement = Keyboard.FocusedElement;
            if (focusedElement != null)
            {
                if (focusedElement is XamDataGrid)
                {
                    result = focusedElement as XamDataGrid;
                }
                else
                {
                    DependencyObject depObjFocusedElement = focusedElement as DependencyObject;
                    if (depObjFocusedElement != null)
                    {
                        XamDataGrid xamData = Utilities.GetAncestorFromType(depObjFocusedElement, typeof(XamDataGrid), true) as XamDataGrid;
                        if (xamData != null)
                        {
                            result = xamData;
                        }
                    }
                }
            }
            return result;
        }

        private void cmdPrintPreview(object target, ExecutedRoutedEventArgs e)
        {
            XamDataGrid grid = GetFocusedElementAsXamDataGrid();
            if (grid != null)
            {
                // The report is limited to the selection only when the command parameter is the
                // string "isSelectedOnly".
                bool isSelectedOnly = e.Parameter != null && e.Parameter.ToString() == "isSelectedOnly";

                new WindowReport(grid, isSelectedOnly, false);
            }
        }

        private void cmdPrintPreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            XamDataGrid grid = GetFocusedElementAsXamDataGrid();
            e.CanExecute = grid != null;

            object focusedElement = Keyboard.FocusedElement;
            // The remote access list entry enables the command even when no grid has focus.
            if (focusedElement != null && focusedElement is ListBoxItem && (focusedElement as ListBoxItem).Name == "FormRemoteAccess")
            {
                e.CanExecute = true;
            }
        }

        public void ResetWindowLayout()
        {
            try
            {
                // The saved default only exists after the first load, so before that this does
                // nothing; any failure to apply the layout is ignored.
                if (_isloaded)
                {
                    xamDockManagerDocument.LoadLayout(_defaultLayout);
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
