/*
 * Tracks Word documents opened from the document store and decides, each time a window is
 * activated, whether the save-to-store ribbon buttons are enabled. When the user closes a tracked
 * document, it asks whether to check the document in, cancel the checkout, or upload it, and wraps
 * that server call in an action. The action is passed to ExcuteAfterDocumentClosed, which runs it
 * only after Word has finished closing the document. Pending actions sit in
 * _pendingDocumentsToUpload. Two paths race to run each one: the document's Shutdown event and a
 * polling worker thread. A lock on that dictionary lets exactly one of them take the entry, run it
 * and drop the log-off reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MELRILIX.Pfx.Document.Services.FileService;
using Melrilix.Document.Ui.Resources;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.OfficeAddin.Tracker;
using System.Threading;
using System.Windows;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;
using Application = Microsoft.Office.Interop.Word.Application;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace Melrilix.Pfx.OfficeAddin.Document.Word
{
    /// <summary>
    /// Document Plug in. Represents the Document Central plugin implementation.
    /// </summary>
    [ComVisible(false)]
    public partial class DocumentPfxOfficeModule : PfxOfficeModule
    {
        /// <summary>
        /// Set by the constructor, so it always refers to the most recently constructed module.
        /// </summary>
        internal static DocumentPfxOfficeModule Instance;
        private DocumentRibbon _ribbon;
        private IUiService _uiService;
        private User _currentUser;
        private Microsoft.Office.Interop.Word.Application _application;

        public DocumentPfxOfficeModule()
        {
            Instance = this;
        }

        /// <summary>
        /// Contains the list of currently open document and its corresponding document details
        /// </summary>
        public Dictionary<object, FileStateInfo> _stateInfo = new Dictionary<object, FileStateInfo>();

        /// <summary>
        /// Gets the ui service.
        /// </summary>
        public IUiService UiService
        {
            get { return _uiService; }
        }
        /// <summary>
        /// Stores the state of the current running document in which the other document which
        /// is supposed to be uploaded after the documents closed event is completed.
        /// </summary>
        private Dictionary<Microsoft.Office.Tools.Word.Document, Tuple<FileStateInfo, Action<FileStateInfo>>> _pendingDocumentsToUpload = new Dictionary<Microsoft.Office.Tools.Word.Document, Tuple<FileStateInfo, Action<FileStateInfo>>>();
        /// <summary>
        /// Worker threads that run ThreadMethod. Each thread removes itself from this list in its
        /// finally block, under a lock on the list.
        /// </summary>
        private List<Thread> runningThreads = new List<Thread>(); 

        /// <summary>
        /// Implemenation for the ribbon instance in the plugin
        /// </summary>
        /// <returns></returns>
        public override PfxOfficeRibbon GetRibbon()
        {
            // Each call builds a fresh ribbon and replaces the stored one. Later calls to
            // InvalidateSaveToDocumentButtons and Invalidate act on the newest ribbon.
            _ribbon = new DocumentRibbon();
            return _ribbon;
        }

        internal Microsoft.Office.Interop.Word.Application Application
        {
            get { return _application; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The name of the display.</value>
        public override string DisplayName
        {
            get { return "Document"; }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public override string Key
        {
            get { return "Document"; }
        }

        /// <summary>
        /// To shut down the addin
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override void OnAddinShutDown()
        {
            try
            {
                // The final tracking entry is written, and tracking ended, only while tracking is
                // active. Nothing is recorded otherwise.
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.OnAddinShutDown");
                    TrackMySteps.EndTracking();
                }
            }
            catch (Exception ex)
            {
                // Any failure while ending tracking is reported through the UI service instead of
                // escaping the shutdown call.
                _uiService.Handle(ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override void OnActiveDocumentChanged(bool hasActiveDocuments)
        {
            try
            {
                if (hasActiveDocuments)
                {

                    // Runs the same enable/disable logic as a window switch, using Word's current
                    // active document and window. It runs before HasActiveDocuments is updated, so
                    // the ribbon invalidation below sees the new button state.
                    Application_WindowActivate(_application.ActiveDocument, Application.ActiveWindow);
                }

                // Set even when no document is active, so the ribbon can react to the empty case.
                this.HasActiveDocuments = hasActiveDocuments;
                //invalidate the ribbon after the addin and FileStateInfo get initialized.
                if (_ribbon != null)
                {
                    _ribbon.Invalidate();
                }
            }
            catch (Exception ex)
            {
                _uiService.Handle(ex);
            }
        }

        internal bool HasActiveDocuments { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Application_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document Doc, ref bool Cancel)
        {
            // Without a signed-in user there are no prompts, no check-in and no upload. Word
            // closes the document normally.
            if (!Main.AuthenticationService.IsAuthenticated)
                return;

            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - Start - DocumentName:" + Doc.Name);
                FileStateInfo documentInfo = null;
                // The lookup uses the document being closed (Doc). The dictionary is keyed by the
                // document object that OpenDocument registered.
                if (_stateInfo.TryGetValue(Doc, out documentInfo))
                {
                    // FromDocument is true only for documents registered by OpenDocument. Other
                    // tracked documents fall through to the upload check.
                    if (documentInfo.FromDocument)
                    {
                        // Status 'I' is the case the tracking message calls a checked-out
                        // document. Any other status only writes a log entry, and the document
                        // closes without server work.
                        if ('I' == documentInfo.Metadata.FileStatus)
                        {
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - DocumentName:" +
                                Doc.Name + " - checked out document");
                            // A Yes/No/Cancel prompt. Each of the three results below maps to
                            // check-in, cancel-checkout or keeping the document open.
                            PFXMessageBoxResult userResponse = _uiService.DisplayYesNoCancelMessage(Branding.Common_MessageBoxTitle,
                                                   string.Format(CultureInfo.CurrentCulture,
                                                                 Library.Properties.Resources.Common_Msg_PromptSaveChanges,
                                                                 documentInfo.Metadata.Name));

                            if (userResponse == PFXMessageBoxResult.Yes)
                            {
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - DocumentName:" +
                                    Doc.Name + " - Start Checkin");
                                // Saves Doc in place. The next call then writes the active
                                // document under the path and file name recorded when the document
                                // was opened, without closing it, because Word is already closing
                                // it.
                                Doc.Save();
                                SaveActiveDocument(documentInfo.SavedFilePath, documentInfo.SavedFileName, false);

                                // The lambda reads _currentUser when it runs, after the close, not
                                // when it is created. A user change in between would be picked up.
                                Action<FileStateInfo> checkIn = (documentInfo1 =>
                                    {
                                        string filePath = Path.Combine(documentInfo1.SavedFilePath, documentInfo1.SavedFileName);
                                        StateInfo stateInfo = new StateInfo();
                                        stateInfo.Documents = new MetadataList();
                                        stateInfo.Documents.Add(documentInfo1.Metadata);
                                        stateInfo.CurrentUser = _currentUser;

                                        // Storage category 'E' goes through the extended check-in
                                        // call. Every other category uses the general CheckInFiles
                                        // call.
                                        if (documentInfo1.Metadata.StrgCategory == 'E')
                                        {
                                            FileServiceManager.CheckInExtendedFileAfterDirectEditing(stateInfo, false);
                                        }
                                        else
                                        {
                                            bool response = FileServiceManager.CheckInFiles(stateInfo, string.Empty, null,
                                                                                            _currentUser.UserIntID, false,
                                                                                            true);
                                        }
                                    });

                                // The check-in is not called here. It is handed over with the
                                // document state and the closing document, so it runs after Word
                                // has released the file.
                                ExcuteAfterDocumentClosed(checkIn, documentInfo, Doc);
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - End Checkin");
                            }

                            else if (userResponse == PFXMessageBoxResult.Cancel)
                            {
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                        "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - DocumentName:" +
                                        Doc.Name + " - Cancelled Save");
                                // Cancel is a by-ref event argument. Setting it true makes Word
                                // abort the close, so the document stays open and nothing is
                                // checked in.
                                Cancel = true;
                            }
                            else if (userResponse == PFXMessageBoxResult.No)
                            {
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - DocumentName:" +
                                    Doc.Name + " - Start Cancel Checkout");
                                // The document is saved before closing even though the checkout is
                                // then cancelled. The cancel-checkout action below runs only after
                                // the close.
                                Doc.Save();

                                Action<FileStateInfo> CancelCheckout = (documentInfo1 =>
                                    {
                                        StateInfo stateInfo = new StateInfo();
                                        stateInfo.Documents = new MetadataList();
                                        stateInfo.Documents.Add(documentInfo1.Metadata);
                                        stateInfo.CurrentUser = _currentUser;
                                        FileServiceManager.CancelCheckOutDocuments(stateInfo);
                                    });

                                ExcuteAfterDocumentClosed(CancelCheckout, documentInfo, Doc);
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - End Cancel Checkout");
                            }
                        }
                        else
                        {
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - DocumentName:" +
                                Doc.Name + " - Not a checked out document");
                        }
                    }
                    else if (documentInfo.MarkedForUpload)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                             "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - DocumentName:" +
                             Doc.Name + " - Start Upload");
                        // Marked-for-upload documents are saved without a prompt. The upload is
                        // deferred until the document is closed, like the check-in path.
                        Doc.Save();

                        Action<FileStateInfo> uploadDocument = (documentInfo1 =>
                        {
                            // The upload is looked up by the FileGuid stored in the state, not by
                            // the document path.
                            SaveToDocument.StartUploadDocument(documentInfo1.FileGuid);
                        });

                        ExcuteAfterDocumentClosed(uploadDocument, documentInfo, Doc);

                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                            "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - End Upload");
                    }
                }
                else
                {
                    // Documents not found in _stateInfo are ignored apart from this log entry.
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - Not associated with Addin");
                }
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - End");
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown. Cancel is left as it was, so the close
                // usually continues.
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                    "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                _uiService.Handle(ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Application_WindowActivate(Microsoft.Office.Interop.Word.Document Doc, Microsoft.Office.Interop.Word.Window Wn)
        {
            // Direct-editing files are checked first, even before the sign-in check. For them the
            // save buttons are always disabled and nothing else is evaluated.
            if (SaveToDocument.IsFileInDirectEditingList(_application.ActiveDocument.FullName.Trim()))
            {
                _ribbon.EnableSaveToDocument = false;
                _ribbon.InvalidateSaveToDocumentButtons();
                return;
            }
            else
            {
                // Default for every later path. The unauthenticated branch below keeps this
                // enabled value.
                _ribbon.EnableSaveToDocument = true;
            }

            //If the user is not logged in, allow them to save(since this is an unusual circumstance, lets give them a chance to save their document)
            if (!Main.AuthenticationService.IsAuthenticated)
            {
                // Signed-out users keep the button enabled. Only the ribbon refresh runs before
                // returning.
                _ribbon.InvalidateSaveToDocumentButtons();
                return;
            }

            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - Start - Document Name:" + Doc.Name);
                FileStateInfo documentInfo = null;
                // The lookup uses Word's current active document, not the Doc parameter. Doc is
                // read only for the tracking message.
                if (this._stateInfo.TryGetValue(Application.ActiveDocument, out documentInfo))
                {
                    if (documentInfo.FromDocument)
                    {
                        // Both outcomes disable saving for documents opened from the store. The
                        // branches differ only in the log text.
                        if ('I' == documentInfo.Metadata.FileStatus)
                        {
                            _ribbon.EnableSaveToDocument = false;
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - Checkedout document - Disable Save button");
                        }
                        else
                        {
                            _ribbon.EnableSaveToDocument = false;
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - Downloaded document - Disable Save button");
                        }
                    }
                    else
                    {
                        // Documents tracked but not from the store are disabled only when their
                        // folder equals the drafts folder exactly, ignoring case. A file in a
                        // subfolder of the drafts folder does not match, and the button stays
                        // enabled.
                        if (Application.ActiveDocument.Path.Equals(LocalCacheManager.DraftsFolderpath,StringComparison.OrdinalIgnoreCase))
                        {
                            _ribbon.EnableSaveToDocument = false;
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - Opened from drafts folder - Disable Save button");
                        }
                        else
                        {
                            // A tracked document outside the drafts folder is treated as new, so
                            // saving to the store is allowed.
                            _ribbon.EnableSaveToDocument = true;
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - New document - Enable Save button");
                        }
                    }
                }
                else
                {
                    // Untracked documents get the same drafts-folder test, with the path trimmed
                    // before the ordinal ignore-case comparison.
                    if (Application.ActiveDocument.Path.Trim().Equals(LocalCacheManager.DraftsFolderpath, StringComparison.OrdinalIgnoreCase))
                    {
                        _ribbon.EnableSaveToDocument = false;
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - Opened from drafts folder - Disable Save button");
                    }
                    else
                    {
                        _ribbon.EnableSaveToDocument = true;
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - PfxDocument doesnt knows this document - Enable Save button");
                    }
                }
                // One refresh after all branches, so the ribbon shows whatever
                // EnableSaveToDocument was last set to.
                _ribbon.InvalidateSaveToDocumentButtons();
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - End");

            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_WindowActivate - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                _uiService.Handle(ex);
            }
        }

        /// <summary>
        /// Writes Word's current active document, not a document passed in, to filePath/fileName.
        /// It creates the folder if needed and picks the save format from the extension. It can
        /// also close the document. Callers must make sure the intended document is active.
        /// </summary>
        public void SaveActiveDocument(string filePath, string fileName, bool closeInstance)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Start");
            object missing = System.Reflection.Missing.Value;
            // Directory.CreateDirectory also creates any missing parent folders, so a nested
            // target path works on first use.
            if (!Directory.Exists(filePath))
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - CreateDirectory - Start");
                Directory.CreateDirectory(filePath);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - CreateDirectory - End");
            }
            else
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Directory already exists.");
            }
            object saveFileName = Path.Combine(filePath, fileName);

            // The default format stays in place for ".docx" and for any extension not listed,
            // including a file name with no extension, where Path.GetExtension returns an empty
            // string.
            object format = WdSaveFormat.wdFormatDocumentDefault;
            string fileExtension = Path.GetExtension(fileName);
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - fileExtension:" + fileExtension);
            // Extensions compare ignoring case. For example, "Report.DOC" gives ".DOC", which
            // matches ".doc" and selects wdFormatDocument. ".htm" and ".html" both map to HTML.
            if (fileExtension.Equals(".docx", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatDocumentDefault;
            }
            else if (fileExtension.Equals(".doc", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatDocument;
            }
            else if (fileExtension.Equals(".dotx", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatXMLTemplate;
            }
            else if (fileExtension.Equals(".dot", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatTemplate;
            }
            else if (fileExtension.Equals(".xml", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatXML;
            }
            else if (fileExtension.Equals(".htm", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatHTML;
            }
            else if (fileExtension.Equals(".html", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatHTML;
            }
            else if (fileExtension.Equals(".rtf", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatRTF;
            }
            else if (fileExtension.Equals(".txt", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatText;
            }
            else if (fileExtension.Equals(".docm", StringComparison.OrdinalIgnoreCase))
            {
                format = WdSaveFormat.wdFormatXMLDocumentMacroEnabled;
            }
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Start - Save document to:" + saveFileName);
            // SaveAs with a new path makes that file the document's backing file. Later saves and
            // the close below act on the new location.
            Application.ActiveDocument.SaveAs(ref saveFileName, ref format, ref missing, ref missing, ref missing,
                                             ref missing, ref missing, ref missing, ref missing, ref missing,
                                             ref missing, ref missing, ref missing, ref missing, ref missing,
                                             ref missing);
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Save document End");

            // The document has just been saved, so closing with do-not-save avoids a second save
            // prompt from Word.
            object saveOptions = WdSaveOptions.wdDoNotSaveChanges;
            if (closeInstance)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Close document Start");
                // This closes the active document. It is still the same document only if nothing
                // changed the active window after SaveAs.
                Application.ActiveDocument.Close(ref saveOptions, ref missing, ref missing);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Close document End");
            }
            else
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - Close document skipped");
            }
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.SaveActiveDocument - End");
        }

        /// <summary>
        /// Opens a local copy of a store document in Word and activates it. It records the metadata
        /// and the split path in _stateInfo under the active document, then disables saving to the
        /// store. Application_DocumentBeforeClose later uses that record to prompt for check-in.
        /// </summary>
        public void OpenDocument(Metadata metaData, string filePath)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.OpenDocument - Start");
            object _missing = System.Reflection.Missing.Value;
            object _path = filePath;
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.OpenDocument - Start Open file - File:" + _path);
            // Only the file name is passed. Every other optional Open argument is Missing, so
            // Word's defaults apply.
            Application.Documents.Open(ref _path,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing,
                            ref _missing);
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.OpenDocument - End Open file - File:" + _path);

            // The registration below is keyed by ActiveDocument, so the newly opened document must
            // be the active one when that line runs.
            Application.ActiveDocument.Activate();

            FileStateInfo documentInfo = new FileStateInfo();
            documentInfo.FromDocument = true;
            documentInfo.Metadata = metaData;
            // The full path is split so that SaveActiveDocument can later recombine it. For
            // example, folder\sub\a.docx becomes folder\sub and a.docx.
            documentInfo.SavedFilePath = Path.GetDirectoryName(filePath);
            documentInfo.SavedFileName = Path.GetFileName(filePath);

            // Dictionary.Add throws ArgumentException if this document object is already a key.
            // Registering the same open document twice fails here, after the file has already been
            // opened.
            _stateInfo.Add(Application.ActiveDocument, documentInfo);
            // A document opened from the store may not be saved back to the store through the
            // button. The ribbon is refreshed right away instead of waiting for a window switch.
            _ribbon.EnableSaveToDocument = false;
            _ribbon.InvalidateSaveToDocumentButtons();
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.OpenDocument - End");
        }

       /// <summary>
       /// Shutdown handler for a closing document. Under the shared lock it takes the pending
       /// action for that document, runs it on the thread that raised the event, removes the entry
       /// and drops one log-off reference. If the worker thread already took the entry, it only
       /// logs.
       /// </summary>
       [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void DocumentOnShutdown(object sender, EventArgs eventArgs)
        {
            try
            {
                if (Logger.ShouldDebug)
                {
                    Logger.Debug("Inside Shutdown event handler");
                }
                // The sender must be a Tools Word document. Any other sender throws
                // InvalidCastException, which the outer catch reports.
                Microsoft.Office.Tools.Word.Document currentDocument = (Microsoft.Office.Tools.Word.Document)sender;
                Tuple<FileStateInfo, Action<FileStateInfo>> documentInfo;
                // The lock is on _pendingDocumentsToUpload itself, which the UI thread and the
                // threads of every closing document share. Whichever path takes the entry out
                // first runs the action. The other path finds no entry and does nothing.
                lock (_pendingDocumentsToUpload)
                {
                    if (Logger.ShouldDebug)
                    {
                        Logger.Debug("Shutdown Event- Pending documents lock accquired.");
                    }
                    // The dictionary is keyed by the Tools document, so the sender must be the
                    // same object that was stored when the action was queued.
                    if (_pendingDocumentsToUpload.TryGetValue(currentDocument, out documentInfo))
                    {
                        try
                        {
                            if (Logger.ShouldDebug)
                            {
                                Logger.Debug("Shutdown Event- Starting action.");
                            }
                            // Unlike the worker thread, this path runs the action while still
                            // holding the lock. Other lockers wait until the server call returns.
                            documentInfo.Item2(documentInfo.Item1);
                            if (Logger.ShouldDebug)
                            {
                                Logger.Debug("Shutdown Event- Action Completed.");
                            }
                        }
                        finally
                        {
                            // In finally, so the entry is removed and the reference dropped even
                            // if the action throws. The exception then reaches the outer catch.
                            _pendingDocumentsToUpload.Remove(currentDocument);
                            if (Logger.ShouldDebug)
                            {
                                Logger.Debug("Shutdown Event- Decrese reference count for log-off.");
                            }
                            // One RemoveRef per entry taken. The worker thread does the same only
                            // when it removes the entry itself, so each pending document drops
                            // exactly one reference.
                            Main.AuthenticationService.RemoveRef();
                        }
                    }
                    else
                    {
                        if (Logger.ShouldDebug)
                        {
                            Logger.Debug(
                                "Shutdown Event- Action is not available dictonary. It may be fired from thread");
                        }
                    }
                }
                if (Logger.ShouldDebug)
                {
                    Logger.Debug("Shutdown Event- Completed");
                }
            }
            catch (Exception exception)
            {
                if (Logger.ShouldDebug)
                {
                    Logger.Debug(exception.ToString());
                }
                // Errors from the action or the cast are shown through the UI service on the
                // thread that raised the event.
                _uiService.Handle(exception);
            } 
        }

       /// <summary>
       /// Worker that waits for a closed document to become unreachable through COM, then runs its
       /// pending action on the UI thread. The state is a tuple of this thread, the Tools document
       /// and the Shutdown handler to detach.
       /// </summary>
       [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ThreadMethod(object state1)
        {
            Tuple<Thread, Microsoft.Office.Tools.Word.Document, EventHandler> threadInputData = (Tuple<Thread, Microsoft.Office.Tools.Word.Document, EventHandler>)state1;
            try
            {
                if (Logger.ShouldDebug)
                {
                    Logger.Debug("Inside Thread - handler. Going to sleep for 2 seconds.");
                }
                // An initial two-second pause before the first probe gives Word time to finish the
                // close.
                Thread.Sleep(2000);
                if (Logger.ShouldDebug)
                {
                    Logger.Debug("Inside Thread - Waked on from sleep.");
                }
                bool isDocumentClosed = false;
                // i runs from 0 through 10, so there are 11 probes with a one-second pause after
                // each probe that does not end the loop. The worst case waits about 2 + 11 = 13
                // seconds.
                for (int i = 0; i <= 10; i++)
                {
                    bool isPending;
                    lock (_pendingDocumentsToUpload)
                    {
                        // Only the membership check is locked. If the Shutdown handler has already
                        // taken the entry, the thread stops polling at once.
                        isPending = _pendingDocumentsToUpload.ContainsKey(threadInputData.Item2);
                    }
                    if (!isPending)
                    {
                        if (Logger.ShouldDebug)
                        {
                            Logger.Debug("Inside Thread - action not found. May be performed by shutdown event handler.");
                        }
                        return;
                    }
                    // Reading Name is a probe. While the document is open it succeeds and the loop
                    // sleeps and retries. Once Word has closed it, the COM call throws.
                    try
                    {
                        if (Logger.ShouldDebug)
                        {
                            Logger.Debug("Inside Thread - Trying to get the document name (Exception Expected). Count :" + i);
                        }
                        //Ensure document is still available
                        var name = threadInputData.Item2.Name;
                    }
                    catch (COMException exception)
                    {
                        if (Logger.ShouldDebug)
                        {
                            Logger.Debug("Inside Thread - COMException Occured.");
                            Logger.Debug(exception.ToString());
                        }
                        // The error code the log message names as document-closed ends polling
                        // with isDocumentClosed set, so the action may run.
                        if (exception.ErrorCode == -2146822463)
                        {
                            Logger.Debug("Inside Thread - COMException Code - [0x800a16c1] indicates document is closed.");
                            isDocumentClosed = true;
                            break;
                        }
                        // The busy/retry-later code keeps polling. Any other COM error stops the
                        // loop with isDocumentClosed still false, leaving the entry for the
                        // Shutdown handler.
                        if (exception.ErrorCode == -2147417846)
                        {
                            Logger.Debug("Inside Thread - RPC_E_SERVERCALL_RETRYLATER retrying next time.");
                        }
                        else
                        {
                            Logger.Debug("Inside Thread - Unknown Com Exception exiting.");
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A non-COM failure is logged and ends polling without running the action.
                        Logger.Write(ex);
                        break;
                    }
                    if (Logger.ShouldDebug)
                    {
                        Logger.Debug("Inside Thread - Sleeping for 1 secound.");
                    }
                    // Reached when the name read succeeded or the server asked for a retry. The
                    // next probe follows after one second.
                    Thread.Sleep(1*1000);
                }

                // If the document was still reachable after all 11 probes, nothing is run here.
                // The entry stays in the dictionary for DocumentOnShutdown.
                if (isDocumentClosed)
                {
                    // Same lock object as in DocumentOnShutdown. Taking the entry out under it
                    // makes sure only one of the two paths runs the action and releases the
                    // log-off reference. The action runs after the lock is released, because
                    // Dispatcher.Invoke waits for the UI thread, which may be waiting for this
                    // lock in DocumentOnShutdown.
                    Tuple<FileStateInfo, Action<FileStateInfo>> documentDetails;
                    bool isTaken;
                    lock (_pendingDocumentsToUpload)
                    {
                        if (Logger.ShouldDebug)
                        {
                            Logger.Debug("Inside Thread - Pending documents lock accquired.");
                        }
                        isTaken = _pendingDocumentsToUpload.TryGetValue(threadInputData.Item2, out documentDetails);
                        if (isTaken)
                        {
                            _pendingDocumentsToUpload.Remove(threadInputData.Item2);
                        }
                    }
                    if (isTaken)
                    {
                        try
                        {
                            if (Logger.ShouldDebug)
                            {
                                Logger.Debug("Inside Thread - Starting Action.");
                            }
                            // Dispatcher.Invoke runs the action on the WPF UI thread and blocks
                            // this worker until it finishes, so the finally below runs only after
                            // the action has completed or failed.
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    documentDetails.Item2(documentDetails.Item1);
                                    if (threadInputData.Item3 != null)
                                    {
                                        // The Shutdown handler is detached only on this path, and
                                        // only when one was supplied.
                                        threadInputData.Item2.Shutdown -= threadInputData.Item3;
                                    }
                                }));
                            if (Logger.ShouldDebug)
                            {
                                Logger.Debug("Inside Thread - Action Completed.");
                            }
                        }
                        finally
                        {
                            // This sits in finally so the log-off reference count drops even if
                            // the action throws. Otherwise the count would never reach zero again
                            // for this document.
                            if (Logger.ShouldDebug)
                            {
                                Logger.Debug("Inside Thread - Decrese reference count for log-off.");
                            }
                            Main.AuthenticationService.RemoveRef();
                        }
                    }
                    else
                    {
                        if (Logger.ShouldDebug)
                        {
                            Logger.Debug("Inside Thread- Action is not available dictonary. It may be fired shutdown event");
                        }
                    }
                }
                else
                {
                    if (Logger.ShouldDebug)
                    {
                        Logger.Debug("Inside Thread- Action is not available dictonary. It may be fired shutdown event");
                    }
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentPfxOfficeAddin.Application_DocumentBeforeClose - End Upload");
            }
            catch (Exception exception)
            {
                // Unexpected failures are marshalled to the UI thread before being shown, since
                // the UI service is used from there.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        _uiService.Handle(exception);
                    }));
            }
            finally
            {
                // Runs on every exit, including the early returns, so the thread list never keeps
                // a finished worker.
                lock (runningThreads)
                {
                    runningThreads.Remove(threadInputData.Item1);
                }
            }
        }
    }
}
