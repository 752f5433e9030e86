/*
 * Connects the add-in to a running Excel instance and keeps the ribbon's save-to-document buttons
 * and the document service in step with the workbooks the user opens, activates and closes.
 * Startup takes the host's application object and subscribes four workbook and window events.
 * Logon then loads the cache manager and the current user, and GetRibbon supplies the ribbon that
 * the handlers update. OpenDocument records each workbook it opens in the shared _stateInfo map,
 * and the close handler uses that record to save and check the file in, cancel its checkout, or
 * upload it. The service calls for check-in and cancel run on a pool thread after a delay.
 * SaveDocument maps a file extension to an Excel format and saves either in place or under the
 * given name.
 */
using System;
using System.Runtime.InteropServices;
using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Tracker;
using MELRILIX.CommonUIFramework.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using MELRILIX.Pfx.Document.Services.FileService;
using Melrilix.Document.Ui.Resources;
using System.IO;
using RP = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources;
using System.Windows.Interop;
using System.Threading;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel
{
    /// <summary>
    /// Controls addin functioning for MS Excel
    /// </summary>
    [ComVisibleAttribute(false)]
    public class DocumentPfxOfficeModule : PfxOfficeModule
    {
        #region Instance
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed module and stays
        /// null until one is created.
        /// </summary>
        internal static DocumentPfxOfficeModule Instance;

        public DocumentPfxOfficeModule()
        {
            Instance = this;
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Created only in GetRibbon. The workbook and window handlers and OpenDocument write to it
        /// without a null check, so the host must ask for the ribbon before any of them runs.
        /// </summary>
        private DocumentRibbon _ribbon;
        /// <summary>
        /// Created at startup before any event is subscribed, so each handler's catch block and the
        /// shutdown path can report through it.
        /// </summary>
        private IUiService _uiService;
        /// <summary>
        /// Filled in OnLogonCompleted. The check-in and cancel-checkout work items read it when
        /// they run after their delay, not when they are queued.
        /// </summary>
        private User _currentUser;
        /// <summary>
        /// Read by the close handler, which prompts only while this is false, and reset to false in
        /// that handler's finally block.
        /// </summary>
        private bool _appClosing;
        #endregion

        #region Properties


        public IUiService UiService
        {
            get { return _uiService; }
        }

        public override string DisplayName
        {
            get
            {
                return "Document";
            }
        }

        public override string Key
        {
            get
            {
                return "Document";
            }
        }

        private Microsoft.Office.Interop.Excel.Application _application;
        internal Microsoft.Office.Interop.Excel.Application Application
        {
            // Null until OnAddinStartUp assigns it from the host's application object.
            get { return this._application; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Per-workbook state, keyed by the Excel workbook object itself. Only OpenDocument adds
        /// entries, using the workbook that is active after the open. The close handler looks up
        /// the workbook Excel passes in, while the window handler looks up the active workbook.
        /// </summary>
        public Dictionary<object, FileStateInfo> _stateInfo = new Dictionary<object, FileStateInfo>();

        /// <summary>
        /// returns the ribbon object
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// Takes the Excel application the add-in host hands over, wires the document library and subscribes the
        /// workbook events.
        /// </summary>
        public override void OnAddinStartUp()
        {
            // The cast throws InvalidCastException if the host object is not an Excel application,
            // and that happens before any event is subscribed.
            _application = (Microsoft.Office.Interop.Excel.Application)ApplicationObject;
            // Created before the subscriptions below, so the handlers can report errors through it
            // as soon as Excel raises an event.
            _uiService = CreateUiService();
            // Hands the document library its authentication service. The handlers below check
            // Main.AuthenticationService.IsAuthenticated before any document-service work.
            Library.Main.Intialize(DocumentAuthenticationService.Instance);
            // WorkbookBeforeClose receives Cancel by reference, which lets the handler keep a
            // workbook open when the user cancels the prompt.
            _application.WorkbookBeforeClose += Application_WorkbookBeforeClose;
            _application.WindowActivate += Application_WindowActivate;
            _application.WorkbookActivate += Application_WorkbookActivate;
            _application.WorkbookDeactivate += Application_WorkbookDeactivate;
        }

        /// <summary>Once signed in: the user's cache folders and the user as the document service knows them.</summary>
        public override void OnLogonCompleted()
        {
            // Runs only after sign-in. The window handler reads LocalCacheManager.DraftsFolderpath
            // only once IsAuthenticated is true.
            Library.Main.InitializeCacheManager();
            // Stored for the pool-thread check-in and cancel-checkout calls. CheckInFiles also
            // takes this user's UserIntID.
            _currentUser = DocumentHelper.GetUser();
        }

        public override PfxOfficeRibbon GetRibbon()
        {
            // A new ribbon is built on each call and replaces the stored one, so the handlers
            // always update the most recently returned ribbon.
            _ribbon = new DocumentRibbon();
            return _ribbon;
        }

        /// <summary>
        /// handles clean up on closure of addin
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Must catch all exceptions")]
        public override void OnAddinShutDown()
        {
            try
            {
                // Tracking ends only if it was started. The shutdown entry is added before
                // EndTracking so that it is part of the tracked steps.
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.OnAddinShutDown");
                    TrackMySteps.EndTracking();
                }
            }
            catch (Exception ex)
            {
                // Shutdown errors are reported here and not rethrown, so they do not propagate to
                // the host.
                _uiService.Handle(ex);
            }
        }


        /// <summary>
        /// Handles the workbook activation event
        /// </summary>
        /// <param name="Wb"></param>
        void Application_WorkbookActivate(Microsoft.Office.Interop.Excel.Workbook Wb)
        {
            // The check uses the active workbook's trimmed full path, not Wb. A file in the
            // direct-editing list turns the save-to-document buttons off, and any other file turns
            // them on.
            if (SaveToDocument.IsFileInDirectEditingList(Application.ActiveWorkbook.FullName.Trim()))
            {
                _ribbon.EnableSaveToDocument = false;
            }
            else
            {
                _ribbon.EnableSaveToDocument = true;
            }
            // The flag is followed by an invalidation so the ribbon refreshes the buttons to match
            // it.
            _ribbon.InvalidateSaveToDocumentButtons();
        }

        /// <summary>
        /// Handles the workbook deactivation event
        /// </summary>
        /// <param name="Wb"></param>
        void Application_WorkbookDeactivate(Microsoft.Office.Interop.Excel.Workbook Wb)
        {
            // With no workbook active the buttons are turned off. The next activation event
            // decides their state again.
            _ribbon.EnableSaveToDocument = false;
            _ribbon.InvalidateSaveToDocumentButtons();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Must catch all exceptions")]
        void Application_WorkbookBeforeClose(Microsoft.Office.Interop.Excel.Workbook Wb, ref bool Cancel)
        {
            // When no user is signed in the handler returns before the try block. Excel then
            // closes the workbook with no prompt from the add-in, and _appClosing is left
            // untouched.
            if (!Main.AuthenticationService.IsAuthenticated)
            {
                return;
            }
            try
            {
                // Logged before the _appClosing check, so every signed-in close leaves a start
                // entry even when prompting is skipped.
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - Start - DocumentName:" + Wb.Name);
                if (!this._appClosing)
                {
                    {
                        PFXMessageBoxResult enmResult;

                        FileStateInfo currentDocumentInfo = null;

                        // The lookup uses the workbook being closed (Wb). A workbook opened
                        // outside OpenDocument has no entry and falls through to the else branch
                        // without prompting.
                        if (Wb != null && _stateInfo.TryGetValue(Wb, out currentDocumentInfo))
                        {
                            // Only workbooks recorded by OpenDocument have FromDocument set. Among
                            // them, only FileStatus 'I', which the tracking text labels as checked
                            // out, leads to the save prompt. Other statuses close with just a log
                            // entry.
                            if (currentDocumentInfo.FromDocument)
                            {
                                if (currentDocumentInfo.Metadata.FileStatus != 'I')
                                {
                                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - DocumentName:" + Wb.Name + " - Not a checked out document");
                                }
                                else
                                {
                                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - DocumentName:" + Wb.Name + " - checked out document");
                                    // Yes saves and checks in, No cancels the checkout without
                                    // saving, and Cancel keeps the workbook open. Any other result
                                    // does nothing. The message names the document by its metadata
                                    // name.
                                    enmResult = _uiService.DisplayYesNoCancelMessage(Branding.Common_MessageBoxTitle, string.Format(System.Globalization.CultureInfo.CurrentCulture, RP.Common_Msg_PromptSaveChanges, currentDocumentInfo.Metadata.Name));
                                    // The UI thread's dispatcher, for the pool-thread work below to report its errors on.
                                    System.Windows.Threading.Dispatcher uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                                    if (enmResult == PFXMessageBoxResult.Yes)
                                    {
                                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - DocumentName:" + Wb.Name + " - Start Checkin");
                                        // With closeInstance true and saveNew false this is a
                                        // plain Save to the current location. The path and name
                                        // are still used to build the file path for the check-in
                                        // below.
                                        // closeInstance is false because Excel is already closing this workbook.
                                        SaveDocument(Wb, currentDocumentInfo.SavedFilePath, currentDocumentInfo.SavedFileName, false, false);
                                        // Check-in runs on a pool thread after the handler
                                        // returns, so Excel can finish closing and release the
                                        // file first. The two-second sleep gives it that time. An
                                        // exception thrown on this thread is outside the
                                        // surrounding try, so it is handed to _uiService.Handle
                                        // on the UI thread here.
                                        System.Threading.ThreadPool.QueueUserWorkItem(delegate
                                        {
                                            try
                                            {
                                                //Add a delay before the file close is released to ensure things go smoothy
                                                System.Threading.Thread.Sleep(2000);
                                                string filename = Path.Combine(currentDocumentInfo.SavedFilePath, currentDocumentInfo.SavedFileName);
                                                // A state holding just this document's metadata and
                                                // the signed-in user is what the file service is
                                                // handed for this one document.
                                                StateInfo info = new StateInfo();
                                                info.Documents = new MetadataList();
                                                info.Documents.Add(currentDocumentInfo.Metadata);
                                                info.CurrentUser = _currentUser;
                                                // StrgCategory 'E' selects the extended check-in
                                                // after direct editing. Every other category goes
                                                // through CheckInFiles with the user's integer ID.
                                                if (currentDocumentInfo.Metadata.StrgCategory == 'E')
                                                {
                                                    FileServiceManager.CheckInExtendedFileAfterDirectEditing(info, false);
                                                }
                                                else
                                                {
                                                    FileServiceManager.CheckInFiles(info, string.Empty, null, _currentUser.UserIntID, false, true);
                                                }
                                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - End Checkin");
                                            }
                                            catch (Exception ex)
                                            {
                                                // Invoke blocks this pool thread until the UI thread
                                                // has handled the error, so the work item ends only
                                                // after the error has been reported.
                                                uiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => _uiService.Handle(ex)));
                                            }
                                        });
                                    }
                                    else if (enmResult == PFXMessageBoxResult.Cancel)
                                    {
                                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - Cancelled Save");
                                        // Setting Cancel tells Excel not to close the workbook. No
                                        // save, check-in or cancel-checkout is queued, so the
                                        // checkout stays as it was.
                                        Cancel = true;
                                    }
                                    else if (enmResult == PFXMessageBoxResult.No)
                                    {
                                        // Uses the same two-second delay and error path as the
                                        // check-in above, but the workbook is not saved and the
                                        // checkout is cancelled instead.
                                        System.Threading.ThreadPool.QueueUserWorkItem(delegate
                                        {
                                            try
                                            {
                                                //Add a delay before the file close is released to ensure things go smoothy
                                                System.Threading.Thread.Sleep(2000);
                                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - Start Cancel Checkout");
                                                StateInfo info = new StateInfo();
                                                info.Documents = new MetadataList();
                                                info.Documents.Add(currentDocumentInfo.Metadata);
                                                info.CurrentUser = _currentUser;
                                                FileServiceManager.CancelCheckOutDocuments(info);
                                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - End Cancel Checkout");
                                            }
                                            catch (Exception ex)
                                            {
                                                uiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => _uiService.Handle(ex)));
                                            }
                                        });
                                    }
                                }
                            }
                            else if (currentDocumentInfo.MarkedForUpload)
                            {
                                // A recorded workbook that did not come from the document service
                                // is uploaded only when MarkedForUpload is set. This runs
                                // synchronously on the handler's thread, before Excel finishes the
                                // close.
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - DocumentName:" + Wb.Name + " - Start Upload");
                                // The in-place save runs before StartUploadDocument is called, so
                                // any pending changes are written to disk by then.
                                Wb.Save();
                                SaveToDocument.StartUploadDocument(currentDocumentInfo.FileGuid);
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - End Upload");
                            }
                        }
                        else
                        {
                            // Workbooks without an entry, including any opened directly in Excel,
                            // close with only a log entry.
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - Not associated with Addin");
                        }
                    }


                }
                // Reached by every signed-in close that raises no error here, including one whose
                // prompt was skipped because _appClosing was set.
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - End");
            }
            catch (Exception ex)
            {
                // Errors from the prompt, the save or the upload are caught here. Cancel keeps
                // whatever value it had, so the close goes ahead unless the user had already
                // chosen Cancel.
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WorkbookBeforeClose - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                _uiService.Handle(ex);
            }
            finally
            {
                // Runs on every exit from the try block, so the next close starts with _appClosing
                // false.
                _appClosing = false;
            }
        }


        /// <summary>
        /// Handles the window activation event
        /// </summary>
        /// <param name="Wb"></param>
        /// <param name="Wn"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "To catch unexpected errors")]
        void Application_WindowActivate(Microsoft.Office.Interop.Excel.Workbook Wb, Microsoft.Office.Interop.Excel.Window Wn)
        {

            // The direct-editing check comes first and ignores sign-in. A file on that list ends
            // with the buttons off and the ribbon refreshed, with no tracking.
            if (SaveToDocument.IsFileInDirectEditingList(Application.ActiveWorkbook.FullName.Trim()))
            {
                _ribbon.EnableSaveToDocument = false;
                _ribbon.InvalidateSaveToDocumentButtons();
                return;
            }
            else
            {
                _ribbon.EnableSaveToDocument = true;
            }
            // When signed out, the buttons keep the enabled state set just above, and the ribbon
            // is refreshed without consulting _stateInfo.
            if (!Main.AuthenticationService.IsAuthenticated)
            {
                _ribbon.InvalidateSaveToDocumentButtons();
                return;
            }
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - Start - Document Name:" + Wb.Name);
                {
                    FileStateInfo documentActivationInfo = null;

                    // The lookup key is the active workbook rather than Wb, the same kind of
                    // object OpenDocument stores as its key.
                    if (_stateInfo.TryGetValue(Application.ActiveWorkbook, out documentActivationInfo))
                    {
                        // Both status branches turn the buttons off and differ only in their
                        // tracking text. Any workbook that came from the document service
                        // therefore cannot be saved to it again from the ribbon.
                        if (documentActivationInfo.FromDocument)
                        {
                            if (documentActivationInfo.Metadata.FileStatus != 'I')
                            {
                                _ribbon.EnableSaveToDocument = false;
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - Downloaded document - Disable Save button");
                            }
                            else
                            {
                                _ribbon.EnableSaveToDocument = false;
                                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - Checkedout document - Disable Save button");
                            }
                        }
                        else if (Application.ActiveWorkbook.Path.Trim().Equals(LocalCacheManager.DraftsFolderpath.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            // Workbook.Path is the folder without the file name, so this matches
                            // files that sit directly in the drafts folder. Both sides are trimmed
                            // and compared ignoring case, so a trailing space or different letter
                            // case still counts as a match.
                            _ribbon.EnableSaveToDocument = false;
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - Opened from drafts folder - Disable Save button");
                        }
                        else
                        {
                            // A recorded workbook that neither came from the service nor sits in
                            // the drafts folder can be saved to the service.
                            _ribbon.EnableSaveToDocument = true;
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - New document - Enable Save button");
                        }
                    }
                    else if (Application.ActiveWorkbook.Path.Trim().Equals(LocalCacheManager.DraftsFolderpath.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        _ribbon.EnableSaveToDocument = false;
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - Opened from drafts folder - Disable Save button");
                    }
                    else
                    {
                        // A workbook with no entry that sits outside the drafts folder, such as a
                        // newly created one, can be saved to the service.
                        _ribbon.EnableSaveToDocument = true;
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - PfxDocument doesnt knows this document - Enable Save button");
                    }
                }
                // Reached only on the signed-in path. Whatever flag the branches above chose
                // becomes visible through this refresh.
                _ribbon.InvalidateSaveToDocumentButtons();
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.Application_WindowActivate - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                // The error and its full text are tracked before being handed to the UI service.
                // The invalidation above is skipped when an exception occurs before it.
                _uiService.Handle(ex);
            }
        }


        /// <summary>
        /// Calls the functionality to save the file as new file, at the specified location
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        public void SaveActiveDocument(string filePath, string fileName, bool closeInstance, bool saveNew)
        {
            // Targets whichever workbook is active at the moment of the call.
            SaveDocument(Application.ActiveWorkbook, filePath, fileName, closeInstance, saveNew);
        }

        /// <summary>
        /// Saves the workbook as filePath\fileName in the format of its extension (saveNew, or another name than its
        /// own), else in place; closeInstance then closes it without saving again.
        /// </summary>
        private void SaveDocument(Microsoft.Office.Interop.Excel.Workbook workbook, string filePath, string fileName, bool closeInstance, bool saveNew)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - Start");
            // Passing Missing.Value leaves an optional COM argument unspecified, so Excel uses its
            // own default for it.
            object oMissing = System.Reflection.Missing.Value;
            if (!System.IO.Directory.Exists(filePath))
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - CreateDirectory - Start");
                // CreateDirectory also creates any missing parent folders, so a nested target
                // folder works on the first save.
                System.IO.Directory.CreateDirectory(filePath);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - CreateDirectory - End");
            }
            else
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - Directory already exists.");
            }

            object fullPath = System.IO.Path.Combine(filePath, fileName);
            // xlOpenXMLWorkbook is kept for any extension that is not matched below, including a
            // file name with no extension.
            object fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook;
            string fileExtension = System.IO.Path.GetExtension(fileName);

            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - fileExtension:" + fileExtension);

            // Matching ignores case. For example, 'Report.XLS' gives '.XLS', which equals '.xls'
            // and selects xlExcel8. Only the last extension counts, so 'a.xlsx.csv' is saved as
            // CSV.
            if (fileExtension.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook;
            }
            else if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8;
            }
            else if (fileExtension.Equals(".xltx", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLTemplate;
            }
            else if (fileExtension.Equals(".xlt", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlTemplate;
            }
            else if (fileExtension.Equals(".csv", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlCSV;
            }
            else if (fileExtension.Equals(".txt", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlTextWindows;
            }
            else if (fileExtension.Equals(".xml", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlXMLSpreadsheet;
            }
            else if (fileExtension.Equals(".xlsm", StringComparison.OrdinalIgnoreCase))
            {
                fileFormat = Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled;
            }

            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - Start - Save document to:" + fullPath);
            // A new save, or a workbook not yet at fullPath, is saved there with the chosen format;
            // otherwise the workbook is saved in place.
            if (saveNew || !string.Equals(workbook.FullName, (string)fullPath, StringComparison.OrdinalIgnoreCase))
            {
                // For example, a workbook open as C:\Work\a.xlsx, with fullPath c:\work\A.XLSX and
                // saveNew false, compares equal ignoring case and takes the Save branch. Any other
                // path, or saveNew true, goes through SaveAs with the mapped format and exclusive
                // access mode.
                workbook.SaveAs(fullPath,
                                                            fileFormat,
                                                            oMissing,
                                                            oMissing,
                                                            oMissing,
                                                            oMissing,
                                                            Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive,
                                                            oMissing,
                                                            oMissing,
                                                            oMissing,
                                                            oMissing,
                                                            oMissing);
            }
            else
            {
                // Save keeps the workbook's current format and location, so the extension mapping
                // above has no effect on this branch.
                workbook.Save();
            }

            if (closeInstance)
            {
                // SaveChanges false closes the workbook without writing it again and without
                // Excel's save prompt, since the save above has already run.
                workbook.Close(false, oMissing, oMissing);
            }
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - Save document End");

            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.SaveActiveDocument - End");
        }

        /// <summary>
        /// Calls the functionality to Open the file
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="filePath"></param>
        public void OpenDocument(Metadata metaData, string filePath)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.OpenDocument - Start");
            object oMissing = System.Reflection.Missing.Value;


            object orgFilename;
            orgFilename = filePath;

            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.OpenDocument - Start Open file - File:" + orgFilename);
            // The workbook returned by Open is not used. The code that follows treats
            // Application.ActiveWorkbook as the one just opened.
            Application.Workbooks.Open(filePath,
                                       oMissing, oMissing, oMissing, oMissing,
                                        oMissing, oMissing, oMissing, oMissing,
                                        oMissing, oMissing, oMissing, oMissing,
                                        oMissing, oMissing);
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.OpenDocument - End Open file - File:" + orgFilename);

            Application.ActiveWorkbook.Activate();

            FileStateInfo stateInfo = new FileStateInfo();
            stateInfo.FromDocument = true;
            stateInfo.Metadata = metaData;
            // The path is split into folder and name. For example, C:\Cache\b.xlsx gives C:\Cache
            // and b.xlsx, which the close handler rejoins for its in-place save and check-in.
            stateInfo.SavedFilePath = Path.GetDirectoryName(filePath);
            stateInfo.SavedFileName = Path.GetFileName(filePath);

            // This record is what makes the close handler prompt for this workbook later. Add
            // throws ArgumentException if the workbook object is already a key, and the ribbon
            // updates below are then skipped.
            _stateInfo.Add(Application.ActiveWorkbook, stateInfo);
            // Saving to the document service is turned off for a workbook that came from it, the
            // same choice the window handler makes for such a workbook.
            _ribbon.EnableSaveToDocument = false;
            _ribbon.InvalidateSaveToDocumentButtons();
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentPfxOfficeAddin.OpenDocument - End");
        }
        #endregion
    }
}
