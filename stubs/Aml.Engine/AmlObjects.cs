// Stand-in for the Aml.Engine library (not served): the AutomationML objects built on CAEX elements
// (groups, facets, ports, frames), marked by the role classes, interface classes and attribute
// types of the AutomationML base libraries (IEC 62714).
using System;
using System.Linq;
using System.Xml.Linq;
using Aml.Engine.CAEX;

namespace Aml.Engine.AmlObjects
{
    /// <summary>An internal element that plays the Group role; its members are mirrors.</summary>
    public partial class AMLGroup : InternalElementType
    {
        public const string RoleClassPath = "AutomationMLBaseRoleClassLib/AutomationMLBaseRole/Group";

        public AMLGroup(XElement node) : base(node) { }

        /// <summary>The members: the mirrors in the group.</summary>
        public MirrorList AMLGroupInternalElement => new MirrorList(this);

        /// <summary>A new group (not yet placed) with its role requirement.</summary>
        public static AMLGroup Create(CAEXDocument document, string name) => (AMLGroup)Make(document, name, RoleClassPath);

        internal static InternalElementType Make(CAEXDocument document, string name, string rolePath)
        {
            var ns = document.XDocument.Root.Name.Namespace;
            var e = new XElement(ns + "InternalElement", new XAttribute("Name", name), new XAttribute("ID", Guid.NewGuid().ToString()),
                new XElement(ns + "RoleRequirements", new XAttribute("RefBaseRoleClassPath", rolePath)));
            return (InternalElementType)CAEXFactory.Wrap(e);
        }

        /// <summary>The mirrors of a group.</summary>
        public class MirrorList : System.Collections.Generic.IEnumerable<InternalElementType>
        {
            private readonly AMLGroup _group;

            internal MirrorList(AMLGroup group) => _group = group;

            public int Count => this.Count();

            /// <summary>Removes every mirror from the group.</summary>
            public void Remove()
            {
                foreach (var mirror in this.ToList())
                    mirror.Remove();
            }

            public System.Collections.Generic.IEnumerator<InternalElementType> GetEnumerator() =>
                _group.InternalElement.Where(ie => ie.IsMirror).GetEnumerator();

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    /// <summary>An internal element that plays the Facet role: a view on some attributes and interfaces of its parent.</summary>
    public partial class AMLFacet : InternalElementType
    {
        public const string RoleClassPath = "AutomationMLBaseRoleClassLib/AutomationMLBaseRole/Facet";

        public AMLFacet(XElement node) : base(node) { }

        public CAEXSequence<AttributeType> FacetAttribute => Attribute;

        public CAEXSequence<ExternalInterfaceType> FacetExternalInterface => ExternalInterface;

        /// <summary>A new facet (not yet placed) with its role requirement.</summary>
        public static AMLFacet Create(CAEXDocument document, string name) => (AMLFacet)AMLGroup.Make(document, name, RoleClassPath);
    }

    /// <summary>An interface of the Port class, which groups other interfaces.</summary>
    public partial class AMLPort : ExternalInterfaceType
    {
        public const string InterfaceClassPath = "AutomationMLInterfaceClassLib/AutomationMLBaseInterface/Port";

        public AMLPort(XElement node) : base(node) { }

        /// <summary>A new port (not yet placed).</summary>
        public static AMLPort Create(CAEXDocument document, string name)
        {
            var ns = document.XDocument.Root.Name.Namespace;
            return (AMLPort)CAEXFactory.Wrap(new XElement(ns + "ExternalInterface", new XAttribute("Name", name), new XAttribute("ID", Guid.NewGuid().ToString()),
                new XAttribute("RefBaseClassPath", InterfaceClassPath)));
        }
    }

    /// <summary>The Frame attribute: position (x, y, z) and rotation (rx, ry, rz).</summary>
    public partial class FrameAttributeType : AttributeType
    {
        public FrameAttributeType(XElement node) : base(node) { }

        /// <summary>A new frame attribute (not yet placed) with its six coordinates at 0.</summary>
        public static FrameAttributeType Create(CAEXDocument document)
        {
            var ns = document.XDocument.Root.Name.Namespace;
            var frame = new XElement(ns + "Attribute", new XAttribute("Name", "Frame"), new XAttribute("RefAttributeType", "AutomationMLBaseAttributeTypeLib/Frame"),
                new[] { "x", "y", "z", "rx", "ry", "rz" }.Select(c => new XElement(ns + "Attribute", new XAttribute("Name", c), new XAttribute("AttributeDataType", "xs:double"), new XElement(ns + "Value", "0"))));
            return new FrameAttributeType(frame);
        }
    }

    /// <summary>Tests of AutomationML objects.</summary>
    public static class AmlObjectExtensions
    {
        public static bool IsAMLGroup(this InternalElementType element) => element is AMLGroup;
    }
}
