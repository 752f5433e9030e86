using System.Windows.Input;
using Aml.Editor.MVVMBase;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// A CAEX object offered in a list of choices (the facets of a group, the interfaces of a
    /// class): its name, a selection state and the command the item runs.
    /// </summary>
    public class AmlObjectViewModel : ViewModelBase
    {
        private bool _isSelected;

        public AmlObjectViewModel(CAEXObject caexObject, string description)
        {
            CAEXObject = caexObject;
            Description = description;
        }

        public CAEXObject CAEXObject { get; }

        public string Name => CAEXObject?.Name;

        public string Description { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => Set(ref _isSelected, value);
        }

        public ICommand Command { get; set; }
    }
}
