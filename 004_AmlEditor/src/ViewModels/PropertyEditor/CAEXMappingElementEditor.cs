using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    /// The base of the editors of a mapping (attribute or interface name mapping): it offers the
    /// attributes of the mapped role class that the element's role requirement does not hold yet.
    /// </summary>
    public abstract class CAEXMappingElementEditor : CAEXPropertyEditor
    {
        protected CAEXMappingElementEditor(ICAEXWrapper caex, HashSet<(XElement, string)> expansions)
            : base(new PropertyEditorUpdater(expansions), caex)
        {
            UnassignedElements = new ObservableCollection<CAEXAttributeGridEditor>(GetUnassignedElements());
        }

        /// <summary>
        /// Attributes of the mapped role class that the element's first role requirement lacks;
        /// choosing one copies it there.
        /// </summary>
        [Browsable(false)]
        public ObservableCollection<CAEXAttributeGridEditor> UnassignedElements { get; }

        /// <summary>The names that the role side of the mapping may take.</summary>
        [Browsable(false)]
        public IEnumerable<string> RoleAttributeNames =>
            (CAEXObject as MappingElementType<AttributeType>)?.MappingRoleClass?.Attribute.Select(a => a.Name) ?? Enumerable.Empty<string>();

        private IEnumerable<CAEXAttributeGridEditor> GetUnassignedElements()
        {
            if (!(CAEXObject is MappingElementType<AttributeType> mapping) ||
                !(mapping.MappingSystemUnitClass is InternalElementType element))
            {
                return Enumerable.Empty<CAEXAttributeGridEditor>();
            }

            var requirement = element.RoleRequirements.FirstOrDefault();
            return mapping.MappingRoleClass?.Attribute
                       .Where(a => requirement == null || requirement.Attribute[a.Name] == null)
                       .Select(a => new CAEXAttributeGridEditor(Updater, a))
                   ?? Enumerable.Empty<CAEXAttributeGridEditor>();
        }
    }
}
