/*
 * Handles Outlook events and toolbar and context-menu clicks for the add-in, gathers the mail
 * items involved and passes them to the ribbon's AddDocument. Most user actions first pass an
 * authentication check and then HasUserLicenseToProduct, which works out the licence answer once
 * and caches it in two flags for the rest of the session. When mail is sent, Application_ItemSend
 * reads user properties stamped on the mail earlier. It writes an audit, has a service email
 * encryption keys to recipients collected by ParseAddress, and may mark the mail so that
 * _sentItems_ItemAdd files it when it is added later. A static Instance gives other code the last
 * constructed module, its Outlook application and its UI service.
 */
using System;
using Microsoft.Office.Core;
using System.Windows;
using System.Collections.Generic;
using MELRILIX.Document.UI.Common.UIClasses;
using Melrilix.Pfx.OfficeAddin;
using System.Diagnostics.CodeAnalysis;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui;
using System.Text;
using MELRILIX.Document.UI.Common;
using MELRILIX.Pfx.Document.Services.FileService;
using System.Globalization;
using System.Runtime.InteropServices;
using Melrilix.Document.Ui.Resources;
using MELRILIX.Pfx.Document.Services.AdminService;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    using Outlook = Microsoft.Office.Interop.Outlook;

    public partial class DocumentOutlookPfxOfficeModule : PfxOfficeModule
    {
        /// <summary>
        /// Created on first use by GetRibbon. The handlers below call _ribbon.AddDocument without a
        /// null check, so they rely on GetRibbon having already run.
        /// </summary>
        private DocumentOutlookRibbon _ribbon = null;
        private IUiService _uiService;
        private Outlook.Application _application = null;
        /// <summary>
        /// Backing field for Instance, assigned in the constructor; if more than one module is
        /// constructed, the last one wins.
        /// </summary>
        private static DocumentOutlookPfxOfficeModule _instance;

        private CommandBarButton _cbarButtonSaveToDocument;
        private CommandBarButton _cbarButtonTrackMySteps;
        private CommandBarButton _cbarButtonOpenAddFiles;
        private CommandBarPopup _cbarPopupDocument;

        /// <summary>
        /// Once true, HasUserLicenseToProduct returns _hasUserLicenseToProduct as cached and does
        /// not query the licence again.
        /// </summary>
        private bool _isUserLicenseResolved = false;
        private bool _hasUserLicenseToProduct = false;
        /// <summary>
        /// Set to true when an unlicensed result is found while _ribbon is still null, standing in
        /// for the _ribbon.Invalidate call that could not be made then.
        /// </summary>
        internal bool InvalidateRibbonOnLoad;

        private List<Outlook.Items> _sentItemFoldersFromStores = new List<Outlook.Items>();

        #region Context Menu Command Bar
        private CommandBarPopup _contextMenuDocumentCommandBarPopup;
        private CommandBarButton _contextMenuSaveToDocument;
        private CommandBarButton _contextMenuTrackMySteps;
        private CommandBarButton _contextMenuOpenAddFiles;
        /// <summary>
        /// Read by ContextMenuSaveToDocument_Click; set back to null by
        /// Application_ContextMenuClose when the item context menu closes.
        /// </summary>
        private Outlook.Selection _selection;
        #endregion

        private List<Outlook.Folder> DocumentFolders = new List<Outlook.Folder>();

        public static DocumentOutlookPfxOfficeModule Instance
        {
            get { return _instance; }
        }

        public DocumentOutlookPfxOfficeModule()
            : base()
        {
            // Publishes this object through the static Instance, which ProcessOutlookDrop and
            // _cbarButtonSaveToDocument_Click use to reach Application.
            _instance = this;
        }

        public IUiService UiService
        {
            get { return _uiService; }
        }

        /// <summary>
        /// Builds the ribbon lazily and returns the same object on every later call, so all
        /// handlers share one ribbon.
        /// </summary>
        public override PfxOfficeRibbon GetRibbon()
        {
            if (_ribbon == null)
                _ribbon = new DocumentOutlookRibbon();

            return _ribbon;
        }

        public override string DisplayName
        {
            get { return "Document"; }
        }

        /// <summary>
        /// The unique key used to identify this addin.
        /// </summary>
        public override string Key
        {
            get { return "Document"; }
        }

        internal Outlook.Application Application
        {
            get { return _application; }
        }

        #region Outlook also has an install and uninstall feature

        /// <summary>
        /// Ends a tracking session that is still running when the add-in shuts down, so it is not
        /// left open at exit.
        /// </summary>
        public override void OnAddinShutDown()
        {
            if (UserActivityTracker<Melrilix.Pfx.OfficeAddin.Tracker.IDocumentActivityTracker>.IsTracking)
                TrackMySteps.EndTracking(true);
        }

        #endregion

#pragma warning disable 1591

        
        #region Save to Document Events

        /// <summary>
        /// Runs before a mail goes out. It finishes bookkeeping for attachments added through the
        /// add-in, then may offer to save the mail. Cancel is never set, so no path here stops the
        /// send.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Application_ItemSend(object Item, ref bool Cancel)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Inside Application_ItemSend");

                // Items that are not a MailItem leave at once and skip the Save to Document prompt
                // as well.
                var mailItem = Item as Outlook.MailItem;
                if (mailItem == null)
                    return;

                string hasDocumentAttachments = mailItem.GetUserProperty(OutlookHelper.HasDocumentAttachmentsProperty);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(string.Format(CultureInfo.CurrentCulture, "HasDocumentAttachmentsProperty poperty :[{0}]", hasDocumentAttachments ?? string.Empty));

                // The property is stored as text, and only the exact string "true" enters the
                // attachment block; any other value, or none, skips it.
                if (hasDocumentAttachments != null && hasDocumentAttachments == "true")
                {
                    var currentuser = DocumentHelper.GetUser();

                    // Both lists are deserialized from user properties on the mail. The encrypted
                    // list may be null, and the code below checks for that before using it.
                    var fileMetadataList = OutlookHelper.DeSerialize<MetadataList>(mailItem.GetUserProperty(OutlookHelper.DocumentMetadataProperty));
                    var encryptedFileDetailList = OutlookHelper.DeSerialize<EncryptedFileDetailList>(mailItem.GetUserProperty(OutlookHelper.EncryptedFilesProperty));

                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(string.Format(CultureInfo.CurrentCulture, " EncryptedFilesCount :[{0}]", encryptedFileDetailList == null ? 0 : encryptedFileDetailList.Count));

                    // The three properties are removed right after being read and before the audit
                    // or key mailing is tried, so they are already gone if either of those later
                    // throws.
                    mailItem.RemoveUserProperty(OutlookHelper.DocumentMetadataProperty);
                    mailItem.RemoveUserProperty(OutlookHelper.EncryptedFilesProperty);
                    mailItem.RemoveUserProperty(OutlookHelper.HasDocumentAttachmentsProperty);

                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Writing File Audit");
                    // The audit is written for each mail that reaches this block, whether or not
                    // any file is encrypted.
                    FileServiceManager.WriteSuccessAudits("EFA", fileMetadataList, string.Empty, string.Empty, currentuser.UserIntID);

                    if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("File Audit Written");
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Encrypted File Details");

                        if (encryptedFileDetailList != null)
                        {
                            foreach (var encryptedFile in encryptedFileDetailList)
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(string.Format(CultureInfo.CurrentCulture, "\t File Name: [{0}], EncryptedFlg: [{1}]", encryptedFile.DisplayName, encryptedFile.EncryptedFlg));
                        }
                        else
                        {
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("There are no encrypted files");
                        }
                    }

                    // Keys are mailed when any entry is encrypted, as the notice added at attach
                    // time tells. The whole list is then passed to the service.
                    if (encryptedFileDetailList != null && encryptedFileDetailList.Exists(e => e.EncryptedFlg))
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Try to invoke DocumentServiceClient.EmailEncryptionKey");

                        // The using block disposes the service client once the single
                        // EmailEncryptionKey call returns or throws.
                        using (var client = new MELRILIX.Pfx.Document.Services.FileService.DocumentServiceClient("DocumentFileTransferServiceEndpoint"))
                        {
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(string.Format(CultureInfo.CurrentCulture, " From Email:[{0}], To Address:[{1}]", currentuser.EmailAddress, mailItem.To));

                            var toAddress = new StringBuilder();
                            var ccAddress = new StringBuilder();
                            var bccAddress = new StringBuilder();

                            // Each recipient is parsed in its own try, so one recipient that
                            // cannot be resolved is logged and the rest are still collected.
                            foreach (Outlook.Recipient recipient in mailItem.Recipients)
                            {
                                try
                                {
                                    ParseAddress(recipient.Type, recipient.AddressEntry, toAddress, ccAddress, bccAddress);
                                }
                                catch (Exception parseError)
                                {
                                    if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(string.Format(CultureInfo.CurrentCulture, "Parsing Recipient [{0}] Failed. \n\n Exception:\n{1}", recipient.Name, parseError.ToString()));
                                }
                            }

                            if (toAddress.Length > 0)
                                toAddress.Remove(0, 1);

                            if (ccAddress.Length > 0)
                                ccAddress.Remove(0, 1);

                            if (bccAddress.Length > 0)
                                bccAddress.Remove(0, 1);

                            client.EmailEncryptionKey(currentuser.EmailAddress, toAddress.ToString(), ccAddress.ToString(), bccAddress.ToString(), encryptedFileDetailList);

                        }

                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Invoked - DocumentServiceClient.EmailEncryptionKey");
                    }

                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Completed encrypted email processing.");
                }

                // The prompt is skipped only when the licence is already resolved and negative. If
                // it is still unresolved, the user is asked first and the licence is checked after
                // a Yes. If it is already resolved, HasUserLicenseToProduct just returns the
                // cached value and shows no message.
                if (!_isUserLicenseResolved || (_isUserLicenseResolved && HasUserLicenseToProduct()))
                {
                    string saveToDocument = mailItem.GetUserProperty(OutlookHelper.SaveToDocumentProperty);
                    // The prompt appears only when the mail is not already marked for saving and
                    // the configuration asks for a prompt.
                    if (saveToDocument != "true" && ConfigurationCache.DocumentOutlookConfig.PromptSaveToDocument)
                    {
                        var result = PFXMessageBox.Show(PFXMessageBoxType.YesNo, Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.Ribbon_Menu_SaveToDocument, Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources.Validation_Msg_SaveToDocumentConfirmation, string.Empty, PFXMessageBoxImage.Question, false, 0);
                        if (result == PFXMessageBoxResult.Yes)
                        {
                            // Authentication and licence are checked only after the user answers
                            // Yes. A No, or a failed check, lets the mail go out unmarked.
                            if (!Main.AuthenticationService.EnsureApplicationIntialized(IsSuiteAuthenticationRequired))
                                return;

                            if (!HasUserLicenseToProduct())
                                return;

                            // These properties are saved with the item. _sentItems_ItemAdd later
                            // looks for SaveToDocumentProperty "true" and files the mail.
                            mailItem.SetUserProperty(OutlookHelper.SaveToDocumentProperty, "true");
                            mailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Send.ToString());
                            mailItem.Save();
                        }
                    }
                }
            }
