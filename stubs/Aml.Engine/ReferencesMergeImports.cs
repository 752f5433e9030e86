// Stand-in for Aml.Engine (not served): the members that the editor's import, external-reference
// and paste code calls beside the other files: references by alias, external data interfaces,
// the merge of referenced libraries, list attributes, the AutomationML interface classes, mirrors,
// internal links between two interfaces, class hierarchies and library imports.
// Written from the editor's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services;
using Aml.Engine.Services.Interfaces;

namespace Aml.Engine.Services.Interfaces
{
    /// <summary>A reference held by an XML attribute of a CAEX object.</summary>
    public interface ICAEXReference
    {
        CAEXBasicObject CaexObject { get; }
        string ReferenceAttributeName { get; }
        string ReferenceAttributeValue { get; }
    }

    /// <summary>Merges the libraries of a referenced document into a document.</summary>
    public interface IMerge
    {
        bool Merge(CAEXDocument document, ExternalReferenceType externalReference, out string log, bool removeReference);
    }

    public partial class QueryReference : ICAEXReference
    {
        public string ReferenceAttributeValue => Reference;
    }
}

namespace Aml.Engine.Services
{
    /// <summary>Searches through the registered query service.</summary>
    public static class QueryResult
    {
        public static IEnumerable<QueryReference> ElementsWithCAEXPathReference(CAEXDocument document, string path) =>
            document == null ? Enumerable.Empty<QueryReference>() : ServiceLocator.QueryService.ElementsWithCAEXPathReference(document.CAEXFile, path);

        public static IEnumerable<InternalLinkType> InternalLinksToInterface(ExternalInterfaceType elementInterface) =>
            ServiceLocator.QueryService.InternalLinksToInterface(elementInterface);
    }

    public partial class LookupService
    {
        /// <summary>The interfaces of the document that refer to external data (by a URI attribute).</summary>
        public IEnumerable<ExternalInterfaceType> AllExternalDataReferences(CAEXDocument document) =>
            document.XDocument.Descendants().Where(e => e.Name.LocalName == "ExternalInterface")
                .Select(CAEXFactory.Wrap).OfType<ExternalInterfaceType>().Where(i => i.RefURIAttribute != null);

        /// <summary>The references by alias ("alias@path") of elements of the tag, grouped by alias.</summary>
        public IEnumerable<IGrouping<string, ICAEXReference>> AllElementsWithAliasReference(CAEXFileType file, string tagName) =>
            AliasReferences(file).Where(r => r.CaexObject.TagName == tagName).GroupBy(r => r.ReferenceAttributeValue.Substring(0, r.ReferenceAttributeValue.IndexOf('@')));

        /// <summary>The references that use the alias.</summary>
        public IEnumerable<ICAEXReference> ElementsWithAliasReference(CAEXFileType file, string alias) =>
            AliasReferences(file).Where(r => r.ReferenceAttributeValue.StartsWith(alias + "@"));

        private static IEnumerable<ICAEXReference> AliasReferences(CAEXFileType file) =>
            file.Node.Descendants().SelectMany(e => e.Attributes().Where(a => PathAttributes.Contains(a.Name.LocalName) && a.Value.IndexOf('@') > 0)
                .Select(a => new QueryReference((CAEXBasicObject)CAEXFactory.Wrap(e), a.Name.LocalName, a.Value)));
    }

    /// <summary>Merges the libraries of a referenced document into a document: each library that the document lacks (by tag and name) is copied in.</summary>
    public class MergeService : IMerge
    {
        public static MergeService Register()
        {
            var service = new MergeService();
            ServiceLocator.Register<IMerge>(service);
            return service;
        }

        public bool Merge(CAEXDocument document, ExternalReferenceType externalReference, out string log, bool removeReference)
        {
            var referenced = Referenced(document, (externalReference.Path ?? "").TrimStart('/'));
            if (referenced == null)
            {
                log = $"The referenced file '{externalReference.Path}' is not found.";
                return false;
            }

            var merged = new List<string>();
            foreach (var library in referenced.CAEXFile.Node.Elements().Where(e => e.Name.LocalName.EndsWith("Lib")))
            {
                var name = document.CAEXFile.Node.Name.Namespace + library.Name.LocalName;
                if (document.CAEXFile.Node.Elements(name).Any(e => (string)e.Attribute("Name") == (string)library.Attribute("Name")))
                    continue;
                var copy = new XElement(library) { Name = name };
                foreach (var child in copy.Descendants())
                    child.Name = document.CAEXFile.Node.Name.Namespace + child.Name.LocalName;
                document.CAEXFile.Insert(CAEXFactory.Wrap(copy));
                merged.Add((string)library.Attribute("Name"));
            }

            if (removeReference)
                externalReference.Remove();
            log = merged.Count == 0 ? "Nothing to merge." : "Merged: " + string.Join(", ", merged);
            return true;
        }

