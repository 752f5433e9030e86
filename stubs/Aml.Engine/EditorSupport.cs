// Stand-in for the Aml.Engine library (not served): the standard AutomationML libraries that a
// new document may start with, the CAEX file handler's basic objects, split points, reference
// URIs, role references and the queries of elements that the editor's views call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.CAEX
{
    /// <summary>An object that refers to a role class (supported role, role requirement).</summary>
    public interface IObjectWithRoleReference : ICAEXWrapper
    {
        string RefRoleClassPath { get; set; }
    }

    public partial class SupportedRoleClassType : IObjectWithRoleReference { }

    public partial class RoleRequirementsType : IObjectWithRoleReference
    {
        string IObjectWithRoleReference.RefRoleClassPath
        {
            get => (string)Node.Attribute("RefBaseRoleClassPath");
            set => Node.SetAttributeValue("RefBaseRoleClassPath", value);
        }
    }

    /// <summary>An attribute whose value is a URI.</summary>
    public partial class RefURIAttributeType
    {
        /// <summary>The value as URI; null when it is none.</summary>
        public Uri TheUri => Uri.TryCreate(Value ?? "", UriKind.RelativeOrAbsolute, out var uri) ? uri : null;

        public bool IsAbsoluteUri() => TheUri?.IsAbsoluteUri == true;

        /// <summary>True when the URI names a file (absolute file URI or relative path).</summary>
        public bool IsFile() => TheUri != null && (!TheUri.IsAbsoluteUri || TheUri.IsFile);
    }

    public partial class AttributeType
    {
        /// <summary>
        /// Makes the attribute anew as an instance of the attribute type: its content is replaced
        /// by the type's, its name kept.
        /// </summary>
        public void RecreateAttributeInstance(AttributeFamilyType attributeType)
        {
            var instance = attributeType.CreateClassInstance();
            var name = Name;
            Node.RemoveNodes();
            Node.RemoveAttributes();
            Node.Add(instance.Node.Attributes().Select(a => new XAttribute(a)), instance.Node.Nodes());
            Name = name;
        }
    }

    /// <summary>The objects of a document that the file handler reports.</summary>
    public class CAEXFileHandler
    {
        private readonly CAEXDocument _document;

        internal CAEXFileHandler(CAEXDocument document) => _document = document;

        /// <summary>The basic objects of the document: every object with a name (with deep, of every level).</summary>
        public IEnumerable<CAEXBasicObject> GetBasicObjects(bool deep) =>
            (deep ? _document.XDocument.Root.Descendants() : _document.XDocument.Root.Elements())
            .Select(CAEXFactory.Wrap).OfType<CAEXBasicObject>();
    }

    public partial class CAEXDocument
    {
        public CAEXFileHandler CAEXFileHandler => new CAEXFileHandler(this);
    }
}

namespace Aml.Engine.CAEX.Extensions
{
    public static class EditorSupportExtensions
    {
        /// <summary>An Attribute of an object (not an attribute nested in an attribute).</summary>
        public static bool IsBasicAttribute(this XElement element) =>
            element?.Name.LocalName == "Attribute" && element.Parent?.Name.LocalName != "Attribute";

        /// <summary>
        /// The path of the class the object refers to (base class, system unit class, role, or
        /// attribute type), with the references of the base classes when it has none of its own
        /// and inherited is asked.
        /// </summary>
        public static string GetElementRefBaseClassPathEx(this CAEXBasicObject caex, bool inherited)
        {
            foreach (var name in new[] { "RefBaseSystemUnitPath", "RefBaseClassPath", "RefBaseRoleClassPath", "RefRoleClassPath", "RefAttributeType" })
            {
                var path = (string)caex.Node.Attribute(name);
                if (!string.IsNullOrEmpty(path))
                    return path;
            }

            return inherited && caex is IClassWithBaseClassReference c && c.BaseClass is CAEXBasicObject b && b.Node != caex.Node
                ? b.GetElementRefBaseClassPathEx(true)
                : null;
        }

        /// <summary>The attributes of a class with those of its base classes, own ones first, each name once.</summary>
        public static IEnumerable<AttributeType> GetInheritedAttributes(this IClassWithBaseClassReference c, bool withOwn)
        {
            var seen = new HashSet<string>();
            var visited = new HashSet<XElement>();
            for (var current = c; current != null && visited.Add(current.Node); current = current.BaseClass as IClassWithBaseClassReference)
            {
                if (!withOwn && current == c)
                    continue;
                foreach (var attribute in current.Attribute.Where(a => seen.Add(a.Name)))
                    yield return attribute;
            }
        }
    }
}

namespace Aml.Engine.Xml.Extensions
{
    public static class LibraryExtensions
    {
        /// <summary>A library or instance hierarchy element.</summary>
        public static bool IsLibrary(this XElement element) =>
            element != null && (element.Name.LocalName.EndsWith("Lib") || element.Name.LocalName == "InstanceHierarchy");
    }
}