#pragma warning restore 1591
            catch (Exception oError)
            {
                // Any error in the steps above is localized and shown through the UI service.
                _uiService.Handle(DocumentExceptionHandler.GetLocalizedException(oError));
            }
        }

        /// <summary>
        /// Resolves one address entry to an SMTP address and appends it, with a leading comma, to
        /// the builder chosen by the recipient type. Outlook distribution lists are expanded
        /// recursively with the caller's recipient type, so a list on Cc adds each member to Cc.
        /// </summary>
        private void ParseAddress(int recipientType, Outlook.AddressEntry currentAddressEntry, StringBuilder toAddress, StringBuilder ccAddress, StringBuilder bccAddress)
        {
            string emailAddress = null;

            switch (currentAddressEntry.AddressEntryUserType)
            {
                case Outlook.OlAddressEntryUserType.olExchangeUserAddressEntry:
                case Outlook.OlAddressEntryUserType.olExchangeRemoteUserAddressEntry:
                    // For Exchange users and Exchange lists the primary SMTP address is used.
                    // Other entry types use Address as it is.
                    emailAddress = currentAddressEntry.GetExchangeUser().PrimarySmtpAddress;
                    break;
                case Outlook.OlAddressEntryUserType.olExchangeDistributionListAddressEntry:
                    emailAddress = currentAddressEntry.GetExchangeDistributionList().PrimarySmtpAddress;
                    break;
                case Outlook.OlAddressEntryUserType.olOutlookDistributionListAddressEntry:
                    foreach (object member in currentAddressEntry.Members)
                        ParseAddress(recipientType, (Outlook.AddressEntry)member, toAddress, ccAddress, bccAddress);
                    return;
                default:
                    emailAddress = currentAddressEntry.Address;
                    break;
            }

            // Entries with no usable address are logged and left out, so they do not receive a
            // key.
            if (string.IsNullOrEmpty(emailAddress))
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(string.Format(CultureInfo.CurrentCulture, " Unknown Email Address :[{0}] skiping to send encryption key.", currentAddressEntry.Name));
                return;
            }

            // recipientType is the numeric Recipient.Type. Any value other than To, Cc or Bcc adds
            // nothing.
            switch (recipientType)
            {
                case (int)Outlook.OlMailRecipientType.olTo:
                    toAddress.Append("," + emailAddress);
                    break;
                case (int)Outlook.OlMailRecipientType.olCC:
                    ccAddress.Append("," + emailAddress);
                    break;
                case (int)Outlook.OlMailRecipientType.olBCC:
                    bccAddress.Append("," + emailAddress);
                    break;
                default:
                    break;
            }
        }

