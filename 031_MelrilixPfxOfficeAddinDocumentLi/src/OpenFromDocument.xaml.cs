/*
 * Presents a dialog that lets a Word, Excel or Outlook host pick documents stored by the document
 * service. The user browses by entity type, entity and folder, and filters by file extension.
 * Loading fills the entity-type and file-type combos. Choosing an entity type loads _entities, the
 * name box filters them into a suggestion list, and resolving a name builds a folder tree.
 * Selecting a tree node queries the search service into the grid, filtered by _selectedExtList.
 * For hosts other than Outlook the active grid row is checked out, or downloaded after a
 * confirmation, and recorded in SelectedFiles. For Outlook the rows toggled through the
 * ShowInChart command are screened for sensitivity and read permission, then fetched as one
 * compressed archive and unpacked into local files. Results reach the caller through
 * SelectedFiles, OutlookMetadataList, OutlookEncryptionFiles and DialogResult.
 */
namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using Melrilix.Pfx.OfficeAddin;
    using Melrilix.Pfx.OfficeAddin.Tracker;
    using Melrilix.Pfx.OfficeAddin.Types;
    using MELRILIX.CommonUIFramework.Controls;
    using MELRILIX.Document.UI.Common;
    using MELRILIX.Document.UI.Common.UIClasses;
    using MELRILIX.Document.UI.DocumentCentral.Interface;
    using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
    using MELRILIX.Pfx.Document.Services.AdminService;
    using MELRILIX.Pfx.Document.Services.ClientService;
    using MELRILIX.Pfx.Document.Services.FileService;
    using MELRILIX.Pfx.Document.Services.SearchService;
    using AdminService = MELRILIX.Pfx.Document.Services.AdminService;
    using FileService = MELRILIX.Pfx.Document.Services.FileService;
    using SearchService = MELRILIX.Pfx.Document.Services.SearchService;
    using Entity = MELRILIX.Pfx.Document.Services.AdminService.Entity;
    using Metadata = MELRILIX.Pfx.Document.Services.FileService.Metadata;
    using User = MELRILIX.Pfx.Document.Services.AdminService.User;

    /// <summary>
    /// Interaction logic for OpenFromDocument.xaml
    /// </summary>
    public partial class OpenFromDocument : Window
    {
        /// <summary>
        /// Heading text chosen in the constructor by requestor type; it becomes the window title.
        /// </summary>
        private string MessageHeading = string.Empty;

        #region Private Members

        /// <summary>
        /// Entities
        /// </summary>
        private IEnumerable<Entity> _entities = new BindingList<Entity>();

        /// <summary>
        /// Set when the Down key moves from the name box into the suggestion list, so
        /// txtEntityName_LostFocus skips resolving the typed name while focus is inside the list;
        /// txtEntityName_GotFocus clears it again.
        /// </summary>
        private bool _fromNavigationKeys;

        /// <summary>
        /// When true, the next txtEntityName_TextChanged skips the suggestion search. Code sets it
        /// just before assigning txtEntityName.Text itself, and TextChanged resets it to false on
        /// every call, so the suppression lasts for exactly one text change.
        /// </summary>
        private bool _fromListBox;

        /// <summary>
        /// ClearEntityData only resets the selection state and the folder tree while this is true;
        /// it starts as true.
        /// </summary>
        private bool _resetEnityValues = true;

        /// <summary>
        /// Firm of the resolved entity, set by GetAndBindEntityData, or the current user's firm
        /// after ClearEntityData or a null entity.
        /// </summary>
        private long _selectedFirmIntID;

        /// <summary>
        /// FileService form of the resolved entity's type; it falls back to Firm when the selection
        /// is cleared.
        /// </summary>
        private FileService.EntityType _selectedEntityType;

        /// <summary>
        /// Integer id of the resolved entity; zero after the selection is cleared.
        /// </summary>
        private long _selectedEntityIntID;

        /// <summary>
        /// First set from the current user in InitializeComboBoxes and reset to that user whenever
        /// the entity selection is cleared.
        /// </summary>
        private long _selectedUserIntID;

        /// <summary>
        /// Loaded in InitializeComboBoxes; ClearEntityData, GetAndBindEntityData and OpenDocument
        /// read its ids, so they depend on Window_Loaded having run first.
        /// </summary>
        private User _currentUser;

        /// <summary>
        /// Source Entity
        /// </summary>
        private Entity _sourceEntity = new Entity();

        /// <summary>
        /// List of Files
        /// </summary>
        private DocumentSearchResultList _fileList = new SearchService.DocumentSearchResultList();

        /// <summary>
        /// Selected File Type
        /// </summary>
        private List<string> _selectedExtList = new List<string>();

        /// <summary>
        /// Selected Physical File
        /// </summary>
        private string _selectedPhysicalFile = string.Empty;

        /// <summary>
        /// Files checked for attaching
        /// </summary>
        private DocumentSearchResultList _selectedFileList = new DocumentSearchResultList();

        /// <summary>
        /// Keep track of the AppType.
        /// </summary>
        private AppType _requestor;

        /// <summary>
        /// The messaging service singleton.
        /// </summary>
        private IUiService _uiService;
        #endregion
        #region Public Members

        /// <summary>
        /// Selected Files
        /// </summary>
        public Dictionary<string, Metadata> SelectedFiles = new Dictionary<string, Metadata>();
        /// <summary>
        /// Encryption file details
        /// </summary>
        public BindingList<EncryptedFileDetail> OutlookEncryptionFiles = new BindingList<EncryptedFileDetail>();
        /// <summary>
        /// Document Metadata
        /// </summary>
        public BindingList<Metadata> OutlookMetadataList = new BindingList<Metadata>();

        #endregion

        #region Event Handlers
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenFromDocument"/> class.
        /// </summary>
        /// <param name="reqestor">Type of the requestor(Word, Excel, Outlook) .</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public OpenFromDocument(AppType reqestor, IUiService uiService)
        {
            // _uiService is assigned before InitializeComponent so that the catch block below can
            // report exceptions raised while the XAML tree is built.
            try
            {
                this._uiService = uiService;
                _requestor = reqestor;
                InitializeComponent();
                // Routes the find button's command to the file grid, so the grid handles the
                // search.
                _imageButtonFind.Command = DataGridCommands.Find;
                _imageButtonFind.CommandTarget = myFileList;
                // In Outlook mode the action button attaches rather than opens, and it starts
                // disabled; AddOrRemoveFiles enables it once at least one file has been ticked.
                if (_requestor == AppType.Outlook)
                {
                    this.MessageHeading = Library.Properties.Resources.OpenFromDocument_Title_AttachDocument;
                    this.btnOpen.Content = Library.Properties.Resources.OpenFromDocument_OKButtonText_AttachDocument;
                    this.btnOpen.Width = 90.0;
                    this.btnOpen.IsEnabled = false;
                    this.lblMainInstructionText.Content = Library.Properties.Resources.OpenFromDocument_MainInstructionText_Outlook;
                }
                else
                {
                    // Every host other than Outlook gets the open caption and a narrower button,
                    // and the button stays enabled from the start.
                    this.MessageHeading = Library.Properties.Resources.Ribbon_Menu_OpenFromDocument;
                    this.btnOpen.Content = Library.Properties.Resources.OpenFromDocument_OKButtonText_Default;
                    this.btnOpen.Width = 76.0;
                    this.lblMainInstructionText.Content = Library.Properties.Resources.OpenFromDocument_MainInstructionText_Default;
                    // Hides the first field of the grid's first field layout for non-Outlook
                    // hosts, where a single active row is opened instead of a set of ticked rows.
                    this.myFileList.FieldLayouts[0].Fields[0].Visibility = System.Windows.Visibility.Collapsed;
                }

                // The title shows the same heading picked in either branch above.
                this.Title = this.MessageHeading;
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenFromDocument - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers are wired here, after the window has loaded, instead of in the constructor.
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.Window_Loaded - Start");

                //Register for events.
                this.txtEntityName.GotFocus += new RoutedEventHandler(this.txtEntityName_GotFocus);
                this.txtEntityName.LostFocus += new RoutedEventHandler(this.txtEntityName_LostFocus);
                this.txtEntityName.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.txtEntityName_LostKeyboardFocus);
                this.txtEntityName.PreviewKeyDown += new KeyEventHandler(this.txtEntityName_PreviewKeyDown);
                this.txtEntityName.TextChanged += new TextChangedEventHandler(this.txtEntityName_TextChanged);
                this.myList.PreviewKeyDown += new KeyEventHandler(this.myList_PreviewKeyDown);
                this.myList.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.myList_PreviewMouseLeftButtonUp);
                this.cmbEntityType.SelectionChanged += new SelectionChangedEventHandler(this.cmbEntityType_SelectionChanged);
                // Empties the folder tree before any entity is chosen, so no stale nodes can raise
                // a selection change.
                this.trvFolders.Items.Clear();
                this.trvFolders.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.trvFolders_SelectedItemChanged);
                this.cmbFileType.SelectionChanged += new SelectionChangedEventHandler(this.cmbFileType_SelectionChanged);

                this.btnOpen.Click += new RoutedEventHandler(this.btnOpen_Click);

                // InitializeComboBoxes must run after the SelectionChanged subscriptions above.
                // Setting cmbFileType.SelectedIndex inside it fires cmbFileType_SelectionChanged,
                // which rebuilds _selectedExtList from the first row's value.
                this.InitializeComboBoxes();

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.Window_Loaded - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.Window_Loaded - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnOpen_Click - Start");

                // Outlook acts on every file ticked in the grid. Other hosts act only on the
                // grid's active record, and return silently when no record is active or the record
                // is not a DocumentSearchResult.
                if (_requestor == AppType.Outlook)
                {
                    this.OpenDocuments(_selectedFileList);

                }
                else
                {
                    // ActiveRecord can be a non-data record, such as a group row; the as-cast then
                    // yields null and nothing is opened.
                    var selectedRecord = this.myFileList.ActiveRecord as DataRecord;
                    if (selectedRecord == null) return;

                    var item = selectedRecord.DataItem;

                    var selectedDocument = selectedRecord.DataItem as DocumentSearchResult;
                    if (selectedDocument == null) return;

                    this.OpenDocument(selectedDocument);
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnOpen_Click - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnOpen_Click - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                // Failures while opening or attaching are converted by DocumentExceptionHandler
                // before being shown, unlike the plain handling used by the focus and key
                // handlers.
                this._uiService.Handle(DocumentExceptionHandler.GetLocalizedException(ex));
            }
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void cmbFileType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.cmbFileType_SelectionChanged - Start");
            try
            {
                // The list is cleared first and then refilled from the selected combo value. A
                // value that matches no case leaves it empty, and the folder handler's filter then
                // drops every file, because Any over an empty list is false.
                this._selectedExtList.Clear();
                switch ((string)this.cmbFileType.SelectedValue)
                {
                    // The all-Word entry covers the Word formats plus xml, web-page, rtf, txt and
                    // docm files.
                    case "all":
                        this._selectedExtList.Add(".docx");
                        this._selectedExtList.Add(".dotx");
                        this._selectedExtList.Add(".doc");
                        this._selectedExtList.Add(".dot");
                        this._selectedExtList.Add(".xml");
                        this._selectedExtList.Add(".html");
                        this._selectedExtList.Add(".htm");
                        this._selectedExtList.Add(".mhtml");
                        this._selectedExtList.Add(".rtf");
                        this._selectedExtList.Add(".txt");
                        this._selectedExtList.Add(".docm");
                        break;
                    // The all-Excel entry covers the Excel workbook and template formats plus csv,
                    // txt, xml and xlsm.
                    case "allexcel":
                        this._selectedExtList.Add(".xlsx");
                        this._selectedExtList.Add(".xls");
                        this._selectedExtList.Add(".xltx");
                        this._selectedExtList.Add(".xlt");
                        this._selectedExtList.Add(".csv");
                        this._selectedExtList.Add(".txt");
                        this._selectedExtList.Add(".xml");
                        this._selectedExtList.Add(".xlsm");
                        break;
                    case "docx":
                        this._selectedExtList.Add(".docx");
                        break;
                    case "doc":
                        this._selectedExtList.Add(".doc");
                        break;
                    case "dotx":
                        this._selectedExtList.Add(".dotx");
                        break;
                    case "dot":
                        this._selectedExtList.Add(".dot");
                        break;
                    case "xml":
                        this._selectedExtList.Add(".xml");
                        break;
                    // A single combo value expands to two extensions here, so both .html and .htm
                    // files match.
                    case "htm":
                        this._selectedExtList.Add(".html");
                        this._selectedExtList.Add(".htm");
                        break;
                    case "mhtml":
                        this._selectedExtList.Add(".mhtml");
                        break;
                    case "rtf":
                        this._selectedExtList.Add(".rtf");
                        break;
                    case "txt":
                        this._selectedExtList.Add(".txt");
                        break;
                    case "xlsx":
                        this._selectedExtList.Add(".xlsx");
                        break;
                    case "xls":
                        this._selectedExtList.Add(".xls");
                        break;
                    case "xltx":
                        this._selectedExtList.Add(".xltx");
                        break;
                    case "xlt":
                        this._selectedExtList.Add(".xlt");
                        break;
                    case "csv":
                        this._selectedExtList.Add(".csv");
                        break;
                    case "docm":
                        this._selectedExtList.Add(".docm");
                        break;
                    case "xlsm":
                        this._selectedExtList.Add(".xlsm");
                        break;
                    // ".*" is a marker rather than a real extension:
                    // trvFolders_SelectedItemChanged skips filtering when the list holds only this
                    // entry.
                    case "allFiles":
                        this._selectedExtList.Add(".*");
                        break;
                }

                // Reruns the folder query so the grid reflects the new filter at once. The handler
                // reads only trvFolders.SelectedItem, so null arguments are fine, and with no node
                // selected the call does nothing.
                this.trvFolders_SelectedItemChanged(null, null);

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.cmbFileType_SelectionChanged - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.cmbFileType_SelectionChanged - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// Entity type combo box Selection change event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void cmbEntityType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.cmbEntityType_SelectionChanged - Start");
                this.txtEntityName.IsEnabled = true;
                // SelectionChanged can fire with no added item, for example when the selection is
                // cleared; the name box is still enabled before the early return.
                if (e.AddedItems == null || e.AddedItems.Count == 0 || e.AddedItems[0] == null)
                {
                    return;
                }

                // ClearEntityData resets the selection and empties the tree. It also sets
                // _fromListBox, so putting the placeholder text back in the next line does not
                // start a suggestion search.
                this.ClearEntityData();

                // The Tag holds the placeholder text. Grey italic marks it as a placeholder, and
                // the focus handlers compare the box text against Tag to tell the placeholder from
                // a typed name.
                this.txtEntityName.Text = this.txtEntityName.Tag.ToString();
                this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FFB9B9B9"));
                this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Italic"));

                Entity selectedEntity = e.AddedItems[0] as Entity;
                string name = selectedEntity.Name;
                // The chosen item's Name is compared, ignoring case in the current culture, with
                // localized resource constants. An item that matches none of them leaves _entities
                // holding the previously loaded list.
                if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_All, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Every branch loads entities for the firm stored in _sourceEntity by
                    // InitializeComboBoxes.
                    this._entities = EntityHelper.GetAllEntities(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_Firm, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._entities = EntityHelper.GetFirms(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_Office, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._entities = EntityHelper.GetOffices(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_BU, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._entities = EntityHelper.GetBusinessUnits(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_Client, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._entities = EntityHelper.GetClients(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_Staff, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._entities = EntityHelper.GetStaffs(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_Nonclient, StringComparison.CurrentCultureIgnoreCase))
                {
                    this._entities = EntityHelper.GetNonclients(this._sourceEntity.FirmIntID);
                }
                else if (name.Equals(Melrilix.Document.Ui.Resources.Common.Const_Entity_RecentEntities, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Recent entities come from the document service's recent-files list instead
                    // of EntityHelper; the client is disposed as soon as the list is read.
                    using (DocumentServiceClient DSProxy = new DocumentServiceClient("DocumentServiceEndpoint"))
                    {
                        var recentFiles = DSProxy.GetRecentFiles();
                        // The name box is disabled in this mode, because the recent entities are
                        // placed directly into the folder tree below rather than offered as
                        // suggestions.
                        this.txtEntityName.IsEnabled = false;
                        // Only recent-file entries whose ResultType is Entity are kept. Each one
                        // becomes an AdminService Entity, with its entity type converted from the
                        // FileService enum through its character code.
                        this._entities = (from m
                                              in recentFiles
                                          where m.ResultType == FileService.ResultType.Entity
                                          select new Entity
                                          {
                                              BusinessUnitGuid = m.BusinessUnitGuid,
                                              DisplayName = m.EntityName,
                                              EntityGuid = m.EntityGuid,
                                              EntityID = m.EntityID,
                                              EntityIntID = m.EntityIntID,
                                              EntityType = CommonHelper.ConvertCharToAdminEntityType(m.EntityType.ToChar()),
                                              FirmIntID = m.FirmIntID,
                                              Name = m.EntityName,
                                              OfficeGuid = m.OfficeGuid
                                          }).ToList();
                    }

                    EntityFolderList entityFolderList = null;
                    PFXTreeViewItem treeviewItem = null;
                    // Each recent entity becomes its own root node with its folders filled in,
                    // left collapsed and unselected, so adding it does not trigger a folder query.
                    this._entities.ForEach(entity =>
                    {
                        treeviewItem = CreateTreeViewItem(entity);
                        entityFolderList = FileServiceManager.GetFolders(entity.EntityType, entity.EntityIntID);
                        FileServiceManager.PopulateFoldersForTreeViewItem(treeviewItem, entity, entity.Name, entity.EntityType, entityFolderList, Guid.Empty);
                        treeviewItem.IsSelected = treeviewItem.IsExpanded = false;
                        this.trvFolders.Items.Add(treeviewItem);
                    });
                }
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.cmbEntityType_SelectionChanged - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.cmbEntityType_SelectionChanged - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(DocumentExceptionHandler.GetLocalizedException(ex));
            }
        }

        /// <summary>
        /// Create TreeView Item for an Entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>TreeView Item</returns>
        private static PFXTreeViewItem CreateTreeViewItem(Entity entity)
        {
            // The node's Tag carries the entity with a null folder detail, which marks it as an
            // entity root; trvFolders_SelectedItemChanged then lists all of the entity's documents
            // rather than one folder's. If building fails, the partly built item is disposed and
            // the exception is rethrown.
            PFXTreeViewItem treeviewItem = null;
            try
            {
                treeviewItem = new PFXTreeViewItem();
                treeviewItem.Header = entity.Name;
                treeviewItem.CanRename = false;
                treeviewItem.CanAddNew = false;
                // The node icon comes from the URI that ToEntityTypeImage returns for the entity's
                // type.
                treeviewItem.BitmapImageSource = new BitmapImage(new Uri(entity.EntityType.ToEntityTypeImage()));
                treeviewItem.Tag = new EntityAndFolderInfo { Entity = entity, EntityFolderDetail = null };
                return treeviewItem;
            }
            catch
            {
                if (treeviewItem != null)
                {
                    treeviewItem.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Folder Selection Changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event arguments.</param>
       [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void trvFolders_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.trvFolders_SelectedItemChanged - Start");

                // With no node selected the grid is left untouched, which is also the case when
                // cmbFileType_SelectionChanged calls in before any entity is chosen.
                if (this.trvFolders.SelectedItem != null)
                {
                    var treeViewItem = this.trvFolders.SelectedItem as PFXTreeViewItem;
                    // Every node is expected to carry an EntityAndFolderInfo Tag; any other Tag
                    // makes the cast throw, and the catch below reports it.
                    var entityDetails = (EntityAndFolderInfo)treeViewItem.Tag;
                    var entity = entityDetails.Entity;

                    //Folder has been selected. Populate list with docs from selected folder
                    if (entityDetails.EntityFolderDetail != null)
                    {
                        // A folder node queries only the documents under its folder template
                        // detail GUID. The search client is disposed straight after the call.
                        using (var searchService = new SearchServiceClient("SearchServiceEndpoint"))
                        {
                            this._fileList = searchService.GetDocumentSearchResultListByEntity(entity.EntityType, entity.EntityIntID, entityDetails.EntityFolderDetail.FolderTemplateDetailGUID);
                        }
                    }
                    else
                    {
                        //Entity selected populate list with all docs for the selected entity.
                        using (var searchService = new SearchServiceClient("SearchServiceEndpoint"))
                        {
                            this._fileList = searchService.GetAllDocumentSearchResultListByEntity(entity.EntityType, entity.EntityIntID);
                        }
                    }
                    // A null result is replaced by an empty list, so the grid always has a data
                    // source.
                    if (this._fileList == null)
                    {
                        this._fileList = new DocumentSearchResultList();
                    }
                    else
                    {
                        // Unless the list is just the ".*" marker, a file is kept only when
                        // Path.GetExtension of its name equals one of the chosen extensions,
                        // ignoring case. For example, "Plan.DOCX" gives ".DOCX", which matches
                        // ".docx". A name without an extension gives an empty string and is
                        // dropped.
                        if (!(this._selectedExtList.Count == 1 && this._selectedExtList[0] == ".*"))
                            this._fileList = this._fileList.Where(m => this._selectedExtList.Any(c => c.Equals(Path.GetExtension(m.FileName), StringComparison.OrdinalIgnoreCase))).ToCustomList<DocumentSearchResult, DocumentSearchResultList>();
                    }

                    // Binding a new list drops any ticks made on the previous one, so the Outlook
                    // attach button is disabled until AddOrRemoveFiles sees a new tick.
                    this.myFileList.DataSource = this._fileList;
                    this._selectedFileList.Clear();
                    if (_requestor == AppType.Outlook)
                        this.btnOpen.IsEnabled = false;
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.trvFolders_SelectedItemChanged - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.trvFolders_SelectedItemChanged - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(DocumentExceptionHandler.GetLocalizedException(ex));
            }
        }

        /// <summary>
        /// myList PreviewMouseLeftButtonUp Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void myList_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myList_PreviewMouseLeftButtonUp - Start");

                // Clicks on the list's scroll bar parts (thumb and arrow buttons) are ignored, so
                // scrolling the suggestions does not pick an entity.
                if (e.OriginalSource is System.Windows.Controls.Primitives.Thumb || e.OriginalSource is System.Windows.Controls.Primitives.RepeatButton)
                    return;

                // The clicked list's current selection is copied into the name box in normal black
                // text.
                Entity selectedEntity = ((ListBox)e.Source).SelectedItem as Entity;
                if (selectedEntity != null)
                {
                    this.txtEntityName.Text = selectedEntity.DisplayNameWithID;
                    this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                    this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Normal"));
                }

                Entity tempEntity = null;
                this.trvFolders.Items.Clear();
                this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                // The name is resolved by an exact, case-insensitive DisplayNameWithID match
                // against _entities. A match rebuilds the folder tree for that entity; no match
                // clears the selection.
                tempEntity = this._entities.FirstOrDefault(m => m.DisplayNameWithID.Equals(this.txtEntityName.Text, StringComparison.CurrentCultureIgnoreCase));
                if (tempEntity != null)
                {
                    this.GetAndBindEntityData(tempEntity);
                }
                else
                {
                    this.ClearEntityData();
                }

                // The popup is hidden and focus moves to the folder tree, so the user can pick a
                // folder next; marking the event handled stops the list from processing the click
                // further.
                this.SetAutoSuggestVisibility(Visibility.Collapsed);
                this.trvFolders.Focus();
                e.Handled = true;

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myList_PreviewMouseLeftButtonUp - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myList_PreviewMouseLeftButtonUp - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// myList PreviewKeyDown Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void myList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myList_PreviewKeyDown - Start");

                // Escape only hides the suggestions and leaves the typed text as it is.
                if (e.Key == Key.Escape)
                {
                    this.SetAutoSuggestVisibility(Visibility.Collapsed);
                    e.Handled = true;
                }
                else if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    // _fromListBox is set before the text is replaced, so
                    // txtEntityName_TextChanged does not run a new search for the chosen name.
                    _fromListBox = true;
                    Entity selectedEntity = this.myList.SelectedItem as Entity;
                    if (selectedEntity != null)
                    {
                        this.txtEntityName.Text = selectedEntity.DisplayNameWithID;
                        this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                        this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Normal"));
                    }

                    Entity tempEntity = null;
                    this.trvFolders.Items.Clear();
                    this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                    // Resolution works as for a mouse pick: an exact DisplayNameWithID match binds
                    // the entity and its folder tree, and no match clears the selection.
                    tempEntity = this._entities.FirstOrDefault(m => m.DisplayNameWithID.Equals(this.txtEntityName.Text, StringComparison.CurrentCultureIgnoreCase));
                    if (tempEntity != null)
                    {
                        this.GetAndBindEntityData(tempEntity);
                    }
                    else
                    {
                        this.ClearEntityData();
                    }

                    this.trvFolders.Focus();
                    this.SetAutoSuggestVisibility(Visibility.Collapsed);
                    e.Handled = true;
                }
                else if (e.Key == Key.Back)
                {
                    // Backspace sends focus back to the name box so the user can keep editing; the
                    // key is not marked handled.
                    this.txtEntityName.Focus();
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myList_PreviewKeyDown - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myList_PreviewKeyDown - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// Entity Name Text Changed Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void txtEntityName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_TextChanged - Start");

                // The search runs only for text the user typed; changes made by code set
                // _fromListBox first, and the myList check covers calls made before the list
                // exists.
                if (!_fromListBox && this.myList != null)
                {
                    string nameToBeSearched = this.txtEntityName.Text;
                    if (!string.IsNullOrEmpty(nameToBeSearched))
                    {
                        // The query is deferred, so ItemsSource re-evaluates it against the
                        // current _entities. DisplayNameWithID is shown, and EntityIntID serves as
                        // the selected value.
                        var items = this._entities.Where(entity => entity.DisplayNameWithID.ContainsAIText(nameToBeSearched));
                        this.myList.DisplayMemberPath = "DisplayNameWithID";
                        this.myList.SelectedValuePath = "EntityIntID";
                        this.myList.ItemsSource = items;
                        // The first match is preselected, so pressing Enter in the list picks it
                        // straight away.
                        if (this.myList.HasItems)
                        {
                            this.myList.SelectedIndex = 0;
                            SetAutoSuggestVisibility(Visibility.Visible);
                        }
                        else
                        {
                            // When nothing matches, the folder tree is emptied so no folders of an
                            // earlier entity stay on screen.
                            this.trvFolders.Items.Clear();
                        }
                    }
                }

                // Reset on every call, so a suppression set by code lasts for only one text
                // change.
                _fromListBox = false;
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_TextChanged - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_TextChanged - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// txtEntityName Preview KeyDown Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void txtEntityName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_PreviewKeyDown - Start");

                if (e.Key == Key.Escape)
                {
                    this.SetAutoSuggestVisibility(Visibility.Collapsed);
                    e.Handled = true;
                }
                else if (e.Key == Key.Down)
                {
                    // Flags that focus is moving into the suggestion list on purpose, so the
                    // LostFocus logic does not resolve or clear the half-typed name.
                    this._fromNavigationKeys = true;
                    string nameToBeSearched = this.txtEntityName.Text;
                    var items = this._entities.Where(entity => entity.DisplayNameWithID.ContainsAIText(nameToBeSearched));
                    this.myList.DisplayMemberPath = "DisplayNameWithID";
                    this.myList.SelectedValuePath = "EntityIntID";
                    this.myList.ItemsSource = items;
                    if (this.myList.HasItems)
                    {
                        this.myList.SelectedIndex = 0;
                        SetAutoSuggestVisibility(Visibility.Visible);
                        // Focus moves into the list only when it has items; otherwise the popup is
                        // hidden.
                        this.myList.Focus();
                    }
                    else
                    {
                        SetAutoSuggestVisibility(Visibility.Collapsed);
                    }
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_PreviewKeyDown - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_PreviewKeyDown - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// txtEntityName LostKeyboardFocus Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void txtEntityName_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_LostKeyboardFocus - Start");

                // Moving focus onto a suggestion item is not treated as leaving the box, so a
                // mouse pick in the list is not undone by name resolution here.
                if (!(e.NewFocus is System.Windows.Controls.ListBoxItem))
                {
                    // A null event argument is fine here, because txtEntityName_LostFocus does not
                    // read it.
                    this.txtEntityName_LostFocus(sender, null);
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_LostKeyboardFocus - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_LostKeyboardFocus - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// txtEntityName LostFocus Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void txtEntityName_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_LostFocus - Start");

                // The whole resolution is skipped while the Down key has sent focus into the
                // suggestion list.
                if (!this._fromNavigationKeys)
                {
                    // While the suggestion popup is visible and the list itself does not have
                    // focus, the handler returns early and leaves the typed name unresolved.
                    if (this.entityCanvas.Visibility == Visibility.Visible && !this.myList.IsFocused)
                    {
                        return;
                    }

                    this.SetAutoSuggestVisibility(Visibility.Collapsed);

                    Entity tempEntity = null;
                    // Text equal to the placeholder is never looked up, so tempEntity stays null
                    // and the selection is cleared.
                    if (!this.txtEntityName.Text.Trim().Equals((string)this.txtEntityName.Tag, StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                        tempEntity = this._entities.FirstOrDefault(m => m.DisplayNameWithID.Equals(this.txtEntityName.Text, StringComparison.CurrentCultureIgnoreCase));
                    }

                    if (tempEntity != null)
                    {
                        this.GetAndBindEntityData(tempEntity);
                    }
                    else
                    {
                        this.ClearEntityData();
                    }

                    // An empty or blank box gets the placeholder back in grey italic.
                    if (this.txtEntityName.Text.Trim() == string.Empty)
                    {
                        this.txtEntityName.Text = this.txtEntityName.Tag.ToString();
                        this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FFB9B9B9"));
                        this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Italic"));
                    }

                    // The final styling follows the text: the placeholder is grey italic and
                    // anything else is black, so a name that did not resolve still shows in black.
                    if (this.txtEntityName.Text.Trim().Equals(this.txtEntityName.Tag.ToString().Trim(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FFB9B9B9"));
                        this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Italic"));
                    }
                    else
                    {
                        this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                    }
                }

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_LostFocus - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_LostFocus - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }

        /// <summary>
        /// txtEntityName GotFocus Event Handler
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void txtEntityName_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_GotFocus - Start");

                // Regaining focus ends any Down-key navigation, so the next LostFocus resolves
                // normally.
                this._fromNavigationKeys = false;
                // The placeholder is removed on focus, so typing starts from an empty box in
                // normal style.
                if (this.txtEntityName.Text.Trim().Equals((string)this.txtEntityName.Tag, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.txtEntityName.Text = string.Empty;
                    this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
                    this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Normal"));
                }
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_GotFocus - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.txtEntityName_GotFocus - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void myFileList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Double-click opens a document only for non-Outlook hosts; in Outlook mode files
                // are chosen with the ShowInChart tick command instead.
                if (_requestor != AppType.Outlook)
                {
                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myFileList_MouseDoubleClick - Start");

                    var selectedRecord = this.myFileList.ActiveRecord as DataRecord;
                    if (selectedRecord == null) return;

                    var item = selectedRecord.DataItem;

                    var selectedDocument = selectedRecord.DataItem as DocumentSearchResult;
                    if (selectedDocument == null) return;

                    this.OpenDocument(selectedDocument);

                    UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myFileList_MouseDoubleClick - End");
                }
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.myFileList_MouseDoubleClick - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(DocumentExceptionHandler.GetLocalizedException(ex));
            }
        }
        #endregion

        #region Private Methods
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void btnRefreshBusinessUnit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnRefreshBusinessUnit_Click - Start");
                // Uses the firm id stored by InitializeComboBoxes, so the refresh needs the window
                // to have loaded first.
                EntityHelper.DoIncrementalSync(EntityHelper.FirmIntIDForSyncTimer);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnRefreshBusinessUnit_Click - End");
            }
            catch (Exception ex)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.btnRefreshBusinessUnit_Click - Error");
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(ex.ToString());
                this._uiService.Handle(ex);
            }
        }
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "objects are being disposed.")]
        private void InitializeComboBoxes()
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.InitializeComboBoxes - Start");
            // The user is fetched once here and kept in _currentUser for the rest of the dialog's
            // life.
            User currentUser = DocumentHelper.GetUser();
            this._currentUser = currentUser;
            EntityHelper.FirmIntIDForSyncTimer = this._currentUser.FirmIntID;
            EntityList firms = EntityHelper.GetFirms(currentUser.FirmIntID);
            // Without a firm for the user, the Open button is disabled and both combos are left
            // unfilled.
            if (firms == null || firms.Count == 0)
            {
                this.btnOpen.IsEnabled = false;
                return;
            }

            // The first firm returned becomes the source entity whose FirmIntID every entity
            // lookup uses.
            this._sourceEntity = firms[0];

            //Entity Type Combo box
            this._selectedUserIntID = currentUser.UserIntID;
            // A Recent Entities item is appended after the standard entity types. Its Name matches
            // the constant tested in cmbEntityType_SelectionChanged, which sends that choice down
            // the recent-files path.
            EntityList entityListForEntityTypeCombo = EntityHelper.GetEntityComboItems(this._sourceEntity);
            entityListForEntityTypeCombo.Add(new Entity { DisplayName = Melrilix.Document.Ui.Resources.Common.Const_Entity_RecentEntities, Name = Melrilix.Document.Ui.Resources.Common.Const_Entity_RecentEntities });
            this.cmbEntityType.DisplayMemberPath = "DisplayName";
            this.cmbEntityType.SelectedValuePath = "DisplayName";
            this.cmbEntityType.ItemsSource = entityListForEntityTypeCombo;

            //File Type Combo
            DataTable table = new DataTable();
            // A two-column table feeds the file-type combo: FileType is the shown text and
            // FileExtension is the value that cmbFileType_SelectionChanged switches on.
            table.Locale = System.Globalization.CultureInfo.CurrentCulture;
            table.Columns.Add("FileType", typeof(string));
            table.Columns.Add("FileExtension", typeof(string));
            DataRow rowFileType;
            // The Word rows' values must match the case labels in cmbFileType_SelectionChanged.
            // The first row, "all", is the one selected by default.
            if (_requestor == AppType.Word)
            {
                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_AllWordDocuments;
                rowFileType["FileExtension"] = "all";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Word2007;
                rowFileType["FileExtension"] = "docx";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Word2003AndPrior;
                rowFileType["FileExtension"] = "doc";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Word2007Template;
                rowFileType["FileExtension"] = "dotx";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Word2003Template;
                rowFileType["FileExtension"] = "dot";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Xml;
                rowFileType["FileExtension"] = "xml";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_WebPageFile;
                rowFileType["FileExtension"] = "htm";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_WebPageSingle;
                rowFileType["FileExtension"] = "mhtml";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_RTF;
                rowFileType["FileExtension"] = "rtf";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Text;
                rowFileType["FileExtension"] = "txt";
                table.Rows.Add(rowFileType);

                // The docm row reuses the Word 2007 label that the docx row also shows.
                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Word2007;
                rowFileType["FileExtension"] = "docm";
                table.Rows.Add(rowFileType);

                // This starting list is replaced as soon as SelectedIndex is set below, because
                // the file-type handler rebuilds it from the selected row.
                this._selectedExtList.Add(".docx");
                this._selectedExtList.Add(".dotx");
                this._selectedExtList.Add(".doc");
                this._selectedExtList.Add(".dot");
                this._selectedExtList.Add(".xml");
                this._selectedExtList.Add(".html");
                this._selectedExtList.Add(".htm");
                this._selectedExtList.Add(".mhtml");
                this._selectedExtList.Add(".rtf");
                this._selectedExtList.Add(".txt");
            }
            else if (_requestor == AppType.Excel)
            {
                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_AllExcelFiles;
                rowFileType["FileExtension"] = "allexcel";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Excel2007;
                rowFileType["FileExtension"] = "xlsx";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Excel2003AndPrior;
                rowFileType["FileExtension"] = "xls";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Excel2007Template;
                rowFileType["FileExtension"] = "xltx";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Excel2003Template;
                rowFileType["FileExtension"] = "xlt";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_CSV;
                rowFileType["FileExtension"] = "csv";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Text;
                rowFileType["FileExtension"] = "txt";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_Xml;
                rowFileType["FileExtension"] = "xml";
                table.Rows.Add(rowFileType);

                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_MacroEnabledExcel;
                rowFileType["FileExtension"] = "xlsm";
                table.Rows.Add(rowFileType);

                this._selectedExtList.Add(".xlsx");
                this._selectedExtList.Add(".xls");
                this._selectedExtList.Add(".xltx");
                this._selectedExtList.Add(".xlt");
                this._selectedExtList.Add(".csv");
                this._selectedExtList.Add(".txt");
                this._selectedExtList.Add(".xml");
                this._selectedExtList.Add(".xlsm");
            }
            else
            {
                // Any other host, including Outlook, gets a single all-files row, whose ".*"
                // marker turns off extension filtering.
                rowFileType = table.NewRow();
                rowFileType["FileType"] = Library.Properties.Resources.OpenFromDocument_FileType_AllFiles;
                rowFileType["FileExtension"] = "allFiles";
                table.Rows.Add(rowFileType);
                this._selectedExtList.Add(".*");
            }

            this.cmbFileType.DisplayMemberPath = "FileType";
            this.cmbFileType.SelectedValuePath = "FileExtension";
            this.cmbFileType.ItemsSource = table.DefaultView;
            // Selecting the first row fires cmbFileType_SelectionChanged, which sets the extension
            // list and calls the folder handler; no tree node is selected yet at this point.
            this.cmbFileType.SelectedIndex = 0;
            // The grid starts bound to the empty list created with the field.
            this.myFileList.DataSource = this._fileList;
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.InitializeComboBoxes - End");
        }

        /// <summary>
        /// Maps FileService entity types to the SearchService enum member of the same name.
        /// </summary>
        private SearchService.EntityType ConvertToSearhEntityType(FileService.EntityType inputType)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.ConvertToSearhEntityType - Start");
            switch (inputType)
            {
                case FileService.EntityType.Client:
                    return SearchService.EntityType.Client;
                case FileService.EntityType.Staff:
                    return SearchService.EntityType.Staff;
                case FileService.EntityType.Nonclient:
                    return SearchService.EntityType.Nonclient;
                case FileService.EntityType.Shareholder:
                    return SearchService.EntityType.Shareholder;
                case FileService.EntityType.Project:
                    return SearchService.EntityType.Project;
                case FileService.EntityType.Firm:
                    return SearchService.EntityType.Firm;
                case FileService.EntityType.Library:
                    return SearchService.EntityType.Library;
                case FileService.EntityType.Personal:
                    return SearchService.EntityType.Personal;
                case FileService.EntityType.BusinessUnit:
                    return SearchService.EntityType.BusinessUnit;
                case FileService.EntityType.Office:
                    return SearchService.EntityType.Office;
                case FileService.EntityType.Distribution:
                    return SearchService.EntityType.Distribution;
                case FileService.EntityType.Incoming:
                    return SearchService.EntityType.Incoming;
                case FileService.EntityType.Collaboration:
                    return SearchService.EntityType.Collaboration;
                // Any type without a case of its own is mapped to Firm.
                default:
                    return SearchService.EntityType.Firm;
            }
        }

        private void ClearEntityData()
        {
            // Resets the selection to the current user's firm and empties the tree. It also sets
            // _fromListBox, so the next text change made by code skips the suggestion search.
            if (this._resetEnityValues)
            {
                this._selectedFirmIntID = this._currentUser.FirmIntID;
                this._selectedEntityType = FileService.EntityType.Firm;
                this._selectedEntityIntID = 0;
                this._selectedUserIntID = this._currentUser.UserIntID;
                this.trvFolders.Items.Clear();
                _fromListBox = true;
            }
        }

        /// <summary>
        /// Set Visibility of Auto Suggest Entity Name Pop up
        /// </summary>
        /// <param name="visibility">Visibility</param>
        private void SetAutoSuggestVisibility(Visibility visibility)
        {
            // The popup canvas and list take the name box's current width so they line up beneath
            // it. The height is fixed at 147.
            this.entityCanvas.Width = this.txtEntityName.ActualWidth;
            this.myList.Width = this.txtEntityName.ActualWidth;
            int myListCount = this.myList.Items.Count;
            this.entityCanvas.Height = 147;
            this.myList.Height = this.entityCanvas.Height;
            // Any value other than Visible is turned into Hidden, so a Collapsed request still
            // keeps the popup's layout space.
            if (visibility == Visibility.Visible)
            {
                this.entityCanvas.Visibility = visibility;
            }
            else
            {
                this.entityCanvas.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Gets and binds entity data.
        /// </summary>
        /// <param name="selectedEntity">The selected entity.</param>
        private void GetAndBindEntityData(Entity selectedEntity)
        {
            // Delegates to the full overload with zero folder ids.
            this.GetAndBindEntityData(selectedEntity, 0, 0);
        }

        /// <summary>
        /// Gets and binds entity data.
        /// </summary>
        /// <param name="selectedEntity">The selected entity.</param>
        /// <param name="folderIntId">The folder int id.</param>
        /// <param name="collaborationFolderIntId">The collaboration folder int id.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Objects are being disposed.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void GetAndBindEntityData(Entity selectedEntity, long folderIntId, long collaborationFolderIntId)
        {
            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.GetAndBindEntityData - Start");

            // A null entity resets the selection to the current user's firm and leaves the tree
            // and text as they are.
            if (selectedEntity == null)
            {
                this._selectedFirmIntID = this._currentUser.FirmIntID;
                this._selectedEntityType = FileService.EntityType.Firm;
                this._selectedEntityIntID = 0;
                this._selectedUserIntID = this._currentUser.UserIntID;
                return;
            }

            EntityFolderList entityFolders = null;
            this._selectedFirmIntID = selectedEntity.FirmIntID;
            // Converts the AdminService entity type to its FileService equivalent. A type with no
            // case here leaves _selectedEntityType at its previous value.
            switch (selectedEntity.EntityType)
            {
                case AdminService.EntityType.Client:
                    this._selectedEntityType = FileService.EntityType.Client;
                    break;
                case AdminService.EntityType.Staff:
                    this._selectedEntityType = FileService.EntityType.Staff;
                    break;
                case AdminService.EntityType.Nonclient:
                    this._selectedEntityType = FileService.EntityType.Nonclient;
                    break;
                case AdminService.EntityType.Shareholder:
                    this._selectedEntityType = FileService.EntityType.Shareholder;
                    break;
                case AdminService.EntityType.Project:
                    this._selectedEntityType = FileService.EntityType.Project;
                    break;
                case AdminService.EntityType.Firm:
                    this._selectedEntityType = FileService.EntityType.Firm;
                    break;
                case AdminService.EntityType.BusinessUnit:
                    this._selectedEntityType = FileService.EntityType.BusinessUnit;
                    break;
                case AdminService.EntityType.Office:
                    this._selectedEntityType = FileService.EntityType.Office;
                    break;
                case AdminService.EntityType.Distribution:
                    this._selectedEntityType = FileService.EntityType.Distribution;
                    break;
                case AdminService.EntityType.Incoming:
                    this._selectedEntityType = FileService.EntityType.Incoming;
                    break;
                case AdminService.EntityType.Collaboration:
                    this._selectedEntityType = FileService.EntityType.Collaboration;
                    break;
                case AdminService.EntityType.Library:
                    this._selectedEntityType = FileService.EntityType.Library;
                    break;
            }

            this._selectedEntityIntID = selectedEntity.EntityIntID;
            // _fromListBox is set before the text is assigned, so showing the entity's name does
            // not reopen the suggestion search.
            _fromListBox = true;
            this.txtEntityName.Text = selectedEntity.DisplayNameWithID;
            this.txtEntityName.Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF000000"));
            this.txtEntityName.FontStyle = (FontStyle)(new FontStyleConverter().ConvertFromString("Normal"));

            // The folders are fetched before the tree is cleared. The tree is then rebuilt with
            // one root node for this entity, holding its folders.
            entityFolders = FileServiceManager.GetFolders(selectedEntity.EntityType, selectedEntity.EntityIntID);

            this.trvFolders.Items.Clear();
            var treeviewItem = CreateTreeViewItem(selectedEntity);
            FileServiceManager.PopulateFoldersForTreeViewItem(treeviewItem, selectedEntity, selectedEntity.Name, selectedEntity.EntityType, entityFolders, Guid.Empty);
            this.trvFolders.Items.Add(treeviewItem);

            UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.GetAndBindEntityData - End");
        }

        /// <summary>
        /// Open Documents
        /// </summary>
        /// <param name="selectedDocuments">Selected DocumentSearchResult list</param>
        private void OpenDocuments(DocumentSearchResultList selectedDocuments)
        {
            try
            {
                // A wait cursor is shown for the whole operation, and the finally block restores
                // the arrow even when an exception reaches btnOpen_Click.
                this.Cursor = Cursors.Wait;

                string message = string.Empty;

                List<SecurityPermissionResponse> permission = null;
                IEnumerable<SecurityPermissionResponse> noPermission = null;
                string temp = "";
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenDocuments - Start");
                PFXMessageBoxResult result = PFXMessageBoxResult.Yes;
                MetadataList resultFiles = new MetadataList();
                // Collects the GUIDs of every ticked document for the metadata request.
                BindingList<Guid> selectedDocumentsGuids = selectedDocuments.Select(m => m.FileGuid).ToBindingList();
                // Each pass requests metadata for the whole GUID list, so after the loop
                // resultFiles covers every selected document. With no selection the loop is
                // skipped and resultFiles stays empty.
                foreach (var item in selectedDocuments)
                {
                    resultFiles = FileServiceManager.GetMetadataByFileGuids(selectedDocumentsGuids);
                }
                // Showing the denial does not stop the flow; the denied files are taken out later
                // through GetDeniedFileGuids.
                if (FileAttachmentHelper.HasDenySensitivityLevel(resultFiles))
                {
                    FileAttachmentHelper.ShowDeny(resultFiles);
                }

                // result stays Yes unless some file is at the prompt sensitivity level and the
                // user answers the confirmation differently.
                if (FileAttachmentHelper.HasPromptSensitivityLevel(resultFiles))
                {
                    result = FileAttachmentHelper.ShowConfirmation(resultFiles);
                }

                // No keeps the dialog open and clears SelectedFiles. Cancel goes on without the
                // files at the prompt level.
                if (result == PFXMessageBoxResult.No)
                {
                    this.SelectedFiles.Clear();
                    return;
                }

                // Denied files are always excluded; prompt-level files are excluded as well when
                // the user chose Cancel.
                List<Guid> removedGuids = new List<Guid>();
                removedGuids.AddRange(FileAttachmentHelper.GetDeniedFileGuids(resultFiles));
                if (result == PFXMessageBoxResult.Cancel)
                {
                    removedGuids.AddRange(FileAttachmentHelper.GetPromptFileGuids(resultFiles));
                }

                // The filter is deferred but stable, since removedGuids is not changed afterwards.
                // Both guidsToAttach and the public OutlookMetadataList are built from the
                // remaining files.
                var resultFilesNew = resultFiles.Where(d => !removedGuids.Contains(d.FileGUID));
                BindingList<Guid> guidsToAttach = resultFilesNew.Select(d => d.FileGUID).ToBindingList();
                this.OutlookMetadataList = resultFilesNew.ToBindingList();

                if (this.OutlookMetadataList.Count > 0)
                {
                    // Read permission is checked only for the files that survived the sensitivity
                    // screening.
                    permission = FileServiceManager.GetPermission(guidsToAttach.ToList(), FilePermission.Read);
                    if (permission != null)
                    {
                        // Each file without read permission is added to a message list and removed
                        // from both the download GUIDs and OutlookMetadataList.
                        noPermission = permission.Where(a => a.HasPermission == false);
                        foreach (SecurityPermissionResponse noPerm in noPermission)
                        {
                            // Assumes each refused GUID appears exactly once in resultFilesNew.
                            // The names build up as "a.docx,\nb.xlsx,\n".
                            temp = temp + resultFilesNew.Where(a => a.FileGUID == noPerm.FileGuid).SingleOrDefault().SourceFileName + ",\n";

                            //find the file and remove it from the selection & permission list
                            guidsToAttach.Remove(noPerm.FileGuid);
                            OutlookMetadataList.Remove(OutlookMetadataList.Where(a => a.FileGUID == noPerm.FileGuid).SingleOrDefault());
                        }

                        if (temp != string.Empty)
                        {
                            // Removes the final ",\n" (two characters), so "a.docx,\nb.xlsx,\n"
                            // becomes "a.docx,\nb.xlsx" before it is formatted into the notice.
                            temp = temp.Substring(0, temp.Length - 2);
                            string msgReadOnly = string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.OfficeAddin.Security_NoPermissionSendAsAttachmentEdit, temp);
                            PFXMessageBox.Show(msgReadOnly, PFXMessageBoxType.Information);
                        }

                        if (guidsToAttach.Count > 0)  //Exclude documents and only attach remaining documents.
                        {
                            this.DownloadSelectedFile(guidsToAttach);
                        }
                    }
                }

                // The dialog closes with DialogResult true even when every file was excluded; the
                // caller then finds SelectedFiles empty.
                this.DialogResult = true;
                this.Close();

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenDocuments - End");
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Open Document
        /// </summary>
        /// <param name="selectedDocument">DocumentSearchResult</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void OpenDocument(DocumentSearchResult selectedDocument)
        {
            try
            {
                // The cursor is restored in the finally block on every exit, including the early
                // returns below.
                this.Cursor = Cursors.Wait;
                string selectedFileStatus = string.Empty;
                List<Guid> selectedDocumentGuid = null;
                List<SecurityPermissionResponse> permission = null;
                bool isEditingDocument = false;
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenDocument - Start");

                // StateInfo packages the current user and the single document, as metadata, for
                // FileServiceManager.CheckOutFiles.
                StateInfo stateInfo = new StateInfo();
                stateInfo.CurrentUser = this._currentUser;
                MetadataList documentsList = new MetadataList();
                documentsList.Add(selectedDocument.ToMetadata());
                stateInfo.Documents = documentsList;
                selectedDocumentGuid = new List<Guid>();
                selectedDocumentGuid.Add(selectedDocument.FileGuid);

                //If the selected file is not checked out then check out the file.
                if (selectedDocument.Status == "I")
                {
                    //if the file is edited directly then it has to be checked-out as edited directly.
                    if (selectedDocument.StorageCategory.Equals("E"))
                    {
                        // A StorageCategory of "E" makes the check-out run with the editing flag
                        // set.
                        isEditingDocument = true;
                    }

                    // Checks the file out for the current user with the expected check-in date
                    // from FileServiceManager. The returned string becomes the file's key in
                    // SelectedFiles.
                    selectedFileStatus = FileServiceManager.CheckOutFiles(stateInfo, FileServiceManager.GetExpectedCheckinDate(), string.Empty, null, this._currentUser.UserIntID, true, isEditingDocument);

                    // An empty result returns without setting DialogResult, so the dialog stays
                    // open.
                    if (string.IsNullOrEmpty(selectedFileStatus))
                    {
                        return;
                    }

                    // Dictionary.Add throws if the same key is already present; btnOpen_Click or
                    // the double-click handler catches and reports that.
                    this.SelectedFiles.Add(selectedFileStatus, selectedDocument.ToMetadata());
                }
                else
                {
                    // Edit permission is requested for the single document GUID, so the first
                    // response is the one for this file.
                    permission = FileServiceManager.GetPermission(selectedDocumentGuid, FilePermission.Edit);

                    if (permission != null)
                    {
                        // Without edit permission, the message names the user shown in
                        // CheckedOutUserName, chosen by status code. Any status other than E, O or
                        // L leaves the message empty.
                        if (!permission[0].HasPermission)
                        {
                            string message = string.Empty;
                            switch (selectedDocument.Status)
                            {
                                case "E":
                                    message = string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.Module.DCService_FileIsDirectEditedBy, selectedDocument.CheckedOutUserName);
                                    break;
                                case "O":
                                    message = string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.Module.DCService_FileIsCheckedOutBy, selectedDocument.CheckedOutUserName);
                                    break;
                                case "L":
                                    message = string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.Module.DCService_FileIsLockedBy, selectedDocument.CheckedOutUserName);
                                    break;
                            }

                            PFXMessageBox.Show(PFXMessageBoxType.Warning, Library.Properties.Resources.OpenFromDocument_Msg_Title_DirectEdit, message, string.Empty, PFXMessageBoxImage.Exclamation);
                            return;
                        }
                        // The status name is placed into the confirmation text; any status other
                        // than L, E or O gives an empty name.
                        string strAllowCheckIn = string.Empty;
                        switch (selectedDocument.Status)
                        {
                            case "L":
                                strAllowCheckIn = Library.Properties.Resources.OpenFromDocument_FileStatus_Locked;
                                break;
                            case "E":
                                strAllowCheckIn = Library.Properties.Resources.OpenFromDocument_FileStatus_Editing;
                                break;
                            case "O":
                                strAllowCheckIn = Library.Properties.Resources.OpenFromDocument_FileStatus_CheckedOut;
                                break;
                        }

                        string MsgReadOnly = string.Format(CultureInfo.CurrentCulture, Library.Properties.Resources.OpenFromDocument_Msg_OpenReadOnly, strAllowCheckIn);
                        // A return value of 1 downloads the file into a temp folder. Any other
                        // value closes the dialog with DialogResult false. When GetPermission
                        // returns null, neither path runs and the dialog closes with true and no
                        // file added.
                        int result = PFXMessageBox.ShowCustomMessageBox(Library.Properties.Resources.OpenFromDocument_Msg_Title_ReadOnly, MsgReadOnly, 0, Melrilix.Document.Ui.Resources.Common.Button_Yes, Melrilix.Document.Ui.Resources.Common.Button_No, string.Empty, 2);
                        if (result == 1)
                        {
                            this.DownloadSelectedFile(selectedDocument);
                        }
                        else
                        {
                            this.DialogResult = false;
                            this.Close();
                            return;
                        }
                    }
                }

                // Reached after a successful check-out or a download; both record the file in
                // SelectedFiles before the dialog closes.
                this.DialogResult = true;
                this.Close();

                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenDocument - End");
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Download Selected File
        /// </summary>
        /// <param name="selectedDocument">Document To Be Downloaded</param>
        private void DownloadSelectedFile(DocumentSearchResult selectedDocument)
        {
            // Each download gets its own folder, named by a new GUID, under "Office Addin" in the
            // temp path, so documents with the same name never overwrite one another.
            Guid tempGuid = System.Guid.NewGuid();

            // Path.GetFileName keeps only the last part of the stored name. For example,
            // "Plan.docx" becomes "<temp>\Office Addin\<guid>\Plan.docx".
            string file = Path.Combine(Path.GetTempPath(), "Office Addin\\" + tempGuid + "\\" + Path.GetFileName(selectedDocument.FileName));
            if (!Directory.Exists(Path.Combine(Path.GetTempPath(), "Office Addin\\" + tempGuid)))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Office Addin\\" + tempGuid));
            }

            // Downloads the source form of the document at the version shown in the search result
            // and writes it to the local path.
            Stream dataStream = FileServiceManager.DownloadDocument(selectedDocument.FileGuid, (int?)selectedDocument.Version, FileDownloadType.Source);
            dataStream.WriteToFile(file);

            // The local path is the key, paired with the document's metadata, for the caller to
            // open.
            this.SelectedFiles.Add(file, selectedDocument.ToMetadata());
        }

        private void DownloadSelectedFile(BindingList<Guid> documentGuidsToAttach)
        {
            var user = DocumentHelper.GetUser();
            string downloadPath;
            string outPath = null;
            CompressionData compressionData = null;
            // The server bundles all the requested files into one compressed file, which is
            // fetched in a single download.
            using (var dSProxy = new DocumentServiceClient("DocumentServiceEndpoint"))
            {
                //Compress Files Before Downloading
                compressionData = dSProxy.CompressFiles(documentGuidsToAttach);
            }

            // The archive is fetched through the separate file-transfer endpoint and written to
            // the user's temp folder under its server file name.
            using (var tSProxy = new DocumentServiceClient("DocumentFileTransferServiceEndpoint"))
            using (Stream dataStream = tSProxy.DownloadFileStream(compressionData.CompressedFilePath))
            {
                downloadPath = Path.Combine(LocalCacheManager.UserTempFolderPath, Path.GetFileName(compressionData.CompressedFilePath));
                dataStream.WriteToFile(downloadPath);
            }

            // The server copy is removed once the local copy exists, using only its file name.
            using (var dSProxy = new DocumentServiceClient("DocumentServiceEndpoint"))
            {
                //Delete Compressed File After Downloading
                dSProxy.DeleteCompressedDocument(Path.GetFileName(compressionData.CompressedFilePath));
            }

            // The archive is extracted, and the local zip is deleted once outPath holds the
            // extracted files.
            outPath = CommonHelper.UnZipFiles(downloadPath);
            File.Delete(downloadPath);

            // Each extracted file is renamed to the display name recorded for it and then
            // registered in SelectedFiles.
            foreach (string tempfile in Directory.GetFiles(outPath))
            {
                string tempfilename = Path.GetFileName(tempfile);
                // Single requires exactly one FileDetails entry whose file name matches the
                // extracted name, ignoring case; otherwise it throws.
                var helperDetails = compressionData.FileDetails.Where(c => (Path.GetFileName(c.FilePath).Equals(tempfilename, StringComparison.OrdinalIgnoreCase))).Single();
                string fileName = Path.GetFileName(helperDetails.DisplayName);

                string file = Path.Combine(outPath, fileName);
                // The extracted name is kept when the display name is empty or when the combined
                // path does not sit directly inside outPath.
                if (string.IsNullOrEmpty(fileName) || !IsDirectChildOf(outPath, file))
                {
                    fileName = tempfilename;
                    file = Path.Combine(outPath, fileName);
                }
                // Name clashes get a counter. For example, if "Plan.docx" exists, "Plan (1).docx"
                // is tried, then "Plan (2).docx", until a free name is found, so every dictionary
                // key in this call is unique.
                if (File.Exists(file))
                {
                    int i = 1;
                    do
                    {
                        file = Path.Combine(outPath, string.Format(CultureInfo.InvariantCulture, "{0} ({1}){2}", Path.GetFileNameWithoutExtension(fileName), i++, Path.GetExtension(fileName)));
                    } while (File.Exists(file));
                }

                // The file is moved, not copied, so outPath ends up holding only the renamed
                // files.
                File.Move(tempfile, file);

                // Attached files carry no metadata here; the caller reads it from
                // OutlookMetadataList instead.
                this.SelectedFiles.Add(file, null);
            }

            // The per-file details from the compression step are handed to the caller through
            // OutlookEncryptionFiles.
            if (compressionData != null)
            {
                OutlookEncryptionFiles = compressionData.FileDetails;
            }
        }

        /// <summary>
        /// Compares the full path of the folder, with trailing separators trimmed, to the parent
        /// directory of the full candidate path, ignoring case. For example, folder "C:\t\x\" and
        /// path "C:\t\x\a.doc" give "C:\t\x" on both sides, so the result is true; "C:\t\a.doc"
        /// gives false.
        /// </summary>
        private static bool IsDirectChildOf(string folder, string path)
        {
            string folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string parentFull = Path.GetDirectoryName(Path.GetFullPath(path));
            return parentFull != null && string.Equals(parentFull.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), folderFull, StringComparison.OrdinalIgnoreCase);
        }

        void XamDataGrid_InitializeRecord(object sender, Infragistics.Windows.DataPresenter.Events.InitializeRecordEventArgs e)
        {
            // Reinitialized records are skipped, so a tick the user already set is not reset.
            if (e.ReInitialize)
                return;
            DataRecord dr = e.Record as DataRecord;
            if (dr != null)
            {
                // Each newly created row starts with its ShowInChart cell set to false.
                dr.Cells["ShowInChart"].Value = false;
            }
        }

        private void ShowInChart_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is enabled only when its parameter is a search result row.
            e.CanExecute = e.Parameter is DocumentSearchResult;
        }

        private void ShowInChart_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DocumentSearchResult file = e.Parameter as DocumentSearchResult;

            // Toggles the row's membership in the ticked-file list.
            if (file != null)
                AddOrRemoveFiles(file);
        }

        private void AddOrRemoveFiles(DocumentSearchResult file)
        {
            // Membership is tested by FileIntID: an unticked file is added and a ticked one is
            // removed.
            var selectedFile = this._selectedFileList.FirstOrDefault(dp => dp.FileIntID == file.FileIntID);
            if (selectedFile == null)
            {
                this._selectedFileList.Add(file);
            }
            else
            {
                this._selectedFileList.Remove(file);
            }
            // In Outlook mode the attach button is enabled exactly while at least one file is
            // ticked; other hosts are unaffected.
            if (this._selectedFileList.Count > 0 && _requestor == AppType.Outlook)
            {
                this.btnOpen.IsEnabled = true;
            }
            else if (this._selectedFileList.Count <= 0 && _requestor == AppType.Outlook)
            {
                this.btnOpen.IsEnabled = false;
            }
        }

        #endregion
    }
}
