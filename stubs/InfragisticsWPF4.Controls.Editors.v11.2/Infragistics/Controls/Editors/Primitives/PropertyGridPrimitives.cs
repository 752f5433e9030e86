// Stand-in for the Infragistics WPF property grid's parts (Infragistics.Controls.Editors.Primitives), which no
// served package provides: the element that would show a property item and the description area. They draw
// nothing of their own.
using System.ComponentModel;
using System.Windows.Controls;

namespace Infragistics.Controls.Editors.Primitives
{
    public class PropertyGridPropertyItemView : Control
    {
        public PropertyGridPropertyItem PropertyItem { get; set; }

        public XamPropertyGrid PropertyGrid
        {
            get { return PropertyItem == null ? null : PropertyItem.PropertyGrid; }
        }
    }

    public class PropertyGridDescriptionAreaControl : Control, INotifyPropertyChanged
    {
        private string _description;

        public event PropertyChangedEventHandler PropertyChanged;

        public string SelectedPropertyDescription
        {
            get { return _description; }
            set
            {
                _description = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedPropertyDescription"));
            }
        }
    }
}
