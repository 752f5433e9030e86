using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Editor.Views.Dialogs;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.XML;

namespace Aml.Editor.ViewModels.ExternalDataEditors
{
    /// <summary>
    /// Edits the reference "file#fragment" of an external data interface (its RefURI attribute):
    /// loads the referenced files, keeps the selected one, and builds the absolute and relative
    /// forms of the new reference. Used as it is for COLLADA; PLCopen adds its POUs and variables.
    /// </summary>
    public class ExternalDataWithMimeTypeEditorViewModel : DialogViewModel
    {
        private static Package _container;
        private static string _containerPath;

        /// <summary>The loaded documents, by the file name that the reference holds.</summary>
        protected readonly Dictionary<string, IDocument> _documents = new Dictionary<string, IDocument>();

        protected (string FilePath, string FileName)? _selectedExternalFile;

        private string _absoluteReference;
        private string _relativeReference;
        private string _fragment;
        private bool _isRelativeReference = true;

        public ExternalDataWithMimeTypeEditorViewModel(RefURIAttributeType attribute)
        {
            Attribute = attribute;
            Relationship = AutomationMLContainer.RelationshipType.AnyContent;
            HasOkButton = true;
            HasCancelButton = true;
        }

        /// <summary>The edited RefURI attribute; null when there is none.</summary>
        public RefURIAttributeType Attribute { get; }

        /// <summary>The relationship type that the referenced files have in a container.</summary>
        public AutomationMLContainer.RelationshipType Relationship { get; set; }

        /// <summary>The loaded files: the name as referenced and the file it was found at.</summary>
        public ObservableCollection<(string FilePath, string FileName)> ExternalFiles { get; } =
            new ObservableCollection<(string FilePath, string FileName)>();

        /// <summary>The names of the loaded files.</summary>
        public IEnumerable<string> Files => ExternalFiles.Select(f => f.FilePath);

        /// <summary>The selected file's name as referenced.</summary>
        public string SelectedFile
        {
            get => SelectedExternalFile?.FilePath;
            set => SelectedExternalFile = ExternalFiles.FirstOrDefault(f => f.FilePath == value) is var f && f.FilePath != null ? f : ((string, string)?)null;
        }

        public virtual (string FilePath, string FileName)? SelectedExternalFile
        {
            get => _selectedExternalFile;
            set
            {
                _selectedExternalFile = value;
                RaisePropertyChanged(nameof(SelectedExternalFile));
                RaisePropertyChanged(nameof(SelectedFile));
                if (value.HasValue)
                    MakeReference(value.Value.FileName, _fragment);
            }
        }

        /// <summary>Whether the reference is written relative to the document's folder.</summary>
        public bool IsRelativeReference
        {
            get => _isRelativeReference;
            set => Set(ref _isRelativeReference, value, nameof(IsRelativeReference));
        }

        public string AbsoluteReference
        {
            get => _absoluteReference;
            private set => Set(ref _absoluteReference, value, nameof(AbsoluteReference));
        }

        public string RelativeReference
        {
            get => _relativeReference;
            private set => Set(ref _relativeReference, value, nameof(RelativeReference));
        }

        /// <summary>
        /// Sets the reference to a file and a fragment (e.g. a global ID); the relative form is
        /// taken against the folder of the open document.
        /// </summary>
        public void MakeReference(string fileName, string fragment)
        {
            _fragment = fragment;
            var suffix = string.IsNullOrEmpty(fragment) ? "" : "#" + fragment;
            var absolute = Path.IsPathRooted(fileName) ? Path.GetFullPath(fileName) : fileName;
            AbsoluteReference = absolute + suffix;

            var documentPath = MainViewModel.Instance?.FilePath;
            var relative = fileName;
            if (Path.IsPathRooted(fileName) && !string.IsNullOrEmpty(documentPath) && Path.IsPathRooted(documentPath))
            {
                var folder = new Uri(Path.GetDirectoryName(Path.GetFullPath(documentPath)) + Path.DirectorySeparatorChar);
                relative = Uri.UnescapeDataString(folder.MakeRelativeUri(new Uri(absolute)).ToString());
            }

            RelativeReference = relative + suffix;
        }

        /// <summary>The fragment of the current reference.</summary>
        public virtual string GetFragment() => _fragment;

        /// <summary>Whether the interface refers to data that this editor handles.</summary>
        public virtual bool IsExternalInterface(ExternalInterfaceType element) => element?.RefURIAttribute != null;

