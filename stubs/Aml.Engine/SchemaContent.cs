// Stand-in for Aml.Engine (not served): which CAEX elements the schema of a document's CAEX
// version allows inside an element, in their order, written from the CAEX 2.15 and 3.0 element content.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.Schema
{
    /// <summary>The element content of one CAEX version.</summary>
    public class AMLSchemaManager
    {
        private static readonly string[] Header = { "Revision" };

        /// <summary>The header of a CAEX object, in its order; it comes before the element's content.</summary>
        internal static readonly string[] HeaderOrder = { "Description", "Version", "Revision", "Copyright", "AdditionalInformation" };

        /// <summary>An attribute's (or attribute type's) values, in their order after its header and before its content; not added as children.</summary>
        internal static readonly string[] ValueOrder = { "DefaultValue", "Value" };

        internal static readonly Dictionary<string, string[]> Content = new Dictionary<string, string[]>
        {
            ["CAEXFile"] = new[] { "ExternalReference", "InstanceHierarchy", "InterfaceClassLib", "RoleClassLib", "SystemUnitClassLib", "AttributeTypeLib" },
            ["InstanceHierarchy"] = new[] { "InternalElement" },
            ["InternalElement"] = new[] { "Attribute", "ExternalInterface", "InternalElement", "SupportedRoleClass", "InternalLink", "RoleRequirements", "MappingObject" },
            ["SystemUnitClassLib"] = new[] { "SystemUnitClass" },
            ["SystemUnitClass"] = new[] { "Attribute", "ExternalInterface", "InternalElement", "SupportedRoleClass", "InternalLink", "SystemUnitClass" },
            ["RoleClassLib"] = new[] { "RoleClass" },
            ["RoleClass"] = new[] { "Attribute", "ExternalInterface", "RoleClass" },
            ["InterfaceClassLib"] = new[] { "InterfaceClass" },
            ["InterfaceClass"] = new[] { "Attribute", "ExternalInterface", "InterfaceClass" },
            ["AttributeTypeLib"] = new[] { "AttributeType" },
            ["AttributeType"] = new[] { "RefSemantic", "Constraint", "Attribute", "AttributeType" },
            ["Attribute"] = new[] { "RefSemantic", "Constraint", "Attribute" },
            ["ExternalInterface"] = new[] { "Attribute", "ExternalInterface" },
            ["RoleRequirements"] = new[] { "Attribute", "ExternalInterface", "MappingObject" },
            ["SupportedRoleClass"] = new[] { "MappingObject" },
            ["MappingObject"] = new[] { "AttributeNameMapping", "InterfaceNameMapping", "InterfaceIDMapping" },
            ["Constraint"] = new[] { "NominalScaledType", "OrdinalScaledType", "UnknownType" },
        };

        // What CAEX 3.0 added: attribute type libraries, nested interfaces, interfaces of interface
        // classes, mappings under role requirements and supported role classes, ID mappings.
        private static readonly HashSet<(string, string)> Only3_0 = new HashSet<(string, string)>
        {
            ("CAEXFile", "AttributeTypeLib"), ("ExternalInterface", "ExternalInterface"), ("InterfaceClass", "ExternalInterface"),
            ("RoleRequirements", "MappingObject"), ("SupportedRoleClass", "MappingObject"), ("MappingObject", "InterfaceIDMapping"),
        };

        // CAEX 2.15 kept the mapping object in the internal element.
        private static readonly HashSet<(string, string)> Only2_15 = new HashSet<(string, string)> { ("InternalElement", "MappingObject") };

        public AMLSchemaManager(CAEXDocument.CAEXSchema schema)
        {
            Schema = schema;
        }

        public CAEXDocument.CAEXSchema Schema { get; }

        /// <summary>
        /// The names of the elements allowed inside an element of the name, in its namespace; the
        /// parent's name is not needed by the CAEX content and is taken for the caller's context.
        /// </summary>
        public IEnumerable<XName> ChildElementNames(XName parentName, XName name)
        {
            if (name == null || !Content.TryGetValue(name.LocalName, out var children))
                return Enumerable.Empty<XName>();
            var excluded = Schema == CAEXDocument.CAEXSchema.CAEX3_0 ? Only2_15 : Only3_0;
            var header = name.LocalName == "Constraint" || name.LocalName == "MappingObject" ? new string[0] : Header;
            return header.Concat(children).Where(c => !excluded.Contains((name.LocalName, c))).Select(c => name.Namespace + c);
        }
    }
}

namespace Aml.Engine.CAEX.Extensions
{
    public static class SchemaManagerExtensions
    {
        /// <summary>The element content of the object's CAEX version.</summary>
        public static Schema.AMLSchemaManager AMLSchemaManager(this CAEXWrapper caex) => new Schema.AMLSchemaManager(caex.CAEXSchema());
    }
}
