// Stand-in for Aml.Engine (not served): the members of the CAEX object model that the editor's paste
// rules, creator and editor actions, property editors and dialogs call: containers of elements and
// classes, role references and their base roles, mappings, inheritance of attributes and
// interfaces, instances, mirrors, revisions, element creation, paths and alias references.
// Written from the editor's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.CAEX
{
    public interface IInternalElementContainer : ICAEXWrapper
    {
        CAEXSequence<InternalElementType> InternalElement { get; }
    }

    public interface ISystemUnitClassContainer : ICAEXWrapper
    {
        CAEXSequence<SystemUnitFamilyType> SystemUnitClass { get; }
    }

    public interface IAttributeTypeContainer : ICAEXWrapper
    {
        CAEXSequence<AttributeFamilyType> AttributeType { get; }
    }

    public interface IRoleClassContainer : ICAEXWrapper
    {
        CAEXSequence<RoleFamilyType> RoleClass { get; }
    }

    public interface IInterfaceClassContainer : ICAEXWrapper
    {
        CAEXSequence<InterfaceFamilyType> InterfaceClass { get; }
    }

    public interface IObjectWithExternalInterface : ICAEXWrapper
    {
        CAEXSequence<ExternalInterfaceType> ExternalInterface { get; }
    }

    /// <summary>An instance of a class: it can take over what its class has gained since.</summary>
    public interface IInstance : ICAEXWrapper
    {
        void UpdateInstance();
    }

    public partial class InstanceHierarchyType : IInternalElementContainer { }
    public partial class SystemUnitClassType : IInternalElementContainer, IObjectWithExternalInterface { }
    public partial class RoleClassType : IObjectWithExternalInterface { }
    public partial class InterfaceClassType : IObjectWithExternalInterface { }
    public partial class SystemUnitClassLibType : ISystemUnitClassContainer { }
    public partial class SystemUnitFamilyType : ISystemUnitClassContainer { }
    public partial class AttributeTypeLibType : IAttributeTypeContainer { }
    public partial class AttributeFamilyType : IAttributeTypeContainer
    {
        public string RefAttributeType { get => RefBaseClassPath; set => RefBaseClassPath = value; }
    }
    public partial class RoleClassLibType : IRoleClassContainer { }
    public partial class RoleFamilyType : IRoleClassContainer { }
    public partial class InterfaceClassLibType : IInterfaceClassContainer { }
    public partial class InterfaceFamilyType : IInterfaceClassContainer { }

    public partial class CAEXSequence<T>
    {
        /// <summary>Removes every element of the sequence.</summary>
        public void Remove()
        {
            foreach (var element in this.ToList())
                element.Node.Remove();
        }

        public int IndexOf(T element) => this.ToList().IndexOf(element);

        /// <summary>Inserts the element (moved) before the element at the index, or appends it.</summary>
        public T InsertAt(int index, T element)
        {
            var at = index >= 0 && index < Count ? this[index] : null;
            if (at == null)
                return Insert(element);
            if (element.Node.Parent != null)
                element.Node.Remove();
            at.Node.AddBeforeSelf(element.Node);
            return element;
        }
    }

    public partial class CAEXObject
    {
        /// <summary>A new revision entry of the object, dated and signed.</summary>
        public RevisionType New_Revision(DateTime date, string author)
        {
            var revision = Revision.Append();
            revision.RevisionDate = date;
            revision.AuthorName = author;
            revision.OldVersion = Version;
            return revision;
        }
    }

    public partial class MappingType
    {
        public bool Exists => Node != null;

        /// <summary>Adds a copy of a name mapping; false for any other element.</summary>
        public bool Insert(CAEXBasicObject mapping, bool asCopy)
        {
            if (!(mapping is AttributeNameMappingType) && !(mapping is InterfaceNameMappingType))
                return false;
            Insert((CAEXWrapper)mapping, true);
            return true;
        }
    }

    public partial class AttributeNameMappingType
    {
        /// <summary>The attribute of the mapped role that the mapping names.</summary>
        public AttributeType RoleAttribute => MappingRoleClass?.GetDerivedAttributes(true).FirstOrDefault(a => a.Name == RoleAttributeName);
    }

    public partial class InterfaceNameMappingType
    {
        /// <summary>The interface of the mapped role that the mapping names.</summary>
        public ExternalInterfaceType RoleInterface => MappingRoleClass?.GetDerivedInterfaces(true).FirstOrDefault(i => i.Name == RoleInterfaceName);
    }

    public partial class MappingElementType<T>
    {
        private bool IsAttributeMapping => TagName == "AttributeNameMapping";
        private string SystemUnitName { get => Attr(IsAttributeMapping ? "SystemUnitAttributeName" : "SystemUnitInterfaceName"); set => SetAttr(IsAttributeMapping ? "SystemUnitAttributeName" : "SystemUnitInterfaceName", value); }
        private string RoleName { get => Attr(IsAttributeMapping ? "RoleAttributeName" : "RoleInterfaceName"); set => SetAttr(IsAttributeMapping ? "RoleAttributeName" : "RoleInterfaceName", value); }

        private IEnumerable<T> Elements(ICAEXWrapper owner) =>
            owner == null ? Enumerable.Empty<T>() : (IsAttributeMapping
                ? (owner as IObjectWithAttributes)?.Attribute.Cast<T>()
                : (owner as IObjectWithExternalInterface)?.ExternalInterface.Cast<T>()) ?? Enumerable.Empty<T>();

        /// <summary>The elements of the hosting system unit that the mapping may name, each with its name.</summary>
        public IEnumerable<(T, string)> SystemUnitClassMappingElements => Elements(MappingSystemUnitClass).Select(e => (e, e.Name));

        /// <summary>The elements of the mapped role (with the inherited ones) that the mapping may name.</summary>
        public IEnumerable<(T, string)> RoleClassMappingElements(bool withInherited) =>
            (MappingRoleClass == null ? Enumerable.Empty<T>() : IsAttributeMapping
                ? MappingRoleClass.GetDerivedAttributes(withInherited).Cast<T>()
                : MappingRoleClass.GetDerivedInterfaces(withInherited).Cast<T>()).Select(e => (e, e.Name));

        public T SystemUnitClassElement
        {
            get => SystemUnitClassMappingElements.Select(e => e.Item1).FirstOrDefault(e => e.Name == SystemUnitName);
            set => SystemUnitName = value?.Name;
        }

        public T RoleClassElement
        {
            get => RoleClassMappingElements(true).Select(e => e.Item1).FirstOrDefault(e => e.Name == RoleName);
            set => RoleName = value?.Name;
        }

        /// <summary>Adds a copy of a role element to the role requirement of the hosting element and maps it.</summary>
        public void AddRoleClassElement(T element)
        {
            var requirement = (MappingSystemUnitClass as InternalElementType)?.RoleRequirements.FirstOrDefault();
            if (requirement == null || element == null)
                return;
            requirement.Insert(element, true);
            RoleName = element.Name;
        }
    }

    public partial class RoleRequirementsType : IInstance
    {
        /// <summary>Adds the role's attributes and interfaces that the requirement lacks.</summary>
        public void UpdateInstance() => RoleClassInstances.AddMissing(this, RoleClass);
    }

    public partial class SupportedRoleClassType
    {
        public void SetRoleClass(RoleFamilyType role) => RefRoleClassPath = role?.CAEXPath();
    }

    internal static class RoleClassInstances
    {
        internal static void AddMissing(CAEXWrapper target, CAEXWrapper source)
        {
            if (source == null)
                return;
            foreach (var child in source.Node.Elements().Where(e => e.Name.LocalName == "Attribute" || e.Name.LocalName == "ExternalInterface"))
            {
                if (!target.Node.Elements(child.Name).Any(e => (string)e.Attribute("Name") == (string)child.Attribute("Name")))
                {
                    var copy = new XElement(child);
                    foreach (var id in copy.DescendantsAndSelf().Attributes("ID"))
                        id.Value = Guid.NewGuid().ToString();
                    target.Insert(CAEXFactory.Wrap(copy));
                }
            }
        }
    }

    public partial class InternalElementType : IInstance
    {
        public void UpdateInstance() => RoleClassInstances.AddMissing(this, Reference);

        /// <summary>A mirror of the element: an element that names the element's ID as its base.</summary>
        public InternalElementType CreateMirror()
        {
            if (string.IsNullOrEmpty(ID))
                ID = Guid.NewGuid().ToString();
            var e = new XElement(Node.Name, new XAttribute("Name", Name ?? ""), new XAttribute("ID", Guid.NewGuid().ToString()), new XAttribute("RefBaseSystemUnitPath", ID));
            return (InternalElementType)CAEXFactory.Wrap(e);
        }

        /// <summary>A new system unit class made from the element (its content; IDs renewed).</summary>
        public SystemUnitFamilyType CreateSystemUnitClass()
        {
            var e = new XElement(Node.Name.Namespace + "SystemUnitClass", new XAttribute("Name", Name ?? ""), new XAttribute("ID", Guid.NewGuid().ToString()));
            e.Add(Node.Elements().Where(c => c.Name.LocalName != "RoleRequirements" && c.Name.LocalName != "MappingObject").Select(c => new XElement(c)));
            foreach (var role in Node.Elements(Node.Name.Namespace + "RoleRequirements"))
                e.Add(new XElement(Node.Name.Namespace + "SupportedRoleClass", new XAttribute("RefRoleClassPath", (string)role.Attribute("RefBaseRoleClassPath") ?? "")));
            foreach (var id in e.Descendants().Attributes("ID"))
                id.Value = Guid.NewGuid().ToString();
            return (SystemUnitFamilyType)CAEXFactory.Wrap(e);
        }

        /// <summary>Adds a role by path: as a RoleRequirements (by default) or as a SupportedRoleClass.</summary>
        public CAEXBasicObject AddRoleClassReference(string rolePath, bool asRoleRequirement = true, bool copyContent = false)
        {
            var role = Document?.FindByPath(rolePath) as RoleFamilyType;
            CAEXBasicObject reference;
            if (asRoleRequirement)
            {
                var requirement = RoleRequirements.Append();
                requirement.RefBaseRoleClassPath = rolePath;
                reference = requirement;
            }
            else
            {
                var supported = SupportedRoleClass.Append();
                supported.RefRoleClassPath = rolePath;
                reference = supported;
            }

            if (copyContent && role != null)
                RoleClassInstances.AddMissing(reference, role);
            return reference;
        }

        /// <summary>Adds a role: as a SupportedRoleClass when asked, else as a RoleRequirements with the role's attributes and interfaces when asked.</summary>
        public CAEXBasicObject AddRoleClassReference(RoleFamilyType role, bool asSupportedRoleClass, bool copyAttributes, bool copyInterfaces) =>
            AddRoleClassReference(role?.CAEXPath(), !asSupportedRoleClass, copyAttributes || copyInterfaces);

        public bool HasRoleClassReference(RoleFamilyType role) => RoleClassReferences.RolePaths(this).Contains(role?.CAEXPath());

        public bool HasGenericRoleClassReference(RoleFamilyType role) => RoleClassReferences.HasBase(this, role);
    }

    public partial class SystemUnitClassType
    {
        /// <summary>The role references of the class: its supported roles (and, for an element, its role requirements).</summary>
        public IEnumerable<CAEXBasicObject> RoleReferences =>
            Node.Elements().Where(e => e.Name.LocalName == "SupportedRoleClass" || e.Name.LocalName == "RoleRequirements")
                .Select(CAEXFactory.Wrap).OfType<CAEXBasicObject>();
    }

    public partial class SystemUnitFamilyType
    {
        /// <summary>Whether the class or one of its base classes supports the role.</summary>
        public bool HasRoleClassReference(RoleFamilyType role) =>
            RoleClassReferences.Hierarchy(this).OfType<SystemUnitClassType>().Any(c => RoleClassReferences.RolePaths(c).Contains(role?.CAEXPath()));

        /// <summary>Whether the class supports a base role of the role.</summary>
        public bool HasGenericRoleClassReference(RoleFamilyType role) => RoleClassReferences.HasBase(this, role);

        /// <summary>Replaces the supported base roles of the role by the role.</summary>
        public void ReplaceRoleClassReference(RoleFamilyType role)
        {
            var bases = new HashSet<string>(RoleClassReferences.Hierarchy(role).Skip(1).Select(r => r.CAEXPath()));
            foreach (var supported in SupportedRoleClass.Where(s => bases.Contains(s.RefRoleClassPath)).ToList())
                supported.Remove();
            SupportedRoleClass.Append().SetRoleClass(role);
        }

        /// <summary>The attributes of the class with those inherited from its base classes (own ones first, a name once).</summary>
        public IEnumerable<AttributeType> GetInheritedAttributes(bool withOwn) =>
            RoleClassReferences.Inherited(this, withOwn, c => (c as IObjectWithAttributes)?.Attribute);

        public IEnumerable<ExternalInterfaceType> GetInheritedInterfaces(bool withOwn) =>
            RoleClassReferences.Inherited(this, withOwn, c => (c as IObjectWithExternalInterface)?.ExternalInterface);
    }

    public partial class RoleFamilyType : IInstantiable
    {
        /// <summary>Whether the role is the class of the path or derives from it.</summary>
        public bool ClassIsDerivedFrom(string classPath) => RoleClassReferences.Hierarchy(this).Any(c => c.CAEXPath() == classPath);

        /// <summary>The role's attributes with those of its base roles.</summary>
        public IEnumerable<AttributeType> GetDerivedAttributes(bool withInherited) =>
            RoleClassReferences.Inherited(this, true, c => (c as IObjectWithAttributes)?.Attribute, withInherited);

        public IEnumerable<ExternalInterfaceType> GetDerivedInterfaces(bool withInherited) =>
            RoleClassReferences.Inherited(this, true, c => (c as IObjectWithExternalInterface)?.ExternalInterface, withInherited);

        /// <summary>A role requirement of the role (not yet placed), with the role's attributes and interfaces.</summary>
        public RoleRequirementsType CreateClassInstance()
        {
            var e = new XElement(Node.Name.Namespace + "RoleRequirements", new XAttribute("RefBaseRoleClassPath", CAEXPath()));
            var requirement = (RoleRequirementsType)CAEXFactory.Wrap(e);
            RoleClassInstances.AddMissing(requirement, this);
            return requirement;
        }

        /// <summary>The role requirement as the class instance; a requirement is a CAEX object only where the model makes RoleRequirementsType one.</summary>
        CAEXObject IInstantiable.CreateClassInstance() => (CAEXObject)(CAEXWrapper)CreateClassInstance();
    }

    /// <summary>Roles referenced by classes and elements, and the class hierarchies.</summary>
    internal static class RoleClassReferences
    {
        internal static IEnumerable<string> RolePaths(CAEXWrapper owner) =>
            owner.Node.Elements().Select(e => (string)e.Attribute("RefRoleClassPath") ?? (string)e.Attribute("RefBaseRoleClassPath")).Where(p => p != null);

        internal static bool HasBase(CAEXWrapper owner, RoleFamilyType role)
        {
            if (role == null)
                return false;
            var bases = new HashSet<string>(Hierarchy(role).Skip(1).Select(r => r.CAEXPath()));
            return RolePaths(owner).Any(bases.Contains);
        }

        /// <summary>The class and its base classes, nearest first.</summary>
        internal static IEnumerable<CAEXObject> Hierarchy(CAEXObject start)
        {
            var seen = new HashSet<CAEXObject>();
            for (var c = start; c != null && seen.Add(c); c = (c as IClassWithBaseClassReference)?.BaseClass)
                yield return c;
        }

        internal static IEnumerable<T> Inherited<T>(CAEXObject start, bool withOwn, Func<CAEXObject, IEnumerable<T>> children, bool withInherited = true) where T : CAEXObject
        {
            var names = new HashSet<string>();
            foreach (var c in Hierarchy(start).Skip(withOwn ? 0 : 1).Take(withInherited ? int.MaxValue : 1))
            {
                foreach (var child in children(c) ?? Enumerable.Empty<T>())
                {
                    if (names.Add(child.Name))
                        yield return child;
                }
            }
        }
    }

    public partial class AttributeType : IInstance
    {
        public void UpdateInstance() => RoleClassInstances.AddMissing(this, Reference);

        /// <summary>The attribute type that RefAttributeType names.</summary>
        public AttributeFamilyType AttributeTypeReference => Reference;

        /// <summary>A new attribute type made from the attribute (data type, unit, values, nested attributes).</summary>
        public AttributeFamilyType CreateAttributeType()
        {
            var e = new XElement(Node.Name.Namespace + "AttributeType", new XAttribute("Name", Name ?? ""));
            e.Add(Node.Attributes().Where(a => a.Name.LocalName == "AttributeDataType" || a.Name.LocalName == "Unit").Select(a => new XAttribute(a)));
            e.Add(Node.Elements().Select(c => new XElement(c)));
            return (AttributeFamilyType)CAEXFactory.Wrap(e);
        }
    }

    public partial class ExternalInterfaceType : IInstance
    {
        public void UpdateInstance() => RoleClassInstances.AddMissing(this, Reference);

        /// <summary>The attribute that holds the URI of the external data (the one of type refURI or xs:anyURI).</summary>
        public RefURIAttributeType RefURIAttribute =>
            Attribute.OfType<RefURIAttributeType>().FirstOrDefault()
            ?? Attribute.FirstOrDefault(a => a.AttributeDataType == "xs:anyURI" || (a.RefAttributeType ?? "").EndsWith("/refURI"))?.AsRefURI();
    }

    public partial class AttributeType
    {
        /// <summary>The attribute as a URI attribute; its wrapper is replaced by one of that type.</summary>
        internal RefURIAttributeType AsRefURI()
        {
            Node.RemoveAnnotations<CAEXWrapper>();
            return new RefURIAttributeType(Node);
        }
    }

    public partial class RefURIAttributeType
    {
        /// <summary>The file part of the URI (before '#').</summary>
        public string FilePath
        {
            get
            {
                var value = Value ?? "";
                var i = value.IndexOf('#');
                return Uri.UnescapeDataString(i < 0 ? value : value.Substring(0, i));
            }
        }
    }

    /// <summary>Makes new CAEX elements of a document's CAEX version (not yet placed).</summary>
    public static class CAEXElementFactory
    {
        private static readonly Dictionary<Type, string> Tags = new Dictionary<Type, string>
        {
            [typeof(InternalElementType)] = "InternalElement",
            [typeof(ExternalInterfaceType)] = "ExternalInterface",
            [typeof(SystemUnitFamilyType)] = "SystemUnitClass",
            [typeof(RoleFamilyType)] = "RoleClass",
            [typeof(InterfaceFamilyType)] = "InterfaceClass",
            [typeof(AttributeFamilyType)] = "AttributeType",
            [typeof(AttributeType)] = "Attribute",
            [typeof(InternalLinkType)] = "InternalLink",
            [typeof(InstanceHierarchyType)] = "InstanceHierarchy",
        };

        public static T Create<T>(CAEXDocument document) where T : CAEXObject => (T)Create(document, Tags[typeof(T)]);

        /// <summary>A new element of the tag, named after it where it is a CAEX object.</summary>
        public static CAEXWrapper Create(CAEXDocument document, string tagName)
        {
            var e = new XElement((document?.XDocument.Root?.Name.Namespace ?? XNamespace.None) + tagName);
            if (CAEXFactory.HasId(tagName))
                e.SetAttributeValue("ID", Guid.NewGuid().ToString());
            var created = CAEXFactory.Wrap(e);
            if (created is CAEXObject)
                e.SetAttributeValue("Name", tagName);
            return created;
        }
    }

    /// <summary>CAEX paths: the names of a path and a path of names, and alias references.</summary>
    public static class CAEXPathBuilder
    {
        public static string[] PathNameArray(string path, CAEXDocument.CAEXSchema schema, bool withAlias) =>
            (withAlias ? path : RemoveAlias(path)).Split('/');

        public static string CAEXPath(string[] names, CAEXDocument.CAEXSchema schema) => string.Join("/", names);

        /// <summary>Whether the path starts with the alias of an external document ("alias@path").</summary>
        public static bool IsReferenceWithAlias(string path, CAEXDocument.CAEXSchema schema) =>
            !string.IsNullOrEmpty(path) && path.IndexOf('@') > 0;

        internal static string RemoveAlias(string path)
        {
            var i = path?.IndexOf('@') ?? -1;
            return i > 0 ? path.Substring(i + 1) : path;
        }
    }
}