        /// <summary>
        /// The referenced document, null when there is none: in a document read from a container
        /// (.amlx) the part of that name from the container's root; else the file relative to the
        /// file the document names with its full path, else to the file it was read from.
        /// </summary>
        private static CAEXDocument Referenced(CAEXDocument document, string reference)
        {
            if (document.FilePath?.EndsWith(".amlx", StringComparison.OrdinalIgnoreCase) == true)
            {
                using (var package = Package.Open(document.FilePath, FileMode.Open, FileAccess.Read))
                {
                    var part = PackUriHelper.CreatePartUri(new Uri(reference, UriKind.Relative));
                    if (!package.PartExists(part))
                        return null;
                    using (var stream = package.GetPart(part).GetStream(FileMode.Open, FileAccess.Read))
                        return CAEXDocument.LoadFromStream(stream);
                }
            }

            var fileName = document.CAEXFile.FileName;
            var origin = fileName != null && Path.IsPathRooted(fileName) ? fileName : document.FilePath;
            var path = Path.Combine(string.IsNullOrEmpty(origin) ? "" : Path.GetDirectoryName(origin) ?? "", reference);
            return File.Exists(path) ? CAEXDocument.LoadFromFile(path) : null;
        }
    }
}

namespace Aml.Engine.CAEX
{
    public partial interface IMirror
    {
        /// <summary>Whether a mirror of the object exists.</summary>
        bool IsMaster { get; }

        /// <summary>A new mirror of the object (not yet placed).</summary>
        CAEXObject CreateMirror();
    }

    internal static class Mirrors
    {
        internal static bool HasMirror(CAEXObject master, string referenceAttribute) =>
            !string.IsNullOrEmpty(master.ID) && master.Node.Document != null &&
            master.Node.Document.Descendants(master.Node.Name).Any(e => (string)e.Attribute(referenceAttribute) == master.ID);

        internal static CAEXObject Create(CAEXObject master, string referenceAttribute)
        {
            if (string.IsNullOrEmpty(master.ID))
                master.ID = Guid.NewGuid().ToString();
            var e = new XElement(master.Node.Name, new XAttribute("Name", master.Name ?? ""), new XAttribute("ID", Guid.NewGuid().ToString()), new XAttribute(referenceAttribute, master.ID));
            return (CAEXObject)CAEXFactory.Wrap(e);
        }
    }

    public partial class InternalElementType
    {
        public bool IsMaster => Mirrors.HasMirror(this, "RefBaseSystemUnitPath");

        CAEXObject IMirror.CreateMirror() => CreateMirror();
    }

    public partial class ExternalInterfaceType
    {
        public bool IsMaster => Mirrors.HasMirror(this, "RefBaseClassPath");

        public CAEXObject CreateMirror() => Mirrors.Create(this, "RefBaseClassPath");
    }

    public partial class AttributeType
    {
        public bool IsMaster => Mirrors.HasMirror(this, "RefAttributeType");

        public CAEXObject CreateMirror() => Mirrors.Create(this, "RefAttributeType");
    }

    public partial class InternalLinkType
    {
        /// <summary>A new link between two interfaces, placed in the nearest element or class that holds both.</summary>
        public static InternalLinkType New_InternalLink(ExternalInterfaceType a, ExternalInterfaceType b, string name)
        {
            var host = a.Node.Ancestors().FirstOrDefault(e => (e.Name.LocalName == "InternalElement" || e.Name.LocalName == "SystemUnitClass")
                                                              && b.Node.Ancestors().Contains(e) && e != a.Node.Parent && e != b.Node.Parent)
                       ?? a.Node.Ancestors().FirstOrDefault(e => b.Node.Ancestors().Contains(e) && (e.Name.LocalName == "InternalElement" || e.Name.LocalName == "SystemUnitClass"));
            if (host == null)
                return null;
            var link = new XElement(host.Name.Namespace + "InternalLink", new XAttribute("Name", name),
                new XAttribute("RefPartnerSideA", Side(a)), new XAttribute("RefPartnerSideB", Side(b)));
            if (host.Document?.Annotation<CAEXDocument>()?.Schema == CAEXDocument.CAEXSchema.CAEX3_0)
                link.SetAttributeValue("ID", Guid.NewGuid().ToString());
            CAEXFactory.Place(host, link);
            return (InternalLinkType)CAEXFactory.Wrap(link);
        }

        /// <summary>The partner side: in CAEX 3.0 the interface's ID, in CAEX 2.15 "ownerID:name".</summary>
        private static string Side(ExternalInterfaceType i)
        {
            if (i.CAEXSchema() == CAEXDocument.CAEXSchema.CAEX3_0)
                return i.ID;
            var owner = i.Node.Ancestors().FirstOrDefault(e => e.Attribute("ID") != null && e.Name.LocalName != "ExternalInterface");
            return $"{(string)owner?.Attribute("ID")}:{i.Name}";
        }
    }

