/*
 * Holds the state of a dialog that defines a facet of a system unit class: selectable lists of the
 * class's interfaces and attributes, and a facet name. For a SystemUnitFamilyType the lists come
 * from GetInheritedInterfaces and GetInheritedAttributes; any other class lists only its own
 * interfaces and attributes. The two-argument constructor first builds the lists through the
 * one-argument constructor, then pre-selects items matching the existing facet and takes the
 * facet's name.
 */
using System.Linq;
using Aml.Editor.Plugin.Contracts;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Editor.MVVMBase;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class FacetEditorViewModel : DialogViewModel
    {
        private string _name;

        public FacetEditorViewModel(SystemUnitClassType suc, AMLFacet facet) : this(suc)
        {
            foreach (var attribute in facet.FacetAttribute)
            {
                // Items are matched by name only, and only the first match is selected. Each facet
                // attribute must match a listed item, otherwise First throws
                // InvalidOperationException; the same holds for interfaces below.
                Attributes.CAEXObjectCollection.First(a => a.Name == attribute.Name).IsSelected = true;
            }

            foreach (var extInterface in facet.FacetExternalInterface)
            {
                Interfaces.CAEXObjectCollection.First(a => a.Name == extInterface.Name).IsSelected = true;
            }

            // Replaces the default name derived from the class name.
            Name = facet.Name;
        }

        public FacetEditorViewModel (SystemUnitClassType suc) : base()
        {
            SystemUnitClass = suc;
            Title = "Facet of " + suc.Name;
            // Assigned to the field directly, so no change notification is raised; for a class
            // named "Motor" the default is "MotorFacet".
            _name = suc.Name + "Facet";
            HasCancelButton = true;
            HasOkButton = true;
            HasCloseButton = false;

            if (suc is SystemUnitFamilyType family)
            {
                Interfaces = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>
                (
                    family.GetInheritedInterfaces(true).Select(ei => new CAEXObjectSelectionViewModel(ei)).ToList()
                );
                Attributes = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>
                (family.GetInheritedAttributes(true).Select(ei => new CAEXObjectSelectionViewModel(ei)).ToList());
            }
            else
            {
                Interfaces = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>
                (
                    SystemUnitClass.ExternalInterface.Select(ei => new CAEXObjectSelectionViewModel(ei)).ToList()
                );
                Attributes = new CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel>
                (SystemUnitClass.Attribute.Select(ei => new CAEXObjectSelectionViewModel(ei)).ToList());
            }
        }

        public CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> Attributes { get; }

        public CAEXCollectionSelectionViewModel<CAEXObjectSelectionViewModel> Interfaces { get; }

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public SystemUnitClassType SystemUnitClass { get; }
    }
}