#pragma warning disable 1591

        /// <summary>
        /// Files a mail when it is added to a watched collection, but only if it carries
        /// SaveToDocumentProperty "true". The property is removed before filing, so a later pass
        /// over the same mail does not file it again.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void _sentItems_ItemAdd(object Item)
        {
            try
            {
                var mailItem = Item as Outlook.MailItem;
                if (mailItem == null)
                    return;

                var stgUserProperty = mailItem.GetUserProperty(OutlookHelper.SaveToDocumentProperty);
                if (stgUserProperty == "true")
                {
                    mailItem.RemoveUserProperty(OutlookHelper.SaveToDocumentProperty);
                    var extendedMailItems = new List<ExtendedMailItem>();
                    var extendedMailItem = new ExtendedMailItem(mailItem);
                    // Built like an own-sent mail in DocumentFolders_ItemAdd, with
                    // IsEntityMatchedByFromAddress explicitly turned off.
                    extendedMailItem.IsEntityMatchedByFromAddress = false;
                    extendedMailItem.PopulateEmailAssociation();
                    extendedMailItems.Add(extendedMailItem);

                    _ribbon.AddDocument(extendedMailItems);
                }
            }
            catch (COMException comError)
            {
                // COM failures are only logged and traced. Any other exception is shown through
                // the UI service without the localization used in Application_ItemSend.
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("_sentItems_ItemAdd - Failed - " + comError.ToString());

                Logger.Debug("_sentItems_ItemAdd - Failed - " + comError.ToString());
            }
            catch (Exception oError)
            {
                _uiService.Handle(oError);
            }
        }


        /// <summary>
        /// Handles an item added to a watched folder. Items that are not a MailItem are ignored.
        /// </summary>
        private void DocumentFolders_ItemAdd(object Item)
        {
            #region Authentication
            // Authentication and licence are checked before the item type, so non-mail items still
            // trigger these checks.
            if (!Main.AuthenticationService.EnsureApplicationIntialized(IsSuiteAuthenticationRequired))
            {
                return;
            }
            #endregion

            #region License Check
            if (!HasUserLicenseToProduct())
            {
                return;
            }
            #endregion

            Outlook.MailItem mailItem = Item as Outlook.MailItem;
            if (mailItem == null)
                return;

            List<ExtendedMailItem> extendedMailItems = new List<ExtendedMailItem>();
            string senderSmtpEmailAddress = mailItem.GetSenderSmtpEmailAddress();
            if (String.Compare(senderSmtpEmailAddress, this.Application.GetLoginUserEmailAddress(), StringComparison.OrdinalIgnoreCase) != 0)
            {
                extendedMailItems.Add(new ExtendedMailItem(mailItem, senderSmtpEmailAddress));
            }
            else
            {
                ExtendedMailItem extendedMailItem = new ExtendedMailItem(mailItem);
                extendedMailItem.PopulateEmailAssociation();
                extendedMailItems.Add(extendedMailItem);
            }

            _ribbon.AddDocument(extendedMailItems);
        }

        /// <summary>
        /// Method to handle the Open and Add button click event from the command bar. 
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="CancelDefault"></param>
        private void _cbarButtonOpenAddFiles_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            _contextMenuOpenAddFiles_Click(Ctrl, ref CancelDefault);
        }
        
        /// <summary>
        /// Delegates to the context-menu toggle. In that handler Ctrl is this toolbar button, and
        /// its state is what is tested and flipped.
        /// </summary>
        private void _cbarButtonTrackMySteps_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            _contextMenuTrackMySteps_Click(Ctrl, ref CancelDefault);
        }

        /// <summary>
        /// Files the mails selected in the active explorer. Each mail is first tagged as coming
        /// from the Inbox or from Send, depending on whether it was received, and then the whole
        /// list goes to the ribbon in one AddDocument call.
        /// </summary>
        private void _cbarButtonSaveToDocument_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            #region Authentication

            if (!Main.AuthenticationService.EnsureApplicationIntialized(IsSuiteAuthenticationRequired))
            {
                return;
            }
            #endregion

            #region License Check
            if (!HasUserLicenseToProduct())
            {
                return;
            }
            #endregion

            if (Melrilix.Pfx.OfficeAddin.Tracker.UserActivityTracker<Melrilix.Pfx.OfficeAddin.Tracker.IDocumentActivityTracker>.IsTracking)
                Melrilix.Pfx.OfficeAddin.Tracker.UserActivityTracker<Melrilix.Pfx.OfficeAddin.Tracker.IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule._cbarButtonSaveToDocument_Click - Start");

            // The selection is read through the static Instance rather than this object.
            List<ExtendedMailItem> selectedEmails = Instance.Application.GetSelectedEmails();

            foreach (var mailItem in selectedEmails)
            {
                if (mailItem.MailItem.IsReceivedEmail())
                    mailItem.MailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Inbox.ToString());
                else
                    mailItem.MailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Send.ToString());
            }

            _ribbon.AddDocument(selectedEmails);

            if (Melrilix.Pfx.OfficeAddin.Tracker.UserActivityTracker<Melrilix.Pfx.OfficeAddin.Tracker.IDocumentActivityTracker>.IsTracking)
                Melrilix.Pfx.OfficeAddin.Tracker.UserActivityTracker<Melrilix.Pfx.OfficeAddin.Tracker.IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule._cbarButtonSaveToDocument_Click - End");
        }

        #endregion

        /// <summary>
        /// Uses fromRibbon false, so if the first licence check fails, the user sees the
        /// not-licensed message.
        /// </summary>
        internal bool HasUserLicenseToProduct()
        {
            return HasUserLicenseToProduct(false);
        }

        ///<summary> 
        ///The method is having User License property of the user.   
        ///</summary>
        ///<param name="fromRibbon">This parameter will flag if the request is  from ribbon click,or from suite.</param>        
        internal bool HasUserLicenseToProduct(bool fromRibbon)
        {
            if (_isUserLicenseResolved)
            {
                return _hasUserLicenseToProduct;
            }

            _isUserLicenseResolved = true;

            _hasUserLicenseToProduct = MELRILIX.Document.UI.Common.UIClasses.SecurityHelper.IsDocumentLicensed();

            if (!_hasUserLicenseToProduct)
            {
                if (!fromRibbon)
                {
                    Main.FrameworkUiService.DisplayErrorMessage(Branding.Common_MessageBoxTitle, Branding.Common_UserNotLicensed);

                    // Without a ribbon yet, the refresh is deferred through InvalidateRibbonOnLoad
                    // instead of being dropped.
                    if (_ribbon == null)
                    {
                        InvalidateRibbonOnLoad = true;
                    }
                    else
                    {
                        _ribbon.Invalidate();
                    }
                }

                if (_cbarPopupDocument != null)
                {
                    _cbarPopupDocument.Enabled = false;
                }
            }

            return _hasUserLicenseToProduct;
        }

        internal bool IsUserLicenseResolved()
        {
            return _isUserLicenseResolved;
        }

        #region Context Menu Events

        /// <summary>
        /// After the checks, opens the add-files view through the ribbon. If RemindDragAndDrop is
        /// on, it then shows a modal drag-and-drop notice owned by that view.
        /// </summary>
        private void _contextMenuOpenAddFiles_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            # region Authentication

            if (!Main.AuthenticationService.EnsureApplicationIntialized(IsSuiteAuthenticationRequired))
            {
                return;
            }

            # endregion

            # region License Check

            if (!HasUserLicenseToProduct())
            {
                return;
            }

            # endregion

            _ribbon.OpenAddFiles();

            if (ConfigurationCache.DocumentOutlookConfig.RemindDragAndDrop == true)
            {
                DragDropNotification frmdragDropMode = new DragDropNotification();
                frmdragDropMode.Owner = _ribbon.addfiles;
                frmdragDropMode.ShowDialog();

                // Ticking the do-not-show box turns the reminder off in the cached configuration
                // and writes it back, so the notice does not appear on later opens.
                if (frmdragDropMode.IsDoNotShowMessagesChecked == true)
                {
                    ConfigurationCache.DocumentOutlookConfig.RemindDragAndDrop = false;
                    ConfigurationCache.UpdateDocumentAddInConfig(ConfigurationCache.DocumentOutlookConfig);
                }
            }
        }


        private void Application_ContextMenuClose(Outlook.OlContextMenu contextMenu)
        {
            // Reacts only to the item context menu, and only after the Save to Document entry has
            // been created, then drops the references held for that menu.
            if (contextMenu == Outlook.OlContextMenu.olItemContextMenu && _contextMenuSaveToDocument != null)
            {
                //Reset the variables holding references to the context menu 
                _contextMenuDocumentCommandBarPopup = null;
                _contextMenuSaveToDocument = null;
                _selection = null;
            }
        }

        /// <summary>
        /// Toggles tracking using the clicked button's state as the switch: Up starts a session
        /// describing the host and add-in and sets the button Down, while Down ends the session and
        /// sets it Up. The toolbar button gets the same state, so both controls stay in step.
        /// </summary>
        private void _contextMenuTrackMySteps_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            #region Authentication

            if (!Main.AuthenticationService.EnsureApplicationIntialized(IsSuiteAuthenticationRequired))
            {
                return;
            }
            #endregion

            #region License Check
            if (!HasUserLicenseToProduct())
            {
                return;
            }
            #endregion

            if (Ctrl.State == Microsoft.Office.Core.MsoButtonState.msoButtonUp)
            {
                UserActivityTracker<IDocumentActivityTracker>.StartTracking(
                   new TrackDetail()
                   {
                       ApplicationType = Melrilix.Pfx.OfficeAddin.Types.AppType.Outlook,
                       ApplicationVersion = this.Application.Version,
                       AddinKey = this.Key,
                       AddinDisplayName = this.DisplayName
                   }
                );

                Ctrl.State = Microsoft.Office.Core.MsoButtonState.msoButtonDown;

                if (_cbarButtonTrackMySteps != null)
                    _cbarButtonTrackMySteps.State = Ctrl.State;
            }
            else
            {
                Melrilix.Pfx.OfficeAddin.Document.Library.TrackMySteps.EndTracking();

                Ctrl.State = Microsoft.Office.Core.MsoButtonState.msoButtonUp;

                if (_cbarButtonTrackMySteps != null)
                    _cbarButtonTrackMySteps.State = Ctrl.State;
            }

            // The ribbon's tracking controls are refreshed only when a ribbon exists.
            if (_ribbon != null)
                _ribbon.RefreshTrackMystepsUI();
        }

        /// <summary>
        /// Works like the toolbar Save to Document handler, but takes the mails from _selection,
        /// the selection captured for the context menu, rather than from the active explorer.
        /// </summary>
        private void ContextMenuSaveToDocument_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            #region Authentication

            if (!Main.AuthenticationService.EnsureApplicationIntialized(IsSuiteAuthenticationRequired))
            {
                return;
            }
            #endregion

            #region License Check
            if (!HasUserLicenseToProduct())
            {
                return;
            }
            #endregion

            // _selection must still be set at this point; Application_ContextMenuClose clears it
            // when the item context menu closes.
            List<ExtendedMailItem> selectedEmails = _selection.GetSelectedEmails();

            foreach (var mailItem in selectedEmails)
            {
                if (mailItem.MailItem.IsReceivedEmail())
                    mailItem.MailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Inbox.ToString());
                else
                    mailItem.MailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Send.ToString());
            }

            _ribbon.AddDocument(selectedEmails);
        }

        #endregion

        /// <summary>
        /// Method to fetch the outlook mail item /attachment or return empty if no items found
        /// </summary>
        internal void ProcessOutlookDrop()
        {
            // Acts only when the current folder's default item type is mail. Drops in other kinds
            // of folders do nothing.
            Outlook.Explorer activeExplorer = this.Application.ActiveExplorer();

            switch (activeExplorer.CurrentFolder.DefaultItemType)
            {
                case Outlook.OlItemType.olMailItem:
                    _ribbon.AddDocument(Instance.Application.ActiveExplorer().Selection.GetSelectedEmails());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Processes a drop of attachments when a single item is selected in the active explorer
        /// or an inspector is open.
        /// </summary>
        /// <param name="droppedAttacmentPaths">list of the dropped attachment paths</param>
        /// <returns>True while the method identifes the correct source of attachment, false otherwise</returns>
        internal Boolean ProcessOutlookAttachmentDrop(List<String> droppedAttacmentPaths)
        {
            if (this.Application.ActiveExplorer().Selection.Count == 1
                  || this.Application.ActiveInspector() != null)
            {

                Outlook.Inspector inspector = this.Application.ActiveInspector();
                List<ExtendedMailItem> extendedMailItems;
                if (inspector == null)
                {
                    extendedMailItems = this.Application.ActiveExplorer().Selection.GetSelectedEmails();
                    // A multiple-item result is only logged. Processing continues with the first
                    // item.
                    if (extendedMailItems.Count > 1)
                        Logger.Write("Multiple extended emails selected.");
                }
                else
                {
                    extendedMailItems = inspector.GetSelectedEmail();
                }

                ExtendedMailItem extendedMailItem = extendedMailItems[0];
                extendedMailItem.IsAttachment = true;
                extendedMailItem.AttachmentPaths = droppedAttacmentPaths;

                _ribbon.AddDocument(extendedMailItems);
                return true;
            }

            // Returned when no inspector is open and the explorer selection is not exactly one
            // item; the ribbon is not called in that case.
            return false;
        }
    }
}