    public partial class CAEXDocument
    {
        /// <summary>The document that holds the element, if any.</summary>
        public static CAEXDocument Document(XElement element) => element?.Document?.Annotation<CAEXDocument>();
    }

    public partial class CAEXFileType
    {
        public AttributeTypeLibType Import_AttributeTypeLib(AttributeTypeLibType library) => (AttributeTypeLibType)Insert(library, true);
        public InterfaceClassLibType Import_InterfaceClassLibHierarchy(InterfaceClassLibType library) => (InterfaceClassLibType)Insert(library, true);
        public RoleClassLibType Import_RoleClassLibHierarchy(RoleClassLibType library) => (RoleClassLibType)Insert(library, true);
        public SystemUnitClassLibType ImportSystemUnitClassLib(SystemUnitClassLibType library) => (SystemUnitClassLibType)Insert(library, true);
        public InstanceHierarchyType Import_InstanceHierarchy(InstanceHierarchyType hierarchy) => (InstanceHierarchyType)Insert(hierarchy, true);

        /// <summary>The libraries and instance hierarchies of the file.</summary>
        public IEnumerator<CAEXObject> GetEnumerator() => Node.Elements().Select(CAEXFactory.Wrap).OfType<CAEXObject>().ToList().GetEnumerator();
    }

    /// <summary>A sequence of named CAEX elements.</summary>
    public abstract class NamedElementSequence<T> : IEnumerable<T> where T : CAEXWrapper
    {
        protected abstract IEnumerable<T> Elements { get; }

        IEnumerator<T> IEnumerable<T>.GetEnumerator() => Elements.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => Elements.GetEnumerator();
    }

    public partial class CAEXSequence<T> : NamedElementSequence<T>
    {
        protected override IEnumerable<T> Elements => this.ToList();
    }
}

namespace Aml.Engine.CAEX.Extensions
{
    public static class ReferenceHierarchyExtensions
    {
        /// <summary>The class and its base classes, nearest first.</summary>
        public static IEnumerable<IClassWithBaseClassReference> GetReferenceHierarchy(this IClassWithBaseClassReference caexClass)
        {
            var seen = new HashSet<ICAEXWrapper>();
            for (var c = caexClass; c != null && seen.Add(c); c = c.BaseClass as IClassWithBaseClassReference)
                yield return c;
        }

        /// <summary>The names of the objects of a path (its alias left out).</summary>
        public static string[] PathPartObjectNames(this string path, CAEXDocument.CAEXSchema schema) =>
            CAEXPathBuilder.PathNameArray(path ?? "", schema, false);

        public static IEnumerable<CAEXObject> Yield(this CAEXObject caex)
        {
            yield return caex;
        }
    }
}

namespace Aml.Engine.AmlObjects
{
    /// <summary>The interface classes of the AutomationML base interface class library.</summary>
    public static class AutomationMLInterfaceClassLib
    {
        public const string AutomationMLBaseInterface = "AutomationMLInterfaceClassLib/AutomationMLBaseInterface";
        public const string ExternalDataConnector = AutomationMLBaseInterface + "/ExternalDataConnector";

        public static void MakeAutomationMLBaseInterface(ExternalInterfaceType externalInterface) =>
            externalInterface.RefBaseClassPath = AutomationMLBaseInterface;

        public static bool IsPLCopenXMLInterface(ExternalInterfaceType externalInterface) => DerivesFrom(externalInterface, ExternalDataConnector + "/PLCopenXMLInterface");

        public static bool IsCOLLADAInterface(ExternalInterfaceType externalInterface) => DerivesFrom(externalInterface, ExternalDataConnector + "/COLLADAInterface");

        private static bool DerivesFrom(InterfaceClassType caex, string classPath)
        {
            var seen = new HashSet<CAEXObject>();
            for (var c = caex; c != null && seen.Add(c); c = c.BaseClass as InterfaceClassType)
            {
                if (c.RefBaseClassPath == classPath || (c is InterfaceFamilyType && c.CAEXPath() == classPath))
                    return true;
            }
            return (caex?.RefBaseClassPath ?? "").StartsWith(classPath);
        }
    }

    /// <summary>A list attribute: an attribute of the AutomationML list type whose items are nested attributes.</summary>
    public static class ListAttribute
    {
        public const string ListType = "AutomationMLBaseAttributeTypeLib/ListType";
        public const string OrderedListType = "AutomationMLBaseAttributeTypeLib/OrderedListType";

        /// <summary>Adds a list attribute with its items (named item name and number from 1) to the object.</summary>
        public static AttributeType CreateListAttribute(IObjectWithAttributes owner, string name, int itemCount, string itemDataType, string itemName, bool isOrdered)
        {
            var list = owner.Attribute.Append(name);
            list.RefAttributeType = isOrdered ? OrderedListType : ListType;
            for (var i = 1; i <= itemCount; i++)
            {
                var item = list.Attribute.Append($"{itemName}{i}");
                item.AttributeDataType = itemDataType;
            }
            return list;
        }
    }
}