        /// <summary>
        /// Loads a referenced file; a name that is not found as it is is taken relative to the open
        /// document's folder.
        /// </summary>
        public virtual bool LoadFromFile(string filename, out string resolvedFileName)
        {
            resolvedFileName = filename;
            var documentPath = MainViewModel.Instance?.FilePath;
            if (!File.Exists(filename) && File.Exists(documentPath))
                resolvedFileName = Path.Combine(Path.GetDirectoryName(documentPath) ?? "", filename.TrimStart('/'));

            if (!File.Exists(resolvedFileName))
                return false;

            if (!ExternalFiles.Contains((filename, resolvedFileName)))
            {
                ExternalFiles.Add((filename, resolvedFileName));
                RaisePropertyChanged(nameof(Files));
            }

            return true;
        }

        /// <summary>Reads a document of this editor's kind from a stream; none for plain data.</summary>
        public virtual IDocument LoadFromStream(Stream s) => null;

        /// <summary>Loads the file that the attribute refers to and selects it with its fragment.</summary>
        protected void PopulateView()
        {
            var value = Attribute?.Value;
            if (!string.IsNullOrEmpty(value))
                SelectProject(value, out _);
        }

        /// <summary>
        /// Loads and selects the file of a reference "file#fragment"; false when it can't be loaded
        /// from disk or from the open container.
        /// </summary>
        protected bool SelectProject(string referenceUri, out string fragment)
        {
            fragment = null;
            if (string.IsNullOrEmpty(referenceUri))
                return false;

            var i = referenceUri.IndexOf('#');
            var file = Uri.UnescapeDataString(i < 0 ? referenceUri : referenceUri.Substring(0, i));
            fragment = i < 0 ? null : referenceUri.Substring(i + 1);

            if (!LoadFromFile(file, out _) && !LoadFromContainer(file))
                return false;

            _fragment = fragment;
            SelectedExternalFile = ExternalFiles.First(f => f.FilePath == file);
            return true;
        }

        /// <summary>Reads a part of the open container as a document of this editor's kind.</summary>
        private bool LoadFromContainer(string file)
        {
            if (!IsPartInAMLContainer(file, Relationship, out var part))
                return false;

            using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
            {
                var document = LoadFromStream(stream);
                if (document == null)
                    return false;
                _documents[file] = document;
            }

            if (!ExternalFiles.Any(f => f.FilePath == file))
                ExternalFiles.Add((file, file));
            return true;
        }

        /// <summary>
        /// Shows the dialog for the reference <paramref name="value"/> of an interface; returns the
        /// new reference, or the old one when the dialog is not confirmed.
        /// </summary>
        public virtual string EditReference(string value, IObjectWithAttributes objWithAttributes, bool init = true)
        {
            if (init && !string.IsNullOrEmpty(value))
                SelectProject(value, out _);

            new EditColladaReference(this) { Owner = System.Windows.Application.Current.MainWindow }.ShowDialog();
            if (Result != System.Windows.Forms.DialogResult.OK || !SelectedExternalFile.HasValue)
                return value;

            return IsRelativeReference ? RelativeReference : AbsoluteReference;
        }

        /// <summary>
        /// Whether a file of a reference is a part of the open container (with the relationship,
        /// when one is given), and that part. The container stays open for reading until the
        /// document changes or a part is written.
        /// </summary>
        public static bool IsPartInAMLContainer(string path, AutomationMLContainer.RelationshipType relationship, out PackagePart part)
        {
            part = null;
            var containerPath = MainViewModel.Instance?.FilePath;
            if (string.IsNullOrEmpty(path) || MainViewModel.Instance?.IsContainer != true || !File.Exists(containerPath))
                return false;

            if (_containerPath != containerPath || _container == null)
            {
                CloseContainer();
                _container = Package.Open(containerPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                _containerPath = containerPath;
            }

            var uri = PackUriHelper.CreatePartUri(new Uri(path.TrimStart('/'), UriKind.Relative));
            if (!_container.PartExists(uri))
                return false;

            if (relationship != null && !_container.GetRelationshipsByType(relationship.Name)
                    .Any(r => PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), r.TargetUri) == uri))
                return false;

            part = _container.GetPart(uri);
            return true;
        }

        /// <summary>Writes a document into its part of the open container.</summary>
        internal static void SaveToContainerPart(PackagePart part, System.Xml.Linq.XDocument document)
        {
            var uri = part.Uri;
            var containerPath = _containerPath;
            CloseContainer();
            using (var package = Package.Open(containerPath, FileMode.Open, FileAccess.ReadWrite))
            using (var stream = package.GetPart(uri).GetStream(FileMode.Create, FileAccess.Write))
            {
                document.Save(stream);
            }
        }

        private static void CloseContainer()
        {
            _container?.Close();
            _container = null;
            _containerPath = null;
        }
    }
}
