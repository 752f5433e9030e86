using Aml.Editor.MVVMBase;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// An item of the property grid that can be expanded.
    /// </summary>
    public interface IExpandable
    {
        bool IsExpanded { get; set; }
    }

    /// <summary>
    /// A view model of the property grid that can be expanded.
    /// </summary>
    public class ExpandableViewModel : ViewModelBase, IExpandable
    {
        private bool _isExpanded;

        public bool IsExpanded
        {
            get => _isExpanded;
            set => Set(ref _isExpanded, value);
        }
    }
}
