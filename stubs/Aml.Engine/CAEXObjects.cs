// Stand-in for the Aml.Engine library (not served): the CAEX element classes, in the hierarchy that
// the editor's casts and generic constraints rely on, with the members it calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Aml.Engine.CAEX
{
    /// <summary>How an element changes its base (CAEX ChangeMode).</summary>
    public enum ChangeMode
    {
        State,
        Create,
        Delete,
        Change
    }

    /// <summary>An object with attributes.</summary>
    public interface IObjectWithAttributes : ICAEXWrapper
    {
        CAEXSequence<AttributeType> Attribute { get; }
    }

    /// <summary>A class or instance that refers to a base class by path.</summary>
    public interface IClassWithBaseClassReference : IObjectWithAttributes
    {
        string RefBaseClassPath { get; set; }
        CAEXObject BaseClass { get; }
    }

    /// <summary>An object that can be the mirror of a master object (by its ID).</summary>
    public partial interface IMirror : ICAEXWrapper
    {
        bool IsMirror { get; }
        CAEXObject Master { get; }
    }

    /// <summary>A class from which instances are made.</summary>
    public interface IInstantiable : ICAEXWrapper
    {
        CAEXObject CreateClassInstance();
    }

    /// <summary>A CAEX element with description, version and revisions.</summary>
    public partial class CAEXBasicObject : CAEXWrapper
    {
        public CAEXBasicObject(XElement node) : base(node) { }

        public string Description { get => Child("Description"); set => SetChild("Description", value); }
        public string Version { get => Child("Version"); set => SetChild("Version", value); }
        public CAEXSequence<RevisionType> Revision => Sequence<RevisionType>("Revision");
        public ChangeMode ChangeMode
        {
            get => Enum.TryParse<ChangeMode>(Attr("ChangeMode"), out var mode) ? mode : ChangeMode.State;
            set => SetAttr("ChangeMode", value == ChangeMode.State ? null : value.ToString());
        }
    }

    /// <summary>A named CAEX element with an ID.</summary>
    public partial class CAEXObject : CAEXBasicObject
    {
        public CAEXObject(XElement node) : base(node) { }

        public string Name { get => Attr("Name"); set => SetAttr("Name", value); }
        public string ID { get => Attr("ID"); set => SetAttr("ID", value); }

        /// <summary>The path of the element: the names from its library down, joined with '/'.</summary>
        public string CAEXPath()
        {
            var names = Node.AncestorsAndSelf().TakeWhile(e => e.Name.LocalName != "CAEXFile")
                .Select(e => (string)e.Attribute("Name")).Where(n => n != null).Reverse();
            return string.Join("/", names);
        }

        protected T Resolve<T>(string path) where T : CAEXObject => Document?.FindByPath(path) as T;
    }

    /// <summary>The root element of a CAEX file.</summary>
    public partial class CAEXFileType : CAEXBasicObject
    {
        public CAEXFileType(XElement node) : base(node) { }

        public string FileName { get => Attr("FileName"); set => SetAttr("FileName", value); }
        public string SchemaVersion { get => Attr("SchemaVersion"); set => SetAttr("SchemaVersion", value); }
        public CAEXSequence<SourceDocumentInformationType> SourceDocumentInformation => Sequence<SourceDocumentInformationType>("SourceDocumentInformation");
        public CAEXSequence<ExternalReferenceType> ExternalReference => Sequence<ExternalReferenceType>("ExternalReference");
        public CAEXSequence<InstanceHierarchyType> InstanceHierarchy => Sequence<InstanceHierarchyType>("InstanceHierarchy");
        public CAEXSequence<InterfaceClassLibType> InterfaceClassLib => Sequence<InterfaceClassLibType>("InterfaceClassLib");
        public CAEXSequence<RoleClassLibType> RoleClassLib => Sequence<RoleClassLibType>("RoleClassLib");
        public CAEXSequence<SystemUnitClassLibType> SystemUnitClassLib => Sequence<SystemUnitClassLibType>("SystemUnitClassLib");
        public CAEXSequence<AttributeTypeLibType> AttributeTypeLib => Sequence<AttributeTypeLibType>("AttributeTypeLib");

        /// <summary>The number of CAEX elements in the file.</summary>
        public int Count() => Node.Descendants().Count();
    }

    /// <summary>The source document information of a CAEX 3.0 file.</summary>
    public partial class SourceDocumentInformationType : CAEXBasicObject
    {
        public SourceDocumentInformationType(XElement node) : base(node) { }

        public string OriginID { get => Attr("OriginID"); set => SetAttr("OriginID", value); }
        public string OriginName { get => Attr("OriginName"); set => SetAttr("OriginName", value); }
        public string OriginVersion { get => Attr("OriginVersion"); set => SetAttr("OriginVersion", value); }
        public string OriginVendor { get => Attr("OriginVendor"); set => SetAttr("OriginVendor", value); }
        public string OriginVendorURL { get => Attr("OriginVendorURL"); set => SetAttr("OriginVendorURL", value); }
        public string LastWritingDateTime { get => Attr("LastWritingDateTime"); set => SetAttr("LastWritingDateTime", value); }
    }

    /// <summary>A reference to another CAEX file, by alias and path.</summary>
    public partial class ExternalReferenceType : CAEXBasicObject
    {
        public ExternalReferenceType(XElement node) : base(node) { }

        public string Path { get => Attr("Path"); set => SetAttr("Path", value); }
        public string Alias { get => Attr("Alias"); set => SetAttr("Alias", value); }
    }

    /// <summary>A revision entry.</summary>
    public partial class RevisionType : CAEXBasicObject
    {
        public RevisionType(XElement node) : base(node) { }

        public string AuthorName { get => Child("AuthorName"); set => SetChild("AuthorName", value); }
        public string Comment { get => Child("Comment"); set => SetChild("Comment", value); }
        public string OldVersion { get => Child("OldVersion"); set => SetChild("OldVersion", value); }
        public string NewVersion { get => Child("NewVersion"); set => SetChild("NewVersion", value); }
        public DateTime RevisionDate
        {
            get => DateTime.TryParse(Child("RevisionDate"), out var d) ? d : default;
            set => SetChild("RevisionDate", value.ToString("s"));
        }
    }

    /// <summary>A library of classes.</summary>
    public abstract partial class CAEXLibrary<T> : CAEXObject where T : CAEXObject
    {
        protected CAEXLibrary(XElement node, string classTag) : base(node) { ClassTag = classTag; }

        internal string ClassTag { get; }

        /// <summary>The top-level classes of the library.</summary>
        public CAEXSequence<T> Classes => Sequence<T>(ClassTag);
    }

    public partial class InstanceHierarchyType : CAEXObject
    {
        public InstanceHierarchyType(XElement node) : base(node) { }
        public CAEXSequence<InternalElementType> InternalElement => Sequence<InternalElementType>("InternalElement");
    }

    public partial class RoleClassLibType : CAEXLibrary<RoleFamilyType>
    {
        public RoleClassLibType(XElement node) : base(node, "RoleClass") { }
        public CAEXSequence<RoleFamilyType> RoleClass => Classes;
    }

    public partial class InterfaceClassLibType : CAEXLibrary<InterfaceFamilyType>
    {
        public InterfaceClassLibType(XElement node) : base(node, "InterfaceClass") { }
        public CAEXSequence<InterfaceFamilyType> InterfaceClass => Classes;
    }

    public partial class SystemUnitClassLibType : CAEXLibrary<SystemUnitFamilyType>
    {
        public SystemUnitClassLibType(XElement node) : base(node, "SystemUnitClass") { }
        public CAEXSequence<SystemUnitFamilyType> SystemUnitClass => Classes;
    }

    public partial class AttributeTypeLibType : CAEXLibrary<AttributeFamilyType>
    {
        public AttributeTypeLibType(XElement node) : base(node, "AttributeType") { }
        public CAEXSequence<AttributeFamilyType> AttributeType => Classes;
    }

    /// <summary>Attribute definition: data type, unit, value, constraints and nested attributes.</summary>
    public partial class AttributeTypeType : CAEXObject, IObjectWithAttributes
    {
        public AttributeTypeType(XElement node) : base(node) { }

        public string AttributeDataType { get => Attr("AttributeDataType"); set => SetAttr("AttributeDataType", value); }
        public string Unit { get => Attr("Unit"); set => SetAttr("Unit", value); }
        public string Value { get => Child("Value"); set => SetChild("Value", value); }
        public string DefaultValue { get => Child("DefaultValue"); set => SetChild("DefaultValue", value); }
        public CAEXSequence<AttributeValueRequirementType> Constraint => Sequence<AttributeValueRequirementType>("Constraint");
        public CAEXSequence<AttributeType> Attribute => Sequence<AttributeType>("Attribute");
    }

    /// <summary>An attribute; RefAttributeType points at its attribute type.</summary>
    public partial class AttributeType : AttributeTypeType, IMirror
    {
        public AttributeType(XElement node) : base(node) { }

        public string RefAttributeType { get => Attr("RefAttributeType"); set => SetAttr("RefAttributeType", value); }
        public AttributeFamilyType Reference => Resolve<AttributeFamilyType>(RefAttributeType);
        public bool IsMirror => false;
        public CAEXObject Master => null;
    }

    /// <summary>An attribute whose value is a URI.</summary>
    public partial class RefURIAttributeType : AttributeType
    {
        public RefURIAttributeType(XElement node) : base(node) { }
    }

    /// <summary>An attribute type class of an attribute type library.</summary>
    public partial class AttributeFamilyType : AttributeTypeType, IClassWithBaseClassReference, IInstantiable
    {
        public AttributeFamilyType(XElement node) : base(node) { }

        public string RefBaseClassPath { get => Attr("RefAttributeType"); set => SetAttr("RefAttributeType", value); }
        public CAEXObject BaseClass { get => Resolve<CAEXObject>(RefBaseClassPath); set => RefBaseClassPath = value?.CAEXPath(); }
        public CAEXSequence<AttributeFamilyType> AttributeType => Sequence<AttributeFamilyType>("AttributeType");

        public CAEXObject CreateClassInstance()
        {
            var e = new XElement(Node.Name.Namespace + "Attribute", new XAttribute("Name", Name ?? ""), new XAttribute("RefAttributeType", CAEXPath()));
            if (AttributeDataType != null) e.SetAttributeValue("AttributeDataType", AttributeDataType);
            if (Unit != null) e.SetAttributeValue("Unit", Unit);
            e.Add(Node.Elements().Where(c => c.Name.LocalName != "AttributeType" && c.Name.LocalName != "Revision").Select(c => new XElement(c)));
            return (CAEXObject)CAEXFactory.Wrap(e);
        }
    }

    /// <summary>A constraint of an attribute value.</summary>
    public partial class AttributeValueRequirementType : CAEXObject
    {
        public AttributeValueRequirementType(XElement node) : base(node) { }
        public NominalScaledTypeType NominalScaledType => (NominalScaledTypeType)CAEXFactory.Wrap(Node.Element(Node.Name.Namespace + "NominalScaledType"));
        public OrdinalScaledTypeType OrdinalScaledType => (OrdinalScaledTypeType)CAEXFactory.Wrap(Node.Element(Node.Name.Namespace + "OrdinalScaledType"));
        public UnknownTypeType UnknownType => (UnknownTypeType)CAEXFactory.Wrap(Node.Element(Node.Name.Namespace + "UnknownType"));
    }

    /// <summary>A list of the allowed values.</summary>
    public partial class NominalScaledTypeType : CAEXBasicObject
    {
        public NominalScaledTypeType(XElement node) : base(node) { }
        public List<string> RequiredValue => Node.Elements(Node.Name.Namespace + "RequiredValue").Select(e => e.Value).ToList();
        public AttributeTypeType AttributeTypeDefiningAttribute => CAEXFactory.Wrap(Node.Parent?.Parent) as AttributeTypeType;
        public string AttributeDataType => AttributeTypeDefiningAttribute?.AttributeDataType;
        public List<Extensions.CaexValue> ValueAttributes =>
            Node.Elements(Node.Name.Namespace + "RequiredValue").Select(e => new Extensions.CaexValue(Node, e, AttributeTypeDefiningAttribute?.Node)).ToList();
    }

    /// <summary>A value range.</summary>
    public partial class OrdinalScaledTypeType : CAEXBasicObject
    {
        public OrdinalScaledTypeType(XElement node) : base(node) { }
        public AttributeTypeType AttributeTypeDefiningAttribute => CAEXFactory.Wrap(Node.Parent?.Parent) as AttributeTypeType;
        public List<Extensions.CaexValue> ValueAttributes =>
            new[] { "RequiredMaxValue", "RequiredValue", "RequiredMinValue" }.Select(GetCaexValue).Where(v => v.ValueElement != null).ToList();
        /// <summary>The decoded value of the named value element; null where it is missing.</summary>
        public object this[string elementName] => GetCaexValue(elementName).Value;
        /// <summary>The value of the named value element (RequiredMaxValue, RequiredValue, RequiredMinValue).</summary>
        public Extensions.CaexValue GetCaexValue(string elementName) =>
            new Extensions.CaexValue(Node, Node.Element(Node.Name.Namespace + elementName), AttributeTypeDefiningAttribute?.Node);
        public string RequiredMaxValue { get => Child("RequiredMaxValue"); set => SetChild("RequiredMaxValue", value); }
        public string RequiredValue { get => Child("RequiredValue"); set => SetChild("RequiredValue", value); }
        public string RequiredMinValue { get => Child("RequiredMinValue"); set => SetChild("RequiredMinValue", value); }
    }

    /// <summary>A requirement in words.</summary>
    public partial class UnknownTypeType : CAEXBasicObject
    {
        public UnknownTypeType(XElement node) : base(node) { }
        public string Requirements { get => Child("Requirements"); set => SetChild("Requirements", value); }
    }

    /// <summary>An interface class.</summary>
    public partial class InterfaceClassType : CAEXObject, IObjectWithAttributes, IClassWithBaseClassReference
    {
        public InterfaceClassType(XElement node) : base(node) { }

        public virtual string RefBaseClassPath { get => Attr("RefBaseClassPath"); set => SetAttr("RefBaseClassPath", value); }
        public CAEXObject BaseClass { get => Resolve<CAEXObject>(RefBaseClassPath); set => RefBaseClassPath = value?.CAEXPath(); }
        public CAEXSequence<AttributeType> Attribute => Sequence<AttributeType>("Attribute");
        public CAEXSequence<ExternalInterfaceType> ExternalInterface => Sequence<ExternalInterfaceType>("ExternalInterface");
    }

    /// <summary>An interface class of a library, with its child classes.</summary>
    public partial class InterfaceFamilyType : InterfaceClassType, IInstantiable
    {
        public InterfaceFamilyType(XElement node) : base(node) { }
        public CAEXSequence<InterfaceFamilyType> InterfaceClass => Sequence<InterfaceFamilyType>("InterfaceClass");

        public CAEXObject CreateClassInstance()
        {
            var e = new XElement(Node.Name.Namespace + "ExternalInterface", new XAttribute("Name", Name ?? ""), new XAttribute("RefBaseClassPath", CAEXPath()), new XAttribute("ID", Guid.NewGuid().ToString()));
            e.Add(Node.Elements(Node.Name.Namespace + "Attribute").Select(c => new XElement(c)));
            return (CAEXObject)CAEXFactory.Wrap(e);
        }
    }

    /// <summary>An interface of an element; RefBaseClassPath names its interface class.</summary>
    public partial class ExternalInterfaceType : InterfaceClassType, IMirror
    {
        public ExternalInterfaceType(XElement node) : base(node) { }
        public InterfaceFamilyType Reference => Resolve<InterfaceFamilyType>(RefBaseClassPath);
        /// <summary>
        /// IsMirror is fixed false and Master null in this stub, even when RefBaseClassPath holds
        /// another interface's ID; Aml.Engine treats such an interface as a mirror of that master.
        /// </summary>
        public bool IsMirror => false;
        public CAEXObject Master => null;
    }

    /// <summary>A role class.</summary>
    public partial class RoleClassType : CAEXObject, IObjectWithAttributes, IClassWithBaseClassReference
    {
        public RoleClassType(XElement node) : base(node) { }

        public string RefBaseClassPath { get => Attr("RefBaseClassPath"); set => SetAttr("RefBaseClassPath", value); }
        public CAEXObject BaseClass { get => Resolve<CAEXObject>(RefBaseClassPath); set => RefBaseClassPath = value?.CAEXPath(); }
        public CAEXSequence<AttributeType> Attribute => Sequence<AttributeType>("Attribute");
        public CAEXSequence<ExternalInterfaceType> ExternalInterface => Sequence<ExternalInterfaceType>("ExternalInterface");
    }

    /// <summary>A role class of a library, with its child classes.</summary>
    public partial class RoleFamilyType : RoleClassType
    {
        public RoleFamilyType(XElement node) : base(node) { }
        public CAEXSequence<RoleFamilyType> RoleClass => Sequence<RoleFamilyType>("RoleClass");
    }

    /// <summary>A system unit class: elements, interfaces, roles, links and attributes.</summary>
    public partial class SystemUnitClassType : CAEXObject, IObjectWithAttributes
    {
        public SystemUnitClassType(XElement node) : base(node) { }

        public CAEXSequence<AttributeType> Attribute => Sequence<AttributeType>("Attribute");
        public CAEXSequence<ExternalInterfaceType> ExternalInterface => Sequence<ExternalInterfaceType>("ExternalInterface");
        public CAEXSequence<InternalElementType> InternalElement => Sequence<InternalElementType>("InternalElement");
        public CAEXSequence<SupportedRoleClassType> SupportedRoleClass => Sequence<SupportedRoleClassType>("SupportedRoleClass");
        public CAEXSequence<InternalLinkType> InternalLink => Sequence<InternalLinkType>("InternalLink");
    }

    /// <summary>A system unit class of a library, with its child classes.</summary>
    public partial class SystemUnitFamilyType : SystemUnitClassType, IClassWithBaseClassReference, IInstantiable
    {
        public SystemUnitFamilyType(XElement node) : base(node) { }

        public string RefBaseClassPath { get => Attr("RefBaseClassPath"); set => SetAttr("RefBaseClassPath", value); }
        public CAEXObject BaseClass { get => Resolve<CAEXObject>(RefBaseClassPath); set => RefBaseClassPath = value?.CAEXPath(); }
        public CAEXSequence<SystemUnitFamilyType> SystemUnitClass => Sequence<SystemUnitFamilyType>("SystemUnitClass");

        public CAEXObject CreateClassInstance()
        {
            var e = new XElement(Node.Name.Namespace + "InternalElement", new XAttribute("Name", Name ?? ""), new XAttribute("ID", Guid.NewGuid().ToString()), new XAttribute("RefBaseSystemUnitPath", CAEXPath()));
            e.Add(Node.Elements().Where(c => c.Name.LocalName != "SystemUnitClass" && c.Name.LocalName != "Revision").Select(c => new XElement(c)));
            foreach (var id in e.Descendants().Attributes("ID"))
                id.Value = Guid.NewGuid().ToString();
            return (CAEXObject)CAEXFactory.Wrap(e);
        }
    }

    /// <summary>An element of an instance hierarchy.</summary>
    public partial class InternalElementType : SystemUnitClassType, IMirror
    {
        public InternalElementType(XElement node) : base(node) { }

        internal static InternalElementType Make(XElement e)
        {
            var roles = e.Elements(e.Name.Namespace + "RoleRequirements").Concat(e.Elements(e.Name.Namespace + "SupportedRoleClass"))
                .Select(r => (string)r.Attribute("RefBaseRoleClassPath") ?? (string)r.Attribute("RefRoleClassPath") ?? "").ToList();
            if (roles.Any(r => r.EndsWith("/Facet")))
                return new AmlObjects.AMLFacet(e);
            if (roles.Any(r => r.EndsWith("/Group")))
                return new AmlObjects.AMLGroup(e);
            return new InternalElementType(e);
        }

        public string RefBaseSystemUnitPath { get => Attr("RefBaseSystemUnitPath"); set => SetAttr("RefBaseSystemUnitPath", value); }
        public SystemUnitFamilyType Reference => Resolve<SystemUnitFamilyType>(RefBaseSystemUnitPath);
        public CAEXSequence<RoleRequirementsType> RoleRequirements => Sequence<RoleRequirementsType>("RoleRequirements");
        public MappingType MappingObject => (MappingType)CAEXFactory.Wrap(Node.Element(Node.Name.Namespace + "MappingObject"));

        /// <summary>The ID of the master when the element is a mirror.</summary>
        public string MasterID => IsMirror ? RefBaseSystemUnitPath : null;

        /// <summary>A mirror names its master's ID as RefBaseSystemUnitPath.</summary>
        public bool IsMirror => Guid.TryParse(RefBaseSystemUnitPath, out _);
        public CAEXObject Master => IsMirror ? Document?.FindByID(RefBaseSystemUnitPath) : null;
    }

    /// <summary>A link between two interfaces, named by the interface ID (CAEX 3.0) or "element-ID:interface-name" (CAEX 2.15).</summary>
    public partial class InternalLinkType : CAEXObject
    {
        public InternalLinkType(XElement node) : base(node) { }

        public string RefPartnerSideA { get => Attr("RefPartnerSideA"); set => SetAttr("RefPartnerSideA", value); }
        public string RefPartnerSideB { get => Attr("RefPartnerSideB"); set => SetAttr("RefPartnerSideB", value); }
        /// <summary>The partner interfaces; set, the side refers to the interface by its ID in CAEX 3.0, as "ownerID:name" in CAEX 2.15.</summary>
        public ExternalInterfaceType AInterface { get => Partner(RefPartnerSideA); set => RefPartnerSideA = PartnerReference(value); }
        public ExternalInterfaceType BInterface { get => Partner(RefPartnerSideB); set => RefPartnerSideB = PartnerReference(value); }

        private static string PartnerReference(ExternalInterfaceType partner) =>
            partner == null ? null : partner.Node.Name.Namespace == CAEXDocument.CAEX3Namespace ? partner.ID : $"{(string)partner.Node.Parent?.Attribute("ID")}:{partner.Name}";

        private ExternalInterfaceType Partner(string reference)
        {
            if (reference == null || Document == null)
                return null;
            var i = reference.IndexOf(':');
            var owner = i < 0 ? null : Document.FindByID(reference.Substring(0, i)) as CAEXObject;
            var name = i < 0 ? reference : reference.Substring(i + 1);
            return owner?.Node.Elements(owner.Node.Name.Namespace + "ExternalInterface").Select(CAEXFactory.Wrap).OfType<ExternalInterfaceType>().FirstOrDefault(e => e.Name == name)
                ?? Document.FindByID(reference) as ExternalInterfaceType;
        }
    }

    /// <summary>A role that an element must play.</summary>
    public partial class RoleRequirementsType : CAEXObject, IObjectWithAttributes
    {
        public RoleRequirementsType(XElement node) : base(node) { }

        public string RefBaseRoleClassPath { get => Attr("RefBaseRoleClassPath"); set => SetAttr("RefBaseRoleClassPath", value); }
        public RoleFamilyType RoleClass => Document?.FindByPath(RefBaseRoleClassPath) as RoleFamilyType;
        public CAEXSequence<AttributeType> Attribute => Sequence<AttributeType>("Attribute");
        public CAEXSequence<ExternalInterfaceType> ExternalInterface => Sequence<ExternalInterfaceType>("ExternalInterface");
    }

    /// <summary>A role that a class or element supports.</summary>
    public partial class SupportedRoleClassType : CAEXBasicObject
    {
        public SupportedRoleClassType(XElement node) : base(node) { }

        public string RefRoleClassPath { get => Attr("RefRoleClassPath"); set => SetAttr("RefRoleClassPath", value); }
        public RoleFamilyType RoleClass { get => Document?.FindByPath(RefRoleClassPath) as RoleFamilyType; set => RefRoleClassPath = value?.CAEXPath(); }
        public MappingType MappingObject => (MappingType)CAEXFactory.Wrap(Node.Element(Node.Name.Namespace + "MappingObject"));
    }

    /// <summary>Maps attribute and interface names between a role and an element.</summary>
    public partial class MappingType : CAEXBasicObject
    {
        public MappingType(XElement node) : base(node) { }
        public CAEXSequence<AttributeNameMappingType> AttributeNameMapping => Sequence<AttributeNameMappingType>("AttributeNameMapping");
        public CAEXSequence<InterfaceNameMappingType> InterfaceNameMapping => Sequence<InterfaceNameMappingType>("InterfaceNameMapping");
    }

    /// <summary>A mapping between a name on the element side and one on the role side.</summary>
    public abstract partial class MappingElementType<T> : CAEXBasicObject where T : CAEXObject
    {
        protected MappingElementType(XElement node) : base(node) { }

        /// <summary>The element's side of the mapping: the element that holds the mapping object.</summary>
        public SystemUnitClassType SystemUnitClass => Node.Ancestors().Select(CAEXFactory.Wrap).OfType<SystemUnitClassType>().FirstOrDefault();
    }

    /// <summary>Maps an element's attribute to a role's attribute.</summary>
    public partial class AttributeNameMappingType : MappingElementType<AttributeType>
    {
        public AttributeNameMappingType(XElement node) : base(node) { }
        public string SystemUnitAttributeName { get => Attr("SystemUnitAttributeName"); set => SetAttr("SystemUnitAttributeName", value); }
        public string RoleAttributeName { get => Attr("RoleAttributeName"); set => SetAttr("RoleAttributeName", value); }
    }

    /// <summary>Maps an element's interface to a role's interface.</summary>
    public partial class InterfaceNameMappingType : MappingElementType<ExternalInterfaceType>
    {
        public InterfaceNameMappingType(XElement node) : base(node) { }
        public string SystemUnitInterfaceName { get => Attr("SystemUnitInterfaceName"); set => SetAttr("SystemUnitInterfaceName", value); }
        public string RoleInterfaceName { get => Attr("RoleInterfaceName"); set => SetAttr("RoleInterfaceName", value); }
    }
}
