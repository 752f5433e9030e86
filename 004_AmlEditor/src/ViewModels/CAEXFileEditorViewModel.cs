using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels
{
    using Aml.Editor.ViewModels.PropertyEditor;

    /// <summary>
    /// The file properties pane: it shows the editor of the open document's CAEX file.
    /// </summary>
    public class CAEXFileEditorViewModel : PropertyEditorViewModel
    {
        public CAEXFileEditorViewModel(MainViewModel mainViewModel) : base(mainViewModel)
        {
            Name = "File";
        }

        /// <summary>
        /// The editor of the open file; null while no document is open.
        /// </summary>
        public CAEXFileEditor Editor => PropertyEditor as CAEXFileEditor;

        /// <summary>
        /// Makes the editor of the document (and of its container, when it came from one).
        /// </summary>
        internal void SetDocument(CAEXDocument document, AMLContainerEditor container)
        {
            PropertyEditor = document == null ? null : new CAEXFileEditor(document.CAEXFile) { AutomationMLContainer = container };
            RaisePropertyChanged(nameof(PropertyEditor));
        }
    }
}

// The file's and the container's editors are property editors; the property grid's converters and
// template selectors find them in that namespace.
namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The property editor of a CAEX file, with the container it stands in.
    /// </summary>
    public class CAEXFileEditor : CAEXPropertyEditor
    {
        private AMLContainerEditor _container;

        public CAEXFileEditor()
        {
        }

        public CAEXFileEditor(CAEXFileType file)
            : base(new PropertyEditorUpdater(new HashSet<(XElement, string)>()), file)
        {
        }

        [Browsable(false)]
        public AMLContainerEditor AutomationMLContainer
        {
            get => _container;
            set => Set(ref _container, value);
        }
    }

    /// <summary>
    /// An open AML container (.amlx): its folder and its parts by their part name.
    /// </summary>
    public class AMLContainerEditor
    {
        public AMLContainerEditor(string filePath)
        {
            ContainerDirectory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            using (var package = Package.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                var roots = new HashSet<Uri>(package.GetRelationshipsByType(MainViewModel.RootDocumentRelationship)
                                                    .Select(r => PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), r.TargetUri)));
                foreach (var part in package.GetParts().Where(p => !p.Uri.OriginalString.Contains("_rels")))
                {
                    var relationship = roots.Contains(part.Uri)
                        ? AutomationMLContainer.RelationshipType.Library
                        : AMLContainerPartEditor.TypeOf(part.Uri.OriginalString);
                    AMLContainerParts[part.Uri.OriginalString] = new AMLContainerPartEditor(this, part.Uri, relationship, roots.Contains(part.Uri));
                }
            }

            FilePath = filePath;
        }

        public string FilePath { get; }

        public string ContainerDirectory { get; }

        public Dictionary<string, AMLContainerPartEditor> AMLContainerParts { get; } = new Dictionary<string, AMLContainerPartEditor>();

        /// <summary>
        /// The root documents of the container.
        /// </summary>
        public IEnumerable<AMLContainerPartEditor> RootParts => AMLContainerParts.Values.Where(p => p.IsRoot);

        /// <summary>
        /// The part names, as the property grid lists them.
        /// </summary>
        public AMLContainerPartURLCollection PartURLs => new AMLContainerPartURLCollection(this);
    }

    /// <summary>
    /// One part of an AML container.
    /// </summary>
    public class AMLContainerPartEditor
    {
        /// <summary>
        /// The file extension of the parts of each relationship type (by its last path segment).
        /// </summary>
        public static Dictionary<string, string> Extensions { get; } = new Dictionary<string, string>
        {
            [Path.GetFileName(AutomationMLContainer.RelationshipType.Library.Name)] = ".aml",
            [Path.GetFileName(AutomationMLContainer.RelationshipType.PLCopenXml.Name)] = ".xml",
            [Path.GetFileName(AutomationMLContainer.RelationshipType.Collada.Name)] = ".dae",
            [Path.GetFileName(AutomationMLContainer.RelationshipType.AnyContent.Name)] = ".*",
        };

        private readonly AMLContainerEditor _container;

        public AMLContainerPartEditor(AMLContainerEditor container, Uri partUri, AutomationMLContainer.RelationshipType relationship, bool isRoot)
        {
            _container = container;
            PartURI = partUri;
            RelationsShipType = relationship;
            IsRoot = isRoot;
        }

        public Uri PartURI { get; }

        public AutomationMLContainer.RelationshipType RelationsShipType { get; }

        public bool IsRoot { get; }

        /// <summary>
        /// The relationship type of a part, taken from its extension.
        /// </summary>
        internal static AutomationMLContainer.RelationshipType TypeOf(string partName)
        {
            switch (Path.GetExtension(partName).ToLowerInvariant())
            {
                case ".aml":
                    return AutomationMLContainer.RelationshipType.Library;
                case ".xml":
                    return AutomationMLContainer.RelationshipType.PLCopenXml;
                case ".dae":
                    return AutomationMLContainer.RelationshipType.Collada;
                default:
                    return AutomationMLContainer.RelationshipType.AnyContent;
            }
        }

        /// <summary>
        /// Opens this AML part as the editor's document.
        /// </summary>
        public void EditDocument()
        {
            MainViewModel.Instance.LoadContainerPart(_container, this);
        }
    }

    /// <summary>
    /// The part names of a container, as the property grid lists them; new parts can be added
    /// from the files of the container's folder.
    /// </summary>
    public class AMLContainerPartURLCollection : List<string>
    {
        public AMLContainerPartURLCollection(AMLContainerEditor editor) : base(editor.AMLContainerParts.Keys)
        {
            AMLContainerEditor = editor;
        }

        public AMLContainerEditor AMLContainerEditor { get; }

        /// <summary>
        /// The files of the container's folder that are no part yet.
        /// </summary>
        public IEnumerable<string> AddibleItemsList =>
            Directory.Exists(AMLContainerEditor.ContainerDirectory)
                ? Directory.GetFiles(AMLContainerEditor.ContainerDirectory).Select(Path.GetFileName).Where(f => !this.Any(p => p.EndsWith("/" + f)))
                : Enumerable.Empty<string>();
    }

    /// <summary>
    /// The root documents of a container, as the property grid lists them.
    /// </summary>
    public class AMLContainerRootDocumentCollection : List<string>
    {
        public AMLContainerRootDocumentCollection(AMLContainerEditor editor) : base(editor.RootParts.Select(p => p.PartURI.OriginalString))
        {
        }
    }
}
