/*
 * Shows a WPF dialog with one grid row per recipient, where each row needs a phone number unless
 * its IsOptout box is ticked. The caller fills recipientList before the window loads. On load,
 * phone numbers from OfficeAddinRecipientCache are copied in by EmailId, the list is bound to the
 * grid, and validation runs. Each phone-cell edit, opt-out toggle and deletion runs validation
 * again: it shows in-place errors and enables OK only when no fault remains and every row that has
 * not opted out has a number. OK confirms any opt-outs, validates the form, writes the cache and
 * closes with true. The cancel paths set DialogResult false and empty deletedRecipients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MfabUI = Melrilix.Pfx.OfficeAddin.Document.Library;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.ComponentModel;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using MELRILIX.Pfx.Document.Services.FileService;
using MfaProperties = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources;
using MELRILIX.CommonUIFramework.Controls;
using System.Globalization;
using MELRILIX.Pfx.Document.Services.SearchService;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Document.UI.Common;
using MELRILIX.Document.Ui.Resources;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    /// <summary>
    /// Interaction logic for ShareSafePhoneNumber.xaml
    /// </summary>
    public partial class ShareSafePhoneNumber : Window, IDisposable
    {
        #region "Declarations"
        private bool isDisposed;
        /// <summary>
        /// Method Message Heading
        /// </summary>
        private string MessageHeading = string.Empty;
        /// <summary>
        /// Record List
        /// </summary>
        public BindingList<SFERecipient> recipientList = new BindingList<SFERecipient>();

        /// <summary>
        /// Deleted records list.
        /// </summary>
        public List<SFERecipient> deletedRecipients = new List<SFERecipient>();

        /// <summary>
        /// Contains list of recipients in cache.
        /// </summary>
        public List<SFERecipient> cachedRecipients = new List<SFERecipient>();
        /// <summary>
        /// Holds the selection state that the row checkboxes, the select-all handlers and both
        /// delete paths update: SelectedRecordsCount and IsSelectAll. Loaded points it at the same
        /// object as _headerCheckBoxInfo, so both fields then refer to one instance.
        /// </summary>
        private MELRILIX.Document.UI.Common.UIClasses.HeaderCheckBoxInfo _activeHeaderCheckBoxInfo = new MELRILIX.Document.UI.Common.UIClasses.HeaderCheckBoxInfo();
        /// <summary>
        /// The header checkbox state object. Loaded resets IsSelectAll to false and then makes it
        /// the active instance.
        /// </summary>
        private MELRILIX.Document.UI.Common.UIClasses.HeaderCheckBoxInfo _headerCheckBoxInfo = new MELRILIX.Document.UI.Common.UIClasses.HeaderCheckBoxInfo();
        /// <summary>
        /// True lets the window close. False makes the next Closing event cancel itself once and
        /// reset the flag to true; btnCancel_Click sets it when the user answers No.
        /// </summary>
        private bool _cancel = true;
        #endregion

        /// <summary>
        /// Sets the title, OK text and wrapped instruction text from resources, then attaches the
        /// grid, button and F1 key handlers. Any exception is logged to the activity tracker and
        /// passed to UiService.Handle, so the window is still created even if wiring fails partway.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public ShareSafePhoneNumber()
        {
            try
            {
                InitializeComponent();
                MessageHeading = MfaProperties.SendAFile_Title_Settings;
                this.btnOk.Content = MfaProperties.SendAFile_OKButtonText_Settings;
                AccessText accessText = new AccessText() { Text = MfaProperties.PhoneNumber_MainInstructionText_Outlook, TextWrapping = TextWrapping.Wrap };
                this.lblMainInstructionText.Content = accessText;
                Title = MessageHeading;
                // Validation is driven from EditModeEnded rather than from each keystroke, so a
                // phone number is checked and reformatted only once the cell edit is finished.
                this.grdRecipientList.EditModeEnded += new EventHandler<Infragistics.Windows.DataPresenter.Events.EditModeEndedEventArgs>(this.grdRecipientList_EditModeEnded);
                this.grdRecipientList.RecordsDeleting += new EventHandler<RecordsDeletingEventArgs>(this.grdRecipientList_RecordsDeleting);
                this.grdRecipientList.SelectedItemsChanged += new EventHandler<SelectedItemsChangedEventArgs>(this.grdRecipientList_SelectedItemsChanged);
                this.grdRecipientList.CellActivated += new EventHandler<CellActivatedEventArgs>(this.grdRecipientList_CellActivated);
                this.grdRecipientList.CellChanged += new EventHandler<Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs>(this.grdRecipientList_CellChanged);
                this.btnHelp.Click += new RoutedEventHandler(this.btnHelp_Click);
                this.btnOk.Click += new RoutedEventHandler(this.btnOK_Click);
                this.btnCancel.Click += new RoutedEventHandler(this.btnCancel_Click);
                this.KeyDown += new KeyEventHandler(OnKeyDown);
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(exception);
            }
        }

        /// <summary>
        /// Runs when the window loads, after the caller has filled recipientList. The steps run in
        /// this order: read the cache, copy cached numbers, reset the header state, bind the grid,
        /// then validate. Validation reads the grid's Records, so it has to come after DataSource
        /// is set.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ShareSafePhoneNumber_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber_Loaded - Start", false);
#pragma warning disable S927 // Parameter names should match base declaration and other partial definitions
                // Read on every load. The same list is handed back to WriteToRecipientCacheFile
                // when OK is pressed.
                this.cachedRecipients = OfficeAddinRecipientCache.GetMfaList();
#pragma warning restore S927 // Parameter names should match base declaration and other partial definitions
                if (this.recipientList == null)
                {
                    this.recipientList = new BindingList<SFERecipient>();
                }
                // Skips the merge when either list is empty or the cache returned null, so a
                // recipient keeps whatever PhoneNumber the caller gave it.
                if (this.recipientList.Count > 0 && this.cachedRecipients != null && this.cachedRecipients.Count > 0)
                {
                    foreach (SFERecipient cachedRecipient in this.recipientList)
                    {
                        // Matches cached entries by exact EmailId. If the cache holds more than
                        // one entry for the same EmailId, SingleOrDefault throws and the catch
                        // below reports the error.
                        var matchingCachedRecipients = cachedRecipients.Where(c => c.EmailId == cachedRecipient.EmailId);
                        if (matchingCachedRecipients != null && matchingCachedRecipients.Count() > 0)
                        {
                            // Overwrites the caller's number with the cached one, including when
                            // the cached value is empty.
                            cachedRecipient.PhoneNumber = matchingCachedRecipients.SingleOrDefault().PhoneNumber;
                        }
                    }
                }
                // Starts with the header checkbox cleared and makes this instance the one the
                // selection handlers count against.
                this._headerCheckBoxInfo.IsSelectAll = false;
                this._activeHeaderCheckBoxInfo = this._headerCheckBoxInfo;
                this.grdRecipientList.DataSource = this.recipientList;

                // Runs the first validation pass, so OK starts disabled when a row that has not
                // opted out lacks a valid number.
                this.validatePhoneNumber();
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.ShareSafePhoneNumber_Loaded - End", false);
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.ShareSafePhoneNumber - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(exception);
            }
        }

        /// <summary>
        /// Pasting handler that accepts only plain string data that IsTextAllowed passes. Any other
        /// clipboard format, or text that fails the check, cancels the paste.
        /// </summary>
        private void PastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Returns true when the text, once formatting is stripped, holds only digits. For example,
        /// "(123) 456-7890" becomes "1234567890" and is allowed, while "12a" returns false.
        /// </summary>
        private bool IsTextAllowed(String text)
        {
            text = text != null ? this.RemoveFormating(text) : text;
            foreach (char c in text.ToCharArray())
            {
                if (!Char.IsDigit(c) && c != ' ') return false;
            }
            return true;
        }


        /// <summary>
        /// After a cell leaves edit mode, runs validation again only for the PhoneNumber field,
        /// because the other columns have their own change handlers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void grdRecipientList_EditModeEnded(object sender, Infragistics.Windows.DataPresenter.Events.EditModeEndedEventArgs e)
        {
            try
            {
                if (e.Cell.Field.Name != "PhoneNumber")
                    return;
                validatePhoneNumber();
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(exception);
            }
        }

        /// <summary>
        /// Builds at most one fault per grid row and stops checking a row at its first failure. The
        /// checks run in this order: empty number, length after stripping, digits only, duplicate
        /// number, duplicate EmailId. Rows with IsOptout set skip every check.
        /// </summary>
        private List<MELRILIX.CommonUIFramework.Controls.FaultRecords> getAllValidationFaults()
        {
            List<MELRILIX.CommonUIFramework.Controls.FaultRecords> msgList = new List<MELRILIX.CommonUIFramework.Controls.FaultRecords>();

            foreach (Record dataRecord in this.grdRecipientList.Records)
            {
                SFERecipient recipient = ((DataRecord)dataRecord).DataItem as SFERecipient;
                if (recipient != null && recipient.IsOptout == false)
                {
                    // A null or whitespace-only number gives the empty-number message. The
                    // continue stops the later checks from also flagging that row.
                    if ((recipient.PhoneNumber == null) || (recipient.PhoneNumber.Trim() == string.Empty))
                    {
                        // PhoneNumber is empty
                        msgList.Add(new MELRILIX.CommonUIFramework.Controls.FaultRecords(dataRecord, MfaProperties.MfaPhoneNumber_Msg_Req_InvalidEmpty));
                        continue;
                    }
                }
                // The length and character checks run on the number with brackets, spaces and
                // hyphens removed. For example, "123.456.7890" keeps its dots, has length 12 and
                // gets the invalid-number message.
                if (recipient.IsOptout == false)
                {
                    // Add the invalid phone numbers to show the error message. 
                    // Remove special characters
                    string formattedPhNumber = this.RemoveFormating(recipient.PhoneNumber);

                    // Exactly ten characters are required. Both a nine-digit and an eleven-digit
                    // entry fail here, before the digit check.
                    if (!(formattedPhNumber.Length == 10))
                    {
                        msgList.Add(new MELRILIX.CommonUIFramework.Controls.FaultRecords(dataRecord, MfaProperties.MfaPhoneNumber_Msg_Req_InvalidPhoneNumber));
                        continue;
                    }


                    // A ten-character value such as "12345abcde" passes the length check but fails
                    // here with the invalid-character message.
                    if (!formattedPhNumber.All(char.IsDigit))
                    {
                        msgList.Add(new MELRILIX.CommonUIFramework.Controls.FaultRecords(dataRecord, MfaProperties.MfaPhoneNumber_Msg_Req_InvalidCharacter));
                        continue;
                    }

                    // Validation writes the number back in display form. For example, "1234567890"
                    // becomes "(123) 456-7890", so stored numbers take one uniform shape for the
                    // duplicate check and for the cache.
                    recipient.PhoneNumber = Regex.Replace(formattedPhNumber, @"(\d{3})(\d{3})(\d{4})", "($1) $2-$3").Trim();

                    int count = 1;
                    // Compares stored text across rows that have not opted out. The count includes
                    // this recipient, so more than 1 means another row holds the same string. A
                    // row matches another only once both hold the same formatted form, either from
                    // earlier in this pass or from a previous one.
                    var duplicateUserRecord = this.recipientList.Where(r => r.PhoneNumber != null && r.PhoneNumber == recipient.PhoneNumber && r.IsOptout == false);

                    // The phone number is put into the message through the resource format string.
                    if (duplicateUserRecord != null && duplicateUserRecord.Count() > count)
                    {
                        // The phonenumber is entered twice with different email.
                        string strError = MfaProperties.MfaPhoneNumber_Msg_PhoneNumberExistsDifferentEmail;
                        strError = string.Format(System.Globalization.CultureInfo.CurrentCulture, strError, recipient.PhoneNumber);

                        msgList.Add(new MELRILIX.CommonUIFramework.Controls.FaultRecords(dataRecord, strError));
                        continue;
                    }

                    // Check for the EmailId if it exists in the recipientList twice.
                    var duplicateEmailIdRecord = this.recipientList.Where(cls => cls.EmailId.Equals(recipient.EmailId, StringComparison.CurrentCultureIgnoreCase));
                    // Counts rows whose EmailId matches this one, ignoring case. Unlike the phone
                    // check, this count does not exclude opted-out rows. As before, a count above
                    // 1 means a second row exists.
                    if (duplicateEmailIdRecord != null && duplicateEmailIdRecord.Count() > count)
                    {
                        // Duplicate EmailId exists.
                        string strError = MfaProperties.MfaPhoneNumber_Msg_EmailidAlreadyExists;
                        strError = string.Format(System.Globalization.CultureInfo.CurrentCulture, strError, recipient.PhoneNumber);

                        msgList.Add(new MELRILIX.CommonUIFramework.Controls.FaultRecords(dataRecord, strError));
                        continue;
                    }
                }
            }

            return msgList;
        }

        /// <summary>
        /// Either shows the faults in place on their grid rows and disables OK, or clears the
        /// errors and lets SetBtnOKVisibility decide.
        /// </summary>
        private void validatePhoneNumber()
        {
            List<MELRILIX.CommonUIFramework.Controls.FaultRecords> msgList = getAllValidationFaults();
            if (msgList != null && msgList.Count > 0)
            {
                this.grdRecipientList.ShowInplaceError(msgList);
                this.SetBtnOKVisibility(false);
            }
            else
            {
                this.grdRecipientList.ClearInplaceError();
                // With no faults, OK still stays disabled while any row that has not opted out has
                // an empty number, as SetBtnOKVisibility checks.
                this.SetBtnOKVisibility();
            }
        }

        /// <summary>
        /// An explicit false always disables OK. A null or true argument enables it only when no
        /// row without IsOptout has an empty PhoneNumber. When recipientList is null, the button is
        /// left as it is.
        /// </summary>
        private void SetBtnOKVisibility(bool? enable = null)
        {
            if (enable != null && !(bool)enable)
            {
                this.btnOk.IsEnabled = false;
            }
            else
            {
                if (this.recipientList != null)
                {
                    // IsNullOrEmpty does not treat a number made only of spaces as empty.
                    // Validation still reports that case as a fault, which keeps OK disabled
                    // through the other branch.
                    var result = this.recipientList.Where(m => string.IsNullOrEmpty(m.PhoneNumber) && !m.IsOptout);
                    if (result != null && result.Count() == 0)
                    {
                        this.btnOk.IsEnabled = true;
                    }
                    else
                    {
                        this.btnOk.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles deletion started by the grid itself. It suppresses the grid's own prompt,
        /// refuses to delete the last remaining row, asks for confirmation listing the ticked
        /// emails, and on Yes moves the ticked data items from recipientList to deletedRecipients.
        /// Leaving e.Cancel false lets the grid finish its delete.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void grdRecipientList_RecordsDeleting(object sender, RecordsDeletingEventArgs e)
        {
            bool deleteRecords = false;
            try
            {
                // If Delete key is hit when a particular column is selected then the below check is not required
                // It is just a safe check to retain the earlier functionality.
                e.DisplayPromptMessage = false;

                // Do not allow delete if only one record exists in the XamDataGrid.
                if (this.grdRecipientList.Records.Count == 1)
                {
                    // Deleting the last row would leave no recipient, so the grid delete is
                    // cancelled with no message.
                    e.Cancel = true;
                    return;
                }

                XamDataGrid dataGrid = e.OriginalSource as XamDataGrid;

                // The confirmation lists rows by their IsSelected tick, not by the grid's selected
                // records.
                if (this.ShowDeletedErrorMessage(this.recipientList) == PFXMessageBoxResult.Yes)
                {
                    deleteRecords = true;
                }
                else
                {
                    // Donot delete the records.If the records has to be deleted then e.Cancel should be set to false.
                    e.Cancel = true;
                    return;
                }

                if (deleteRecords)
                {
                    // Find out whether the AddRecord was created as a result of the invalid data entered and the data record from datagrid and then find the 
                    // data item from the recipientList in such a way that the data item is not an AddRecord.
                    foreach (Record dataRecord in e.Records)
                    {
                        // Only rows with IsSelected ticked are removed. Each removal lowers the
                        // shared selection count so it stays equal to the number of ticked rows.
                        SFERecipient dataItem = ((DataRecord)dataRecord).DataItem as SFERecipient;
                        if ((dataItem != null) && (dataItem.IsSelected))
                        {
                            this.recipientList.Remove(dataItem);
                            this.deletedRecipients.Add(dataItem);
                            _activeHeaderCheckBoxInfo.SelectedRecordsCount--;
                        }
                        // After each record is handled, the grid's pending add-row, if any, is
                        // made active and selected again.
                        if (dataGrid.RecordManager.CurrentAddRecord != null)
                        {
                            dataGrid.RecordManager.CurrentAddRecord.IsActive = true;
                            dataGrid.RecordManager.CurrentAddRecord.IsSelected = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure cancels the grid delete, so the grid and recipientList are not left
                // disagreeing about which rows exist.
                e.Cancel = true;
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(exception);
            }
        }
        /// <summary>
        /// Joins the EmailIds of ticked rows with "; ". For example, ticked rows a, b and c give
        /// "a; b; c", because the separator is appended only while rows remain after the current
        /// one. Returns the user's Yes or No to the delete prompt.
        /// </summary>
        private PFXMessageBoxResult ShowDeletedErrorMessage(BindingList<SFERecipient> recipientList)
        {
            StringBuilder recipients = new StringBuilder();
            var deletedRecipientList = recipientList.Where(r => r.IsSelected);
            if (deletedRecipientList != null)
            {
                int recipientCount = deletedRecipientList.Count();
                foreach (var deletedRecipient in deletedRecipientList)
                {

                    recipients.Append(deletedRecipient.EmailId);
                    recipientCount--;
                    if (recipientCount > 0)
                    {
                        recipients.Append("; ");
                    }
                }
            }

            return DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayYesNoMessage(MfaProperties.SendAFile_Title_Settings, string.Format(MfaProperties.MfaPhoneNumber_Msg_Req_DeletePhoneNumber, recipients));
        }

        /// <summary>
        /// Returns true without asking when no row has opted out. Otherwise it shows the opt-out
        /// security warning and returns false only if the user answers No.
        /// </summary>
        private bool CanProceedAfterDisplayUseEmailMessage()
        {
            var optoutRecord = this.recipientList.Where(r => r.IsOptout);
            if (optoutRecord != null && optoutRecord.Count() > 0)
            {
                if (DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayYesNoMessage(MfaProperties.MfaOptoutSecurityWarning, MfaProperties.MfaOptoutMessage) == PFXMessageBoxResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Routes checkbox cell changes by column: IsSelected updates the selection counter, and
        /// IsOptout updates that row's opt-out state. e.Editor.Value is cast to bool, so both
        /// columns are expected to hold boolean editors.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void grdRecipientList_CellChanged(object sender, Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs e)
        {
            try
            {
                if (e.Cell.Field.Name == "IsSelected")
                {
                    bool isSelected = (bool)e.Editor.Value;
                    this.OnGridRecipientSelected(isSelected);
                }
                if (e.Cell.Field.Name == "IsOptout")
                {
                    bool isSelected = (bool)e.Editor.Value;
                    this.UseEmailSelected(e, isSelected);
                }
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(exception);
            }

        }

        /// <summary>
        /// Applies the new IsOptout value to every row whose EmailId equals the edited row's
        /// EmailId, then validates again. Opted-out rows drop out of the phone checks and the OK
        /// rule, so ticking opt-out can clear that row's errors and enable OK.
        /// </summary>
        private void UseEmailSelected(Infragistics.Windows.DataPresenter.Events.CellChangedEventArgs e, bool isSelected)
        {
            if (isSelected)
            {
                if (this.recipientList != null)
                {
                    // The EmailId is read from the grid cell of the changed record. Matching is
                    // exact and case-sensitive here, unlike the duplicate-email check.
                    var item = this.recipientList.Where(m => m.EmailId == e.Cell.Record.Cells["EmailId"].Value.ToString());
                    if (item != null && item.Count() > 0)
                    {
                        item.ForEach(a => a.IsOptout = true);
                        this.validatePhoneNumber();
                    }
                }
            }
            else
            {
                if (this.recipientList != null)
                {
                    var item = recipientList.Where(m => m.EmailId == e.Cell.Record.Cells["EmailId"].Value.ToString());
                    if (item != null && item.Count() > 0)
                    {
                        item.ForEach(a => a.IsOptout = false);
                        this.validatePhoneNumber();
                    }
                }
            }
        }
        /// <summary>
        /// Keeps SelectedRecordsCount in step with a single row tick or untick. The delete button
        /// is turned on by any tick and turned off only when the count reaches zero.
        /// </summary>
        private void OnGridRecipientSelected(bool isRowSelected)
        {
            if (isRowSelected)
            {
                this._activeHeaderCheckBoxInfo.SelectedRecordsCount++;
                this.btnDeleteRecipient.IsEnabled = true;
            }
            else
            {
                this._activeHeaderCheckBoxInfo.SelectedRecordsCount--;
                if (this._activeHeaderCheckBoxInfo.SelectedRecordsCount == 0)
                {
                    this.btnDeleteRecipient.IsEnabled = false;
                }
            }
            // Select-all follows the count. For example, with 3 rows and 2 already ticked, ticking
            // the third gives 3 == 3, so the header box shows all selected.
            this._activeHeaderCheckBoxInfo.IsSelectAll = this._activeHeaderCheckBoxInfo.SelectedRecordsCount == this.recipientList.Count;
        }

        /// <summary>
        /// Header checkbox checked handler. It sets IsSelected on every row to the checkbox value
        /// and sets the count to the full row count or to zero, so later single-row ticks count
        /// from a correct base. Errors are logged to the tracker only.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void pfxChkBoxSelectAll_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {

                PFXCheckBox chkBoxAllSelected = (PFXCheckBox)sender;

                // The checkbox can fire before it has a DataContext. It is ignored then so rows
                // are not changed during setup.
                if (chkBoxAllSelected.DataContext == null)
                {
                    return;
                }

                bool isAllRecordsSelected = chkBoxAllSelected.IsChecked.Value;
                this.recipientList.ForEach(a => a.IsSelected = isAllRecordsSelected);

                if (isAllRecordsSelected)
                {
                    this._activeHeaderCheckBoxInfo.SelectedRecordsCount = this.recipientList.Count;
                    btnDeleteRecipient.IsEnabled = true;
                }
                else
                {
                    this._activeHeaderCheckBoxInfo.SelectedRecordsCount = 0;
                    btnDeleteRecipient.IsEnabled = false;
                }
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);
            }
        }

        /// <summary>
        /// Header checkbox unchecked handler. When the box is really unchecked it clears every
        /// row's tick through the grid's DataSource, zeroes the count, disables delete and commits
        /// the grid record. IsSelectAll is always cleared.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void pfxChkBoxSelectAll_UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (this.grdRecipientList == null || this.grdRecipientList.DataSource == null)
                {
                    return;
                }
                PFXCheckBox chkBoxAllSelected = (PFXCheckBox)sender;

                if (chkBoxAllSelected.DataContext == null)
                {
                    return;
                }
                if (!chkBoxAllSelected.IsChecked.Value)
                {
                    this.btnDeleteRecipient.IsEnabled = false;
                    foreach (SFERecipient recipient in this.grdRecipientList.DataSource as BindingList<SFERecipient>)
                    {
                        recipient.IsSelected = false;
                    }
                    _activeHeaderCheckBoxInfo.SelectedRecordsCount = 0;
                    // Commits the current record so a pending checkbox edit does not bring back a
                    // tick that was just cleared.
                    this.grdRecipientList.ExecuteCommand(DataPresenterCommands.EndEditModeAndCommitRecord);
                }
                this._activeHeaderCheckBoxInfo.IsSelectAll = false;
                if (this._activeHeaderCheckBoxInfo.SelectedRecordsCount == 0)
                {
                    this.btnDeleteRecipient.IsEnabled = false;
                }
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);
            }
        }

        /// <summary>
        /// Keeps ActiveRecord on the row of the active cell after the selection changes.
        /// CellActivated below does the same.
        /// </summary>
        private void grdRecipientList_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (this.grdRecipientList.ActiveCell != null)
            {
                this.grdRecipientList.ActiveRecord = this.grdRecipientList.ActiveCell.Record;
            }
        }
        private void grdRecipientList_CellActivated(object sender, CellActivatedEventArgs e)
        {
            if (this.grdRecipientList.ActiveCell != null)
            {
                this.grdRecipientList.ActiveRecord = this.grdRecipientList.ActiveCell.Record;
            }
        }

        /// <summary>
        /// Removes only "(", ")", spaces and hyphens. For example, "(123) 456-7890" becomes
        /// "1234567890". Other characters such as dots or plus signs stay, so later length and
        /// digit checks can reject them. Null or empty input is returned unchanged.
        /// </summary>
        public String RemoveFormating(string phone)
        {
            if (!string.IsNullOrEmpty(phone))
            {
                return phone.Replace("(", string.Empty).Replace(")", string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty);
            }
            return phone;
        }

        private void grdRecipientList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Delete button handler. It refuses when only one row exists, commits the pending edit,
        /// asks for confirmation, removes ticked rows from the end, runs the grid's delete-selected
        /// command, then recounts the selection and validates again. Exceptions, including the one
        /// raised when no ticked row was removed, are shown through UiService.Handle.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnDeleteRecipientClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Do not allow delete if only one record exists in the XamDataGrid.
                if (this.grdRecipientList.Records.Count == 1)
                {
                    List<MELRILIX.CommonUIFramework.Controls.FaultRecords> msgList = new List<MELRILIX.CommonUIFramework.Controls.FaultRecords>();
                    // Instead of a dialog, the refusal is shown as an in-place error on the only
                    // grid record.
                    msgList.Add(new MELRILIX.CommonUIFramework.Controls.FaultRecords(grdRecipientList.Records[0], MfaProperties.MfaPhoneNumber_Msg_Req_AtleastOneRecipientRequiredWhileDelete));
                    if (msgList.Count > 0)
                    {
                        this.grdRecipientList.ShowInplaceError(msgList);
                    }
                    else
                    {
                        this.grdRecipientList.ClearInplaceError();
                    }
                    return;
                }
                bool deleteRecord = false;
                // Ending edit mode first commits a just-ticked checkbox into its data item, so the
                // confirmation and the loop below see it.
                if (this.grdRecipientList != null)
                {
                    // Commit the record before deletion.
                    this.grdRecipientList.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
                }
                // Answering No leaves every row, tick and count unchanged.
                if (this.ShowDeletedErrorMessage(this.recipientList) == PFXMessageBoxResult.Yes)
                {
                    deleteRecord = true;
                }
                else
                {
                    return;
                }
                if (deleteRecord && this.grdRecipientList.Records != null)
                {
                    int count = 0;
                    // Walks from the last index down so removing an item does not shift the
                    // indices still to be visited. For example, with 4 rows and indices 0 and 2
                    // ticked, index 2 and then index 0 are removed, leaving 2 rows.
                    for (int curIndex = this.recipientList.Count() - 1; curIndex >= 0; curIndex--)
                    {
                        // Stops once one row remains, so the list never empties. For example, with
                        // all 4 rows ticked, indices 3, 2 and 1 are removed and index 0 is kept.
                        if (this.recipientList.Count <= 1)
                        {
                            break;
                        }
                        // Reads the grid record at the same index as the list position, so this
                        // loop depends on grid rows being in the same order as recipientList.
                        SFERecipient dataItem = ((DataRecord)this.grdRecipientList.Records[curIndex]).DataItem as SFERecipient;
                        if ((dataItem != null) && (dataItem.IsSelected))
                        {
                            this.recipientList.Remove(dataItem);
                            this.deletedRecipients.Add(dataItem);
                            _activeHeaderCheckBoxInfo.SelectedRecordsCount--;
                            count++;
                        }
                        // Counts rows removed. It stays 0 when no ticked row was removed.
                    }

                    if (count == 0)
                    {
                        // Raised when nothing was removed, typically because no row was ticked.
                        // The catch shows it as a message.
                        throw new DocumentApplicationException(MfaProperties.MfaPhoneNumber_Msg_Req_SelectRecipientToDelete);
                    }
                }

                // Runs after recipientList has been trimmed. The selection count is then rebuilt
                // from the data rather than trusted from the decrements.
                DataPresenterCommands.DeleteSelectedDataRecords.Execute(null, this.grdRecipientList);
                // Counting ticked rows directly corrects any drift in SelectedRecordsCount caused
                // by the earlier decrements and by the grid command.
                _activeHeaderCheckBoxInfo.SelectedRecordsCount = this.recipientList.Count(r => r.IsSelected);
                this._activeHeaderCheckBoxInfo.IsSelectAll = this._activeHeaderCheckBoxInfo.SelectedRecordsCount == this.recipientList.Count;
                if (this._activeHeaderCheckBoxInfo.SelectedRecordsCount == 0)
                {
                    btnDeleteRecipient.IsEnabled = false;
                }

                validatePhoneNumber();
            }
            catch (Exception exception)
            {
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(exception);
            }
        }

        /// <summary>
        /// Asks before cancelling. Yes calls cancelDialog. No clears _cancel, so the Closing
        /// handler cancels the next close attempt once.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayYesNoMessage(string.Empty, MfaProperties.MfaPhoneNumber_Msg_Req_CancelPhoneNumber) == PFXMessageBoxResult.Yes)
            {
                this.cancelDialog();
            }
            else
            {
                _cancel = false;
            }

        }

        /// <summary>
        /// OK handler. It returns without closing if the user rejects the opt-out warning or
        /// ValidationHelper rejects the window. Otherwise it writes the recipients and the loaded
        /// cache through OfficeAddinRecipientCache, sets DialogResult to true and closes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber.btnOK_Click - Start", false);
                // The opt-out prompt comes before form validation, so the user may confirm
                // opt-outs and still be kept on the dialog by a validation failure.
                if (this.CanProceedAfterDisplayUseEmailMessage())
                {
                    if (!ValidationHelper.Validate(this))
                    {
                        return;
                    }
                    this.Cursor = Cursors.Wait;
                    // Passes both the edited list and the cache list read at load time.
                    OfficeAddinRecipientCache.WriteToRecipientCacheFile(this.recipientList, this.cachedRecipients);
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber.btnOK_Click - End", false);

                    // DialogResult true marks a completed dialog. The Closing handler checks it
                    // and so does not run cancelDialog.
                    this.DialogResult = true;
                    this.Close();
                }
                else
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber.btnOK_Click - Cancel", false);
                }
            }
            catch (Exception exception)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.ShareSafePhoneNumber.btnOK_Click - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exception.ToString(), false);

                // Errors are turned into a localized exception before being shown.
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(DocumentExceptionHandler.GetLocalizedException(exception));
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowHelp();
        }
        /// <summary>
        /// F1 anywhere in the window opens the same help topic as the Help button.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            //If F1 is pressed show the help
            if (e.Key == Key.F1)
            {
                ShowHelp();
            }
        }
        private void ShowHelp()
        {
            CommonHelper.ShowPfxHelp("14606");
        }


        /// <summary>
        /// Sets the ShowInChart cell to false the first time a record is initialised. A
        /// reinitialised record keeps its current value.
        /// </summary>
        private void XamDataGrid_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            if (e.ReInitialize)
                return;

            DataRecord record = e.Record as DataRecord;
            if (record != null)
            {
                record.Cells["ShowInChart"].Value = false;
            }
        }

        /// <summary>
        /// Handles whether the ShowInChart command can be executed.
        /// It can be executed if the parameter is a DocumentSearchResult.
        /// </summary>
        private void ShowInChart_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = e.Parameter is DocumentSearchResult;
        }

        /// <summary>
        /// Handles the execution of the ShowInChart command.
        /// </summary>
        private void ShowInChart_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Filters typed text. Formatting characters are stripped first, so "(", ")", space and "-"
        /// reduce to an empty string and are allowed, while a letter such as "a" is not all digits
        /// and is blocked. A single input of more than nine characters is also blocked.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var text = e.Text;
            text = text != null ? this.RemoveFormating(text) : text;

            if (!text.All(char.IsDigit) || text.Length > 9)
            {
                e.Handled = true;
                return;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Dispose()
        {
        }

        /// <summary>
        /// Closing handler. If the user has just declined to cancel, this one close is refused and
        /// the flag is reset, so the next close goes ahead. Any other close without DialogResult
        /// true, such as the window's close box, is treated as a cancel.
        /// </summary>
        private void ShareSafePhoneNumber_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The user declined to cancel, so keep the dialog open.
            if (_cancel == false)
            {
                e.Cancel = true;
                _cancel = true;
            }
            else
            {
                if (DialogResult == null || DialogResult == false)
                {
                    this.cancelDialog();
                }
            }
        }
        /// <summary>
        /// Marks the dialog as cancelled and replaces deletedRecipients with an empty list, so a
        /// caller reading it after a cancel sees no deletions.
        /// </summary>
        private void cancelDialog()
        {
            DialogResult = false;
            _cancel = true;
            deletedRecipients = new List<SFERecipient>();
        }
    }
}
