// Stand-in for the Infragistics WPF property grid: the item state that
// the AML editor's panes read.
namespace Infragistics.Controls.Editors
{
    public abstract partial class PropertyGridItem
    {
        private bool _isSelected;

        public bool HasChildren => Children.Count > 0;

        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsSelected))); }
        }
    }
}
