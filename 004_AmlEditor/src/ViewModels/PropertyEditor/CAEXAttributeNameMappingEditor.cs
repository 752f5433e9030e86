/*
 * Presents an AttributeNameMappingType in the property grid as two "Relations" properties: the
 * mapped role class attribute name and the mapped system unit attribute name. Setting the role
 * attribute name may first move a matching entry from UnassignedElements into the first role
 * requirement of the mapping's system unit class before the name is written. Both setters write to
 * the model only when the new name differs from the stored one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.Plugin.CAEX;
using Aml.Editor.Plugin.Common;
using Aml.Editor.Plugin.Contract;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Engine.CAEX;
using Infragistics.Controls.Editors;

namespace Aml.Editor.ViewModels.PropertyEditor
{
    /// <summary>
    ///     Display an item in the property view
    /// </summary>
    [CategorySortOrder("Information", 10)]
    [CategorySortOrder("Source", 20)]
    [CategorySortOrder("Versioning", 30)]
    [CategorySortOrder("Identification", 40)]
    [CategorySortOrder("Relations", 50)]
    public class CAEXAttributeNameMappingEditor : CAEXMappingElementEditor
    {
        public CAEXAttributeNameMappingEditor(ICAEXWrapper caex, HashSet<(XElement, string)> expansions) : base(caex,
            expansions)
        {
        }

        /// <summary>
        /// The "as" cast gives null when the wrapped object is not a
        /// MappingElementType&lt;AttributeType&gt;.
        /// </summary>
        private MappingElementType<AttributeType> MappingElement =>
            CAEXObject as MappingElementType<AttributeType>;

        /// <summary>
        /// Both properties read and write through this cast, which is null when the wrapped object
        /// is not an AttributeNameMappingType.
        /// </summary>
        protected AttributeNameMappingType Caex => CAEXObject as AttributeNameMappingType;

        public override string ToString()
        {
            return "AttributeNameMapping";
        }

        /// <summary>
        ///     Gets or sets the name of the mapped role class attribute
        /// </summary>
        [Category("Relations")]
        [DisplayName("RoleClass Attribute")]
        [Description(
            "Allows the definition of the mapping between attributes of a related role class or its interfaces and attributes of the hosting system unit. This attribute specifies the mapped RoleClass attribute.")]
        public string RoleAttributeName
        {
            get => Caex.RoleAttributeName;
            // Example: with value "Length", an unassigned entry named "Length", and no "Length"
            // attribute on the first role requirement, that entry is inserted there and dropped
            // from UnassignedElements, then RoleAttributeName becomes "Length".
            set
            {
                // The insert step runs only when there are unassigned entries; otherwise only the
                // name is written.
                if (UnassignedElements != null && UnassignedElements.Count > 0)
                {
                    // The cast is null for system unit classes that are not internal elements, and
                    // the null-conditional calls below then skip the lookup and insert.
                    var internalElement = MappingElement.MappingSystemUnitClass as InternalElementType;
                    // Only the first role requirement is checked; the insert happens only when it
                    // has no attribute with this name.
                    if (internalElement?.RoleRequirements[0].Attribute[value] == null)
                    {
                        var unassignedElement =
                            UnassignedElements.FirstOrDefault(u => u.Name == value);
                        if (unassignedElement != null)
                        {
                            internalElement
                                ?.RoleRequirements[0].Attribute.Insert((AttributeType) unassignedElement.Caex,
                                    true);
                            // Removing the entry keeps it from being matched again on a later set.
                            UnassignedElements.Remove(unassignedElement);
                        }
                    }
                }

                // Skips the write when the name is unchanged.
                if (value != Caex.RoleAttributeName) Caex.RoleAttributeName = value;
            }
        }

        [Category("Relations")]
        [DisplayName("SystemUnitClass Attribute")]
        [Description(
            "Allows the definition of the mapping between attributes of a related role class or its interfaces and attributes of the hosting system unit. This attribute specifies the mapped SystemUnitClass attribute.")]
        public string SystemUnitAttributeName
        {
            get => Caex.SystemUnitAttributeName;
            set
            {
                // Skips the write when the name is unchanged.
                if (Caex.SystemUnitAttributeName != value) Caex.SystemUnitAttributeName = value;
            }
        }
    }
}
