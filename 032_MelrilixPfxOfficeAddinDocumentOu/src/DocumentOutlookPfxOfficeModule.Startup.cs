/*
 * Starts the Outlook Document module. It casts the host's application object, initializes the
 * shared document library with the authentication service and registers the .msg processor. It
 * then hooks item send, context-menu display and close, new items in the default Sent Items
 * folder, and the Document buttons on the main menu bar. The context-menu handler rebuilds the
 * Document pop-up each time a menu is shown and stores the selection in _selection, which the
 * click handlers read. Library.Main is initialized before any event is hooked, so no handler can
 * run ahead of it.
 */
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor;
using MELRILIX.Document.UI.Common.UIClasses;
using Microsoft.Office.Core;
using LibraryResources = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    using Outlook = Microsoft.Office.Interop.Outlook;

    public partial class DocumentOutlookPfxOfficeModule
    {
        /// <summary>
        /// Takes the Outlook application the add-in host hands over, wires the document library, registers the
        /// .msg file-type processor and subscribes the send, sent-item and context-menu events and the menu
        /// bar's Document buttons.
        /// </summary>
        public override void OnAddinStartUp()
        {
            _application = (Outlook.Application)ApplicationObject;
            _uiService = CreateUiService();
            Library.Main.Intialize(DocumentAuthenticationService.Instance);
            FileTypeProcessorRegistry.Register(".msg", new MsgFileTypeProcessor());

            _application.ItemSend += Application_ItemSend;
            _application.ItemContextMenuDisplay += Application_ItemContextMenuDisplay;
            _application.ContextMenuClose += Application_ContextMenuClose;

            var sentItems = _application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail).Items;
            sentItems.ItemAdd += _sentItems_ItemAdd;
            // The list keeps a reference to the Items object, so its ItemAdd subscription outlives
            // this local variable.
            _sentItemFoldersFromStores.Add(sentItems);

            var explorer = _application.ActiveExplorer();
            if (explorer != null)
            {
                _cbarPopupDocument = explorer.CommandBars.ActiveMenuBar.GetPfxSuiteCommandBarPopup(true);
                _cbarButtonSaveToDocument = AddButton(_cbarPopupDocument, LibraryResources.Ribbon_Menu_SaveToDocument, _cbarButtonSaveToDocument_Click);
                _cbarButtonOpenAddFiles = AddButton(_cbarPopupDocument, LibraryResources.Ribbon_Menu_OpenAddFiles, _cbarButtonOpenAddFiles_Click);
                _cbarButtonTrackMySteps = AddButton(_cbarPopupDocument, LibraryResources.Ribbon_Menu_TrackMySteps, _cbarButtonTrackMySteps_Click);
            }
        }

        /// <summary>Adds the Document pop-up with its three buttons to an item's context menu; the selection is kept for the click.</summary>
        private void Application_ItemContextMenuDisplay(CommandBar commandBar, Outlook.Selection selection)
        {
            // This field is overwritten at every menu display, so a click acts on the selection of
            // the last menu shown.
            _selection = selection;
            _contextMenuDocumentCommandBarPopup = commandBar.GetPfxSuiteCommandBarPopup(false);
            _contextMenuSaveToDocument = AddButton(_contextMenuDocumentCommandBarPopup, LibraryResources.Ribbon_Menu_SaveToDocument, ContextMenuSaveToDocument_Click);
            _contextMenuOpenAddFiles = AddButton(_contextMenuDocumentCommandBarPopup, LibraryResources.Ribbon_Menu_OpenAddFiles, _contextMenuOpenAddFiles_Click);
            _contextMenuTrackMySteps = AddButton(_contextMenuDocumentCommandBarPopup, LibraryResources.Ribbon_Menu_TrackMySteps, _contextMenuTrackMySteps_Click);
        }

        private static CommandBarButton AddButton(CommandBarPopup popup, string caption, _CommandBarButtonEvents_ClickEventHandler click)
        {
            // The last argument makes the button temporary, so Office drops it when the
            // application closes. The Missing values leave its Id, Parameter and position at their
            // defaults.
            var button = (CommandBarButton)popup.Controls.Add(MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            button.Caption = caption;
            button.Click += click;
            return button;
        }
    }
}
