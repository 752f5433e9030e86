using System.ComponentModel;
using Aml.Editor.MVVMBase;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// An item of the property grid that can be expanded.
    /// </summary>
    public interface IExpandable
    {
        bool IsExpanded { get; set; }

        /// <summary>The grid item that shows it.</summary>
        PropertyGridItem PropertyItem { get; set; }

        /// <summary>Whether the grid has shown it once (from then on the grid's toggle decides).</summary>
        bool IsOpen { get; set; }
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

        [Browsable(false)]
        public PropertyGridItem PropertyItem { get; set; }

        [Browsable(false)]
        public bool IsOpen { get; set; }
    }
}
