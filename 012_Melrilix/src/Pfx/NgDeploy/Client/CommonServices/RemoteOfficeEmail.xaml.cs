/*
 * Lets the user maintain the list of email addresses held in the preference data and then send the
 * email. The grid is bound to the preference object's BindingList, so grid edits change that list
 * in place, and each handler copies the grid's data source back to the preference object before
 * using it. Add opens an editable row at the top, RecordUpdating rejects a commit while the last
 * list entry has no address, and Send saves the preferences locally before it resolves the install
 * service from the container. The header checkbox and the row checkboxes keep isselectall in step,
 * and both count only entries that have an address.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using System.ComponentModel;
using System.Windows;
using MELRILIX.CommonUIFramework.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Interaction logic for RemoteOfficeEmail.xaml
    /// </summary>
    public partial class RemoteOfficeEmail : UserControl
    {
        #region Fields

        /// <summary>
        /// Used only when sending, to resolve the install service.
        /// </summary>
        private IUnityContainer _container;
        private OPPreferencesData _preferencedata;
        private IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Header presenter captured when the header checkbox is initialized; GetHeaderCheckbox
        /// searches beneath it.
        /// </summary>
        private LabelPresenter includepresenter;
        /// <summary>
        /// Last state the header checkbox was given. A header click flips it, and a row click
        /// recomputes it.
        /// </summary>
        private bool isselectall;
        #endregion

        public BindingList<EmailData> EmailAddressList { get; set; }
        /// <summary>
        /// Designer constructor: it localizes the controls but wires no handlers and leaves the
        /// preference data, the list and the container null.
        /// </summary>
        public RemoteOfficeEmail()
        {
            InitializeComponent();
            LocalizeControls();
        }

        #region Constructor
        public RemoteOfficeEmail(IUnityContainer container, OPPreferencesData preferencedata)
        {
            InitializeComponent();
            LocalizeControls();

            btnAdd.Click += btnAdd_Click;
            btnSend.Click += btnSend_Click;

            // A click selects a single cell, grouping and the group-by area are turned off, and
            // field moving is limited to one row.
            grdremoteemail.FieldSettings.CellClickAction = CellClickAction.SelectCell;
            grdremoteemail.FieldSettings.AllowGroupBy = false;
            grdremoteemail.GroupByArea.Visibility = Visibility.Collapsed;
            grdremoteemail.FieldLayoutSettings.FieldMovingMaxRows = 1;

            _preferencedata = preferencedata;

            // Stores a reference to the preference object's list, not a copy, so edits made in the
            // grid appear in the preference data.
            EmailAddressList = preferencedata.EmailAddressList;
            grdremoteemail.RecordUpdating += grdremoteemail_RecordUpdating;

            grdremoteemail.DataSource = EmailAddressList;
            _container = container;
        }
        #endregion

        #region Functions

        private void grdremoteemail_RecordUpdating(object sender, Infragistics.Windows.DataPresenter.Events.RecordUpdatingEventArgs e)
        {
            // The hard cast requires the data source to still be the BindingList<EmailData> that
            // the constructor set.
            _preferencedata.EmailAddressList = (BindingList<EmailData>)grdremoteemail.DataSource;
            // The check looks at the list's last entry, not at the record being committed. While
            // that entry's address is empty, the committing record's update is cancelled.
            if (_preferencedata.EmailAddressList.Count > 0 && string.IsNullOrEmpty(_preferencedata.EmailAddressList[_preferencedata.EmailAddressList.Count - 1].EmailAddress))
            {
                 e.Record.CancelUpdate();
            }
        }

        /// <summary>
        /// Send button click event. Saves the email list to the local preferences and sends the email.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            _preferencedata.EmailAddressList = (BindingList<EmailData>)grdremoteemail.DataSource;
            OPServerPreferenceManger.SavePreferencesDataToLocal(_preferencedata);
            // The service is resolved from the container on every click rather than held in a
            // field, and only after the preferences are saved.
            _container.Resolve<InstallProductService>().SendEmail();
        }

        void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            _preferencedata.EmailAddressList = (BindingList<EmailData>)grdremoteemail.DataSource;

            // Adding new rows is turned on only when the list is non-empty and its last entry has
            // an address. Otherwise AllowAddNew keeps whatever the XAML or an earlier click set.
            if (_preferencedata.EmailAddressList.Count > 0 && !string.IsNullOrEmpty(_preferencedata.EmailAddressList[_preferencedata.EmailAddressList.Count - 1].EmailAddress))
            {
                //allow adding new row
                grdremoteemail.FieldLayoutSettings.AllowAddNew = true;
                grdremoteemail.FieldLayoutSettings.AddNewRecordLocation = AddNewRecordLocation.OnTopFixed;               
            }

            // Activates cell index 1 of the add row, the column that LocalizeControls labels as
            // email, and enters edit mode so typing goes straight into the address.
            grdremoteemail.RecordManager.CurrentAddRecord.Cells[1].IsActive = true;
            grdremoteemail.ExecuteCommand(DataPresenterCommands.StartEditMode);
        }

        /// <summary>
        /// Shows the localized validation message when the email address entered is not valid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdremoteemail_EditModeValidationError(object sender, EditModeValidationErrorEventArgs e)
        {
            // Only the EmailAddress field gets the localized message; other fields keep the grid's
            // default error text.
            if (e.Cell.Field.Name.ToString() == "EmailAddress")
            {
                e.ErrorMessage = localizationService.GetString("PFXIUM_EMAILVALIDATION");
            }
        }

        /// <summary>
        /// checkboxcheck all checkbox click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkbox_Click(object sender, RoutedEventArgs e)
        {
            if (grdremoteemail.Records != null)
            {
                // Syncs the header checkbox after a row click: it becomes checked when every entry
                // with an address is selected, and the stored state follows it.
                if (CheckAllRecordsSelected())
                {
                    GetHeaderCheckbox(includepresenter).IsChecked = isselectall = true;
                }
                else
                {
                    GetHeaderCheckbox(includepresenter).IsChecked = isselectall = false;
                }
            }
        }

        private void checkboxheader_Click(object sender, RoutedEventArgs e)
        {
            if (grdremoteemail.Records != null)
            {
                var source = grdremoteemail.DataSource as BindingList<EmailData>;
                if (source != null)
                {
                    // Sets every entry that has an address to the opposite of the last header
                    // state, then flips that state; entries with an empty address stay unchanged.
                    // Example: with isselectall false, a click selects every row that has an
                    // address and sets isselectall to true.
                    foreach (EmailData item in source)
                    {
                        if (!string.IsNullOrEmpty(item.EmailAddress))
                        {
                            item.IsSelected = !isselectall;
                        }
                    }
                    isselectall = !isselectall;
                }
            }
        }

        private void checkboxheader_Initialized(object sender, System.EventArgs e)
        {
            var labelpresenter = sender as CheckBox;
            if (labelpresenter != null)
            {
                // The checkbox lives in the header template, so its templated parent is the
                // header's LabelPresenter.
                includepresenter = labelpresenter.TemplatedParent as LabelPresenter;
            }
        }

        #region Edit Command
        /// <summary>
        /// RoutedCommand for EditCommand
        /// </summary>
        public static RoutedCommand EditCommand = new RoutedCommand("EditCommand", typeof(RemoteOfficeEmail));

        /// <summary>
        /// Registers EditCommand once for every instance of this control. The CanExecute handler
        /// always reports false, so command sources bound to it stay disabled and never reach the
        /// empty Executed handler.
        /// </summary>
        static RemoteOfficeEmail()
        {
            CommandManager.RegisterClassCommandBinding(typeof(RemoteOfficeEmail), new CommandBinding(EditCommand, OnEditCommand, CanEditCommandExecuteHandler));
        }

        /// <summary>
        /// Event handler for EditCommand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        [SuppressMessage("Microsoft.Performance", "CA1801:RemoveUnusedParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private static void OnEditCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// CanExecuteHandler for EditCommand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        [SuppressMessage("Microsoft.Performance", "CA1801:RemoveUnusedParameters")]
        private static void CanEditCommandExecuteHandler(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = false;

        }
        #endregion

        /// <summary>
        /// Each button gets its CommandName and its tooltip from the same localized string.
        /// </summary>
        private void LocalizeControls()
        {
            this.btnSend.CommandName = localizationService.GetString("IU_UI_Send");
            this.btnSend.ToolTip = localizationService.GetString("IU_UI_Send");

            this.btnAdd.CommandName = localizationService.GetString("PFX_IUM_UI_AddButtonContent");
            this.btnAdd.ToolTip = localizationService.GetString("PFX_IUM_UI_AddButtonContent");

            this.btnAdd.CommandName = localizationService.GetString("PFX_IUM_UI_AddButtonContent");
            this.btnAdd.ToolTip = localizationService.GetString("PFX_IUM_UI_AddButtonContent");

            this.btnEdit.CommandName = localizationService.GetString("PFX_IUM_UI_EditButtonContent");
            this.btnEdit.ToolTip = localizationService.GetString("PFX_IUM_UI_EditButtonContent");

            this.btnDelete.CommandName = localizationService.GetString("PFX_IUM_UI_DeleteButtonContent");
            this.btnDelete.ToolTip = localizationService.GetString("PFX_IUM_UI_DeleteButtonContent");
            
            // Labels are set only when the named field layout exists and has fields. Columns 0 and
            // 2 get blank headers, and column 1 gets the localized email label.
            if (grdremoteemail != null && grdremoteemail.FieldLayouts != null && grdremoteemail.FieldLayouts.Count > 0 &&
                grdremoteemail.FieldLayouts["RemoteEmailFieldLayout"].Fields != null && grdremoteemail.FieldLayouts["RemoteEmailFieldLayout"].Fields.Count > 0)
            {
                this.grdremoteemail.FieldLayouts["RemoteEmailFieldLayout"].Fields[0].Label = string.Empty;
                this.grdremoteemail.FieldLayouts["RemoteEmailFieldLayout"].Fields[1].Label = localizationService.GetString("IU_UI_EMail");
                this.grdremoteemail.FieldLayouts["RemoteEmailFieldLayout"].Fields[2].Label = string.Empty;
            }
        }
        #endregion

        #region Private Methods       
        /// <summary>
        /// To check if all the records are selected
        /// </summary>
        /// <returns>bool</returns>
        private bool CheckAllRecordsSelected()
        {
            // Entries with an empty address are ignored, and the method also returns true when the
            // data source is not a BindingList<EmailData> or holds no entry with an address.
            // Example: a selected entry with an address plus an unselected entry with an empty
            // address gives true; one unselected entry with an address gives false.
            if (grdremoteemail.DataSource is BindingList<EmailData> source)
            {
                foreach (EmailData item in source)
                {
                    if (!string.IsNullOrEmpty(item.EmailAddress) && !item.IsSelected)
                    {
                        // if one item is unchecked that means not all items are checked
                        return false;
                    }
                }
            }
            return true;
        }

        

        /// <summary>
        /// To get the Header Checkbox
        /// </summary>
        /// <param name="labelPresenter">LabelPresenter</param>
        /// <returns>CheckBox</returns>
        private CheckBox GetHeaderCheckbox(LabelPresenter labelPresenter)
        {
            // Searches only the children and grandchildren of the presenter. When several
            // grandchildren are checkboxes, the last one found is returned; null comes back when
            // none is found or when the presenter is null.
            CheckBox checkbox = null;
            if (labelPresenter != null)
            {
                for(int i=0;i< VisualTreeHelper.GetChildrenCount(labelPresenter); i++)
                {
                    var child = VisualTreeHelper.GetChild(labelPresenter, i);
                    for(int j = 0; j< VisualTreeHelper.GetChildrenCount(child);j ++)
                    {
                        var textbox = VisualTreeHelper.GetChild(child, j);
                        if (textbox is CheckBox)
                        {
                            checkbox = textbox as CheckBox;
                        }
                    }
                }
            }
            return checkbox;
        }

        #endregion
    }
}
