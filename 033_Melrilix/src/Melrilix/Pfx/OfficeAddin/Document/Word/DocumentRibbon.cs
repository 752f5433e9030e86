/*
 * Drives the Word ribbon for the document add-in. It supplies ribbon XML for each Office version
 * and answers Office's label, tooltip, image, enabled and pressed callbacks by switching on the
 * control Id. Button clicks go to the open-from, save-to and step-tracking actions. The IRibbonUI
 * captured in OnRibbonLoaded is the shared handle that every InvalidateControl call uses to make
 * Office re-query those callbacks after state changes. A single _pressed flag backs all
 * track-my-steps controls, and the save controls are gated by the externally set
 * EnableSaveToDocument together with whether Word has active documents; save-to-document keeps
 * per-document state in the module's _stateInfo dictionary, keyed on the active Word Document
 * object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Interop;
using Melrilix.Document.Ui.Resources;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Document.Library.Properties;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Types;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace Melrilix.Pfx.OfficeAddin.Document.Word
{
	/// <summary>
	/// Each callback receives the control whose Id picks the case. Ids that match no case fall
	/// through to a default: null text, enabled true, the shared pressed flag, or an exception for
	/// images.
	/// </summary>
	internal class DocumentRibbon : PfxOfficeRibbon
	{
		/// <summary>
		/// Null until Office calls OnRibbonLoaded. Invalidate and InvalidateSaveToDocumentButtons
		/// check it for null, while OnAction and OnActionWithPressedState call it directly.
		/// </summary>
		private IRibbonUI _ribbonUi;
		/// <summary>
		/// One pressed state shared by every track-my-steps control, read by GetPressed and by
		/// GetImage to choose the green or red icon.
		/// </summary>
		private bool _pressed;
		/// <summary>
		/// Set before the license lookup runs, so the lookup happens at most once per instance; if
		/// that call throws, this stays true and _hasLicense stays false, so later calls return
		/// false without retrying.
		/// </summary>
		private bool _resolved;
		private bool _hasLicense;
	    /// <summary>
	    /// Read only by GetEnabled, for the two save controls, and only when Word reports active
	    /// documents.
	    /// </summary>
	    private bool _enableSaveToDocument;

		/// <summary>
		/// Asks Office to re-query every callback for all controls; does nothing before the ribbon
		/// has loaded.
		/// </summary>
		internal void Invalidate()
		{
			if(_ribbonUi != null)
			{
				_ribbonUi.Invalidate();
			}
		}

		protected override bool HasUserLicenseToProduct()
		{
			if(!_resolved)
			{
				_resolved = true;
				_hasLicense = MELRILIX.Document.UI.Common.UIClasses.SecurityHelper.IsDocumentLicensed();
			}
			return _hasLicense;
		}

		protected override bool IsUserLicenseResolved
		{
			get { return _resolved; }
		}

	    /// <summary>
	    /// The setter only stores the flag, so InvalidateSaveToDocumentButtons must be called
	    /// afterwards for Office to run GetEnabled again and show the change.
	    /// </summary>
	    public bool EnableSaveToDocument
	    {
	        get { return _enableSaveToDocument; }
	        set { _enableSaveToDocument = value; }
	    }

	    protected override string AddinGuid
		{
			get { return _addinGuid; }
		}

		/// <summary>
		/// Returns one ribbon definition per Office version, each XML read from an embedded
		/// manifest resource; the name strings must match the embedded resource names exactly.
		/// </summary>
		protected override IEnumerable<RibbonDetail> GetRibbons()
		{
			return new List<RibbonDetail>
			{
				new RibbonDetail { Type = RibbonType.Word, Version = OfficeVersion.OfficeXp2003, Xml = GetType().Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.xml") },
				new RibbonDetail { Type = RibbonType.Word, Version = OfficeVersion.Office2010, Xml = GetType().Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon2010.xml") },
				new RibbonDetail { Type = RibbonType.Word, Version = OfficeVersion.Office2013, Xml = GetType().Assembly.GetManifestResourceText("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon2013.xml") }
			};
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		public override void OnRibbonLoaded(IRibbonUI ribbonUi)
		{
			// Stores the handle that all later invalidation calls go through.
			_ribbonUi = ribbonUi;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override void OnAction(IRibbonControl control)
		{
			try
			{
				// Ids not listed here fall through and do nothing.
				switch(control.Id)
				{
					case "btnDocumentWordOpen":
					case "mnuDocumentWordOpen":
						OpenFromDocument();
						break;
					case "mnuDocumentWordSave":
					case "btnDocumentWordSave":
                        SaveToDocument();
						break;
					case "btnDocumentTrackMySteps":
						// Works as a toggle: the live IsTracking state, not _pressed, decides
						// whether this click starts or stops tracking.
						if(!UserActivityTracker<IDocumentActivityTracker>.IsTracking)
						{
							UserActivityTracker<IDocumentActivityTracker>.StartTracking(new TrackDetail { ApplicationType = AppType.Word, ApplicationVersion = DocumentPfxOfficeModule.Instance.Application.Version, AddinKey = DocumentPfxOfficeModule.Instance.Key, AddinDisplayName = DocumentPfxOfficeModule.Instance.DisplayName });
							_pressed = true;
						}
						else
						{
							TrackMySteps.EndTracking();
							_pressed = false;
						}
						// Refreshes both toggle forms and this button so their labels, images and
						// pressed state match the new tracking state.
						_ribbonUi.InvalidateControl("togBtnTrackMySteps");
                        _ribbonUi.InvalidateControl("togMnuTrackMySteps");
                        _ribbonUi.InvalidateControl("btnDocumentTrackMySteps");
						break;
				}
			}
			catch(Exception ex)
			{               
                // Any exception is logged to the tracker first, then handed to UiService.Handle,
                // instead of propagating back into Office.
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OnAction - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());             
                DocumentPfxOfficeModule.Instance.UiService.Handle(ex);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		public override string GetLabel(IRibbonControl control)
		{
			switch(control.Id)
			{
				case "btnDocumentTrackMySteps":
					// The label follows the live tracking state, returning the start text while
					// not tracking and the stop text while tracking.
					if(!UserActivityTracker<IDocumentActivityTracker>.IsTracking)
					{
						return Resources.Ribbon_Menu_TrakMyStepsStart;
					}
					return Resources.Ribbon_Menu_TrakMyStepsStop;
				case "mnuDocumentWord":
				case "rgroupDocumentWord":
				case "taskDocumentWord":
					return Melrilix.Document.Ui.Resources.OfficeAddin.Common_ProductShortName;
				case "btnDocumentWordOpen":
				case "mnuDocumentWordOpen":
					return Resources.Ribbon_Menu_OpenFromDocument;
				case "btnDocumentWordSave":
				case "mnuDocumentWordSave":
					return Resources.Ribbon_Menu_SaveToDocument;
				case "togMnuTrackMySteps":
				case "mnuDocumentTrackMySteps":
					return Resources.Ribbon_Menu_TrackMySteps;
				case "lblgrpDocumentSaveTo1":
					return Resources.Ribbon_Menu_SaveToDocument_Label1;
				case "lblgrpDocumentSaveTo2":
					return Resources.Ribbon_Menu_SaveToDocument_Label2;
				case "lblgrpDocumentSaveTo3":
					return Resources.Ribbon_Menu_SaveToDocument_Label3;
				case "lblgrpDocumentOpenFrom1":
					return Resources.Ribbon_Menu_OpenFromDocument_Lablel1;
				case "lblgrpDocumentOpenFrom2":
					return Resources.Ribbon_Menu_OpenFromDocument_Lablel2;
				case "lblgrpDocumentOpenFrom3":
					return Resources.Ribbon_Menu_OpenFromDocument_Lablel3;
				case "lblgrpDocumentTrackMySteps1":
					// The only label built at run time, inserting the application name Word into
					// the resource template using the current culture.
					return string.Format(CultureInfo.CurrentCulture, Resources.Ribbon_Menu_TrackMySteps_Label1, "Word");
				case "lblgrpDocumentTrackMySteps2":
					return Resources.Ribbon_Menu_TrackMySteps_Label2;
				case "lblgrpDocumentTrackMySteps3":
					return Resources.Ribbon_Menu_TrackMySteps_Label3;
			}
			return null;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		public override string GetSupertip(IRibbonControl control)
		{
			// Only the save, open and togMnuTrackMySteps ids have tooltips; togBtnTrackMySteps and
			// all other ids get null.
			switch(control.Id)
			{
				case "btnDocumentWordSave":
				case "mnuDocumentWordSave":
					return Resources.Ribbon_Menu_SaveToDocument_ToolTip;
				case "mnuDocumentWordOpen":
				case "btnDocumentWordOpen":
					return Resources.Ribbon_Menu_OpenFromDocument_ToolTip;
				case "togMnuTrackMySteps":
					return string.Format(CultureInfo.CurrentCulture, Resources.Ribbon_Menu_TrackMySteps_ToolTip, "Word");
			}
			return null;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool GetEnabled(IRibbonControl control)
		{
			// Starts as true, so every id other than the two save ids is enabled, and an exception
			// thrown while checking also leaves the result true.
			var enabled = true;
			try
			{
			    // The inner if/else is the whole body of this if, so the else pairs with
			    // HasActiveDocuments. Save is enabled only when a document is open and the flag is
			    // true; with no documents it is disabled whatever the flag says.
			    if (control.Id == "mnuDocumentWordSave" || control.Id == "btnDocumentWordSave")
			        if (DocumentPfxOfficeModule.Instance.HasActiveDocuments)
			        {
			            enabled = _enableSaveToDocument;
			        }
			        else
			        {
                        enabled = false;
                    }
			}
			catch(Exception ex)
			{
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.GetEnabled - Error");
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
				DocumentPfxOfficeModule.Instance.UiService.Handle(ex);
			}
			return enabled;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override void OnActionWithPressedState(IRibbonControl control, bool pressed)
		{
			try
			{
				// The pressed value Office passes decides whether tracking starts or stops, unlike
				// OnAction, which toggles on IsTracking.
				if(control.Id == "togMnuTrackMySteps" || control.Id == "togBtnTrackMySteps" || control.Id == "btnDocumentTrackMySteps")
				{
					if(pressed)
					{
						// Start  Tracking
						UserActivityTracker<IDocumentActivityTracker>.StartTracking(new TrackDetail { ApplicationType = AppType.Word, ApplicationVersion = DocumentPfxOfficeModule.Instance.Application.Version, AddinKey = DocumentPfxOfficeModule.Instance.Key, AddinDisplayName = DocumentPfxOfficeModule.Instance.DisplayName });
					}
					else
					{
						TrackMySteps.EndTracking();
					}
				}

				// Stored after the branch, so the four tracking controls refreshed next all read
				// the same state through GetPressed and GetImage.
				_pressed = pressed;
				_ribbonUi.InvalidateControl("togBtnTrackMySteps");
				_ribbonUi.InvalidateControl("togMnuTrackMySteps");
                _ribbonUi.InvalidateControl("btnDocumentTrackMySteps");
                _ribbonUi.InvalidateControl("mnuDocumentTrackMySteps");
			}
			catch(Exception ex)
			{
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OnActionWithPressedState - Error");
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
				DocumentPfxOfficeModule.Instance.UiService.Handle(ex);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		public override bool GetPressed(IRibbonControl control)
		{
			// Every control asking for pressed state gets the same shared flag.
			return _pressed;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		public override Bitmap GetImage(IRibbonControl control)
		{
		    switch (control.Id)
		    {
		        case "mnuDocumentWord":
		            return Resources.Image_Document_32;
		        case "btnDocumentWordSave":
		        case "mnuDocumentWordSave":
		            // The save and open icons come from a WPF pack URI converted by
		            // GetImageFromWpfResource rather than from this assembly's resources.
		            return "pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/Save_32.png"
		                .GetImageFromWpfResource();
		        case "btnDocumentWordOpen":
		        case "mnuDocumentWordOpen":
		            return "pack://application:,,,/MELRILIX.CommonUIFramework.Controls.Resources;component/Images/Open_32.png"
		                .GetImageFromWpfResource();
		        case "togBtnTrackMySteps":
		        case "togMnuTrackMySteps":
		        case "mnuDocumentTrackMySteps":
		            // Green while _pressed is true, red otherwise; the icon changes only after
		            // InvalidateControl makes Office ask again.
		            return _pressed ? Resources.track_my_steps_green_32 : Resources.track_my_steps_red_32;
		        default:
		            // Any other id is logged with its Id before NotImplementedException is thrown,
		            // so every control whose ribbon XML requests an image must have a case here.
		            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
		                "Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.GetImage - Error - ControlID:" + control.Id);
		            throw new NotImplementedException();
		    }
		}

		private void OpenFromDocument()
		{
			UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
				"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OpenFromDocument - Start");
			// The dialog result is a nullable bool, and a null result is treated the same as a
			// cancel.
			var openFromDocument = new OpenFromDocument(AppType.Word, DocumentPfxOfficeModule.Instance.UiService);
			if (openFromDocument.ShowDialog() ?? false)
			{
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OpenFromDocument - Start Opening the document");
				MELRILIX.Pfx.Document.Services.FileService.Metadata metadata = null;
				var filePath = string.Empty;
			    // Only the first selected pair is used, because the loop breaks after one; with an
			    // empty selection, metadata stays null and filePath stays empty when passed to
			    // OpenDocument.
			    foreach (var val in openFromDocument.SelectedFiles)
			    {
			        metadata = val.Value;
                    filePath = val.Key;
                    break;
			    }

				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OpenFromDocument - Start - Open Physical file - FilePath" + filePath);
                DocumentPfxOfficeModule.Instance.OpenDocument(metadata, filePath);
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OpenFromDocument - End - Open Physical file");
			}
			else
			{
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OpenFromDocument - Cancel result from OpenFromDocment dialog");
			}
			UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
				"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.OpenFromDocument - End");
		}

		private string _addinGuid = "{6648F7C7-814F-45ee-9557-BA45ADE66CB2}";

		/// <summary>
		/// The active document's entry in _stateInfo decides the path: a tracked document is
		/// re-saved under its existing guid, and an unknown one is captured for the first time and
		/// gets a new entry.
		/// </summary>
		private void SaveToDocument()
		{
			UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
				"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - Start");
			// With no open or active document there is nothing to send, so it returns before
			// touching _stateInfo.
			if(DocumentPfxOfficeModule.Instance.Application.Documents.Count == 0 ||
				DocumentPfxOfficeModule.Instance.Application.ActiveDocument == null)
			{
				return;
			}

			if(DocumentPfxOfficeModule.Instance._stateInfo.ContainsKey(
				DocumentPfxOfficeModule.Instance.Application.ActiveDocument))
			{
				var fileInfo =
					DocumentPfxOfficeModule.Instance._stateInfo[DocumentPfxOfficeModule.Instance.Application.ActiveDocument];
				// Documents opened from the store need no action here; this branch only logs.
				if(fileInfo.FromDocument)
				{
					UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
						"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - Opened from document - So need for any action.");
				}
				else
				{
					// Saving in Word first makes the file at SavedFilePath plus SavedFileName hold
					// the latest edits. For example, a temp folder ending in a guid, combined with
					// Report.docx, gives that folder's Report.docx as the file sent.
					DocumentPfxOfficeModule.Instance.Application.ActiveDocument.Save();
					var sourceFilePath = Path.Combine(fileInfo.SavedFilePath, fileInfo.SavedFileName);
					UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
						"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - Start - Initiate Capture Metadata through PSI");
					var guid = Melrilix.Pfx.OfficeAddin.Document.Library.SaveToDocument.SaveFileToDocument(sourceFilePath, fileInfo.FileGuid);
					UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
						"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - End - Initiate Capture Metadata through PSI");
                    // FileStateInfo is a class, so this updates the same object held in
                    // _stateInfo, and the next save passes the returned guid.
                    fileInfo.FileGuid = guid;
				}
			}
			else
			{
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - Start - Initiate Capture Metadata for a new document");
				// Each first-time save gets its own folder under the temp path, named with a new
				// Guid, so two new documents with the same name do not share a file.
				var tempFilePath = Path.Combine(Path.GetTempPath(), "Office Addin\\" + Guid.NewGuid());
				var fileName = DocumentPfxOfficeModule.Instance.Application.ActiveDocument.Name;
				// A name with no extension gets .docx appended, for example Document1 becomes
				// Document1.docx; names that already have an extension are kept.
				if(!Path.HasExtension(fileName))
				{
					fileName = fileName + ".docx";
				}
				DocumentPfxOfficeModule.Instance.SaveActiveDocument(tempFilePath, fileName, false);
				var sourceFilePath = Path.Combine(tempFilePath, fileName);

				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - Start - Initiate Capture Metadata through PSI - with new GUID");
				// Guid.Empty is passed as the existing id because this document has no entry yet;
				// the returned guid goes into the new entry.
				var guid = Melrilix.Pfx.OfficeAddin.Document.Library.SaveToDocument.SaveFileToDocument(sourceFilePath, Guid.Empty);
				UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
					"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - End - Initiate Capture Metadata through PSI - with new GUID");

				var fileInfo = new FileStateInfo
				{
					FileGuid = guid,
					FromDocument = false,
					MarkedForUpload = true,
					SavedFilePath = tempFilePath,
					SavedFileName = fileName
				};
				// Add cannot hit a duplicate key, since this branch runs only when ContainsKey was
				// false for the active document; once the entry exists, the next save of this
				// document takes the re-save branch above.
				DocumentPfxOfficeModule.Instance._stateInfo.Add(DocumentPfxOfficeModule.Instance.Application.ActiveDocument, fileInfo);
			}

			UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(
				"Melrilix.Pfx.OfficeAddin.Document.Word.DocumentRibbon.SaveToDocument - End");
		}

        /// <summary>
        /// Makes Office call GetEnabled again for both save controls. Call it after changing
        /// EnableSaveToDocument or the set of open documents; it does nothing before the ribbon
        /// loads.
        /// </summary>
        public void InvalidateSaveToDocumentButtons()
        {
		    if (_ribbonUi != null)
		    {
		        _ribbonUi.InvalidateControl("mnuDocumentWordSave");
		        _ribbonUi.InvalidateControl("btnDocumentWordSave");
		    }
        }
	}
}
