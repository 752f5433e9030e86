using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Aml.Tools.Licensing;
using Aml.Engine.Services.Interfaces;
using Aml.Editor.DockManager.ViewModels;
using Aml.Editor.PluginManager;
using Aml.Editor.Util;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Editor.Views.Dialogs;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.Services;
using Aml.Toolkit.ViewModel;
using HtmlAgilityPack;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Aml.Editor.Plugin.Contracts;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The editor's side of the main view model: the library trees, the panes' editors, the
    /// commands of the main window, navigation, imports from the standard's site, merging,
    /// validation, backups and the plug-in host.
    /// </summary>
    public partial class MainViewModel
    {
        private static readonly HashSet<string> InstanceTags = new HashSet<string> { "InstanceHierarchy", "InternalElement", "ExternalInterface", "InternalLink" };
        private static readonly HashSet<string> SystemUnitTags = new HashSet<string> { "SystemUnitClassLib", "SystemUnitClass", "InternalElement", "ExternalInterface", "InternalLink" };
        private static readonly HashSet<string> RoleTags = new HashSet<string> { "RoleClassLib", "RoleClass", "ExternalInterface" };
        private static readonly HashSet<string> InterfaceTags = new HashSet<string> { "InterfaceClassLib", "InterfaceClass", "ExternalInterface" };
        private static readonly HashSet<string> AttributeTypeTags = new HashSet<string> { "AttributeTypeLib", "AttributeType", "Attribute" };

        private readonly ConcurrentDictionary<string, (string DownloadLink, string Type)> _automationMlFiles =
            new ConcurrentDictionary<string, (string DownloadLink, string Type)>();

        private RelayCommand<object> _backCommand;
        private RelayCommand<object> _forwardCommand;
        private int _suspended;

        /// <summary>
        /// The library kinds offered for import: the start of the library name and the category
        /// words of the standard's site.
        /// </summary>
        public List<(string, string)> LibTypes { get; } = new List<(string, string)>
        {
            ("AutomationMLBaseRoleClassLib", "Role Class Libraries"),
            ("AutomationMLInterfaceClassLib", "Interface Class Libraries"),
            ("AutomationMLBaseAttributeTypeLib", "Attribute Type Libraries"),
            ("AutomationMLSystemUnitClassLib", "System Unit Class Libraries"),
        };

        #region trees and panes

        public AMLLibraryViewModel InstanceHierarchy { get; private set; }
        public AMLLibraryViewModel SystemUnitClassLib { get; private set; }
        public AMLLibraryViewModel RoleClassLib { get; private set; }
        public AMLLibraryViewModel InterfaceClassLib { get; private set; }
        public AMLLibraryViewModel AttributeTypeLib { get; private set; }

        /// <summary>
        /// The node that was copied last; the trees paste it.
        /// </summary>
        public AMLNodeViewModel CopiedNode { get; set; }

        /// <summary>
        /// The add and edit commands of the nodes, made once; the library trees offer them.
        /// </summary>
        internal CreatorCommands CreatorCommands { get; } = new CreatorCommands();

        internal EditorCommands EditorCommands { get; } = new EditorCommands();

        /// <summary>
        /// The properties pane of the open file.
        /// </summary>
        public CAEXFileEditorViewModel CAEXFileEditor => _fileEditor ??= new CAEXFileEditorViewModel(this);

        private CAEXFileEditorViewModel _fileEditor;

        /// <summary>
        /// The pane with the findings of the last consistency check.
        /// </summary>
        public PropertyEditorViewModel ConsistencyCheck => _consistencyCheck ??= new PropertyEditorViewModel(this) { Name = "Consistency Check" };

        private PropertyEditorViewModel _consistencyCheck;

        /// <summary>
        /// The editor of the open AML container; null for a plain file.
        /// </summary>
        public AMLContainerEditor AMLContainerEditor { get; private set; }

        /// <summary>
        /// The editor of the container part being edited.
        /// </summary>
        public AMLContainerPartEditor CurrentPartEditor { get; private set; }

        public bool IsContainerPart => CurrentPartEditor != null;

        public bool HasMultipleDocuments => AMLContainerEditor?.RootParts.Count() > 1;

        /// <summary>
        /// True while the selection of the interface lists is taken over by the command.
        /// </summary>
        public bool SelectionChange { get; set; } = true;

        /// <summary>
        /// The interfaces selected in the trees, whose links are drawn.
        /// </summary>
        public List<(bool Selected, string Name)> SelectedInterfaces { get; } = new List<(bool Selected, string Name)>();

        #endregion

        #region settings

        /// <summary>
        /// New documents are made in CAEX 3.0; otherwise in CAEX 2.15.
        /// </summary>
        public bool CAEX3Enabled
        {
            get => (bool)AMLConfig.Instance.GetPropertyValue("CAEX3");
            set
            {
                AMLConfig.Instance.SetPropertyValue("CAEX3", value);
                EditModeChanged(this, new PropertyChangedEventArgs(nameof(CAEX3Enabled)));
            }
        }

        /// <summary>
        /// The standard's libraries can be imported once the search on its site found some.
        /// </summary>
        public bool CanImportFromAutomationML => !_automationMlFiles.IsEmpty;

        #endregion

        #region commands

        public ICommand BackCommand => _backCommand ??= new RelayCommand<object>(_ => { Navigator.GoBack(); _backCommand.RaiseCanExecuteChanged(); _forwardCommand?.RaiseCanExecuteChanged(); }, _ => Navigator.CanGoBack);
        public ICommand ForwardCommand => _forwardCommand ??= new RelayCommand<object>(ForwardCommandExecute, ForwardCommandCanExecute);
        public ICommand ExitCommand => new RelayCommand<object>(ExitCommandExecute, null);
        public ICommand NewDocumentCommand => new RelayCommand<object>(NewDocumentCommandExecute, null);
        public ICommand OpenAMLCommand => new RelayCommand<object>(OpenAMLCommandExecute, null);
        public ICommand OpenAMLContainerCommand => new RelayCommand<object>(OpenAMLContainerCommandExecute, null);
        public ICommand OpenPLCOpenCommand => new RelayCommand<object>(OpenPLCOpenCommandExecute, null);
        public ICommand OpenFileFolderCommand => new RelayCommand<object>(OpenFileFolderCommandExecute, OpenFileFolderCommandCanExecute);
        public ICommand SaveAMLCommand => new RelayCommand<object>(SaveAMLCommandExecute, SaveAMLCommandCanExecute);
        public ICommand SaveAsCommand => new RelayCommand<object>(SaveAsCommandExecute, SaveAsCommandCanExecute);
        public ICommand SaveCAEXSchemaCommand => new RelayCommand<object>(SaveCAEXSchemaCommandExecute, SaveCAEXSchemaCommandCanExecute);
        public ICommand SaveLayoutCommand => new RelayCommand<object>(SaveLayoutCommandExecute, SaveLayoutCommandCanExecute);
        public ICommand RestoreLayoutCommand => new RelayCommand<object>(RestoreLayoutCommandExecute, null);
        public ICommand MaximizeActiveViewCommand => new RelayCommand<object>(MaximizeActiveViewCommandExecute, null);
        public ICommand MergeCommand => new RelayCommand<object>(MergeCommandExecute, MergeCommandCanExecute);
        public ICommand ImportFromAMLCommand => new RelayCommand<object>(ImportFromAMLCommandExecute, ImportFromAMLCommandCanExecute);
        public ICommand ImportFromFileCommand => new RelayCommand<object>(ImportFromFileCommandExecute, _ => DocumentExists);
        public ICommand UndoCommand => new RelayCommand<object>(_ => RunAndRefresh(() => UndoRedoService.Undo(CAEXDocument)), _ => CanUndo);
        public ICommand RedoCommand => new RelayCommand<object>(RedoCommandExecute, RedoCommandCanExecute);
        public ICommand LoadRootDocumentCommand => new RelayCommand<object>(LoadRootDocumentCommandExecute, LoadRootDocumentCommandCanExecute);
        public ICommand NavigationChangedCommand => new RelayCommand<object>(NavigationChangedCommandExecute, null);
        public ICommand InterfaceClassSelectionChangedCommand => new RelayCommand<object>(InterfaceClassSelectionChangedCommandExecute, null);
        public ICommand ValidateCommand => new RelayCommand<object>(_ => Validate(CAEXDocument, false), _ => DocumentExists);

        private void RunAndRefresh(Action action)
        {
            action();
            EndTransaction();
            UpdateReferenceViews();
        }

        #endregion

        #region navigation

        /// <summary>
        /// The places visited in the trees, for going back and forward.
        /// </summary>
        public NavigationService Navigator { get; } = new NavigationService();

        /// <summary>
        /// Selects the object in the tree that holds it and shows it; the flags choose whether the
        /// tree's pane is activated, the nodes opened and the place kept for navigation.
        /// changeModus tells whether the calling pane has switched its nonreactive mode; the
        /// panes keep that mode themselves, so the selection is the same either way.
        /// </summary>
        internal AMLLibraryViewModel Select(ICAEXWrapper caex, bool changeModus = false, bool activate = true, bool expand = true, bool remember = true)
        {
            if (caex?.Node == null)
            {
                return null;
            }

            var tree = new[] { InstanceHierarchy, SystemUnitClassLib, RoleClassLib, InterfaceClassLib, AttributeTypeLib }
                .FirstOrDefault(t => t != null && t.Contains(caex.Node));
            if (tree == null)
            {
                return null;
            }

            tree.SelectAndActivate(caex.Node, activate, expand);
            if (remember)
            {
                Navigator.GoTo(new LocationViewModel(CAEXFactory.Wrap(caex.Node), tree));
            }

            return tree;
        }

        #endregion

        #region document

        /// <summary>
        /// Holds back the view updates while a document is being built; DocumentLoadActions
        /// releases them.
        /// </summary>
        private void SuspendUpdate() => _suspended++;

        /// <summary>
        /// What follows every change of the document: the trees, editors, signatures and views are
        /// made for the new document.
        /// </summary>
        private void DocumentLoadActions()
        {
            _suspended = 0;
            var file = CAEXDocument?.CAEXFile;
            InstanceHierarchy = Tree(file, InstanceTags);
            SystemUnitClassLib = Tree(file, SystemUnitTags);
            RoleClassLib = Tree(file, RoleTags);
            InterfaceClassLib = Tree(file, InterfaceTags);
            AttributeTypeLib = Tree(file, AttributeTypeTags);
            if (!IsContainer)
            {
                AMLContainerEditor = null;
                CurrentPartEditor = null;
            }

            if (CAEXDocument is null || EditorApi.ActiveDocument?.FilePath != FilePath)
            {
                EditorApi.ActiveDocument = CAEXDocument is null ? null : new AML.Editor.API.AMLDocument(FilePath);
            }

            CAEXFileEditor.SetDocument(CAEXDocument, AMLContainerEditor);
            UpdateLibrarySignatures();
            UpdateReferenceViews();
            UpdateBindings();
        }

        private AMLLibraryViewModel Tree(CAEXFileType file, HashSet<string> tags)
        {
            if (file == null)
            {
                return null;
            }

            var tree = new AMLLibraryViewModel(new AMLNodeViewModel(null, file.Node, null), tags);
            tree.OfferCommands(CreatorCommands, EditorCommands);
            return tree;
        }

        /// <summary>
        /// Tells the views that every property may have changed.
        /// </summary>
        private void UpdateBindings()
        {
            if (_suspended > 0)
            {
                return;
            }

            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Redraws the link lines and the reference panes.
        /// </summary>
        internal static void UpdateReferenceViews()
        {
            Instance?.InstanceHierarchy?.UpdateLines();
            Instance?.SystemUnitClassLib?.UpdateLines();
            Instance?.RaisePropertyChanged(nameof(InternalLinksViewModel));
        }

        /// <summary>
        /// Starts a new check of the libraries against the signed library catalog.
        /// </summary>
        internal void UpdateLibrarySignatures()
        {
            LibrarySignature = new SignedLibraries();
            RaisePropertyChanged(nameof(LibrarySignature));
        }

        /// <summary>
        /// Converts the open document to the CAEX version that is now enabled.
        /// </summary>
        private void Switch()
        {
            var schema = CAEX3Enabled ? CAEXDocument.CAEXSchema.CAEX3_0 : CAEXDocument.CAEXSchema.CAEX2_15;
            if (CAEXDocument.Schema == schema)
            {
                return;
            }

            CAEXDocument = TransformationService.TransformTo(CAEXDocument, schema);
            DocumentLoadActions();
        }

        /// <summary>
        /// Converts documents between the CAEX versions.
        /// </summary>
        internal static TransformationService TransformationService { get; } = new TransformationService();

        /// <summary>
        /// Saves to the open file, or asks for one when the document has none.
        /// </summary>
        private bool SaveAMLFile() =>
            string.IsNullOrEmpty(FilePath) ? SaveAsCurrentAMLFileToDisk() : SaveCurrentAMLFileToDiskOrContainer();

        /// <summary>
        /// Validates the document and shows the findings in the consistency check pane; with
        /// showResult the pane is shown also when nothing was found. True when nothing was found.
        /// </summary>
        internal bool Validate(CAEXDocument document, bool showResult)
        {
            if (document is null)
            {
                return false;
            }

            var service = ServiceLocator.GetService<IValidator>() as ValidatorService ?? ValidatorService.Register();
            var results = service.ValidateAll(document);
            if (ConsistencyCheck.PropertyEditor is CAEXValidator validator)
            {
                validator.CreateValidationResults(results);
            }
            else
            {
                var newValidator = new CAEXValidator(document.CAEXFile, new HashSet<(System.Xml.Linq.XElement element, string replaceValue)>());
                newValidator.CreateValidationResults(results);
                ConsistencyCheck.PropertyEditor = newValidator;
            }

            StatusText = results.Count == 0 ? "The document is consistent." : $"The consistency check found {results.Count} issues.";
            if (results.Count > 0 && showResult)
            {
                return MessageDialogs.Confirm(StatusText + " Continue anyway?", Title);
            }

            return results.Count == 0;
        }

        /// <summary>
        /// Merges the libraries of the referenced document into this one (through the engine's
        /// merge service) and drops the reference. The objects that referred to it by its alias
        /// refer to the copies.
        /// </summary>
        internal void MergeExternal(ExternalReferenceType external)
        {
            var alias = external.Alias + "@";
            var merged = ServiceLocator.GetService<IMerge>().Merge(CAEXDocument, external, out var log, true);
            StatusText = log;
            if (!merged)
            {
                return;
            }

            foreach (var attribute in CAEXDocument.XDocument.Descendants().Attributes().Where(a => a.Value.StartsWith(alias)).ToList())
            {
                attribute.Value = attribute.Value.Substring(alias.Length);
            }
        }

        #endregion

        #region file dialogs

        private static OpenFileDialog CreateOpenFileDialogWithAMLFilter() =>
            new OpenFileDialog { Title = "Open AML file", DefaultExt = ".aml", Filter = "AML Files (*.aml)|*.aml" };

        private static OpenFileDialog CreateOpenFileDialogWithAMLandAMLXFilter(string defaultExtension)
        {
            var dialog = new OpenFileDialog
            {
                Title = "Open AML file or AML container",
                DefaultExt = defaultExtension,
                Filter = "AML Files (*.aml)|*.aml|AML Container (*.amlx)|*.amlx",
            };
            UseDefaultExtAsFilterIndex(dialog);
            return dialog;
        }

        /// <summary>
        /// Selects the filter whose pattern ends with the dialog's default extension.
        /// </summary>
        private static void UseDefaultExtAsFilterIndex(FileDialog dialog)
        {
            var patterns = dialog.Filter.Split('|').Where((_, i) => i % 2 == 1).ToList();
            var index = patterns.FindIndex(p => p.EndsWith(dialog.DefaultExt, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                dialog.FilterIndex = index + 1;
            }
        }

        #endregion

        #region library imports

        /// <summary>
        /// Searches the standard's site for library archives in the background.
        /// </summary>
        private BackgroundWorker AmlDownloadWorker { get; set; }

        private void SearchForAutomationMLFiles(object sender, DoWorkEventArgs e)
        {
            // The page that links the standard's libraries is a setting; without one the editor
            // offers no import from it.
            var downloadPage = Properties.Settings.Default.AutomationMLDownloadPage;
            if (string.IsNullOrEmpty(downloadPage))
            {
                return;
            }

            using var client = new HttpClient();
            using var cancel = new CancellationTokenSource();
            try
            {
                var page = new HtmlDocument();
                page.LoadHtml(client.GetStringAsync(downloadPage).Result);
                var links = page.DocumentNode.SelectNodes("//a[@href]") ?? Enumerable.Empty<HtmlNode>();
                var downloads = links.Select(l => DownloadAmlFiles(new Uri(new Uri(downloadPage), l.GetAttributeValue("href", "")).AbsoluteUri, l,
                    LibTypes.FirstOrDefault(t => l.InnerText.StartsWith(t.Item1)).Item2, cancel.Token)).ToArray();
                if ((bool)e.Argument)
                {
                    Task.WaitAll(downloads);
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is AggregateException)
            {
                IsOffline = true;
            }
        }

        private void Bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RaisePropertyChanged(nameof(CanImportFromAutomationML));
        }

        /// <summary>
        /// Imports the libraries found on the standard's site that the user chooses.
        /// </summary>
        private void ImportAutomationMLFiles()
        {
            var dialog = new LibraryImportFromMultipleFileViewModel(CAEXDocument, _automationMlFiles.ToDictionary(f => f.Key, f => f.Value));
            new ImportLibraryDialog(dialog) { Owner = View }.ShowDialog();
        }

        /// <summary>
        /// Imports the libraries of the files that the user chooses.
        /// </summary>
        private void ImportLibraries(IEnumerable<string> fileNames)
        {
            var dialog = new LibraryImportFromMultipleFileViewModel(CAEXDocument, fileNames.Select(f => (f, (string)null)));
            new ImportLibraryDialog(dialog) { Owner = View }.ShowDialog();
        }

        #endregion

        #region backups

        /// <summary>
        /// The folder of the backup copies of documents.
        /// </summary>
        internal static string BackupFolder => Path.Combine(AMLUtils.AutomationMLEditorLocalApplicationFolder, "Backup");

        /// <summary>
        /// The backup copies, newest first.
        /// </summary>
        internal static IEnumerable<string> BackupFiles =>
            Directory.Exists(BackupFolder)
                ? Directory.GetFiles(BackupFolder).OrderByDescending(File.GetLastWriteTime)
                : Enumerable.Empty<string>();

        #endregion

        #region plug-ins

        /// <summary>
        /// The editor as its plug-ins see it.
        /// </summary>
        internal PluginHost AmlEditor => _amlEditor ??= new PluginHost(this);

        private PluginHost _amlEditor;

        /// <summary>
        /// Plug-in files to move to another plug-in folder at the next start.
        /// </summary>
        internal Queue<Tuple<string, string>> PluginLocationQueue { get; } = new Queue<Tuple<string, string>>();

        private async Task<MessageDialogResult> OpenConfirmationDialog(string message)
        {
            await Task.Yield();
            return MessageBox.Show(message, Title, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK
                ? MessageDialogResult.Affirmative
                : MessageDialogResult.Negative;
        }

        /// <summary>
        /// Hands the plug-in the current document, or the given objects of it.
        /// </summary>
        private void OnPluginChanged(IAMLEditorPlugin plugin, IEnumerable<CAEXBasicObject> objects = null)
        {
            var selected = objects?.FirstOrDefault();
            if (selected != null)
            {
                Select(selected);
            }

            UpdateBindings();
        }

        /// <summary>
        /// Connects the events of a loaded plug-in to the editor's handlers.
        /// </summary>
        private void ConnectPlugin(IAMLEditorPlugin plugin)
        {
            plugin.PluginWarningRaised += plugin_PluginWarningRaised;
            plugin.SelectGeneratedCAEXObject += plugin_SelectGeneratedCAEXObject;
            if (plugin is INotifyAMLDocumentLoad documentLoad)
            {
                documentLoad.AMLDocumentLoad += OnAMLDocLoad;
            }

            if (plugin is INotifyAMLBasicObjectLoad objectLoad)
            {
                objectLoad.AMLBasicObjectLoad += OnAMLDocLoad;
            }
        }

        /// <summary>
        /// Sets the editor going once the main window is shown: the plug-ins are loaded and
        /// connected, and the search for the standard's libraries starts in the background.
        /// </summary>
        internal void Start()
        {
            AmlEditor.LoadPlugins(ConnectPlugin);
            InitializeAutomationMLSource(false);
        }

        /// <summary>
        /// Opens a part of the open container as the editor's document.
        /// </summary>
        internal void LoadContainerPart(AMLContainerEditor container, AMLContainerPartEditor part)
        {
            using (var package = System.IO.Packaging.Package.Open(container.FilePath, FileMode.Open, FileAccess.Read))
            using (var stream = package.GetPart(part.PartURI).GetStream(FileMode.Open, FileAccess.Read))
            {
                CAEXDocument = CAEXDocument.LoadFromStream(stream);
                CAEXDocument.FilePath = container.FilePath;
            }

            CurrentPartEditor = part;
            DocumentLoadActions();
        }

        #endregion
    }
}
