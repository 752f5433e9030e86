/*
 * Edits the IP reporting settings of the panel held in the DataContext and lists its reporting
 * accounts in a data grid. On the first Loaded event it hands the DataContext to the "ViewModel"
 * resource and binds the grid to account data sized by panel generation. It also hides two column
 * ranges, which IsPrimaryExpanded and IsSecondaryExpanded later show or hide. Routed commands
 * switch IP reporting on or off, add or delete accounts through DataGridHelpers, and open modal
 * dialogs for one account's panels. Editor handlers check supervision values and widen the name
 * column as text is typed, sharing one remembered width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Reporting;
using Infragistics.Windows.Selection;
using Fenrevel.Core.Extensions;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for FormIPReporting.xaml
    /// </summary>
    internal partial class FormIPReporting : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Static routed commands shared by every instance; the Executed and CanExecute handlers
        /// below act on the DataContext panel, the grid selection or the command parameter.
        /// </summary>
        public static RoutedCommand cmdAddDialer = new RoutedCommand();
        public static RoutedCommand cmdDeleteDialer = new RoutedCommand();
        public static RoutedCommand cmdAddAccount = new RoutedCommand();
        public static RoutedCommand cmdDeleteAccount = new RoutedCommand();
        public static RoutedCommand cmdPanels = new RoutedCommand();
        public static RoutedCommand cmdPanelsNetwork = new RoutedCommand();

        /// <summary>
        /// Inclusive field indexes in the grid's first field layout: primary covers 7 to 16 and
        /// secondary 18 to 27, ten fields each, and index 17 belongs to neither range.
        /// </summary>
        private const int PrimaryStartingFieldIndex = 7;
        private const int PrimaryEndingFieldIndex = 16;
        private const int SecondaryStartingFieldIndex = 18;
        private const int SecondaryEndingFieldIndex = 27;
        
        /// <summary>
        /// Widest name width seen so far, shared by both name-editor handlers; zero means not yet
        /// captured, so the first edit seeds it from the field's LabelMinWidth.
        /// </summary>
        private double _largestReceiverNamePrimary;
        /// <summary>
        /// Loaded can be raised more than once in WPF, so this flag keeps the binding and column
        /// setup to a single pass.
        /// </summary>
        private bool _isloaded;
        private bool _isSecondaryExpanded;
        private bool _isPrimaryExpanded;

        public FormIPReporting()
        {
            InitializeComponent();
            // A group name unique to this instance keeps these radio buttons apart from those in
            // other instances, while the shared name makes primary and secondary mutually
            // exclusive.
            radioButtonPRIMARY_REPORTING_TECHNOLOGY_FLAG.GroupName = "GroupREPORTINGIP" + UniqueNumber.getNextNumber().ToString();
            radioButtonSECONDARY_REPORTING_TECHNOLOGY_FLAG.GroupName = radioButtonPRIMARY_REPORTING_TECHNOLOGY_FLAG.GroupName;
        }

        #region Property Change Notification Handling
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsPrimaryExpanded
        {
            get { return _isPrimaryExpanded; }
            set
            {
                // Columns and the change notification are only applied on a real change, so
                // assigning the current value again does nothing.
                if (_isPrimaryExpanded != value)
                {
                    _isPrimaryExpanded = value;
                    ExpandPrimary(value);
                    NotifyPropertyChanged("IsPrimaryExpanded");
                }
            }
        }

        public bool IsSecondaryExpanded
        {
            get { return _isSecondaryExpanded; }
            set
            {
                if (_isSecondaryExpanded != value)
                {
                    _isSecondaryExpanded = value;
                    ExpandSecondary(value);
                    NotifyPropertyChanged("IsSecondaryExpanded");
                }
            }
        }
        
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        private void ExpandPrimary(bool value)
        {
            // Reads the first field layout by index, so the grid needs at least 17 fields there or
            // this throws.
            for (int index = PrimaryStartingFieldIndex; index <= PrimaryEndingFieldIndex; index++)
            {
                xamDataGrid1.FieldLayouts[0].Fields[index].Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void ExpandSecondary(bool value)
        {
            // Needs at least 28 fields in the first layout for the last index, 27.
            for (int index = SecondaryStartingFieldIndex; index <= SecondaryEndingFieldIndex; index++)
            {
                xamDataGrid1.FieldLayouts[0].Fields[index].Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
#endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;

            // The DataContext must be a PDOPanel here, since pdoPanel is dereferenced without a
            // null check below.
            var pdoPanel = DataContext as PDOPanel;
            (Resources["ViewModel"] as ObjectDataProvider).ObjectInstance = DataContext;
            (Resources["ViewModel"] as ObjectDataProvider).Refresh();
            // Gen2 panels load up to 64 reporting accounts and other panels up to 5.
            int limit = pdoPanel.IsGen2Panel ? 64 : 5;
            xamDataGrid1.DataSource = pdoPanel.PDOflash_ip_dialer.GetReportingAccountData(limit);

            // Collapses both groups directly rather than through the properties, so the backing
            // flags stay false and match the hidden columns.
            ExpandPrimary(false);
            ExpandSecondary(false);

            // Gen2 panels have no UDP port setting, so its label and box are hidden.
            if (pdoPanel.IsGen2Panel)
            {
                panelUDPPortLabel.Visibility = Visibility.Collapsed;
                panelUDPPortTextBox.Visibility = Visibility.Collapsed;
            }
        }

        // TEST CODE
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var pdoPanel = DataContext as PDOPanel;
            for (int i = 0; i < 100; i++)
            {
                pdoPanel.TestZonePool();
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int dummy;
            // Marks as handled, and so rejects, any typed text that does not parse as an integer;
            // typing "7" passes and typing "a" is dropped.
            e.Handled = !Int32.TryParse(e.Text, out dummy);
            base.OnPreviewTextInput(e);
        }

        private void XamMaskedEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        /// <summary>
        /// Supervision values are accepted only as 0 or 20 to 3600; 15 and 3601 are rejected. An
        /// empty (DBNull) cell is set to 0 and accepted, and any value that is not a UInt16 is
        /// rejected.
        /// </summary>
        private void Editor_EditModeEndingSupervision(object sender, EditModeEndingEventArgs e)
        {
            bool accept = false;
            // Finds the grid cell that hosts this numeric editor so its value can be checked and,
            // if empty, replaced.
            var cell = Utilities.GetAncestorFromType(sender as XamNumericEditor, typeof(CellValuePresenter), true) as CellValuePresenter;
            if(cell.Editor.Value is UInt16)
            {
                UInt16 value = Convert.ToUInt16(cell.Editor.Value);
                if (value == 0 || (value >= 20 && value <= 3600))  // 0 or values 20 to 3600 are valid
                    accept = true;
            }
            else if (cell.Editor.Value == System.DBNull.Value)
            {
                cell.Editor.Value = 0;
                accept = true;
            }

            e.AcceptChanges = accept;
        }

        private void XamNumericEditor_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
        }

        private void cmdAddDialerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var pdoPanel = DataContext as PDOPanel;
            // Adding the dialer only turns on IP reporting for the panel; CanExecute allows it
            // only while reporting is off.
            pdoPanel.IPReportingEnabled = true;
        }

        private void cmdAddDialerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var pdoPanel = DataContext as PDOPanel;
            e.CanExecute = pdoPanel != null && !pdoPanel.IPReportingEnabled;
        }

        private void cmdDeleteDialerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var pdoPanel = DataContext as PDOPanel;
            // Deleting the dialer turns IP reporting off and mirrors the add command; it is
            // enabled only while reporting is on.
            pdoPanel.IPReportingEnabled = false;
        }

        private void cmdDeleteDialerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var pdoPanel = DataContext as PDOPanel;
            e.CanExecute = pdoPanel != null && pdoPanel.IPReportingEnabled;
        }

        private void expanderPrimary_Expanded(object sender, RoutedEventArgs e)
        {
        }

        private void expanderPrimary_Collapsed(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs when a name edit ends and widens the column label to fit the final text. It can
        /// only grow the stored width, and it sets LabelMinWidth but not the field Width.
        /// </summary>
        private void Editor_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            // custom text autosizing to ensure text fits the label
            // editor expands during edits to fit text, but not afterwards
            var cell = Utilities.GetAncestorFromType(sender as XamTextEditor, typeof(CellValuePresenter), true) as CellValuePresenter;

            // first time through, it doesn't have the proper size, so save off the original value before it is resized.
            if (_largestReceiverNamePrimary.IsZero())
                _largestReceiverNamePrimary = cell.Field.Settings.LabelMinWidth;
            
            // Measures the text with the editor's font family and size at this control's DPI scale
            // to get its rendered width.
            var formattedText = new FormattedText((sender as XamTextEditor).Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface((sender as XamTextEditor).FontFamily.Source), (sender as XamTextEditor).FontSize, Brushes.Black,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);

            // For example, if the stored width is 100 and the text measures 120, the width becomes
            // 135; later text measuring 110 leaves it at 135.
            if (formattedText.Width > _largestReceiverNamePrimary)
            {
                _largestReceiverNamePrimary = formattedText.Width + 15;
                cell.Field.Settings.LabelMinWidth = _largestReceiverNamePrimary;
            }
        }

        private void Editor_TextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            // An empty old value means the editor is just entering edit mode, so that change is
            // ignored.
            if (string.IsNullOrEmpty(e.OldValue))
                return;

            // this routine auto-adjusts the column width to fit the incoming Name as its being typed.
            // this cell size seems to always be a few pixels too small as it always results in partial characters/numbers being shown.
            // To force it to adjust, the last letter typed in must be a space, so just fake that by checking for spaces.
            // The space check/length check must be done as there is a problem with the TextChanged event occuring when the
            // cell is just entering the edit stage and then the padding is added to its length.
            var cell = Utilities.GetAncestorFromType(sender as XamTextEditor, typeof(CellValuePresenter), true) as CellValuePresenter;

            // first time through, it doesn't have the proper size, so save off the original value before it is resized.
            if (_largestReceiverNamePrimary.IsZero())
                _largestReceiverNamePrimary = cell.Field.Settings.LabelMinWidth;

            string text = (sender as XamTextEditor).Text;
            // A trailing space is measured with a "." appended, so that "Bob " is sized as "Bob ."
            // and the space adds width.
            if (text.Length > 0 && text.Last() == ' ')
                text += ".";

            var formattedText = new FormattedText(text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface((sender as XamTextEditor).FontFamily.Source), (sender as XamTextEditor).FontSize, Brushes.Black,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);

            if (formattedText.Width > _largestReceiverNamePrimary)
            {
                _largestReceiverNamePrimary = formattedText.Width + 15; // pad with 15 extra pixels -- seems close to nice
                cell.Field.Settings.LabelMinWidth = _largestReceiverNamePrimary;
                // Unlike the edit-ending handler, this also sets the field Width, so the column
                // widens while the user types.
                cell.Field.Width = new FieldLength(_largestReceiverNamePrimary);
            }
        }

        private void expanderSecondary_Expanded(object sender, RoutedEventArgs e)
        {
        }

        private void expanderSecondary_Collapsed(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Validate the input for the name fields
        /// </summary>
        private void nameKeyDown(object sender, KeyEventArgs e)
        {
            // Key checks for name fields are handled by the shared
            // PRISAVEXXamDataGrid.NameKeyDown.
            PRISAVEXXamDataGrid.NameKeyDown(sender, e);
        }

        #region Commands
        private void cmdAddAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Asks for account data with -1 rather than the load-time limit of 64 or 5, and adds
            // the new account to that data.
            DataGridHelpers.AddReportingAccount(((PDOPanel)this.DataContext).PDOflash_ip_dialer.GetReportingAccountData(-1));
        }

        private void cmdDeleteAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Removes the grid's selected rows from the account collection returned for -1.
            DataGridHelpers.DeleteSelectedReportingAccounts(xamDataGrid1, (DataContext as PDOPanel).PDOflash_ip_dialer.GetReportingAccountData(-1));
        }

        private void cmdDeleteAccountCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // While the grid is null, CanExecute keeps its default of false.
            if(xamDataGrid1 != null)
                e.CanExecute = xamDataGrid1.SelectedItems.Count() > 0;
        }

        private void cmdPanelsExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be an IPReportingEntryWrapper; any other parameter does
            // nothing.
            var reportingAccount = e.Parameter as IPReportingEntryWrapper;
            if (reportingAccount != null)
            {
                var pdoPanel = DataContext as PDOPanel;
                var hosts = pdoPanel.MC1000Wrapper.HostsAsEnumerable;
                // The modal dialog, owned by the main window, receives the account, the panel's
                // host list from MC1000Wrapper and the panel itself.
                var dialog = new DialogReportingPanels(reportingAccount, hosts, pdoPanel);
                dialog.Owner = App.Current.MainWindow;
                dialog.ShowDialog();
            }
        }

        private void cmdPanelsNetworkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var reportingAccount = e.Parameter as IPReportingEntryWrapper;
            if (reportingAccount != null)
            {
                // The network dialog gets only the account's network panel collection, not the
                // panel or its hosts.
                var dialog = new DialogReportingPanelsNetwork(reportingAccount.NetworkReportingAccountPanelCollection);
                dialog.Owner = App.Current.MainWindow;
                dialog.ShowDialog();
            }
        }
        #endregion
    }
}
