/*
 * Drives the add-in's Outlook ribbon and context menus: the ribbon host calls the overridden
 * callbacks with a control id, and switch statements map each handled id to an image, label,
 * supertip, pressed state or action. Save-to-document actions collect the selected or open emails,
 * tag each with a source operation, match their addresses to clients through PfxClient lookups and
 * selection dialogs, and turn the matched emails into Metadata rows in a shared Add Files window.
 * Attach-files merges metadata and encryption details into user properties on the compose item and
 * attaches the chosen files. The ribbon handle stored in OnRibbonLoaded, the cached ribbon list,
 * the cached user and the single Add Files window are instance state shared by these paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using Melrilix.Document.Ui.Resources;
using MELRILIX.CommonUIFramework.Infrastructure.Library.PfxCursors;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using MELRILIX.Document.UI.DocumentCentral.Module.UIClasses;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Pfx.Document.Services.FileService;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using MELRILIX.Pfx.TPI.SDK.Client;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using MailItem = Microsoft.Office.Interop.Outlook.MailItem;
using EntityType = MELRILIX.Pfx.Document.Services.AdminService.EntityType;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    internal class DocumentOutlookRibbon : PfxOfficeRibbon
    {
        #region Fields

        /// <summary>
        /// The add-in GUID
        /// </summary>
        private readonly string _addinGuid = "{7102FDC2-4415-4d6e-9B62-B8F353223481}";
        /// <summary>
        /// Ribbon handle received in OnRibbonLoaded; it stays null until the host loads the ribbon,
        /// which is why Invalidate and RefreshTrackMystepsUI test it before use.
        /// </summary>
        private IRibbonUI _ribbonUi;

        /// <summary>
        /// List of supported ribbons for this add-in.
        /// </summary>
        private List<RibbonDetail> ribbonsSupported;

        /// <summary>
        /// The current user.
        /// </summary>
        private User _currentUser;

        /// <summary>
        /// The add files control.
        /// </summary>
        internal MELRILIX.Document.UI.DocumentCentral.Module.Views.AddFiles addfiles = null;

        #endregion

        #region Ribbon Methods

        /// <summary>
        /// Invalidates the ribbon UI.
        /// </summary>
        internal void Invalidate()
        {
            // No-op before OnRibbonLoaded has supplied the handle; afterwards it asks the host to
            // re-query every callback, so labels and images that depend on tracking state are
            // refreshed.
            if (_ribbonUi != null)
                _ribbonUi.Invalidate();
        }

        /// <summary>
        /// Determines whether this instance has user license to product.
        /// </summary>
        protected override bool HasUserLicenseToProduct()
        {
            // Delegates to the module singleton; the true argument is passed through unchanged and
            // its meaning lies in that module.
            return DocumentOutlookPfxOfficeModule.Instance.HasUserLicenseToProduct(true);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is user license resolved.
        /// </summary>
        protected override bool IsUserLicenseResolved
        {
            // Read from the module singleton on each access rather than cached here, so a change
            // in license state is seen on the next check.
            get { return DocumentOutlookPfxOfficeModule.Instance.IsUserLicenseResolved(); }
        }

        /// <summary>
        /// Gets the add-in GUID
        /// </summary>
        protected override string AddinGuid
        {
            // Returns the GUID string held in _addinGuid; the field is readonly, so the value
            // cannot change after construction.
            get { return _addinGuid; }
        }

        /// <summary>
        /// Gets the Ribbon className and the path to the embedded resource XML file for each ribbon supported by this add-in.
        /// </summary>
        /// <returns>
        /// Returns a list of RibbonDetail objects, one for each ribbon supported by this add-in.
        /// </returns>
        protected override IEnumerable<RibbonDetail> GetRibbons()
        {
            // The list is built on the first call and the same instance is returned afterwards, so
            // the manifest resources are read only once per ribbon object.
            if (ribbonsSupported != null)
            {
                return ribbonsSupported;
            }

            // Eight entries are registered: explorer, mail-read and mail-compose for
            // OfficeCommonVersion2 and for OfficeCommonVersion1, but only mail-compose and
            // mail-read for OfficeCommonVersion0, so that version gets no explorer ribbon from
            // this list. Each Xml value is loaded from an embedded resource whose name must match
            // the manifest resource name exactly.
            ribbonsSupported = new List<RibbonDetail>();

            // Outlook Ribbon - Outlook 2013
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookExplorer, Version = OfficeVersion.OfficeCommonVersion2, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonExplorer2013.xml") });
            // Read Msg ribbon - Outlook 2013
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookMailRead, Version = OfficeVersion.OfficeCommonVersion2, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonMailRead2013.xml") });
            // New Msg ribbon - Outlook 2013
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookMailCompose, Version = OfficeVersion.OfficeCommonVersion2, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonMailCompose2013.xml") });

            // Outlook Ribbon - Outlook 2010
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookExplorer, Version = OfficeVersion.OfficeCommonVersion1, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonExplorer2010.xml") });
            // Read Msg ribbon  - Outlook 2010
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookMailRead, Version = OfficeVersion.OfficeCommonVersion1, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonMailRead2010.xml") });
            // New Msg ribbon - Outlook 2010
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookMailCompose, Version = OfficeVersion.OfficeCommonVersion1, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonMailCompose2010.xml") });
            // New Msg ribbon - Outlook 2007
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookMailCompose, Version = OfficeVersion.OfficeCommonVersion0, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonMailCompose.xml") });
            // Read Msg ribbon - Outlook 2007
            ribbonsSupported.Add(new RibbonDetail { Type = RibbonType.OutlookMailRead, Version = OfficeVersion.OfficeCommonVersion0, Xml = typeof(DocumentOutlookRibbon).Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Outlook.OutlookRibbonMailRead.xml") });

            return ribbonsSupported;
        }

        /// <summary>
        /// Loads the ribbons.
        /// </summary>
        /// <param name="ribbonUi">The ribbonUi.</param>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override void OnRibbonLoaded(IRibbonUI ribbonUi)
        {
            // Keeping the handle is required for every later Invalidate and InvalidateControl call
            // in this class.
            _ribbonUi = ribbonUi;
            // When the module asks for it, the whole ribbon is invalidated right away so every
            // getter callback runs again with the current state instead of the values read at
            // load.
            if (DocumentOutlookPfxOfficeModule.Instance.InvalidateRibbonOnLoad)
            {
                _ribbonUi.Invalidate();
            }
        }

        /// <summary>
        /// Gets the enable state of a specific control.
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        /// <returns>
        /// Returns true if the specified control should be enabled, otherwise returns false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override bool GetEnabled(IRibbonControl control)
        {
            // Every control is reported enabled regardless of its id, so availability is not gated
            // in this callback.
            return true;
        }

        /// <summary>
        /// Gets the image for a specific ribbon.
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        /// <returns>Returns a bitmap of the control.</returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override Bitmap GetImage(IRibbonControl control)
        {
            // Ids that share a case share an icon; the attach group and the add-files group load
            // the same add_attachment_32 pack resource, and ids not listed fall to default and get
            // null.
            switch (control.Id)
            {
                // Attach Files ribbon
                case "btnDocumentOutlookMailComposeAttachFiles":
                case "btnDocumentOutlookMailComposeAttachFilesInline":
                    return ExtensionMethods.GetImageFromWpfResource("pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/add_attachment_32.png");

                // Save To Document ribbon
                case "btnDocumentOutlookSaveToDocument":
                case "btnDocumentOutlookSaveToDocumentExplorer":
                case "mnuDocumentOutlookSaveToDocument":
                case "mnuDocumentOutlookSaveToDocumentExplorer":
                case "btnDocumentOutlookMailComposeSaveToDocument":                    
                case "mnuContextSaveToDocument":
                    return ExtensionMethods.GetImageFromWpfResource("pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/my_email_32.png");

                // Add Files ribbon                
                case "btnDocumentOutlookOpenAddFiles":                    
                case "mnuDocumentOutlookOpenAddFiles":
                case "mnuContextOpenAddFiles":
                    return ExtensionMethods.GetImageFromWpfResource("pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/add_attachment_32.png");

                // Track my steps ribbon
                case "togBtnDocumentOutlookTrackMySteps":                    
                case "mnuDocumentOutlookTrackMySteps":
                case "mnuContextTrackMySteps":
                    // The icon reflects the live tracking state, green while UserActivityTracker
                    // is tracking and red otherwise; it only changes on screen after the control
                    // is invalidated, as OnActionWithPressedState and RefreshTrackMystepsUI do.
                    return UserActivityTracker<IDocumentActivityTracker>.IsTracking ? Library.Properties.Resources.track_my_steps_green_32 : Library.Properties.Resources.track_my_steps_red_32;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the toggle state of the toggle button controls.
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        /// <returns>Returns true if the specified control should be toggled, otherwise returns false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override bool GetPressed(IRibbonControl control)
        {
            // Only the three Track My Steps ids can report pressed, and they report the tracker's
            // current state; every other id returns false.
            switch (control.Id)
            {                
                case "togBtnDocumentOutlookTrackMySteps": //toggle button on the Outlook contextmenu and Outlook explorer ribbon
                case "btnDocumentOutlookTrackMySteps": //Used for the contextmenu                
                case "mnuContextTrackMySteps":
                    return UserActivityTracker<IDocumentActivityTracker>.IsTracking;
            }

            return false;
        }

        /// <summary>
        /// Gets the label for the given ribbon.
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        /// <returns>Returns the product short name if "taskDocumentOutlook" is the control being evaluated, otherwise
        /// returns the localized label for the control.</returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override string GetLabel(IRibbonControl control)
        {
            // Ids are grouped by the feature they belong to; any id not matched in this switch
            // gets a null label.
            switch (control.Id)
            {
                // Product group name in ribbon
                case "rgroupDocumentOutlook":
                case "taskDocumentOutlook":
                case "rgroupDocumentOutlookMailCompose":
                    return Melrilix.Document.Ui.Resources.OfficeAddin.Common_ProductShortName;
              
                // save to document ribbon
                case "btnDocumentOutlookSaveToDocument":
                case "btnDocumentOutlookSaveToDocumentExplorer":
                case "mnuDocumentOutlookSaveToDocument":
                case "mnuDocumentOutlookSaveToDocumentExplorer":
                case "mnuContextSaveToDocument":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument;

                // open add files ribbon
                case "btnDocumentOutlookOpenAddFiles":
                case "mnuDocumentOutlookOpenAddFiles":
                case "mnuContextOpenAddFiles":
                    return Library.Properties.Resources.Ribbon_Menu_OpenAddFiles;

                // Save to document labels
                case "lblgrpDocumentOutlookSaveTo1":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDoc_Label1_Outlook;
                case "lblgrpDocumentOutlookSaveTo2":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDoc_Label2_Outlook;
                case "lblgrpDocumentOutlookSaveTo3":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDoc_Label3_Outlook;
                    
                // Add Documents ribbon
                case "lblgrpDocumentOutlookOpenAddFiles1":
                    return Library.Properties.Resources.Ribbon_Menu_OpenAddFiles_Label1;
                case "lblgrpDocumentOutlookOpenAddFiles2":
                    return Library.Properties.Resources.Ribbon_Menu_OpenAddFiles_Label2;
                case "lblgrpDocumentOutlookOpenAddFiles3":
                    return Library.Properties.Resources.Ribbon_Menu_OpenAddFiles_Label3;

                // Track My Steps ribbon
                case "lblgrpDocumentOutlookTrackMySteps1":
                    // The Label1 resource is used as a format string with the application name as
                    // its single argument, formatted in the current culture.
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, Library.Properties.Resources.Ribbon_Menu_TrackMySteps_Label1, "Outlook");
                case "lblgrpDocumentOutlookTrackMySteps2":
                    return Library.Properties.Resources.Ribbon_Menu_TrackMySteps_Label2;
                case "lblgrpDocumentOutlookTrackMySteps3":
                    return Library.Properties.Resources.Ribbon_Menu_TrackMySteps_Label3;                

                // Track my steps ribbon
                case "togBtnDocumentOutlookTrackMySteps":
                case "mnuDocumentOutlookTrackMySteps":
                case "mnuContextTrackMySteps":
                    return Library.Properties.Resources.Ribbon_Menu_TrackMySteps;                    
                                    
                case "btnDocumentOutlookTrackMySteps":
                    // Unlike the toggle and menu ids above, which share one fixed label, this
                    // button's text switches between stop and start according to whether tracking
                    // is running.
                    return UserActivityTracker<IDocumentActivityTracker>.IsTracking ? Library.Properties.Resources.Ribbon_Menu_TrakMyStepsStop : Library.Properties.Resources.Ribbon_Menu_TrakMyStepsStart;

                // Attach files ribbon                
                case "btnDocumentOutlookMailComposeAttachFiles":
                case "btnDocumentOutlookMailComposeAttachFilesInline":
                    return Library.Properties.Resources.Ribbon_Menu_AttachFiles;

                // Send & Save ribbon
                case "btnDocumentOutlookMailComposeSaveToDocument":
                    return Library.Properties.Resources.Ribbon_Menu_SendAndSave;

                // product name in all content menu
                case "mnuContextProduct":
                    // The context-menu product entry shows the suite name from Branding, while the
                    // ribbon groups above show the product short name.
                    return Branding.Common_ProductSuiteName;
            }
            return null;
        }

        /// <summary>
        /// Gets the supertip for the given ribbon.
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        /// <returns>Returns the localized tooltip for the given control.</returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override string GetSupertip(IRibbonControl control)
        {
            // Only the save, attach and send-and-save buttons have supertips; menu items and all
            // other ids get null.
            switch (control.Id)
            {
                // Save to document ribbon
                case "btnDocumentOutlookSaveToDocument":
                case "btnDocumentOutlookSaveToDocumentExplorer":
                    return Library.Properties.Resources.Ribbon_Menu_SaveToDocument_Outlook_ToolTip;

                // Add files ribbon
                case "btnDocumentOutlookMailComposeAttachFiles":
                case "btnDocumentOutlookMailComposeAttachFilesInline":
                    return Library.Properties.Resources.Ribbon_Menu_Attachfiles_ToolTip;

                // Send & Save
                case "btnDocumentOutlookMailComposeSaveToDocument":
                    return Library.Properties.Resources.Ribbon_Menu_SendAndSave_ToolTip;
            }
            return null;
        }

        /// <summary>
        /// Events to perform when a ribbon is clicked.
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override void OnAction(IRibbonControl control)
        {
            // Dispatches clicks by control id; ids without a case here do nothing.
            switch (control.Id)
            {
                // save to document ribbon
                case "mnuDocumentOutlookSaveToDocument":
                case "mnuDocumentOutlookSaveToDocumentExplorer":
                case "btnDocumentOutlookSaveToDocument":
                case "btnDocumentOutlookSaveToDocumentExplorer":
                case "mnuContextSaveToDocument":
                    {
                        List<ExtendedMailItem> selectedEmails = null;

                        // Explorer and context-menu variants act on the explorer's current
                        // selection, which can hold several emails, while the remaining variants
                        // act on the item open in the active inspector.
                        if (control.Id == "mnuDocumentOutlookSaveToDocumentExplorer"
                            || control.Id == "btnDocumentOutlookSaveToDocumentExplorer"
                            || control.Id == "mnuContextSaveToDocument")
                        {
                            selectedEmails = DocumentOutlookPfxOfficeModule.Instance.Application.ActiveExplorer().Selection.GetSelectedEmails();
                        }
                        else
                        {
                            selectedEmails = DocumentOutlookPfxOfficeModule.Instance.Application.ActiveInspector().GetSelectedEmail();
                        }

                        // Every email is tagged before AddDocument runs: received emails get Inbox
                        // as source operation and all others get Send, and the value is stored as
                        // a user property on the mail item itself.
                        foreach (ExtendedMailItem item in selectedEmails)
                        {
                            if (item.MailItem.IsReceivedEmail())
                                item.MailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Inbox.ToString());
                            else
                                item.MailItem.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.Send.ToString());
                        }

                        // AddDocument may remove entries from this list when they are already in
                        // the Add Files grid.
                        AddDocument(selectedEmails);
                        break;
                    }

                // Attach Documents
                case "btnDocumentOutlookMailComposeAttachFiles":
                case "btnDocumentOutlookMailComposeAttachFilesInline":
                    {
                        btnDocumentOutlookMailComposeAttachFiles_OnAction(control);
                        break;
                    }

                // Add Files Ribbon
                case "btnDocumentOutlookOpenAddFiles":                
                case "mnuDocumentOutlookOpenAddFiles":
                case "mnuContextOpenAddFiles":
                    {
                        // Opens the shared Add Files window, or focuses it when one is already
                        // open, before the reminder is considered.
                        OpenAddFiles();

                        // The drag-and-drop reminder is shown modally with the Add Files window as
                        // owner; ticking its do-not-show option clears RemindDragAndDrop and
                        // writes the configuration back through ConfigurationCache so the reminder
                        // stays off on later clicks.
                        if (ConfigurationCache.DocumentOutlookConfig.RemindDragAndDrop)
                        {
                            var win = new DragDropNotification();
                            win.Owner = addfiles;
                            win.ShowDialog();

                            if (win.IsDoNotShowMessagesChecked)
                            {
                                ConfigurationCache.DocumentOutlookConfig.RemindDragAndDrop = false;
                                ConfigurationCache.UpdateDocumentAddInConfig(
                                    ConfigurationCache.DocumentOutlookConfig);
                            }
                        }
                        break;
                    }

                    // Send And Save
                case "btnDocumentOutlookMailComposeSaveToDocument":
                    {
                        // The tracking note is only recorded while Track My Steps is active.
                        if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                        {
                            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Send & Save to document clicked.");
                        }

                        // Acts on the item in the active inspector, wrapped in ComItem so the
                        // using block disposes the wrapper once the item is sent.
                        using (ComItem<MailItem> mailItem = new ComItem<MailItem>((MailItem)DocumentOutlookPfxOfficeModule.Instance.Application.ActiveInspector().CurrentItem))
                        {
                            // Both user properties are set before Save and Send so they are stored
                            // with the item that goes out; SaveToDocumentProperty is written as
                            // the string true, not as a boolean.
                            mailItem.Value.SetUserProperty(OutlookHelper.SaveToDocumentProperty, "true");
                            mailItem.Value.SetUserProperty(OutlookHelper.SourceOperationProperty, SourceOperation.SendAndSave.ToString());
                            mailItem.Value.Save();
                            mailItem.Value.Send();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Used to track the Track MySteps toggle buttons
        /// </summary>        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
        public override void OnActionWithPressedState(IRibbonControl control, bool pressed)
        {
            // Any exception from the switch is logged, added to tracking when tracking is on, and
            // passed to UiService.Handle, so a failure does not propagate out of this callback.
            try
            {
                switch (control.Id)
                {
                    // track my step ribbon
                    case "togBtnDocumentOutlookTrackMySteps":                    
                    case "btnDocumentOutlookTrackMySteps": //in the context menu
                    case "mnuContextTrackMySteps":
                        {
                            // pressed is the new state reported by the host: true starts tracking
                            // with a TrackDetail describing this Outlook instance, false ends it.
                            if (pressed)
                            {
                                // Version, key and display name are read from the module singleton
                                // at the moment tracking starts.
                                TrackDetail trackDetail = new TrackDetail
                                {
                                    ApplicationType = AppType.Outlook,
                                    ApplicationVersion = DocumentOutlookPfxOfficeModule.Instance.Application.Version,
                                    AddinKey = DocumentOutlookPfxOfficeModule.Instance.Key,
                                    AddinDisplayName = DocumentOutlookPfxOfficeModule.Instance.DisplayName
                                };

                                UserActivityTracker<IDocumentActivityTracker>.StartTracking(trackDetail);
                            }
                            else
                            {
                                // Stopping goes through TrackMySteps.EndTracking rather than
                                // through the UserActivityTracker call used to start.
                                TrackMySteps.EndTracking();
                            }

                            // The explorer toggle is invalidated explicitly only when the change
                            // came from the context-menu button; the button and menu entries below
                            // are invalidated on every change so they re-read pressed state, image
                            // and label.
                            if (control.Id == "btnDocumentOutlookTrackMySteps")
                            {
                                _ribbonUi.InvalidateControl("togBtnDocumentOutlookTrackMySteps");
                            }
                            _ribbonUi.InvalidateControl("btnDocumentOutlookTrackMySteps");
                            _ribbonUi.InvalidateControl("mnuDocumentOutlookTrackMySteps");
                        }
                        break;
                    default:
                       // Ids other than Track My Steps only add a tracking entry and change
                       // nothing.
                       UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                            "Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookRibbon.OnActionWithPressedState - Start");
                        break;
                }                
            }
            catch (System.Exception ex)
            {
                Logger.Write(ex);
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookRibbon.OnActionWithPressedState - Error");
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                }
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        #endregion
        
        /// <summary>
        /// Event perform on attach files is clicked
        /// </summary>
        /// <param name="control">The Microsoft.Office.Core.IRibbonControl containing the ribbon that calls this method.</param>
        private void btnDocumentOutlookMailComposeAttachFiles_OnAction(IRibbonControl control)
        {
            // Declared outside the try so the finally block can dispose whichever item was
            // wrapped, including when an exception is thrown partway.
            ComItem<MailItem> mailItem = null;
            // The picker dialog is modal; the email is only changed when ShowDialog returns true,
            // and a false or null result leaves the method without touching Outlook.
            var win = new OpenFromDocument(AppType.Outlook, DocumentOutlookPfxOfficeModule.Instance.UiService);
            var result = win.ShowDialog();
            if (result.HasValue && result.Value)
            {
                try
                {
                    // The standard button works on the inspector window's item; the inline variant
                    // takes the explorer's inline reply instead.
                    if (control.Id.Equals("btnDocumentOutlookMailComposeAttachFiles"))
                    {
                        mailItem = new ComItem<MailItem>((MailItem)DocumentOutlookPfxOfficeModule.Instance.Application.ActiveInspector().CurrentItem);
                    }
                    else
                    {
                        // For an inline reply, the active explorer is used. ActiveInlineResponse
                        // is read through dynamic so the call is bound at run time.
                        dynamic explorer = DocumentOutlookPfxOfficeModule.Instance.Application.ActiveExplorer();
                        mailItem = new ComItem<MailItem>((MailItem)explorer.ActiveInlineResponse);
                    }

                    // The attachment flag is written before the empty-list check, so a dialog
                    // confirmed with no metadata still marks the email and then returns; the
                    // finally block disposes the wrapper on that path too.
                    mailItem.Value.SetUserProperty(OutlookHelper.HasDocumentAttachmentsProperty, "true");

                    if (win.OutlookMetadataList.Count == 0)
                        return;

                    var newMetadataList = win.OutlookMetadataList;
                    // Metadata already stored on the email is read back so this attach adds to it
                    // instead of replacing it.
                    var metadataStr = mailItem.Value.GetUserProperty(OutlookHelper.DocumentMetadataProperty);

                    MetadataList metadataList = null;
                    // An empty property, or one that deserializes to null, gives a fresh list, so
                    // the merge below always has a list to add to.
                    if (string.IsNullOrEmpty(metadataStr))
                    {
                        metadataList = new MetadataList();
                    }
                    else
                    {
                        metadataList = OutlookHelper.DeSerialize<MetadataList>(metadataStr);
                        if (metadataList == null)
                        {
                            metadataList = new MetadataList();
                        }
                    }
                    // New items are appended without any duplicate check, so attaching the same
                    // file twice stores two metadata entries.
                    foreach (var item in newMetadataList)
                    {
                        metadataList.Add(item);
                    }

                    // The merged list is written back as one serialized string, replacing the
                    // previous property value.
                    mailItem.Value.SetUserProperty(OutlookHelper.DocumentMetadataProperty, OutlookHelper.Serialize(metadataList));

                    var selectedEncryptionFileList = win.OutlookEncryptionFiles;
                    var encryptDataStr = mailItem.Value.GetUserProperty(OutlookHelper.EncryptedFilesProperty);

                    EncryptedFileDetailList encryptDataList = null;
                    if (string.IsNullOrEmpty(encryptDataStr))
                    {
                        encryptDataList = new EncryptedFileDetailList();
                    }
                    else
                    {
                        encryptDataList = OutlookHelper.DeSerialize<EncryptedFileDetailList>(encryptDataStr);
                        if (encryptDataList == null)
                        {
                            encryptDataList = new EncryptedFileDetailList();
                        }
                    }

                    // Encryption entries are merged with a duplicate check on the EntityType and
                    // EntityGuid pair, keeping the stored entry when the pair already exists. For
                    // example, stored [(T1, g1)] plus selected [(T1, g1), (T1, g2)] gives [(T1,
                    // g1), (T1, g2)].
                    foreach (var encryptData in selectedEncryptionFileList)
                    {
                        var exist = encryptDataList.Where(y => y.EntityType == encryptData.EntityType && y.EntityGuid == encryptData.EntityGuid).FirstOrDefault();
                        if (exist == null)
                        {
                            encryptDataList.Add(encryptData);
                        }
                    }

                    mailItem.Value.SetUserProperty(OutlookHelper.EncryptedFilesProperty, OutlookHelper.Serialize(encryptDataList));

                    // The plain-text Body is searched for that phrase ignoring case in the current
                    // culture, and the notice is appended to HTMLBody only when the phrase is
                    // absent.
                    if (!mailItem.Value.Body.Contains("You will receive an encryption key for each", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The notice is added when any entry in the list is encrypted.
                        var encryptionContent = encryptDataList.Count > 0
                                                        ? encryptDataList.Any(e => e.EncryptedFlg)
                                                            ? "\n\n" + GetEncryptionEmailAdditionalContent()
                                                            : string.Empty
                                                        : string.Empty;

                        mailItem.Value.HTMLBody += encryptionContent;
                    }

                    // Add attachments from the Output directory
                    {
                        string directoryPath = null;
                        // Each selected file is attached by value with its file name as display
                        // name and then deleted from disk; the directory is taken from the first
                        // file only.
                        foreach (var attachment in win.SelectedFiles)
                        {
                            // attachment.Key holds the full path of the file; Missing.Value leaves
                            // the position argument to Outlook.
                            mailItem.Value.Attachments.Add(attachment.Key, OlAttachmentType.olByValue,
                                                 System.Reflection.Missing.Value,
                                                 Path.GetFileName(attachment.Key));
                            if (directoryPath == null)
                                directoryPath = Path.GetDirectoryName(attachment.Key);

                            File.Delete(attachment.Key);
                        }

                        // After the loop the first file's directory is deleted recursively,
                        // together with anything still left in it.
                        Directory.Delete(directoryPath, true);
                    }
                }
                finally
                {
                    // Disposal runs whether the method returns early, finishes, or throws.
                    if (mailItem != null)
                    {
                        mailItem.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// perform Email encryption content
        /// </summary>
        public static string GetEncryptionEmailAdditionalContent()
        {
            // The encryption notice resource is a format string whose single argument is the 7-Zip
            // URL text from Get7ZipUrlContent.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, Library.Properties.Resources.Outlook_EncryptionEmail_Content, Get7ZipUrlContent());
        }

        /// <summary>
        /// perform Email encryption url (7Zip)
        /// </summary>
        public static string Get7ZipUrlContent()
        {
            // Returns the resource string unchanged; GetEncryptionEmailAdditionalContent is its
            // caller in this class.
            return Library.Properties.Resources.Outlook_EncryptionEmail_7ZipUrl;
        }

        /// <summary>
        /// Add Document to DC
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal void AddDocument(List<ExtendedMailItem> selectedEmails)
        {
            // Every exception in the save flow is passed to UiService.Handle instead of reaching
            // the ribbon callback.
            try
            {
                // When no selected email has any address association, an error message about
                // drafts is shown and nothing else happens.
                if (!selectedEmails.Any(c => c.EmailAssociations.Count > 0))
                {
                    DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(Melrilix.Document.Ui.Resources.OfficeAddin.Common_ProductShortName, Library.Properties.Resources.EX_Msg_SaveDrafts);
                    return;
                }

                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule.ContextMenuSaveToDocument_Click - Start - ControlID:");
                }

                // An empty selection shows a please-select message and ends the flow, with a
                // tracking note when tracking is on.
                if (selectedEmails == null || selectedEmails.Count == 0)
                {
                    if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                            "Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule.ContextMenuSaveToDocument_Click - End. Selected email count 0.");
                    }
                    DocumentOutlookPfxOfficeModule.Instance.UiService.DisplayErrorMessage(Branding.Common_MessageBoxTitle,
                                                                  Library.Properties.Resources.EX_Msg_PleaseSelectEmail);
                    return;
                }
                else if (addfiles != null)
                {
                    // removing the upload of the emails already added in Add Files Grid
                    for (int index = 0; index < selectedEmails.Count; index++)
                    {
                        var email = selectedEmails[index];
                        foreach (var item in addfiles._files)
                        {
                            var msgProperties = item.FileTypeProcessorTag as MsgProperties;
                            if (msgProperties != null && msgProperties.EmailEntryID.Equals(email.MailItem.EntryID) && msgProperties.EmailStoreID.Equals(email.MailItem.GetParentStoreID()))
                            {
                                selectedEmails.Remove(email);
                                // index is stepped back after Remove because the next email slides
                                // into the removed slot. Example: with [A, B, C] and A already in
                                // the grid, A is removed at index 0, the list becomes [B, C],
                                // index becomes -1 and the loop increment brings it back to 0, so
                                // B is checked next.
                                index--;
                                break;
                            }
                        }
                    }

                    // If every selected email was already in the grid, the window is focused; the
                    // rest of the method still runs with the empty list and shows nothing new.
                    if (selectedEmails.Count == 0)
                    {
                        addfiles.Focus();
                    }
                }

                var hasMultipleMatches = false;

                if (Logger.ShouldDebug)
                {
                    Logger.Debug("Getting the clients based on the email address.");
                }
                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                        "Getting the clients based on the email address.");
                }
                // One search expression is built and reused: its Value is overwritten with each
                // address before each ExportClients call, so the queries must run one after
                // another.
                var searchCreteria = new List<Expression>();
                // The client service is created with the current login session GUID.
                PfxClient pfxClientInstance = new PfxClient(LoginInfo.Instance.SessionGuid);
                // Client Email Address 
                searchCreteria.Add(new Expression
                       {
                           AndOr = LogicalOperator.AND,
                           Field = ColumnNames.PRIMARYEMAIL,
                           Operator = Operator.Contains
                       });

                Dictionary<string, List<ClientBase>> entityListByEmail;
                using (new PfxCursorManager())
                {
                    var recipientEmailAddresses = selectedEmails.SelectMany(email => email.EmailAssociations, (email, emailAddress) => new { email, emailAddress })
                                                                .Where(a => a.emailAddress.EmailAddress != null)
                                                                .Select(a => a.emailAddress.EmailAddress)
                                                                .Distinct(StringComparer.CurrentCultureIgnoreCase);
                    // ToDictionary runs the lookups immediately, inside the cursor scope, giving
                    // one server query per distinct address; the dictionary uses the same
                    // case-insensitive comparer, so later lookups with any casing find the entry.
                    entityListByEmail = recipientEmailAddresses.ToDictionary(m => m, m1 =>
                    {
                        searchCreteria[0].Value = m1;
                        var clients = pfxClientInstance.ExportClients(ExportType.Core, searchCreteria);

                        // hasMultipleMatches is captured by the lambda and becomes true once any
                        // address returns more than one client; it is never set back to false.
                        if (!hasMultipleMatches && clients != null && clients.Count > 1)
                        {
                            hasMultipleMatches = true;
                        }
                        return clients;
                    }, StringComparer.CurrentCultureIgnoreCase);
                }

                searchCreteria = null;

                // This pass works per email and per address, reading the dictionary so an address
                // shared by several emails is not queried again.
                foreach (var email in selectedEmails)
                {
                    foreach (var recipientEmail in email.EmailAssociations)
                    {
                        List<ClientBase> matchedEntities;
                        // Null addresses were left out of the dictionary, so they are skipped
                        // before the lookup.
                        matchedEntities = null;
                        if (recipientEmail.EmailAddress != null && entityListByEmail.TryGetValue(recipientEmail.EmailAddress, out matchedEntities))
                        {
                            // Exactly one client: the address is marked AssociateEntity and the
                            // client's guid is added as a Client entity unless the email already
                            // holds it.
                            if (matchedEntities.Count == 1)
                            {
                                if (Logger.ShouldDebug)
                                {
                                    Logger.DebugFormat(
                                        "Match found : email[{0}] subject[{1}] client id : [{2}]",
                                        recipientEmail.EmailAddress, email.MailItem.Subject, matchedEntities[0].ClientId);
                                }

                                recipientEmail.Action = EmailAction.AssociateEntity;

                                if (!email.Entities.ContainsKey(matchedEntities[0].Guid))
                                {
                                    email.Entities.Add(matchedEntities[0].Guid, EntityType.Client);
                                }
                            }
                            else if (matchedEntities.Count > 1 && !email.IsEntityMatchedByFromAddress)
                            {
                                if (Logger.ShouldDebug)
                                {
                                    Logger.DebugFormat("Processing multiple matches as link. Populating multiple clients.");
                                }

                                recipientEmail.Action = EmailAction.AssociateEntity;

                                foreach (var client in matchedEntities)
                                {
                                    if (!email.Entities.ContainsKey(client.Guid))
                                    {
                                        email.Entities.Add(client.Guid, EntityType.Client);
                                    }
                                }
                            }
                            else if (Logger.ShouldDebug)
                            {
                                // Reached for a count of zero, or for several matches on an email
                                // matched by its From address; only a debug line is written and
                                // the address keeps its current action.
                                Logger.Debug(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Client Count:[{0}] ", matchedEntities.Count));
                            }
                        }
                        else if (Logger.ShouldDebug)
                        {
                            Logger.Debug("Multiple or zero Matches found client count :" + (matchedEntities == null ? 0 : matchedEntities.Count));
                        }
                    }
                }

                // The multiple-match window opens only when some address matched several clients
                // and at least one email was matched by its From address; it receives the full
                // email list and the lookup dictionary.
                if (hasMultipleMatches && selectedEmails.Any(c => c.IsEntityMatchedByFromAddress))
                {
                    if (Logger.ShouldDebug)
                    {
                        Logger.Debug("Processing Multiple Matches...");
                    }
                    var entitySelectionWindow = new EntitySelectionMultipleMatch(selectedEmails, entityListByEmail);
                    entitySelectionWindow.ShowDialog();
                }

                // Emails with at least one address whose Action is still None, meaning it was not
                // resolved above or in the multiple-match window, go to the manual entity
                // selection dialog.
                var emailList = selectedEmails.Where(d => d.EmailAssociations.Any(c => c.Action == EmailAction.None)).ToList();

                if (emailList.Count > 0)
                {
                    if (Logger.ShouldDebug)
                    {
                        Logger.Debug("Showing entity selection screen matched emails: " + emailList.Count);
                    }

                    var window = new EntitySelection(emailList);
                    window.ShowDialog();
                }

                // Only emails that ended up with at least one entity become Add Files rows; when
                // none do, the subjects are just written to the debug log below.
                var wrapupList = selectedEmails.Where(c => c.Entities.Count > 0).ToList();

                if (wrapupList.Count > 0)
                {
                    // The user is fetched once and cached in _currentUser for later saves from
                    // this ribbon.
                    if (_currentUser == null)
                    {
                        _currentUser = DocumentHelper.GetUser();
                    }
                    var defaultMetadata = new DefaultMetadata
                    {
                        FirmIntID = _currentUser.FirmIntID,
                        CurrentUserGUID = _currentUser.UserGuid,
                        CurrentUserIntID = _currentUser.UserIntID
                    };

                    if (Logger.ShouldDebug)
                    {
                        Logger.Debug("Showing add document screen: " + wrapupList.Count);
                    }

                    if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule.ContextMenuSaveToDocument_Click - Creating Add Files Instance");
                    }
                    // A new Add Files window is created when none is open, and its Closed handler
                    // clears the field so the next save creates a fresh one; when one is open, the
                    // new rows are added to it and it is shown again.
                    if (addfiles == null)
                    {
                        using (new PfxCursorManager())
                        {
                            addfiles = AddFilesManager.GetInstanceForEmailManagement();
                            addfiles.AddFilesToGrid(GetMetadataFromEmails(addfiles, defaultMetadata, wrapupList));
                            addfiles.Closed += (sender, eventArgs) =>
                            {
                                this.addfiles = null;
                            };
                        }
                        addfiles.Show();
                    }
                    else
                    {
                        addfiles.AddFilesToGrid(GetMetadataFromEmails(addfiles, defaultMetadata, wrapupList));
                        addfiles.Show();
                    }
                    if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                    {
                        UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule.ContextMenuSaveToDocument_Click - Calling Add Files");
                    }

                }
                else if (Logger.ShouldDebug)
                {
                    var builder = new System.Text.StringBuilder();

                    builder.AppendLine("Add document - no items matched creteria to show the add document dialog.");
                    // Aggregate appends one line per selected email subject to the builder.
                    selectedEmails.Aggregate(builder, (a, b) => a.AppendLine("Email: [" + b.MailItem.Subject + "]"));

                    Logger.Debug("Add document - no items matched creteria to show the add document dialog." + builder.ToString());
                }

                if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
                                 "Melrilix.Pfx.OfficeAddin.Document.Outlook.DocumentOutlookPfxOfficeModule.ContextMenuSaveToDocument_Click - End");
                }
            }
            catch (System.Exception ex)
            {
                DocumentOutlookPfxOfficeModule.Instance.UiService.Handle(ex);
            }
        }

        /// <summary>
        /// perform Open Add Files
        /// </summary>
        internal void OpenAddFiles()
        {
            // Only one Add Files window is kept: the first call creates and shows it and registers
            // a Closed handler that clears the field, while calls made while it is open just focus
            // it.
            if (addfiles == null)
            {
                using (new PfxCursorManager())
                {
                    addfiles = AddFilesManager.GetInstanceForEmailManagement();
                    addfiles.Closed += (sender, eventArgs) =>
                    {
                        this.addfiles = null;
                    };
                }
                addfiles.Show();
            }
            else
            {
                addfiles.Focus();
            }
        }

        /// <summary>
        /// Builds the metadata for the given emails (or their attachments).
        /// </summary>
        /// <param name="addfilesInstance">The add files window.</param>
        /// <param name="defaultMetadata">The default metadata of the current user.</param>
        /// <param name="mailitems">The emails to build metadata for.</param>
        /// <returns>The list of metadata.</returns>
        private List<Metadata> GetMetadataFromEmails(MELRILIX.Document.UI.DocumentCentral.Module.Views.AddFiles addfilesInstance,
            DefaultMetadata defaultMetadata, List<ExtendedMailItem> mailitems)
        {
            // The firm id is read once and passed to every GetMetdata call for this batch.
            var firmIntId = DocumentHelper.GetFirmIntID();
            var files = new List<Metadata>();

            foreach (var mailitem in mailitems)
            {
                Metadata newMetadata;
                // An email flagged as attachment yields one row per attachment path, each marked
                // to delete its source after upload; the continue skips the single add at the end
                // of the loop.
                if (mailitem.IsAttachment)
                {
                    foreach (var attachmentPath in mailitem.AttachmentPaths)
                    {
                        newMetadata = GetMetdata(Path.GetFileName(attachmentPath), attachmentPath, addfilesInstance, firmIntId, mailitem, defaultMetadata);
                        newMetadata.DeleteSourceAfterUpload = true;
                        files.Add(newMetadata);
                    }
                    continue;
                }
                else
                {
                    // A regular email yields one row named from its subject with a timestamp, with
                    // a path in the user's temp folder.
                    var fileName = mailitem.MailItem.GetValidFileNameFromSubjectWithTimeStamp();
                    newMetadata = GetMetdata(fileName, Path.Combine(MELRILIX.Document.UI.Common.UIClasses.LocalCacheManager.UserTempFolderPath, fileName), addfilesInstance, firmIntId, mailitem, defaultMetadata);                    
                }

                files.Add(newMetadata);
            }

            return files;
        }

        /// <summary>
        /// GetMetdata
        /// </summary>
        private Metadata GetMetdata(string filename, string filePath, MELRILIX.Document.UI.DocumentCentral.Module.Views.AddFiles addfilesInstance, long firmIntId, ExtendedMailItem extendedMailItem, DefaultMetadata defaultMetadata)
        {
            // Builds a new upload row; the size fields start at zero and the status, source,
            // version and selection values are the same for every email row.
            Metadata newMetadata = new Metadata();

            newMetadata.Name = filename;
            // The local path keeps the directory of filePath but inserts a new GUID before the
            // extension, so repeated saves of the same name do not collide. Example: filename
            // Report.msg with filePath C:\Temp\Report.msg gives C:\Temp\Report, then the 36
            // characters of the GUID, then .msg.
            newMetadata.LocalSourceFilePath = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filename) + Guid.NewGuid().ToString() + Path.GetExtension(filename));
            newMetadata.SourceFileName = newMetadata.Name;
            newMetadata.FileName = newMetadata.Name;
            newMetadata.FileSize = 0; // the .msg or attachment file will get downloaded later
            newMetadata.TotFileSize = newMetadata.FileSize;
            newMetadata.UploadedFileSize = 0;
            newMetadata.FileStatus = 'T';
            newMetadata.Source = 'D';
            newMetadata.SourceType = MELRILIX.Pfx.Document.Services.FileService.SourceType.Outlook;
            newMetadata.FileGUID = Guid.NewGuid();
            newMetadata.IsNewFile = true;
            newMetadata.IsSelected = true;
            newMetadata.FirmIntID = defaultMetadata.FirmIntID;
            newMetadata.CreatedBy = defaultMetadata.CurrentUserIntID;
            newMetadata.Version = 1;
            newMetadata.UploadStatus = true;
            newMetadata.DeleteSourceAfterUpload = true;

            // The client list comes from EntityHelper for the firm; entities keyed by an empty
            // GUID are excluded before the mapped entities are counted.
            var clientList = EntityHelper.GetClients(firmIntId);
            var mappedEntities = extendedMailItem.Entities.Where(c => c.Key != Guid.Empty).ToList();

            // One mapped entity sets the row's client fields directly; several make it a linked
            // file; none leaves the entity fields unset.
            if (mappedEntities.Count == 1)
            {
                // for single client                                    
                KeyValuePair<System.Guid, MELRILIX.Pfx.Document.Services.AdminService.EntityType?> mappedEntity = mappedEntities.First();

                var matchedClient = clientList.FirstOrDefault(c => c.EntityGuid == mappedEntity.Key);

                // A client missing from the list triggers an incremental sync and a second lookup,
                // which covers a client created since the list was last loaded.
                if (matchedClient == null) // check if client is added recently
                {
                    EntityHelper.DoIncrementalSync(firmIntId);
                    clientList = EntityHelper.GetClients(firmIntId);
                    matchedClient = clientList.FirstOrDefault(c => c.EntityGuid == mappedEntity.Key);
                }

                // If the client is still missing, an error box is shown and the row is returned
                // without client data rather than stopping the batch.
                if (matchedClient == null)
                {
                    MELRILIX.CommonUIFramework.Controls.PFXMessageBox.Show(MELRILIX.CommonUIFramework.Controls.PFXMessageBoxType.OK,
                        Branding.Common_MessageBoxTitle, Library.Properties.Resources.EX_Msg_ClientGetFailed,
                        Library.Properties.Resources.EX_Msg_ClientGetFailedDetail, MELRILIX.CommonUIFramework.Controls.PFXMessageBoxImage.Error);
                }
                else
                {
                    // Store the parent client                
                    newMetadata.EntityGuid = matchedClient.EntityGuid;
                    newMetadata.EntityIntID = matchedClient.EntityIntID;
                    // The entity type is passed through the ToChar and ToEntityType conversions
                    // and stored in char form.
                    newMetadata.EntityType = matchedClient.EntityType.ToChar().ToEntityType().ToChar();
                    newMetadata.EntityID = matchedClient.EntityID;
                    newMetadata.EntityName = matchedClient.Name;
                    // Folder data
                    newMetadata.VirtualFolder = Melrilix.Document.Ui.Resources.Module.AddFiles_Const_FolderNotAssigned;
                    // The row starts without a folder: empty folder GUIDs, a null folder year, a
                    // zero folder id and the not-assigned label.
                    newMetadata.FolderGUID = Guid.Empty;
                    newMetadata.FolderYearIntID = null;
                    newMetadata.FolderTemplateDetailGUID = Guid.Empty;
                    newMetadata.FolderIntID = 0;
                    //Root  Entity store the parent entity detail (if any)
                    newMetadata.RootEntity = GetRootEntity(matchedClient);
                }
            }
            else if (mappedEntities.Count > 1)
            {
                // for multiple clients                
                var linkedClientList = new EntityList();

                // Each mapped entity gets the same sync-and-retry lookup as the single case;
                // clientList is reassigned after a sync, so later iterations search the refreshed
                // list. Clients still missing show an error and are left out of the linked list.
                foreach (var mappedEntity in mappedEntities)
                {
                    if (mappedEntity.Key != Guid.Empty)
                    {
                        // Find the Client and (if linked) the root client too
                        var matchedClient = clientList.SingleOrDefault(c => c.EntityGuid == mappedEntity.Key);
                        if (matchedClient == null) // check if client is added recently
                        {
                            EntityHelper.DoIncrementalSync(firmIntId);
                            clientList = EntityHelper.GetClients(firmIntId);
                            matchedClient = clientList.FirstOrDefault(c => c.EntityGuid == mappedEntity.Key);
                        }
                        if (matchedClient == null)
                        {
                            MELRILIX.CommonUIFramework.Controls.PFXMessageBox.Show(MELRILIX.CommonUIFramework.Controls.PFXMessageBoxType.OK,
                                Branding.Common_MessageBoxTitle, Library.Properties.Resources.EX_Msg_ClientGetFailed,
                                Library.Properties.Resources.EX_Msg_ClientGetFailedDetail, MELRILIX.CommonUIFramework.Controls.PFXMessageBoxImage.Error);
                        }
                        else
                        {
                            // store the matched entity
                            linkedClientList.Add(matchedClient);
                        }
                    }
                }
                // The collected clients are applied to the row by the Add Files window's
                // TransformToLinkedFile.
                addfilesInstance.TransformToLinkedFile(newMetadata, linkedClientList);
            }

            // Need further processing for outlook filetypes , this need further processing    
            var processor = newMetadata.GetFileTypeProcessor();

            // When the row's file type has a processor, its child items are built from the Outlook
            // mail item; otherwise ChildItems keeps whatever value it already had.
            if (processor != null)
            {
                newMetadata.ChildItems = processor.GetChildItems(newMetadata, extendedMailItem.MailItem);
            }

            return newMetadata;
        }

        /// <summary>
        /// GetRootEntity
        /// </summary>
        /// <param name="selectedEntity">The entity to copy.</param>
        /// <returns>A copy of the entity without children, or null.</returns>
        private Entity GetRootEntity(Entity selectedEntity)
        {
            // A null entity gives a null root.
            if (selectedEntity == null)
            {
                return null;
            }

            // Copies the listed fields into a new Entity and sets Children to null, so the stored
            // root carries no child tree of the matched client.
            var rootEntity = new Entity();

            rootEntity.BusinessUnitGuid = selectedEntity.BusinessUnitGuid;
            rootEntity.Children = null;
            rootEntity.DisplayName = selectedEntity.DisplayName;
            rootEntity.DisplayNameWithID = selectedEntity.DisplayNameWithID;
            rootEntity.EntityGuid = selectedEntity.EntityGuid;
            rootEntity.EntityID = selectedEntity.EntityID;
            rootEntity.EntityIntID = selectedEntity.EntityIntID;
            rootEntity.EntityType = selectedEntity.EntityType;
            rootEntity.FirmIntID = selectedEntity.FirmIntID;
            rootEntity.Mode = selectedEntity.Mode;
            rootEntity.Name = selectedEntity.Name;
            rootEntity.OfficeGuid = selectedEntity.OfficeGuid;
            rootEntity.ParentEntityType = selectedEntity.ParentEntityType;
            rootEntity.ParentIntID = selectedEntity.ParentIntID;

            return rootEntity;
        }

        /// <summary>
        /// Sends the SendFile dialog's settings to ShareSafe: upload, then the file info.
        /// The server's argument format is not known; the settings go as JSON under the dialog's names.
        /// </summary>
        internal void SendFileToShareSafe(IRibbonControl control, bool sendFilePermission, bool sendFileDwdEmail, bool isFilePermission, int expiracyNumber, bool notification, bool sendURLEmailCopy)
        {
            // The six settings are serialized from an anonymous object, so the property names in
            // the payload are the parameter names; renaming a parameter changes the payload.
            string sendFile = CommonHelper.Serialize(new { sendFilePermission, sendFileDwdEmail, isFilePermission, expiracyNumber, notification, sendURLEmailCopy });
            FileUploadResponse response = Melrilix.Pfx.OfficeAddin.Library.AddinHelper.UploadFileToShareSafe(sendFile);
            // SendShareSafeFileInfo is only called after a successful upload, because || stops at
            // the first true operand; either failure throws InvalidOperationException carrying the
            // upload response's message.
            if (!response.IsSuccess || !Melrilix.Pfx.OfficeAddin.Library.AddinHelper.SendShareSafeFileInfo(sendFile))
                throw new InvalidOperationException(response.Message);
        }

        /// <summary>
        /// Method to refresh the Ribbon UI for Track Mysteps Button.
        /// This had been added to have a common UI irrespective of the button clicked from the CoreUI.
        /// </summary>
        internal void RefreshTrackMystepsUI()
        {
            // Before the ribbon is loaded there is nothing to refresh; afterwards the three Track
            // My Steps controls re-query their label, image and pressed state.
            if (_ribbonUi != null)
            {
                _ribbonUi.InvalidateControl("togBtnDocumentOutlookTrackMySteps");
                _ribbonUi.InvalidateControl("btnDocumentOutlookTrackMySteps");
                _ribbonUi.InvalidateControl("mnuDocumentOutlookTrackMySteps");
            }
        }
    }
}
