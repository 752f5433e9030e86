/*
 * Shows the application-wide transfer queue (App.Current.PDOTransfers) in a XamDataGrid and drives
 * it through routed commands for add, edit, delete, redo, cancel and save-as. Adding and editing
 * go through a modal DialogTransfer. When the entered URI is numeric it is taken as a network id,
 * and the request is expanded into one queued transfer per panel. Downloads read their panel list
 * from a local network setup file; uploads, history, status and clear requests fetch a network
 * definition over TFTP. Most handlers find their target through the grid's selected cells, so
 * single-item commands act only when exactly one distinct transfer is selected.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Win32;
using Fenrevel.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
namespace RallaVel
{
    /// <summary>
    /// Interaction logic for UserControlTransfers.xaml
    /// </summary>
    partial class UserControlTransfers : UserControl
    {
        /// <summary>
        /// Set on the first Loaded so the grid is bound only once, because WPF can raise Loaded
        /// again each time the control re-enters the visual tree.
        /// </summary>
        bool _isloaded;
        #region Routed Events
        /// <summary>
        /// Bubbling routed event. RaiseTransferCompletedEvent sets the event's Source to the
        /// PDOTransfer instead of this control, so ancestor handlers read the transfer from
        /// e.Source.
        /// </summary>
        public static readonly RoutedEvent TransferCompletedEvent = EventManager.RegisterRoutedEvent("TransferCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserControlTransfers));
        public event RoutedEventHandler TransferCompleted
        {
            add { AddHandler(TransferCompletedEvent, value); }
            remove { RemoveHandler(TransferCompletedEvent, value); }
        }
        #endregion Routed Events
        #region "Commands"
        /// <summary>
        /// Each command pairs with a cmdXxxExecuted and cmdXxxCanExecute handler below; the
        /// CanExecute handlers work from the grid's current cell selection.
        /// </summary>
        public static RoutedCommand cmdAdd = new RoutedCommand();
        public static RoutedCommand cmdEdit = new RoutedCommand();
        public static RoutedCommand cmdDelete = new RoutedCommand();
        public static RoutedCommand cmdRedo = new RoutedCommand();
        public static RoutedCommand cmdCancel = new RoutedCommand();
        public static RoutedCommand cmdSaveFileAs = new RoutedCommand();
        #endregion

        public UserControlTransfers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Allows the Add or Edit screen to be invoked from outside the context of the XamDataGrid in this control.
        /// </summary>
        /// <param name="t">Template for properties to load into the Add or Edit page</param>
        public void ExternalAddOreditDialog(PDOTransfer t)
        {
            // Nothing is queued unless the dialog returns true; a dialog that is closed or
            // cancelled returns false or null and is ignored.
            if (RunAddOrEditDialog(t) == true)
            {
                int result = 0;
                // A numeric URI selects the per-panel expansion below. Any other URI skips it, and
                // the template itself is queued in the final else branch.
                if (int.TryParse(t.URI, out result))
                {
                    t.NetworkId = result;
                    if (t.TransferType == PDOTransfer.EnumTransfer.Download)
                    {
                        //We must read the requested file to figure out the number of transactions.
                        //We then need to create a new transaction for each panel file...
                        NetworkSetupViewModel ns = new NetworkSetupViewModel();
                        ns.ReadFromFile(t.Filename);

                        // Projects each panel in the setup file to its panel object, stored
                        // network id, static-IP flag and local IP, so the loop below can choose
                        // how to address it.
                        var panels = ns.PanelList.Select(n => new { panel = n.Panel, nwid = n.Panel.PDOflash_system_options.it.my_network_id, StaticIP = n.PDOflash_ethernet_id.StaticIP, local_ip = n.PDOflash_ethernet_id.local_ip }).ToList();
                        // Replaces the id parsed from the URI with the one stored on the first
                        // panel. An empty panel list makes FirstOrDefault return null and this
                        // line throw, and cmdAddExecuted then shows the exception message.
                        t.NetworkId = panels.FirstOrDefault().nwid;
                        List<PDOTransfer> tlist = new List<PDOTransfer>();
                        foreach (var p in panels)
                        {
                            // The network name uses the id typed into the URI (result), not the id
                            // read from the file, combined with each panel's own panel id.
                            string network = NetworkNameHelper.MakeNetworkName(result, p.panel.PDOflash_system_options.it.my_panel_id);
                            // Every child gets the same tlist as NetworkTransfers, so each
                            // transfer in the group can reach its siblings. Panels with a static
                            // IP are addressed by local_ip, and the rest by the network name.
                            tlist.Add(new PDOTransfer
                            {
                                TransferType = PDOTransfer.EnumTransfer.Download,
                                TransferMedium = PDOTransfer.EnumMedium.IP,
                                URI = p.StaticIP ? p.local_ip : network,
                                Filename = t.Filename,
                                User = t.User,
                                Password = t.Password,
                                PanelId = p.panel.PDOflash_system_options.it.my_panel_id,
                                NetworkId = t.NetworkId,
                                NetworkTransfers = tlist
                            }
                            );
                        }
                        // Each item is inserted at index 0, so the last panel in the file ends up
                        // at the top of the grid. The template t itself is never queued on this
                        // path.
                        foreach (PDOTransfer nt in tlist)
                        {
                            App.Current.PDOTransfers.Insert(0, nt);
                        }
                    }
                    else if (t.TransferType == PDOTransfer.EnumTransfer.Upload)
                    {
                        //Get the number of panels
                        if (string.IsNullOrWhiteSpace(t.Filename) == true)
                        {
                            // With no filename chosen, a timestamped name is built in the default
                            // folder, for example "Network Config ID 7 <timestamp>.fpcf" for
                            // network 7.
                            string usf = String.Format("Network Config ID {0} {1:yyyy-MM-dd HH-mm-ss-ff}{2}", t.NetworkId, DateTime.Now, ".fpcf");
                            usf = Path.Combine(Utils.GetDefaultFilePath(), usf);
                            t.Filename = usf;
                        }
                        // The remote definition file name is built from the user and password
                        // entered in the dialog. The history, status and clear branch uses the
                        // same scheme.
                        string filename = string.Format("{0}_{1}.Fenrevel_network", t.User, t.Password);
                        // The network definition is always fetched from panel 1 of the network.
                        TFTPClient tft = new TFTPClient(NetworkNameHelper.MakeNetworkName(t.NetworkId, 1));
                        using (MemoryStream ms = new MemoryStream())
                        {
                            tft.Get(filename, ms);
                            // Get writes into the stream and leaves its position at the end, so
                            // the stream is rewound before it is parsed.
                            ms.Position = 0;
                            using (BinaryReader br = new BinaryReader(ms))
                            {
                                // Consumes the leading Int32 version so that ReadStruct, reading
                                // from the same MemoryStream, starts at the definition itself.
                                int version = br.ReadInt32(); //Skip the version number...
                                PDOflash_network_definition pnd = new PDOflash_network_definition();
                                pnd.ReadStruct(ms);
                                // Hands the request and the parsed definition to the queue, which
                                // builds the upload entries; nothing is inserted here directly.
                                App.Current.PDOTransfers.CreateNetworkUpload(t, pnd.it);
                            }
                        }
                    }
                    else if (t.TransferType == PDOTransfer.EnumTransfer.History || t.TransferType == PDOTransfer.EnumTransfer.Status || t.TransferType == PDOTransfer.EnumTransfer.ClearDCR)
                    {
                        string filename = string.Format("{0}_{1}.Fenrevel_network", t.User, t.Password);
                        string network = NetworkNameHelper.MakeNetworkName(t.NetworkId, 1);
                        TFTPClient tft = new TFTPClient(network);
                        if (string.IsNullOrWhiteSpace(t.Filename) == true)
                        {
                            // The default name has no directory: the type text, a timestamp and
                            // the type's extension.
                            t.Filename = String.Format("{0} {1:yyyy-MM-dd HH-mm-ss-ff}{2}", t.TransferTypeString, DateTime.Now, t.TransferTypeExtension);
                        }
                        using (MemoryStream ms = new MemoryStream())
                        {
                            tft.Get(filename, ms);
                            ms.Position = 0;
                            using (BinaryReader br = new BinaryReader(ms))
                            {
                                int version = br.ReadInt32(); //Skip the version number...
                                PDOflash_network_definition pnd = new PDOflash_network_definition();
                                pnd.ReadStruct(ms);
                                // Slot i stands for panel id i + 1, and only slots flagged
                                // NW_PANEL_IN_USE_FLAG get a transfer.
                                for (int i = 0; i < pnd.it.panel_list.Length; i++)
                                {
                                    if (pnd.it.panel_list[i].flags.HasFlag(panel_defn.Enum_flags.NW_PANEL_IN_USE_FLAG))
                                    {
                                        network = NetworkNameHelper.MakeNetworkName(t.NetworkId, i + 1);
                                        bool UseIP = false;
                                        string ipaddress = string.Empty;
                                        // A nonzero local_ip_copy makes the panel reachable by IP
                                        // string; zero falls back to the network name built above.
                                        if (pnd.it.panel_list[i].local_ip_copy > 0)
                                        {
                                            UseIP = true;
                                            ipaddress = Utils.IPPanelToString(pnd.it.panel_list[i].local_ip_copy);
                                        }
                                        //If an explicit filename was provided, append the panel number.
                                        string newfilename = t.Filename;
                                        if (!string.IsNullOrWhiteSpace(newfilename))
                                        {
                                            // Inserts the panel number before the extension, so
                                            // "Status.dat" becomes "Status_3.dat" for panel 3. The
                                            // ?? guards against GetDirectoryName returning null
                                            // for a root path.
                                            newfilename = Path.Combine(Path.GetDirectoryName(newfilename) ?? string.Empty, string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(newfilename), (i + 1).ToString(), Path.GetExtension(newfilename)));
                                        }
                                        PDOTransfer nt = new PDOTransfer
                                        {
                                            TransferType = t.TransferType,
                                            TransferMedium = PDOTransfer.EnumMedium.IP,
                                            URI = UseIP ? ipaddress : network,
                                            Filename = newfilename,
                                            User = t.User,
                                            Password = t.Password,
                                            PanelId = (byte)(i + 1),
                                            NetworkId = t.NetworkId,
                                            AutoOpen = t.AutoOpen
                                        };
                                        // Inserting at 0 leaves the highest panel number at the
                                        // top of the grid.
                                        App.Current.PDOTransfers.Insert(0, nt);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    App.Current.PDOTransfers.Insert(0, t);
                }
                // Moves the grid to its first record, where every new entry was inserted.
                xamDataGrid1.ExecuteCommand(DataPresenterCommands.RecordFirstOverall);
            }
        }

        /// <summary>
        /// Routed event raised to indicate a transfer has completed.
        /// </summary>
        /// <param name="transfer">PDOTransfer event source</param>
        private void RaiseTransferCompletedEvent(PDOTransfer transfer)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(UserControlTransfers.TransferCompletedEvent);
            newEventArgs.Source = transfer;
            RaiseEvent(newEventArgs);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Repeat Loaded events stop here before rebinding or adding print-preview bindings a
            // second time.
            if (_isloaded)
            {
                return;
            }
            _isloaded = true;

            // In the designer the method returns without touching the application's transfer
            // collection.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            PDOTransfers transfers = App.Current.PDOTransfers;
            // DataContext and DataSource point at the same collection; the delete and edit
            // handlers cast DataContext back to PDOTransfers and change it.
            DataContext = transfers;
            xamDataGrid1.DataSource = transfers;
            PRISAVEXXamDataGrid.AddPrintPreviewCommandBindings(xamDataGrid1);
        }

        private void xamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Finds the cell under the pointer. Right-clicking an unselected cell replaces the
            // selection with that single cell, so context-menu commands act on it. Right-clicking
            // an already selected cell keeps a multi-selection intact.
            var cellpresenter = Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(CellValuePresenter), false) as CellValuePresenter;
            if (cellpresenter != null)
            {
                if (cellpresenter.IsSelected == false)
                {
                    xamDataGrid1.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
                    xamDataGrid1.ActiveRecord = null;
                    cellpresenter.IsSelected = true;
                    cellpresenter.IsActive = true;
                }
            }
        }
        /// <summary>
        /// The dialog's DataContext is the passed object. Edit and redo therefore pass a clone and
        /// use it only when this returns true.
        /// </summary>
        private bool? RunAddOrEditDialog(PDOTransfer a)
        {
            DialogTransfer dt = new DialogTransfer();
            dt.Owner = App.Current.MainWindow;
            dt.DataContext = a;
            return dt.ShowDialog();
        }
        private void cmdAddExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ExternalAddOreditDialog(new PDOTransfer());
            }
            catch (SocketException ex)
            {
                // Socket failures while connecting get a fixed message, and any other exception
                // shows its own message; neither leaves anything queued past the point of failure.
                MessageBox.Show("Failed: Unable to connect to network.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void cmdAddCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void cmdDeleteCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Yields one entry per selected cell, not per record. Delete is enabled unless every
            // entry is Connecting: two cells of a Connecting record plus one Pending cell give 2
            // of 3, so it stays enabled.
            List<PDOTransfer> pdol = (xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as PDOTransfer)).ToList();
            if (pdol.Count > 0)
            {
                e.CanExecute = !(pdol.Where(n => n.Status == PDOTransfer.EnumStatus.Connecting).Count() == pdol.Count);
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// Also called from PreviewKeyDown with null arguments, which it never reads. Connecting
        /// transfers are always skipped, and with no cells selected it falls back to the active
        /// record.
        /// </summary>
        private void cmdDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOTransfers transfers = DataContext as PDOTransfers;
            List<PDOTransfer> pdol = (xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as PDOTransfer)).ToList();
            if (pdol.Count() > 0)
            {
                foreach (PDOTransfer pdo in pdol)
                {
                    if (pdo != null && pdo.Status != PDOTransfer.EnumStatus.Connecting)
                    {
                        transfers.Remove(pdo);
                    }
                }
            }
            else
            {
                PDOTransfer pdo = xamDataGrid1.ActiveDataItem as PDOTransfer;
                if (pdo != null && pdo.Status != PDOTransfer.EnumStatus.Connecting)
                {
                    transfers.Remove(pdo);
                }
            }
            xamDataGrid1.ExecuteCommand(DataPresenterCommands.RecordFirstOverall);
        }
        private void cmdEditCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Edit is allowed only for one selected transfer that has Failed.
            bool letit = false;
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                if (t.Status == PDOTransfer.EnumStatus.Failed)
                {
                    letit = true;
                }
            }
            e.CanExecute = letit;
        }
        private void cmdEditExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                // Edits a clone so a cancelled dialog leaves the original untouched. On OK the
                // clone replaces the original at the same index and is reset to pending.
                PDOTransfer cln = t.Clone<PDOTransfer>();
                if (RunAddOrEditDialog(cln) == true)
                {
                    PDOTransfers transfers = DataContext as PDOTransfers;
                    int idx = transfers.IndexOf(t);
                    transfers.RemoveAt(idx);
                    cln.ResetToPending();
                    transfers.Insert(idx, cln);
                }
            }
        }
        private void cmdRedoCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            List<PDOTransfer> pdol = (xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as PDOTransfer)).ToList();
            e.CanExecute = pdol.Any();
        }
        private void cmdRedoExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Distinct collapses several selected cells of one record, so each transfer opens the
            // dialog only once.
            List<PDOTransfer> pdol = (xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as PDOTransfer)).Distinct().ToList();
            foreach (PDOTransfer t in pdol)
            {
                if (t != null)
                {
                    PDOTransfer cln = t.Clone<PDOTransfer>();
                    // For non-downloads, searches for an unused file name. If "a.dat" exists, it
                    // tries "Copy of a.dat", then "Copy 1 of a.dat", then "Copy 2 of a.dat", until
                    // File.Exists is false.
                    if (t.TransferType != PDOTransfer.EnumTransfer.Download)
                    {
                        int x = 0;
                        string newname = cln.Filename;
                        while (File.Exists(newname))
                        {
                            newname = Path.Combine(Path.GetDirectoryName(cln.Filename), String.Format("Copy {1}of {0}", Path.GetFileName(cln.Filename), (x == 0 ? "" : x + " ")));
                            x += 1;
                        }
                        cln.Filename = newname;
                    }
                    if (RunAddOrEditDialog(cln) == true)
                    {
                        // The clone goes in as a new pending entry at the top; the original
                        // transfer stays in the list.
                        cln.ResetToPending();
                        App.Current.PDOTransfers.Insert(0, cln);
                        xamDataGrid1.ExecuteCommand(DataPresenterCommands.RecordFirstOverall);
                    }
                }
            }
        }
        private void cmdCancelCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Cancel is enabled only for one selected transfer that reports IsCancelable.
            bool letit = false;
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                if (t.IsCancelable == true)
                {
                    letit = true;
                }
            }
            e.CanExecute = letit;
        }
        private void cmdCancelExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                // A Pending transfer is marked Canceled in place. Otherwise CancelCurrentTransfer
                // takes no argument, so it acts on whatever the queue is running rather than
                // naming t.
                if (t.Status == PDOTransfer.EnumStatus.Pending)
                {
                    t.Status = PDOTransfer.EnumStatus.Canceled;
                }
                else
                {
                    if (t.IsCancelable == true)
                    {
                        App.Current.PDOTransfers.CancelCurrentTransfer();
                    }
                }
            }
        }
        /// <summary>
        /// Retrieve the selected transfer object
        /// </summary>
        private PDOTransfer GetTheOneSelectedTransfer()
        {
            // Returns null when no transfer is selected or when cells from more than one transfer
            // are selected; several cells of the same record count once.
            List<PDOTransfer> pdol = (xamDataGrid1.SelectedItems.Cells.Cast<Cell>().Select(n => n.Record.DataItem as PDOTransfer)).Distinct().ToList();
            if (pdol.Count() == 1)
            {
                return pdol.ElementAt(0);
            }
            return null;
        }
        /// <summary>
        /// e.CanExecute is left at its default false except for one completed upload.
        /// </summary>
        private void cmdSaveFileAsCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                if (t.Status == PDOTransfer.EnumStatus.Complete)
                {
                    if (t.IsAnUpload == true)
                    {
                        e.CanExecute = true;
                    }
                }
            }
        }
        private void cmdSaveFileAsExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                // Skipped while Connecting. File.Copy overwrites, because the dialog has already
                // asked for confirmation through OverwritePrompt.
                if (t.Status != PDOTransfer.EnumStatus.Connecting)
                {
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.DefaultExt = t.TransferTypeExtension;
                    sf.AddExtension = true;
                    sf.Title = "Save Uploaded File";
                    sf.OverwritePrompt = true;
                    sf.ValidateNames = true;
                    sf.CheckPathExists = true;
                    sf.CreatePrompt = false;
                    sf.InitialDirectory = App.Current.MRUFilePath;
                    sf.Filter = t.TransferTypeFilterString;
                    if (sf.ShowDialog(App.Current.MainWindow) == true)
                    {
                        try
                        {
                            // Any copy failure, such as a missing source file or a locked target,
                            // is reported in a message box instead of being thrown.
                            File.Copy(t.Filename, sf.FileName, true);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }
        private void xamDataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PDOTransfer t = GetTheOneSelectedTransfer();
            if (t != null)
            {
                // Opens the transfer's file once it is Complete, and opens a download's source
                // file at any status.
                if (t.Status == PDOTransfer.EnumStatus.Complete || t.TransferType == PDOTransfer.EnumTransfer.Download)
                {
                    if (t.Filename.Length > 0)
                    {
                        // The cast expects the main window to be a WindowMain.
                        WindowMain mw = App.Current.MainWindow as WindowMain;
                        mw.OpenFile(t.Filename);
                    }

                }
            }
        }
        private void xamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Runs delete directly without consulting cmdDeleteCanExecute; the Connecting
                // filter inside still applies. The key is not marked handled.
                cmdDeleteExecuted(null, null);
            }
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.A)
            {
                // Selects all records and also every cell of each record, because the command
                // handlers read SelectedItems.Cells rather than Records.
                xamDataGrid1.SelectedItems.Records.AddRange(xamDataGrid1.Records.ToArray());
                xamDataGrid1.Records.ToList().ForEach(n =>
                {
                    xamDataGrid1.SelectedItems.Cells.AddRange((n as DataRecord).Cells.ToArray());
                });
            }
        }
    }
}
