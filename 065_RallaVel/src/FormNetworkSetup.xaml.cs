/*
 * Edits a network's ID and its panel list for the network window. New panels come from the
 * file-new dialog. Uploaded panels come from a transfer that the transfers pane runs and that
 * reports back through TransferCompleteEvent. Both paths check the model against the networkable
 * list and hand the panel to the window under the lowest free panel number. Deleting a panel
 * removes it from the view model's list and then tells the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Events;

namespace RallaVel
{
    /// <summary>
    /// The network's ID and its panels: a new panel of a networkable model, a panel uploaded from the network
    /// (added once its upload completes), or one deleted.
    /// </summary>
    internal partial class FormNetworkSetup : UserControl
    {
        readonly NetworkSetupViewModel _it;
        readonly WindowNetwork _windowNetwork;

        public FormNetworkSetup(NetworkSetupViewModel it, WindowNetwork windowNetwork)
        {
            _it = it;
            _windowNetwork = windowNetwork;
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // the view model from the start.
            DataContext = it;
            InitializeComponent();
            // Only transfers tagged with this form reach UploadCompleted, and it runs on the UI
            // thread so it can show message boxes. The subscription is held weakly, so it does not
            // keep the form alive.
            TransferCompleteEvent.Instance.Subscribe(UploadCompleted, ThreadOption.UIThread, false, t => t.FormNetworkSetup == this);
        }

        /// <summary>The lowest panel number that no panel of the network has yet.</summary>
        int NextPanelNumber()
        {
            // Counts up from 1 past every number in use. With panels 1, 2 and 4 the result is 3,
            // and with no panels it is 1.
            int n = 1;
            while (_it.PanelList.Any(p => p.PanelNumber == n)) n++;
            return n;
        }

        private void buttonAddPanel_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new DialogFileNew(App.Current.PanelModels) { Owner = App.Current.MainWindow };
            if (dlg.ShowDialog() != true)
                return;
            if (!NetworkSetupViewModel.AllowedNetworkableModels.Contains(dlg.SelectedPanelModel.SoftwarePartNumber))
            {
                MessageBox.Show(dlg.SelectedPanelModel.ModelToDisplay + " cannot be networked.");
                return;
            }
            _windowNetwork.AddPanel(dlg.SelectedPanelModel.Default, dlg.SelectedPanelModel.SoftwarePartNumber, NextPanelNumber());
        }

        private void buttonUploadPanel_Click(object sender, RoutedEventArgs e)
        {
            var transfer = new PDOTransfer
            {
                TransferType = PDOTransfer.EnumTransfer.Upload,
                User = _it.RemoteAccessUserName,
                Password = _it.RemoteAccessPassword,
                FormNetworkSetup = this,
            };
            // If the main window has no transfers pane, the click does nothing.
            if (App.Current.MainWindow.FindName("TransfersPane") is UserControlTransfers transfers)
            {
                transfers.ExternalAddOreditDialog(transfer);
            }
        }

        /// <summary>A panel uploaded for this network joins it under the next free panel number.</summary>
        void UploadCompleted(PDOTransfer transfer)
        {
            try
            {
                if (NetworkFileHelper.IsNetworkFile(transfer.Filename))
                {
                    MessageBox.Show("A network's configuration cannot be added as one panel.");
                    return;
                }
                // The file is read once as a panel only to check its model; its raw bytes are then
                // read again and handed to the window.
                var panel = new PDOPanel();
                panel.ReadFromFile(transfer.Filename);
                if (!NetworkSetupViewModel.AllowedNetworkableModels.Contains(panel.ModelNumber))
                {
                    MessageBox.Show(panel.ModelToDisplay + " cannot be networked.");
                    return;
                }
                _windowNetwork.AddPanel(File.ReadAllBytes(transfer.Filename), panel.ModelNumber, NextPanelNumber());
            }
            catch (Exception ex)
            {
                // A failure to read or add the panel is caught and shown as its message.
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonDeletePanel_Click(object sender, RoutedEventArgs e)
        {
            if (!(listPanels.SelectedItem is NetworkedPanelViewModel selected))
                return;
            if (MessageBox.Show(App.Current.MainWindow, "Delete " + selected.NetworkPanelName + " from the network?", "Delete Panel",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            // The entry leaves the list first, and then the window is told which panel was
            // removed.
            _it.PanelList.Remove(selected);
            _windowNetwork.PanelDeleted(selected.Panel);
        }
    }
}
