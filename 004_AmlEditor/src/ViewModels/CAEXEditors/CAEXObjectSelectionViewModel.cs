using System.Collections.ObjectModel;
using Aml.Editor.MVVMBase;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// An object offered for selection, e.g. a library of a file to import: whether it is chosen,
    /// whether the target already holds one of its name, and how it is imported.
    /// </summary>
    public class CAEXObjectSelectionViewModel : ViewModelBase
    {
        private bool _isSelected;
        private bool _merge;
        private bool _deleteExisting;
        private bool _transform;
        private string _name;
        private bool _isDouble;

        public CAEXObjectSelectionViewModel()
        {
        }

        public CAEXObjectSelectionViewModel(CAEXObject caex)
        {
            Caex = caex;
        }

        /// <summary>
        /// The offered object; null for an external source that is not loaded yet.
        /// </summary>
        public CAEXObject Caex { get; set; }

        public string Name
        {
            get => _name ?? Caex?.Name;
            set => _name = value;
        }

        public string Category { get; set; }

        /// <summary>
        /// The file, or the download link, that the object comes from.
        /// </summary>
        public string SourceFileName { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// The version of the object of the same name in the target.
        /// </summary>
        public string ExistingVersion { get; set; }

        /// <summary>
        /// Whether the target already holds an object of this name.
        /// </summary>
        public bool IsExisting { get; set; }

        /// <summary>
        /// Whether another selected object of the import has the same name.
        /// </summary>
        public bool IsDouble
        {
            get => _isDouble;
            set => Set(ref _isDouble, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => Set(ref _isSelected, value);
        }

        /// <summary>
        /// Merge the object into the existing one of the same name.
        /// </summary>
        public bool Merge
        {
            get => _merge;
            set => Set(ref _merge, value);
        }

        /// <summary>
        /// Replace the existing object of the same name.
        /// </summary>
        public bool DeleteExisting
        {
            get => _deleteExisting;
            set => Set(ref _deleteExisting, value);
        }

        /// <summary>
        /// Transform the object to the target's CAEX version before it is imported.
        /// </summary>
        public bool Transform
        {
            get => _transform;
            set => Set(ref _transform, value);
        }

        public bool NeedsSchemaTransformation => Transform;

        public bool IsTransformed { get; set; }

        public bool HasDependencies { get; set; }

        /// <summary>
        /// The external references that the object's file needs.
        /// </summary>
        public ObservableCollection<ExternalReferenceImportModel> Dependencies { get; set; } = new ObservableCollection<ExternalReferenceImportModel>();
    }
}