namespace Aml.Engine.CAEX.Extensions
{
    public static class ObjectModelExtensions
    {
        /// <summary>The ancestors of the object of the given type, nearest first.</summary>
        public static IEnumerable<T> Ancestors<T>(this CAEXWrapper wrapper) where T : CAEXWrapper =>
            wrapper.Node.Ancestors().Select(CAEXFactory.Wrap).OfType<T>();

        /// <summary>The nearest ancestor of the given type.</summary>
        public static T GetParent<T>(this CAEXWrapper wrapper) where T : class =>
            wrapper.Node.Ancestors().Select(CAEXFactory.Wrap).OfType<T>().FirstOrDefault();

        public static bool IsReferenceWithAlias(this string path, CAEXDocument.CAEXSchema schema) => CAEXPathBuilder.IsReferenceWithAlias(path, schema);

        public static string RemoveAlias(this string path) => CAEXPathBuilder.RemoveAlias(path);

        /// <summary>Whether the element is a class (of a library); with derived, also a class that has a base class.</summary>
        public static bool IsCAEXClass(this XElement element, bool derived) =>
            element.Name.LocalName is "RoleClass" or "SystemUnitClass" or "InterfaceClass" or "AttributeType";

        /// <summary>The library of a group or element's instance hierarchy.</summary>
        public static CAEXObject Library(this CAEXWrapper wrapper) =>
            wrapper.Node.AncestorsAndSelf().Select(CAEXFactory.Wrap).OfType<CAEXObject>().LastOrDefault(o => o.CAEXParent is CAEXFileType);
    }
}

namespace Aml.Engine.AmlObjects
{
    public partial class AMLGroup
    {
        public bool IsGroup => RoleRequirements.Any(r => (r.RefBaseRoleClassPath ?? "").EndsWith("/Group"));

        /// <summary>The name of the facet that the group is associated with (its AssociatedFacet attribute).</summary>
        public string AssociatedFacet
        {
            get => Attribute["AssociatedFacet"]?.Value;
            set
            {
                var attribute = Attribute["AssociatedFacet"] ?? Attribute.Append("AssociatedFacet");
                attribute.Value = value;
            }
        }

        /// <summary>The facets of the element that holds the group.</summary>
        public IEnumerable<AMLFacet> AssociableFacets() =>
            (CAEXParent as SystemUnitClassType)?.InternalElement.OfType<AMLFacet>() ?? Enumerable.Empty<AMLFacet>();
    }

    public partial class AMLFacet
    {
        public bool IsFacet => RoleRequirements.Any(r => (r.RefBaseRoleClassPath ?? "").EndsWith("/Facet"));
    }
}
