using System.Collections;
using Aml.Editor.MVVMBase;
using Aml.Editor.ViewModels.PropertyEditor;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The view model of a property pane: the editor that its property grid shows, the pane's
    /// name, and whether it follows the editor's selection.
    /// </summary>
    public class PropertyEditorViewModel : ViewModelBase
    {
        private CAEXPropertyEditor _propertyEditor;
        private bool _isNonReactive;
        private bool _isEnabled = true;
        private IEnumerable _fieldSelection;

        public PropertyEditorViewModel(MainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
        }

        public MainViewModel MainViewModel { get; }

        public string Name { get; set; }

        /// <summary>
        /// The pane that shows this view model.
        /// </summary>
        public object View { get; set; }

        /// <summary>
        /// The editor of the shown object.
        /// </summary>
        public CAEXPropertyEditor PropertyEditor
        {
            get => _propertyEditor;
            set
            {
                if (Set(ref _propertyEditor, value))
                {
                    RaisePropertyChanged(nameof(SelectedObject));
                }
            }
        }

        /// <summary>
        /// The object the property grid shows.
        /// </summary>
        public CAEXPropertyEditor SelectedObject => PropertyEditor;

        /// <summary>
        /// A nonreactive pane keeps its object when the selection changes.
        /// </summary>
        public bool IsNonReactive
        {
            get => _isNonReactive;
            set => Set(ref _isNonReactive, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        /// <summary>
        /// The property grid's item filters chosen by the field chooser.
        /// </summary>
        public IEnumerable FieldSelection
        {
            get => _fieldSelection;
            set => Set(ref _fieldSelection, value);
        }

        public virtual bool HasFieldChooser => true;

        /// <summary>
        /// Builds the editor again after the document changed.
        /// </summary>
        public virtual void ReInit()
        {
        }
    }
}
