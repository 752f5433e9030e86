/*
 * Lists consistency check results in a property grid. Clicking a result jumps to the element it
 * refers to. The element's nearest library ancestor is found, and its XML local name picks which
 * library view of the main view model selects and activates the element.
 */
using System.Linq;
using Aml.Editor.ViewModels;
using Aml.Editor.ViewModels.PropertyEditor;
using Aml.Engine.Xml.Extensions;
using Infragistics.Controls.Editors;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Interaction logic for ConsistencyCheckResultWindow.xaml
    /// </summary>
    public partial class ConsistencyCheckResultWindow
    {
        public ConsistencyCheckResultWindow()
        {
            InitializeComponent();
            Init(MainViewModel.Instance.ConsistencyCheck);
            Editor.PropertyGrid.SelectedItemChanged += PropertyGrid_SelectedItemChanged;
        }

        private void PropertyGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // Only property rows whose value is a ValidationResultElement are handled; other
            // selections are ignored.
            if (!(e.NewSelectedItem is PropertyGridPropertyItem item) ||
                !(item.Value is ValidationResultElement resultElement))
            {
                return;
            }

            // Ancestors walks upward from the element, so the nearest enclosing library is used.
            // An element outside any library gives null and nothing happens.
            var lib = resultElement.Element.Ancestors().FirstOrDefault(n => n.IsLibrary());
            if (lib == null)
            {
                return;
            }
            // Each library's local name maps to the main view model's library view of the same
            // name.
            switch (lib.Name.LocalName)
            {
                case "InterfaceClassLib":
                    MainViewModel.Instance.InterfaceClassLib.SelectAndActivate(resultElement.Element);
                    break;
                case "InstanceHierarchy":
                    MainViewModel.Instance.InstanceHierarchy.SelectAndActivate(resultElement.Element);
                    break;
                case "RoleClassLib":
                    MainViewModel.Instance.RoleClassLib.SelectAndActivate(resultElement.Element);
                    break;
                case "SystemUnitClassLib":
                    MainViewModel.Instance.SystemUnitClassLib.SelectAndActivate(resultElement.Element);
                    break;
                case "AttributeTypeLib":
                    MainViewModel.Instance.AttributeTypeLib.SelectAndActivate(resultElement.Element);
                    break;
                // Library names not listed above are ignored, and no navigation takes place.
                default:
                    break;
            }
        }
    }
}
