using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using Aml.Engine.CAEX;
using Aml.Engine.Services;
using Aml.Editor.Util;
using Aml.Editor.ViewModels.PropertyEditor;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The document of the main view model: load, save, unload, and the undo transactions.
    /// </summary>
    public partial class MainViewModel
    {
        /// <summary>
        /// The file path of a document that has not been saved yet.
        /// </summary>
        public const string NOFILE = "";

        /// <summary>
        /// The relationship of an AML container to its root document.
        /// </summary>
        internal const string RootDocumentRelationship = "http://schema.automationml.org/container/relationship/RootDocument";

        private CAEXDocument _document;
        private string _filePath = NOFILE;
        private string _statusText;
        private bool _isClosed;

        public MainViewModel()
        {
            Instance = this;
            UndoRedoService = UndoRedoService.Register();
            UniqueNameService = UniqueNameService.Register();
            LookupService = LookupService.Register();
            ValidatorService.Register();
            MergeService.Register();
            InitializeEditorApi();
        }

        /// <summary>
        /// The one main view model of the editor.
        /// </summary>
        public static MainViewModel Instance { get; private set; }

        /// <summary>
        /// True when the editor's web data could not be read.
        /// </summary>
        public static bool IsOffline { get; internal set; }

        /// <summary>
        /// The editor's name and version.
        /// </summary>
        public static string Title => $"AutomationML Editor {typeof(MainViewModel).Assembly.GetName().Version}";

        /// <summary>
        /// Keeps new names unique; suspended while objects are pasted.
        /// </summary>
        internal static UniqueNameService UniqueNameService { get; private set; }

        /// <summary>
        /// The registered query service of the documents.
        /// </summary>
        internal static LookupService LookupService { get; private set; }

        /// <summary>
        /// The undo and redo service of the documents.
        /// </summary>
        internal static UndoRedoService UndoRedoService { get; private set; }

        /// <summary>
        /// The main window.
        /// </summary>
        public Window View
        {
            get => (Window)_view;
            set => _view = value;
        }

        // Kept as object, so the view model's layout names no type of the WPF framework assembly.
        private object _view;

        private CAEXInternalLinkEditorViewModel _internalLinksViewModel;

        /// <summary>
        /// The view model of the internal links pane.
        /// </summary>
        public CAEXInternalLinkEditorViewModel InternalLinksViewModel => _internalLinksViewModel ??= new CAEXInternalLinkEditorViewModel(this);

        /// <summary>
        /// Raised when another document (or none) becomes the editor's document.
        /// </summary>
        public event EventHandler<CAEXDocument> DocumentChanged;

        /// <summary>
        /// The edited document; null when none is loaded.
        /// </summary>
        public CAEXDocument CAEXDocument
        {
            get => _document;
            set
            {
                if (_document == value)
                {
                    return;
                }

                _document = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(DocumentExists));
                DocumentChanged?.Invoke(this, value);
            }
        }

        public bool DocumentExists => CAEXDocument is not null;

        public bool DocumentExists_CAEX3 => CAEXDocument?.Schema == CAEXDocument.CAEXSchema.CAEX3_0;

        public string FilePath
        {
            get => _filePath;
            set => Set(ref _filePath, value);
        }

        /// <summary>
        /// The folder of the opened file; the temporary folder for a document that is not saved.
        /// </summary>
        public string CurrentOpenedAmlFileDirectory =>
            string.IsNullOrEmpty(FilePath) ? Path.GetTempPath() : Path.GetDirectoryName(Path.GetFullPath(FilePath));

        public DateTime FileModificationDate { get; set; }

        /// <summary>
        /// True when the document was opened from an AML container (.amlx).
        /// </summary>
        public bool IsContainer => FilePath?.EndsWith(".amlx", StringComparison.OrdinalIgnoreCase) == true;

        public string StatusText
        {
            get => _statusText;
            set => Set(ref _statusText, value);
        }

        /// <summary>
        /// Set when the editor is to close; the main window closes on it.
        /// </summary>
        public bool IsClosed
        {
            get => _isClosed;
            set => Set(ref _isClosed, value);
        }

        public bool CanRedo => CAEXDocument is not null && UndoRedoService.CanRedo(CAEXDocument);

        public bool CanUndo => CAEXDocument is not null && UndoRedoService.CanUndo(CAEXDocument);

        /// <summary>
        /// Starts an undoable change of the current document.
        /// </summary>
        public static void BeginTransaction(string name)
        {
            var document = Instance?.CAEXDocument;
            if (document is not null)
            {
                UndoRedoService.BeginTransaction(document, name);
            }
        }

        /// <summary>
        /// Ends the change; the commands ask again whether undo and redo are possible.
        /// </summary>
        public static void EndTransaction()
        {
            Instance?.RaisePropertyChanged(nameof(CanUndo));
            Instance?.RaisePropertyChanged(nameof(CanRedo));
        }

        /// <summary>
        /// Opens an AML file as the editor's document.
        /// </summary>
        internal void Load(string filePath, bool showErrors, bool isTemporary)
        {
            try
            {
                var document = CAEXDocument.LoadFromFile(filePath);
                FileModificationDate = File.GetLastWriteTime(filePath);
                FilePath = isTemporary ? NOFILE : filePath;
                CAEXDocument = document;
                DocumentLoadActions();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Xml.XmlException || ex is InvalidDataException)
            {
                StatusText = $"{filePath} could not be opened: {ex.Message}";
                if (showErrors)
                {
                    MessageDialogs.ShowError(ex.Message, "Error opening file!");
                }
            }
        }

        /// <summary>
        /// Opens the root document of an AML container as the editor's document.
        /// </summary>
        internal void LoadContainer(string filePath, bool isTemporary)
        {
            try
            {
                using (var package = Package.Open(filePath, FileMode.Open, FileAccess.Read))
                {
                    var root = package.GetRelationshipsByType(RootDocumentRelationship).FirstOrDefault()
                               ?? throw new InvalidDataException("The container has no root document.");
                    var part = package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), root.TargetUri));
                    using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
                    {
                        // Read from the container, whose parts its references name (merge reads them there).
                        CAEXDocument = CAEXDocument.LoadFromStream(stream);
                        CAEXDocument.FilePath = filePath;
                    }
                }

                FileModificationDate = File.GetLastWriteTime(filePath);
                FilePath = isTemporary ? NOFILE : filePath;
                AMLContainerEditor = new AMLContainerEditor(filePath);
                DocumentLoadActions();
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException || ex is InvalidOperationException)
            {
                StatusText = $"{filePath} could not be opened: {ex.Message}";
                MessageDialogs.ShowError(ex.Message, "Error opening file!");
            }
        }

        /// <summary>
        /// Unloads the current document. When it may be asked, the user is offered to save first; a
        /// cancelled question keeps the document and returns false.
        /// </summary>
        internal bool UnloadFile(out bool saved, bool force, bool askForSave)
        {
            saved = false;
            if (CAEXDocument is null)
            {
                return true;
            }

            if (!force && askForSave && CanUndo)
            {
                var answer = MessageDialogs.Ask("Save the changes of the current document?", "AutomationML Editor");
                if (answer == null)
                {
                    return false;
                }

                if (answer == true)
                {
                    saved = string.IsNullOrEmpty(FilePath) ? SaveAsCurrentAMLFileToDisk() : SaveCurrentAMLFileToDiskOrContainer();
                    if (!saved)
                    {
                        return false;
                    }
                }
            }

            CAEXDocument = null;
            FilePath = NOFILE;
            DocumentLoadActions();
            return true;
        }

        /// <summary>
        /// Writes the document as an AML file, unless the licence limits forbid it.
        /// </summary>
        internal void SaveToFile(string filePath)
        {
            if (!CanSaveWithoutLicense())
            {
                return;
            }

            CAEXDocument.SaveToFile(filePath, true);
            FilePath = filePath;
            StatusText = $"Saved {filePath}";
        }

        /// <summary>
        /// Writes the document as the root document of an AML container, unless the licence limits
        /// forbid it.
        /// </summary>
        internal void SaveToContainer(string filePath = null)
        {
            if (!CanSaveWithoutLicense())
            {
                return;
            }

            filePath ??= FilePath;
            var partUri = PackUriHelper.CreatePartUri(new Uri("/" + Path.ChangeExtension(Path.GetFileName(filePath), ".aml"), UriKind.Relative));
            using (var package = Package.Open(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                foreach (var old in package.GetRelationshipsByType(RootDocumentRelationship).ToList())
                {
                    package.DeleteRelationship(old.Id);
                }

                if (package.PartExists(partUri))
                {
                    package.DeletePart(partUri);
                }

                var part = package.CreatePart(partUri, "model/vnd.automationml+xml");
                using (var source = CAEXDocument.SaveToStream(true))
                using (var target = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    source.CopyTo(target);
                }

                package.CreateRelationship(partUri, TargetMode.Internal, RootDocumentRelationship);
            }

            FilePath = filePath;
            StatusText = $"Saved {filePath}";
        }
    }
}
