/*
 * Offers the extra paste choice of copying a class together with its subclasses, but only when the
 * class's XML node has child elements named like itself, and sets the owning option's hint text to
 * match.
 */
using System.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class PasteAnyClassDialogViewModel : OptionsDialogViewModel
    {
        private readonly IClassWithBaseClassReference _caexClass;
        private bool _includeSubClass;


        public PasteAnyClassDialogViewModel(PasteOptionViewModel owner, IClassWithBaseClassReference caexClass)
        {
            _caexClass = caexClass;
            owner.AdditionalInformation = HasOptions ? "a copy containing all subclasses can be created" : string.Empty;
        }

        public bool IncludeSubclass
        {
            get { return _includeSubClass; }
            set { Set(ref _includeSubClass, value, "IncludeSubclass"); }
        }

        /// <summary>
        /// Subclasses are found as direct child elements whose name equals the node's own element
        /// name.
        /// </summary>
        public sealed override bool HasOptions => _caexClass.Node.Elements(_caexClass.Node.Name).Any();
    }
}
