/*
 * Wraps one external link shown in the import dialog. It holds either an ExternalReference to
 * another CAEX file, or one external data interface or a group of them, plus a relationship name,
 * a file path, and whether that file exists. Each constructor picks the relationship name from the
 * container relationship types: library for references, and PLCopen XML, COLLADA or any content
 * for interfaces, by interface class. It then sets FilePath and CAEXObject, and ValidateLocation
 * sets IsLocated, which AddAsPart takes as its default. While the file is not located,
 * SearchFileCommand lets the user pick one; the dialog's extension is looked up by Relationship.
 */
using System.IO;
using System.Linq;
using System.Windows.Input;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Editor.MVVMBase;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class ExternalLinkViewModel : ViewModelBase
    {
        private bool _addAsPart;
        private RelayCommand<object> _command;
        private string _filePath;
        private bool _isLocated;
        private string _relationship;


        public ExternalLinkViewModel(ExternalReferenceType externalReference)
        {
            // Only the last segment of the relationship type name is kept, and it also serves as
            // the key into the extension table used by the file dialog.
            Relationship = Path.GetFileName(AutomationMLContainer.RelationshipType.Library.Name);
            FilePath = externalReference.Path;
            CAEXObject = externalReference;
            // CAEXObject is assigned first because ValidateLocation falls back to the object's
            // document when the main file does not exist.
            ValidateLocation();
            AddAsPart = IsLocated;
        }

        /// <summary>
        /// Adds a leading slash when the RefURI value has one and FilePath does not; for example,
        /// value "/parts/a.dae" with FilePath "parts/a.dae" gives "/parts/a.dae". Without a RefURI
        /// value, FilePath is returned unchanged.
        /// </summary>
        public string UriString
        {
            get
            {
                {
                    if (string.IsNullOrEmpty(RefURIAttributeType?.Value))
                    {
                        return FilePath;
                    }

                    if (FilePath[0] != '/' && RefURIAttributeType.Value[0] == '/')
                    {
                        return "/" + FilePath;
                    }

                    return FilePath;
                }
            }
        }

        internal bool IsTrimmed { get; set; }

        public ExternalLinkViewModel(ExternalInterfaceType externalData)
        {
            if (AutomationMLInterfaceClassLib.IsPLCopenXMLInterface(externalData))
            {
                Relationship = Path.GetFileName(AutomationMLContainer.RelationshipType.PLCopenXml.Name);
            }
            else if (AutomationMLInterfaceClassLib.IsCOLLADAInterface(externalData))
            {
                Relationship = Path.GetFileName(AutomationMLContainer.RelationshipType.Collada.Name);
            }
            else
            {
                Relationship = Path.GetFileName(AutomationMLContainer.RelationshipType.AnyContent.Name);
            }

            // FilePath is set only for a RefURIAttributeType. Otherwise it stays null, validation
            // below is skipped and IsLocated stays false.
            if (externalData.RefURIAttribute is RefURIAttributeType refURIAttributeType)
            {
                RefURIAttributeType = refURIAttributeType;
                FilePath = refURIAttributeType.FilePath;
            }

            CAEXObject = externalData;
            if (!string.IsNullOrEmpty(FilePath))
            {
                ValidateLocation();
            }

            AddAsPart = IsLocated;
        }

        /// <summary>
        /// Relationship, path and location all come from the group's first interface; Group keeps
        /// every member for later use.
        /// </summary>
        public ExternalLinkViewModel(IGrouping<string, ExternalInterfaceType> group) : this(group.First())
        {
            Group = group;
        }

        public bool AddAsPart
        {
            get => _addAsPart;
            set => Set(ref _addAsPart, value);
        }

        /// <summary>
        ///     The ExternalReference or ExternalInterface
        /// </summary>
        public CAEXBasicObject CAEXObject { get; }

        public string FilePath
        {
            get => _filePath;

            set => Set(ref _filePath, value);
        }

        public RefURIAttributeType RefURIAttributeType { get; internal set; }

        /// <summary>
        ///     The grouped ExternalDataConnectors relative URI
        /// </summary>
        internal IGrouping<string, ExternalInterfaceType> Group { get; }

        public bool IsLocated
        {
            get => _isLocated;

            set => Set(ref _isLocated, value);
        }

        /// <summary>
        /// Runs the location search again on each read and updates IsLocated as a side effect.
        /// </summary>
        public string LocalizedFile => ValidateLocation();

        public string Relationship
        {
            get => _relationship;

            set => Set(ref _relationship, value);
        }

        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public ICommand SearchFileCommand => _command ?? (_command = new RelayCommand<object>(SearchFileCommandExecute, SearchFileCommandCanExecute));

        private bool SearchFileCommandCanExecute(object parameter)
        {
            // Searching is offered only while no file has been found.
            return !IsLocated;
        }

        private void SearchFileCommandExecute(object parameter)
        {
            var open = new Microsoft.Win32.OpenFileDialog
            {
                DefaultExt = AMLContainerPartEditor.Extensions[Relationship],
                Filter = Relationship + " file (*" + AMLContainerPartEditor.Extensions[Relationship] + ")|*" + AMLContainerPartEditor.Extensions[Relationship],
                Title = "Select a file to be added to the AML Container."
            };

            var result = open.ShowDialog();
            // A cancelled or closed dialog leaves FilePath and IsLocated unchanged.
            if (result != true)
            {
                return;
            }

            // The picked absolute path replaces FilePath, and IsLocated is set directly without
            // checking the path again.
            FilePath = open.FileName;
            IsLocated = true;
        }

        /// <summary>
        /// First tries FilePath with leading slashes removed, resolved against the current working
        /// directory. If that file is missing, it combines FilePath with the main file's directory,
        /// or with the path from CAEXObject's document when the main file does not exist. For
        /// example, "/lib/x.aml" with the main file in C:\p is tried in the working directory, then
        /// as C:\p\lib\x.aml. It returns the last candidate even when that file is missing, or an
        /// empty string when no base path is known.
        /// </summary>
        private string ValidateLocation()
        {
            var documentPath = File.Exists(MainViewModel.Instance.FilePath)
                ? Path.GetDirectoryName(MainViewModel.Instance.FilePath)
                : CAEXObject!.CAEXDocument().FilePath;
            var possibleFile = Path.GetFullPath(FilePath.TrimStart('/'));
            if (!File.Exists(possibleFile))
            {
                possibleFile = string.IsNullOrEmpty(documentPath) ? "" : Path.Combine(documentPath, FilePath.TrimStart('/'));
            }

            IsLocated = !string.IsNullOrEmpty(possibleFile) && File.Exists(possibleFile);

            return possibleFile;
        }
    }
}
