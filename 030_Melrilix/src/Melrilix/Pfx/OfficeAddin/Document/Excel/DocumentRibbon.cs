/*
 * Connects Excel's ribbon to the add-in's open, save and step-tracking features. It offers ribbon
 * XML for each supported Office version, answers Office's label, supertip, image, enabled and
 * pressed callbacks by control Id, and sends button clicks to the open dialog, the save routine or
 * the activity tracker. The ribbon handle from OnRibbonLoaded is kept so later actions can
 * invalidate controls, which makes Office call the getters again. The _pressed flag is shared
 * between the click handlers and the image and pressed getters. Per-workbook save state is kept in
 * the module's _stateInfo dictionary, which SaveToDocument both reads and fills.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Document.Excel.Properties;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel
{
    /// <summary>
    /// One instance answers callbacks for every control in the ribbon XML, so each callback
    /// branches on IRibbonControl.Id.
    /// </summary>
    internal class DocumentRibbon : PfxOfficeRibbon
    {
        private IRibbonUI _ribbonUi;
        /// <summary>
        /// Returned as-is by the AddinGuid override.
        /// </summary>
        private string _addinGuid = "{66771074-C02A-41a2-8BD3-6C3042452524}";
        /// <summary>
        /// Current state of the track-my-steps toggle. It is shared by GetPressed and GetImage for
        /// every tracking control, and it is written by both click handlers.
        /// </summary>
        private bool _pressed = false;
        /// <summary>
        /// Set on the first HasUserLicenseToProduct call, before the licence check runs, and never
        /// cleared.
        /// </summary>
        private bool _resolved = false;
        /// <summary>
        /// Holds the cached licence result. It keeps its default false if the first check throws.
        /// </summary>
        private bool _hasLicense = false;
        /// <summary>
        /// Starts true. Outside code sets it and then calls InvalidateSaveToDocumentButtons so that
        /// GetEnabled is asked again.
        /// </summary>
        private bool _enableSaveToDocument = true;

        /// <summary>
        /// Runs the licence check once and returns the cached answer afterwards. _resolved is set
        /// before the check, so if IsDocumentLicensed throws, later calls return false without
        /// trying again.
        /// </summary>
        protected override bool HasUserLicenseToProduct()
        {
            if (!_resolved)
            {
                // First time - so resolve it.
                _resolved = true;
                // For some reason COM interop calls HasUserLicenseToProduct too many times, so simply cache validation the first time.               
                _hasLicense = MELRILIX.Document.UI.Common.UIClasses.SecurityHelper.IsDocumentLicensed();

            }
            return _hasLicense;
        }

        /// <summary>
        /// True once HasUserLicenseToProduct has run, whether or not a licence was found.
        /// </summary>
        protected override bool IsUserLicenseResolved
        {
            get
            {
                return (_resolved);
            }
        }


 

        
        /// <summary>
        /// property to enable or disable save to Document ribbon - depends on the file availability
        /// </summary>
        public bool EnableSaveToDocument
        {
            get
            {
                return _enableSaveToDocument;
            }
            set
            {
                _enableSaveToDocument = value;
            }
        }

        /// <summary>
        /// Property to expose AddinGUID to Excel Module
        /// </summary>
        protected override string AddinGuid
        {
            get
            {
                return _addinGuid;
            }
        }

        /// <summary>
        /// Gives three Excel ribbon definitions, one each for OfficeVersion.OfficeBase, Office2010
        /// and Office2013. Each XML is read from an embedded manifest resource, so the resource
        /// names must match the assembly's embedded files exactly.
        /// </summary>
        protected override IEnumerable<RibbonDetail> GetRibbons()
        {
             return new List<RibbonDetail>
            {
                new RibbonDetail 
                { 
                    Type = RibbonType.Excel, 
                    Version = OfficeVersion.OfficeBase, 
                    Xml = GetType().Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.xml") 
                },
                new RibbonDetail 
                { 
                    Type = RibbonType.Excel, 
                    Version = OfficeVersion.Office2010, 
                    Xml = GetType().Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon2010.xml") 
                },
                new RibbonDetail
                { 
                    Type = RibbonType.Excel, 
                    Version = OfficeVersion.Office2013, 
                    Xml = GetType().Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon2013.xml") 
                }
            };
        }
        
        /// <summary>
        /// The Ribbon contol is loaded - hold an reference to the Ribbon
        /// </summary>
        /// <param name="ribbonUi"></param>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override void OnRibbonLoaded(IRibbonUI ribbonUi)
        {
            // The handle is kept for InvalidateControl calls. OnAction and
            // OnActionWithPressedState use it without a null check, so they need this callback to
            // have run first.
            _ribbonUi = ribbonUi;
        }

        /// <summary>
        /// On Click Action on Ribbon controls
        /// </summary>
        /// <param name="control"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override void OnAction(IRibbonControl control)
        {
            try
            {
                // Menu and button Ids share one branch each. An Id with no matching case is
                // ignored.
                switch (control.Id)
                {
                    case "btnDocumentExcelOpen":
                    case "mnuDocumentExcelOpen":
                        //Open From Document Button
                        OpenFromDocument();
                        break;

                    case "mnuDocumentExcelSave":
                    case "btnDocumentExcelSave":
                        // Save To Document Menu Item & Button
                        SaveToDocument();
                        break;

                    case "btnDocumentTrackMySteps":
                        // The choice comes from the tracker's live IsTracking state and not from
                        // _pressed, so each click flips tracking whichever way it currently
                        // stands.
                        if (!UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                        {
                            // TrackDetail records the running Excel version and the add-in's key
                            // and display name, all read from the module singleton.
                            UserActivityTracker<IDocumentActivityTracker>.StartTracking(new TrackDetail()
                            {
                                ApplicationType = AppType.Excel,
                                ApplicationVersion = DocumentPfxOfficeModule.Instance.Application.Version,
                                AddinKey = DocumentPfxOfficeModule.Instance.Key,
                                AddinDisplayName = DocumentPfxOfficeModule.Instance.DisplayName
                            });

                            _pressed = true;
                        }
                        else
                        {
                            // Tracking is stopped through TrackMySteps.EndTracking, while it was
                            // started through UserActivityTracker.
                            TrackMySteps.EndTracking();
                            _pressed = false;
                        }

                        // Invalidating makes Office call GetLabel, GetImage and GetPressed again
                        // for these three controls. The button text then switches between start
                        // and stop, and the icon between red and green.
                        _ribbonUi.InvalidateControl("togBtnTrackMySteps");
                        _ribbonUi.InvalidateControl("togMnuTrackMySteps");
                        _ribbonUi.InvalidateControl("btnDocumentTrackMySteps");
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is written to the tracking log and then passed to the module's UI
                // service, so the exception does not reach Office.
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OnAction - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                DocumentPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        /// <summary>
        /// Get Text for ribbon controls
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override string GetLabel(IRibbonControl control)
        {
            string str;
            // Maps each control Id to a resource string. Ids not listed get null.
            switch (control.Id)
            {
                case "mnuDocumentExcel":
                case "rgroupDocumentExcel":
                case "taskDocumentExcel":
                    return Melrilix.Document.Ui.Resources.OfficeAddin.Common_ProductShortName;
                case "mnuDocumentExcelOpen":
                case "btnDocumentExcelOpen":
                    return Library.Properties.Resources.Ribbon_Menu_OpenFromDocument;
                case "btnDocumentExcelSave":
                case "mnuDocumentExcelSave":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument;
                case "lblgrpDocumentOpenFrom1":
                    return Library.Properties.Resources.Ribbon_Menu_OpenFromDocument_Lablel1;
                case "lblgrpDocumentOpenFrom2":
                    return Library.Properties.Resources.Ribbon_Menu_OpenFromDocument_Lablel2;
                case "lblgrpDocumentOpenFrom3":
                    return Library.Properties.Resources.Ribbon_Menu_OpenFromDocument_Lablel3;
                case "lblgrpDocumentSaveTo1":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument_Label1;
                case "lblgrpDocumentSaveTo2":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument_Label2;
                case "lblgrpDocumentSaveTo3":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument_Label3;
                case "lblgrpDocumentTrackMySteps1":
                    // Puts the literal "Excel" into the resource's format placeholder.
                    return string.Format(CultureInfo.CurrentCulture, Library.Properties.Resources.Ribbon_Menu_TrackMySteps_Label1, "Excel");
                case "lblgrpDocumentTrackMySteps2":
                    return Library.Properties.Resources.Ribbon_Menu_TrackMySteps_Label2;
                case "lblgrpDocumentTrackMySteps3":
                    return Library.Properties.Resources.Ribbon_Menu_TrackMySteps_Label3;
                case "btnDocumentTrackMySteps":
                    // Like the click handler, this reads the tracker's live state, so the text
                    // stays right even when _pressed differs.
                    if (!UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                    {
                        str = Library.Properties.Resources.Ribbon_Menu_TrakMyStepsStart;
                    }
                    else
                    {
                        str = Library.Properties.Resources.Ribbon_Menu_TrakMyStepsStop;
                    }

                    return str;
                case "mnuDocumentTrackMySteps":
                case "togMnuTrackMySteps":
                    return Library.Properties.Resources.Ribbon_Menu_TrackMySteps;
            }
            // Ids that are not handled, such as the toggle button, get no label from this
            // callback.
            return null;
        }

        /// <summary>
        /// Get Supertip
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override string GetSupertip(IRibbonControl control)
        {
            // Only the save, open and tracking-menu Ids have supertips; every other Id gets null.
            switch (control.Id)
            {
                case "btnDocumentExcelSave":
                case "mnuDocumentExcelSave":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument_ToolTip;

                case "btnDocumentExcelOpen":
                case "mnuDocumentExcelOpen":
                    return Library.Properties.Resources.Ribbon_Menu_OpenFromDocument_ToolTip;

                case "togMnuTrackMySteps":
                    // The tooltip resource also has a format placeholder, which is filled with
                    // "Excel".
                    return string.Format(CultureInfo.CurrentCulture, Library.Properties.Resources.Ribbon_Menu_TrackMySteps_ToolTip, "Excel");
            }

            return null;
        }

        /// <summary>
        /// Get Enable
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override bool GetEnabled(IRibbonControl control)
        {
            // Controls other than the two save Ids are always enabled.
            bool enable = true;

            if (control.Id == "mnuDocumentExcelSave" || control.Id == "btnDocumentExcelSave")
            {
                // Save is turned off when the active workbook's trimmed full path is in the
                // direct-editing list. For example, a workbook whose FullName is "C:\x\a.xlsx " is
                // checked as "C:\x\a.xlsx". With no active workbook, or a path not in the list,
                // the result follows EnableSaveToDocument.
                if (DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook != null && Library.SaveToDocument.IsFileInDirectEditingList(DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook.FullName.Trim()))
                {
                    enable = false;
                }
                else
                {
                    enable = _enableSaveToDocument;
                }
            }
            return enable;
        }

        /// <summary>
        /// Action Method for ToggleButton
        /// </summary>
        /// <param name="control"></param>
        /// <param name="pressed"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override void OnActionWithPressedState(IRibbonControl control, bool pressed)
        {
            try
            {
                // Unlike OnAction, the tracker is started or stopped to match the pressed argument
                // Office passes in, not by reading IsTracking.
                if ((control.Id == "togMnuTrackMySteps") || (control.Id == "togBtnTrackMySteps") || (control.Id == "btnDocumentTrackMySteps"))
                {
                    if (pressed)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.StartTracking(new TrackDetail()
                        {
                            ApplicationType = AppType.Excel,
                            ApplicationVersion = DocumentPfxOfficeModule.Instance.Application.Version,
                            AddinKey = DocumentPfxOfficeModule.Instance.Key,
                            AddinDisplayName = DocumentPfxOfficeModule.Instance.DisplayName
                        }); 
                    }
                    else
                    {
                        TrackMySteps.EndTracking();
                    }
                }

                // _pressed is updated and the controls are invalidated for any control Id that
                // reaches this handler, including Ids outside the three tracking ones.
                _pressed = pressed;
                _ribbonUi.InvalidateControl("togBtnTrackMySteps");
                _ribbonUi.InvalidateControl("togMnuTrackMySteps");
                _ribbonUi.InvalidateControl("btnDocumentTrackMySteps");
                // This handler also refreshes mnuDocumentTrackMySteps, which OnAction does not.
                _ribbonUi.InvalidateControl("mnuDocumentTrackMySteps");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OnActionWithPressedState - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString()); 
                DocumentPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        /// <summary>
        /// Get Pressed State for Toggle Button Menu/Button
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override bool GetPressed(IRibbonControl control)
        {
            // Every control gets the same shared state, whatever its Id.
            return _pressed;
        }

        /// <summary>
        /// Provide Image for Ribbon Controls
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override Bitmap GetImage(IRibbonControl control)
        {
            // Save and open icons are loaded from WPF pack URIs in a shared resource assembly,
            // while the other icons come from this library's resources.
            switch (control.Id)
            {
                case "mnuDocumentExcel":
                    return Library.Properties.Resources.Image_Document_32;

                case "btnDocumentExcelSave":
                case "mnuDocumentExcelSave":
                    return ExtensionMethods.GetImageFromWpfResource("pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/Save_32.png");

                case "btnDocumentExcelOpen":
                case "mnuDocumentExcelOpen":
                    return ExtensionMethods.GetImageFromWpfResource("pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/Open_32.png");

                case "togBtnTrackMySteps":
                case "togMnuTrackMySteps":
                case "btnDocumentTrackMySteps":
                case "mnuDocumentTrackMySteps":
                    // Red shows tracking is off and green shows it is on. The choice follows
                    // _pressed, so these icons refresh only when the controls are invalidated.
                    if (!_pressed)
                    {
                        return Library.Properties.Resources.track_my_steps_red_32;
                    }

                    return Library.Properties.Resources.track_my_steps_green_32;

                // An unknown Id is logged and then raises NotSupportedException, which this method
                // does not catch.
                default:
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.GetImage - Error - ControlID:" + control.Id);
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Method for Handling 'OpenFromDocument' customization operation.
        /// </summary>
        private void OpenFromDocument()
        {
            // Show the OpenFromDocument dialog for Excel.
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OpenFromDocument - Start");
            // The dialog is modal and filtered to Excel files. It reports problems through the
            // module's UI service.
            var dialog = new Library.OpenFromDocument(AppType.Excel, DocumentPfxOfficeModule.Instance.UiService);
            // ShowDialog returns a nullable bool, so a null result and false are both treated as
            // cancel.
            bool? result = dialog.ShowDialog();

            // When the dialog returns OK, grab the metadata about the file selected
            // and open the file in Excel.
            if (result.HasValue && result.Value)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OpenFromDocument - Start Opening the document");

                MELRILIX.Pfx.Document.Services.FileService.Metadata mData = null;
                string filePath = string.Empty;
                // Only the first selected entry is used. If the selection is empty, OpenDocument
                // is still called, with null metadata and an empty path.
                foreach (KeyValuePair<string, MELRILIX.Pfx.Document.Services.FileService.Metadata> entry in dialog.SelectedFiles)
                {
                    mData = entry.Value;
                    filePath = entry.Key;
                    break;
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OpenFromDocument - Start - Open Physical file - FilePath" + filePath);

                // Opening the chosen file is left to the module, which gets both the metadata and
                // the local path.
                DocumentPfxOfficeModule.Instance.OpenDocument(mData, filePath);

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OpenFromDocument - End - Open Physical file");
            }
            else
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OpenFromDocument - Cancel result from OpenFromDocment dialog");

            }
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.OpenFromDocument - End");
        }

        /// <summary>
        /// Method for invoking Save to Document opertion
        /// </summary>
        private void SaveToDocument()
        {
            // The steps run only when there is an active workbook; without one, only the start
            // entry is logged.
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - Start");
            if (DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook != null)
            {
                // The state dictionary is keyed by the workbook COM object, so a workbook found
                // here has already been saved or opened through the add-in.
                if (DocumentPfxOfficeModule.Instance._stateInfo.ContainsKey(DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook))
                {
                    FileStateInfo dataStore = DocumentPfxOfficeModule.Instance._stateInfo[DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook];
                    // A workbook opened from the document store is left alone here.
                    if (dataStore.FromDocument)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - Opened from document - So need for any action.");
                    }
                    else
                    {
                        // Saves first (in place, as at close), so the upload reads the latest edits.
                        DocumentPfxOfficeModule.Instance.SaveActiveDocument(dataStore.SavedFilePath, dataStore.SavedFileName, false, false);
                        // The upload reads the same path the workbook was just saved to.
                        string filePath = Path.Combine(dataStore.SavedFilePath, dataStore.SavedFileName);
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - Start - Initiate Capture Metadata through PSI");

                        // The stored FileGuid is passed to the upload, and the GUID it returns
                        // replaces it for the next save.
                        var guid = Library.SaveToDocument.SaveFileToDocument(filePath, dataStore.FileGuid);

                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - End - Initiate Capture Metadata through PSI");
                        dataStore.FileGuid = guid;
                    }
                }
                else
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - Start - Initiate Capture Metadata for a new document");
                    // New file save it in temp location and save to document.
                    string savedFilePath = Path.Combine(Path.GetTempPath(), @"Office Addin\" + Guid.NewGuid());
                    // Each first save gets its own folder under the temp path, named "Office
                    // Addin\" followed by a new GUID. For example, a workbook named "Book1"
                    // becomes "Book1.xlsx" in that folder, while "Budget.xlsm" keeps its own
                    // extension.
                    string savedFileName = DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook.Name;

                    //the operation of Save to document should result in a xlsx file extension
                    if (!Path.HasExtension(savedFileName))
                    {
                        savedFileName += ".xlsx";
                    }

                    // The last flag differs from the in-place save above.
                    DocumentPfxOfficeModule.Instance.SaveActiveDocument(savedFilePath, savedFileName, false, true);

                    string fileName = Path.Combine(savedFilePath, savedFileName);
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - Start - Initiate Capture Metadata through PSI - with new GUID");
                    // A new file has no stored GUID, so Guid.Empty is passed and the GUID returned
                    // is recorded below.
                    var guid = Library.SaveToDocument.SaveFileToDocument(fileName, Guid.Empty);
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - End - Initiate Capture Metadata through PSI - with new GUID");
                    // The new state marks the workbook as not from the document store and as
                    // marked for upload. Because of that, the next save takes the ContainsKey
                    // branch and reuses this path, name and GUID.
                    FileStateInfo info = new FileStateInfo
                        {
                            FileGuid = guid,
                            FromDocument = false,
                            MarkedForUpload = true,
                            SavedFilePath = savedFilePath,
                            SavedFileName  = savedFileName
                        };

                    // The ContainsKey check above means Add runs only for workbooks without an
                    // entry, so it cannot hit a duplicate key.
                    DocumentPfxOfficeModule.Instance._stateInfo.Add(DocumentPfxOfficeModule.Instance.Application.ActiveWorkbook, info);
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Excel.DocumentRibbon.SaveToDocument - End");
            }
        }

        /// <summary>
        /// Method to invalidate the SaveTo Document ribbon button
        /// </summary>
        public void InvalidateSaveToDocumentButtons()
        {
            // Outside code may call this before the ribbon has loaded, so the null check skips
            // invalidation then. Once the ribbon is loaded, Office runs GetEnabled again for both
            // save controls.
            if (_ribbonUi != null)
            {
                _ribbonUi.InvalidateControl("mnuDocumentExcelSave");
                _ribbonUi.InvalidateControl("btnDocumentExcelSave");
            }
        }
    }
}
