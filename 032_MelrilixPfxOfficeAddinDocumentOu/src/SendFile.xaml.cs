/*
 * A WPF dialog that collects send-file settings: a link expiry in days and three checkbox flags.
 * The constructor fills the controls from the caller's current values. Window_Loaded wires the OK,
 * Cancel and F1 handlers. OK checks that the expiry is a whole number from 1 to 30, then calls
 * SendFileToShareSafe on the ribbon object and closes with DialogResult true. Errors are written
 * to UserActivityTracker and passed to the module's UiService.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Document.Library.Properties;
using MELRILIX.Document.UI.Common;
using MELRILIX.Document.UI.Common.UIClasses;
using Microsoft.Office.Core;
using System.Diagnostics.CodeAnalysis;
using Melrilix.Pfx.OfficeAddin.Tracker;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    /// <summary>
    /// Dialog to let the user choose the settings for sending a file
    /// </summary>
    public partial class SendFile : Window
    {
        #region Private Variables

        private bool _fromNavigationKeys;
        /// <summary>
        /// Created in the constructor. OK uses it to perform the send.
        /// </summary>
        private DocumentOutlookRibbon _ribbon;
        /// <summary>
        /// The ribbon control passed in by the caller. It is forwarded unchanged to
        /// SendFileToShareSafe.
        /// </summary>
        private IRibbonControl _control;
        /// <summary>
        /// Filled from resources and used as the window title.
        /// </summary>
        private string MessageHeading = string.Empty;
        #endregion

        /// <summary>
        /// Initializes new instance of the SendFile class.
        /// </summary>
        /// <param name="control">control of type IRibbonControl</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching purposely for showing error on UI")]
        public SendFile(IRibbonControl control, string strFakExpiry, bool strHasSendFilePermission, bool strFiledownloadNotification, bool strSendURLEmailCopy)
        {
            // If anything here fails, the error is logged and shown, and the window keeps whatever
            // controls were already filled.
            try
            {
                _ribbon = new DocumentOutlookRibbon();
                _control = control;
                // Must run before any named control such as btnOk or txtFakExpiry is touched,
                // because those fields are only assigned here.
                InitializeComponent();

                // Load Resources
                MessageHeading = Library.Properties.Resources.SendAFile_Title_Settings;

                btnOk.Content = Library.Properties.Resources.SendAFile_OKButtonText_Settings;
                int expiracyNumber = 0;
                // An empty value is parsed as "0" so no error appears. A non-numeric value such as
                // "abc" shows the invalid-expiry error, but the dialog still opens. A null value
                // is not caught by the empty test, so TryParse fails and the error is shown.
                bool validationExpiracy = int.TryParse(strFakExpiry == String.Empty ? "0" : strFakExpiry, out expiracyNumber);
                if (!validationExpiracy)
                {
                    DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(Library.Properties.Resources.SendAFile_Title_Settings, Library.Properties.Resources.SendAFile_Expiry_Invalid_Error);
                }

                // An empty value shows the default of 30. Any other value is shown as given, even
                // an invalid one, and the OK check catches it later.
                txtFakExpiry.Text = strFakExpiry == String.Empty ? "30" : strFakExpiry;
                chkSendFilePermission.IsChecked = strHasSendFilePermission;
                chkSendFileDwdEmail.IsChecked = strFiledownloadNotification;
                chkSendURLEmailCopy.IsChecked = strSendURLEmailCopy;
                // AccessText lets the long instruction wrap inside the label. It also treats an
                // underscore in the text as an access-key marker.
                AccessText c = new AccessText
                {
                    Text = Library.Properties.Resources.SendAFile_MainInstructionText_Outlook,
                    TextWrapping = System.Windows.TextWrapping.Wrap
                };
                lblMainInstructionText.Content = c;
                Title = MessageHeading;
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenFromDocument - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString(), false);
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        #region Private Events

        /// <summary>
        /// Invoked when the Window has been loaded within the visual tree
        /// and when the Opacity of the Window is greater than zero.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching purposely for showing error on UI")]
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.Window_Loaded - Start", false);

                // Without the KeyDown subscription below, F1 help would not work from the
                // keyboard.
                btnOk.Click += new RoutedEventHandler(btnOK_Click);
                btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
                KeyDown += new KeyEventHandler(OnKeyDown);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.Window_Loaded - End", false);
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.Window_Loaded - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString(), false);
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        /// <summary>
        /// Invoked when the Cancel button is clicked.
        /// Cancels the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult is only allowed on a window opened with ShowDialog, and it ends
            // that dialog.
            DialogResult = false;
            Close();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching purposely for showing error on UI")]
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnOpen_Click - Start", false);
                // Each validation exit below resets the cursor to Arrow before returning. On
                // success the window closes instead.
                this.Cursor = Cursors.Wait;
                int expiracyNumber = 0;
                // Always true, so the send is always asked to notify.
                bool notification = true;
                // Blank text takes the else branch and shows the blank-expiry error. Text of only
                // spaces passes this test, Trim turns it into "", and TryParse then reports it as
                // invalid.
                if (txtFakExpiry.Text != string.Empty && txtFakExpiry.Text != null)
                {
                    bool validationExpiracy = int.TryParse(txtFakExpiry.Text.Trim(), out expiracyNumber);
                    if (!validationExpiracy)
                    {
                        DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(Library.Properties.Resources.SendAFile_Title_Settings, Library.Properties.Resources.SendAFile_Expiry_Invalid_Error);
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                    // For example, "45" and "0" parse but are rejected here, while "1" and "30"
                    // are accepted.
                    if (expiracyNumber > 30 || expiracyNumber < 1)  // Outside 1 to 30 days
                    {
                        DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(Library.Properties.Resources.SendAFile_Title_Settings, Library.Properties.Resources.SendAFile_Expiry_Invalid_Error);
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                else
                {
                    DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(Library.Properties.Resources.SendAFile_Title_Settings, Library.Properties.Resources.SendAFile_Expiry_Blank_Error);
                    this.Cursor = Cursors.Arrow;
                    return;
                }

                // IsChecked is bool?, so the cast throws if a box is indeterminate. That exception
                // goes to the catch below.
                bool sendFilePermission = (bool)chkSendFilePermission.IsChecked;
                bool sendFileDwdEmail = (bool)chkSendFileDwdEmail.IsChecked;
                bool sendURLEmailCopy = (bool)chkSendURLEmailCopy.IsChecked;
                // Always true for this dialog.
                bool isFilePermission = true;
                _ribbon.SendFileToShareSafe(_control, sendFilePermission, sendFileDwdEmail, isFilePermission, expiracyNumber, notification, sendURLEmailCopy);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnOpen_Click - End", false);

                // Reached only if the send returns without throwing. After an exception the dialog
                // stays open.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnOpen_Click - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString(), false);
                // Unlike the other handlers, this one turns the exception into a localized one
                // before it is shown.
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(DocumentExceptionHandler.GetLocalizedException(ex));
            }
        }

        /// <summary>
        /// Invoked when the Help button is clicked.
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Invoked when any key is pressed
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Key presses not handled by a child control bubble up to the window, so F1 works from
            // most controls.
            if (e.Key == Key.F1)
            {
                ShowHelp();
            }
        }

        #endregion Private Events

        #region Private Methods

        /// <summary>
        /// Shows the help topic of this dialog if the user requested it.
        /// </summary>
        private void ShowHelp()
        {
            // Passes this dialog's help topic id to the shared help helper.
            CommonHelper.ShowPfxHelp("14606");
        }

        #endregion Private Methods
    }
}