namespace Aml.Engine.Services.Interfaces
{
    /// <summary>An element at which a document can be split into parts.</summary>
    public interface ISplitPoint
    {
        CAEXObject Element { get; }
    }
}

namespace Aml.Engine.Services
{
    using Aml.Engine.Services.Interfaces;

    /// <summary>The split points of a document: the instance hierarchies and libraries.</summary>
    public static class SplitService
    {
        private class SplitPoint : ISplitPoint
        {
            public SplitPoint(CAEXObject element) => Element = element;

            public CAEXObject Element { get; }
        }

        public static IEnumerable<ISplitPoint> SplitPoints(CAEXDocument document) =>
            document.CAEXFile.Node.Elements().Where(e => e.Name.LocalName.EndsWith("Lib") || e.Name.LocalName == "InstanceHierarchy")
                    .Select(CAEXFactory.Wrap).OfType<CAEXObject>().Select(o => (ISplitPoint)new SplitPoint(o));
    }
}

namespace Aml.Engine.AmlObjects
{
    /// <summary>The standard's attribute type library.</summary>
    public static partial class AutomationMLBaseAttributeTypeLib
    {
        /// <summary>An attribute of the standard's MIMEType attribute type (or named so).</summary>
        public static bool IsMIMEType(AttributeType attribute) =>
            attribute?.Name == "MIMEType" || ((string)attribute?.Node.Attribute("RefAttributeType"))?.EndsWith("/MIMEType") == true;
    }

    /// <summary>Adds the standard's base libraries to a document.</summary>
    internal static class StandardLibraries
    {
        internal static CAEXObject Add(CAEXDocument document, string tag, string name, string classTag, params string[] paths)
        {
            var ns = document.XDocument.Root.Name.Namespace;
            var file = document.XDocument.Root;
            var library = file.Elements(ns + tag).FirstOrDefault(e => (string)e.Attribute("Name") == name);
            if (library == null)
            {
                library = new XElement(ns + tag, new XAttribute("Name", name));
                CAEXFactory.Place(file, library);
            }

            foreach (var path in paths)
            {
                var parent = library;
                string parentPath = null;
                foreach (var part in path.Split('/'))
                {
                    var child = parent.Elements(ns + classTag).FirstOrDefault(e => (string)e.Attribute("Name") == part);
                    if (child == null)
                    {
                        child = new XElement(ns + classTag, new XAttribute("Name", part));
                        if (parentPath != null)
                            child.SetAttributeValue(classTag == "AttributeType" ? "RefAttributeType" : "RefBaseClassPath", parentPath);
                        parent.Add(child);
                    }

                    parentPath = (parentPath ?? name) + "/" + part;
                    parent = child;
                }
            }

            return (CAEXObject)CAEXFactory.Wrap(library);
        }
    }

    /// <summary>The standard's base role class library.</summary>
    public static class AutomationMLBaseRoleClassLibType
    {
        public static CAEXObject RoleClassLib(CAEXDocument document) =>
            StandardLibraries.Add(document, "RoleClassLib", "AutomationMLBaseRoleClassLib", "RoleClass",
                "AutomationMLBaseRole/Group", "AutomationMLBaseRole/Facet", "AutomationMLBaseRole/Resource", "AutomationMLBaseRole/Product",
                "AutomationMLBaseRole/Process", "AutomationMLBaseRole/Structure", "AutomationMLBaseRole/PropertySet", "AutomationMLBaseRole/ExternalData");
    }

    /// <summary>The standard's interface class library.</summary>
    public static class AutomationMLInterfaceClassLibType
    {
        public static CAEXObject InterfaceClassLib(CAEXDocument document) =>
            StandardLibraries.Add(document, "InterfaceClassLib", "AutomationMLInterfaceClassLib", "InterfaceClass",
                "AutomationMLBaseInterface/Order", "AutomationMLBaseInterface/Port", "AutomationMLBaseInterface/PPRConnector",
                "AutomationMLBaseInterface/ExternalDataConnector/COLLADAInterface", "AutomationMLBaseInterface/ExternalDataConnector/PLCopenXMLInterface",
                "AutomationMLBaseInterface/ExternalDataReference", "AutomationMLBaseInterface/Communication");
    }

    /// <summary>The standard's attribute type library (CAEX 3.0).</summary>
    public static class AutomationMLBaseAttributeTypeLibType
    {
        public static CAEXObject AttributeTypeLib(CAEXDocument document) =>
            StandardLibraries.Add(document, "AttributeTypeLib", "AutomationMLBaseAttributeTypeLib", "AttributeType",
                "Frame", "MIMEType", "RefURI", "LocalizedAttribute", "Direction", "AssociatedFacet", "DocLang");
    }
}
