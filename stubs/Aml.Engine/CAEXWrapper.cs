// Stand-in for the Aml.Engine library (the CAEX object model, not served): a plain object model over
// the CAEX XML (IEC 62714) in System.Xml.Linq. Each wrapper holds its XML element; one wrapper is kept
// per element, so two lookups of the same element give the same object. Only the members that the
// editor's code calls, and the class hierarchy its casts and generic constraints rely on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Aml.Engine.CAEX
{
    /// <summary>Anything that wraps a CAEX XML element.</summary>
    public interface ICAEXWrapper
    {
        XElement Node { get; }
        string TagName { get; }
    }

    /// <summary>Wraps one CAEX XML element.</summary>
    public abstract class CAEXWrapper : ICAEXWrapper
    {
        protected CAEXWrapper(XElement node)
        {
            Node = node;
            node.AddAnnotation(this);
        }

        /// <summary>The wrapped element.</summary>
        public XElement Node { get; }

        /// <summary>The element's tag (local name).</summary>
        public string TagName => Node.Name.LocalName;

        /// <summary>The document that holds the element, if any.</summary>
        internal CAEXDocument Document => Node.Document?.Annotation<CAEXDocument>();

        /// <summary>The wrapper of the element that holds this one.</summary>
        public CAEXWrapper Owner => CAEXParent;

        /// <summary>The wrapper of the nearest CAEX parent element.</summary>
        public CAEXWrapper CAEXParent => Node.Parent == null ? null : CAEXFactory.Wrap(Node.Parent);

        /// <summary>The first ancestor of the given wrapper type.</summary>
        public T FirstAncestor<T>() where T : CAEXWrapper =>
            Node.Ancestors().Select(CAEXFactory.Wrap).OfType<T>().FirstOrDefault();

        /// <summary>Removes the element from its parent.</summary>
        public virtual void Remove() => Node.Remove();

        /// <summary>Removes the element; with the references, also the internal links to it or its interfaces.</summary>
        public void Remove(bool removeReferences)
        {
            if (removeReferences && Node.Document != null)
            {
                var ids = Node.DescendantsAndSelf().Select(e => (string)e.Attribute("ID")).Where(id => id != null).ToList();
                Node.Document.Descendants().Where(e => e.Name.LocalName == "InternalLink" &&
                    ids.Any(id => ((string)e.Attribute("RefPartnerSideA") ?? "").StartsWith(id) || ((string)e.Attribute("RefPartnerSideB") ?? "").StartsWith(id))).Remove();
            }
            Node.Remove();
        }

        /// <summary>A detached deep copy of the element.</summary>
        public CAEXWrapper Copy() => CAEXFactory.Wrap(new XElement(Node));

        /// <summary>A deep copy of the element as it is (marks and references kept).</summary>
        public CAEXWrapper Copy(bool bIgnoreMarkedChanges, bool bAvoidChangeMarks, bool bAvoidURIResolvingOnCopy) => Copy();

        /// <summary>
        /// A deep copy with new IDs; without sub classes it leaves out the children of the element's
        /// own tag; renamed, it gets a name that no sibling has; added, it is placed after the element.
        /// </summary>
        public CAEXWrapper Copy(bool add = false, bool rename = false, bool includeSubClasses = true, bool assignNewIDs = true)
        {
            var copy = new XElement(Node);
            if (!includeSubClasses)
                copy.Elements(Node.Name).Remove();
            if (assignNewIDs)
                foreach (var id in copy.DescendantsAndSelf().Attributes("ID"))
                    id.Value = Guid.NewGuid().ToString();
            var name = (string)copy.Attribute("Name");
            if (rename && name != null && Node.Parent != null)
            {
                var used = new HashSet<string>(Node.Parent.Elements(Node.Name).Select(e => (string)e.Attribute("Name")));
                var i = 1;
                while (used.Contains($"{name}_{i}"))
                    i++;
                copy.SetAttributeValue("Name", $"{name}_{i}");
            }
            if (add)
                Node.AddAfterSelf(copy);
            return CAEXFactory.Wrap(copy);
        }

        /// <summary>
        /// Inserts the element (moved, or a copy) as a child, after the children of its tag; returns
        /// the inserted element.
        /// </summary>
        public CAEXWrapper Insert(CAEXWrapper child, bool asCopy = false)
        {
            var element = asCopy ? new XElement(child.Node) : child.Node;
            if (element.Parent != null)
                element.Remove();
            CAEXFactory.Place(Node, element);
            return CAEXFactory.Wrap(element);
        }

        protected string Attr(string name) => (string)Node.Attribute(name);

        protected void SetAttr(string name, string value) => Node.SetAttributeValue(name, value);

        protected string Child(string tag) => (string)Node.Element(Node.Name.Namespace + tag);

        protected void SetChild(string tag, string value)
        {
            var name = Node.Name.Namespace + tag;
            var e = Node.Element(name);
            if (value == null)
            {
                e?.Remove();
                return;
            }
            if (e == null)
                CAEXFactory.Place(Node, e = new XElement(name));
            e.Value = value;
        }

        protected CAEXSequence<T> Sequence<T>(string tag) where T : CAEXWrapper => new CAEXSequence<T>(this, tag);

        public override string ToString() => $"{TagName} {(string)Node.Attribute("Name")}";
    }

    /// <summary>The children of one tag under a CAEX element.</summary>
    public partial class CAEXSequence<T> : IEnumerable<T> where T : CAEXWrapper
    {
        private readonly CAEXWrapper _owner;

        internal CAEXSequence(CAEXWrapper owner, string tag)
        {
            _owner = owner;
            TagName = tag;
        }

        /// <summary>The tag of the elements in the sequence.</summary>
        public string TagName { get; }

        private XName Name => _owner.Node.Name.Namespace + TagName;

        public int Count => _owner.Node.Elements(Name).Count();

        public T this[int index] => this.ElementAt(index);

        public T this[string name] => this.FirstOrDefault(e => (string)e.Node.Attribute("Name") == name);

        public T First => this.FirstOrDefault();

        public bool Exists => Count > 0;

        /// <summary>Appends a new element with the given name.</summary>
        public T Append(string name = null)
        {
            var e = new XElement(Name);
            if (name != null)
                e.SetAttributeValue("Name", name);
            if (_owner.Document?.Schema == CAEXDocument.CAEXSchema.CAEX3_0 && CAEXFactory.HasId(TagName))
                e.SetAttributeValue("ID", Guid.NewGuid().ToString());
            Place(e);
            return (T)CAEXFactory.Wrap(e);
        }

        /// <summary>Appends the element (moved, or a copy); returns the appended element.</summary>
        /// <summary>
        /// Inserts the element (or a copy); paths are read from the XML each time, so they need
        /// no refresh whatever b_bAlwaysRefreshPath_in says.
        /// </summary>
        public T Insert(T element, bool asCopy = false, bool b_bAlwaysRefreshPath_in = true)
        {
            var node = asCopy ? new XElement(element.Node) : element.Node;
            if (node.Parent != null)
                node.Remove();
            Place(node);
            return (T)CAEXFactory.Wrap(node);
        }

        /// <summary>Removes the given element.</summary>
        public bool Remove(T element)
        {
            if (element.Node.Parent != _owner.Node)
                return false;
            element.Node.Remove();
            return true;
        }

        private void Place(XElement e) => CAEXFactory.Place(_owner.Node, e);

        public IEnumerator<T> GetEnumerator() =>
            _owner.Node.Elements(Name).Select(CAEXFactory.Wrap).OfType<T>().ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The document of a CAEX element.</summary>
    public static class CAEXDocumentExtensions
    {
        /// <summary>The document that holds the element, or null for a detached element.</summary>
        public static CAEXDocument CAEXDocument(this ICAEXWrapper wrapper) => wrapper?.Node.Document?.Annotation<CAEXDocument>();
    }

    /// <summary>Makes the wrapper of an element from its tag.</summary>
    public static partial class CAEXFactory
    {
        private static readonly Dictionary<string, Func<XElement, CAEXWrapper>> Makers = new Dictionary<string, Func<XElement, CAEXWrapper>>
        {
            ["CAEXFile"] = e => new CAEXFileType(e),
            ["InstanceHierarchy"] = e => new InstanceHierarchyType(e),
            ["InternalElement"] = e => InternalElementType.Make(e),
            ["ExternalInterface"] = e => ((string)e.Attribute("RefBaseClassPath") ?? "").EndsWith("/Port") ? new AmlObjects.AMLPort(e) : new ExternalInterfaceType(e),
            ["Attribute"] = e => e.Attribute("RefURI") != null ? new RefURIAttributeType(e) : new AttributeType(e),
            ["InternalLink"] = e => new InternalLinkType(e),
            ["RoleRequirements"] = e => new RoleRequirementsType(e),
            ["SupportedRoleClass"] = e => new SupportedRoleClassType(e),
            ["RoleClassLib"] = e => new RoleClassLibType(e),
            ["RoleClass"] = e => new RoleFamilyType(e),
            ["InterfaceClassLib"] = e => new InterfaceClassLibType(e),
            ["InterfaceClass"] = e => new InterfaceFamilyType(e),
            ["SystemUnitClassLib"] = e => new SystemUnitClassLibType(e),
            ["SystemUnitClass"] = e => new SystemUnitFamilyType(e),
            ["AttributeTypeLib"] = e => new AttributeTypeLibType(e),
            ["AttributeType"] = e => new AttributeFamilyType(e),
            ["ExternalReference"] = e => new ExternalReferenceType(e),
            ["SourceDocumentInformation"] = e => new SourceDocumentInformationType(e),
            ["Revision"] = e => new RevisionType(e),
            ["MappingObject"] = e => new MappingType(e),
            ["AttributeNameMapping"] = e => new AttributeNameMappingType(e),
            ["InterfaceNameMapping"] = e => new InterfaceNameMappingType(e),
            ["Constraint"] = e => new AttributeValueRequirementType(e),
            ["NominalScaledType"] = e => new NominalScaledTypeType(e),
            ["OrdinalScaledType"] = e => new OrdinalScaledTypeType(e),
            ["UnknownType"] = e => new UnknownTypeType(e),
        };

        internal static bool HasId(string tag) =>
            tag == "InternalElement" || tag == "ExternalInterface" || tag == "InternalLink" || tag == "SystemUnitClass" || tag == "InterfaceClass" || tag == "RoleClass" || tag == "AttributeType" || tag == "RoleRequirements";

        /// <summary>
        /// Places the element among the parent's children in CAEX order: after the children of its
        /// tag, else before the first child of a tag that the schema puts after it (a header tag
        /// before any other child; an attribute's values after its header), else last.
        /// </summary>
        internal static void Place(XElement parent, XElement e)
        {
            var header = Schema.AMLSchemaManager.HeaderOrder;
            var values = parent.Name.LocalName == "Attribute" || parent.Name.LocalName == "AttributeType" ? Schema.AMLSchemaManager.ValueOrder : new string[0];
            var order = header.Concat(values).Concat(Schema.AMLSchemaManager.Content.TryGetValue(parent.Name.LocalName, out var tags) ? tags : new string[0]).ToList();
            var index = order.IndexOf(e.Name.LocalName);
            var last = parent.Elements(e.Name).LastOrDefault();
            var next = index < 0 ? null : parent.Elements().FirstOrDefault(c => order.IndexOf(c.Name.LocalName) is var i && (i > index || i < 0 && index < header.Length));
            if (last != null)
                last.AddAfterSelf(e);
            else if (next != null)
                next.AddBeforeSelf(e);
            else
                parent.Add(e);
        }

        /// <summary>The wrapper of the element (the same object on each call).</summary>
        public static CAEXWrapper Wrap(XElement e)
        {
            if (e == null)
                return null;
            var known = e.Annotation<CAEXWrapper>();
            if (known != null)
                return known;
            return Makers.TryGetValue(e.Name.LocalName, out var make) ? make(e) : new CAEXBasicObject(e);
        }
    }
}
