// Stand-in for Aml.Engine (not served): members of the CAEX object model that the editor's property
// editors, paste rules and external data editors call, beside those in the other files.
using System.Linq;
using System.Xml.Linq;

namespace Aml.Engine.CAEX
{
    public partial class InternalLinkType
    {
        /// <summary>The element (or class) whose interface is partner A; found by the ID of the reference when the interface is not.</summary>
        public SystemUnitClassType ASystemUnitClass => PartnerOwner(RefPartnerSideA, AInterface);

        public SystemUnitClassType BSystemUnitClass => PartnerOwner(RefPartnerSideB, BInterface);

        private SystemUnitClassType PartnerOwner(string reference, ExternalInterfaceType partner)
        {
            var owner = partner?.FirstAncestor<SystemUnitClassType>();
            if (owner != null || reference == null || Document == null)
                return owner;
            var i = reference.IndexOf(':');
            return i < 0 ? null : Document.FindByID(reference.Substring(0, i)) as SystemUnitClassType;
        }
    }

    public abstract partial class MappingElementType<T>
    {
        /// <summary>The system unit (class or element) that hosts the mapping.</summary>
        public SystemUnitClassType MappingSystemUnitClass => SystemUnitClass;

        /// <summary>The role class of the role reference (supported role or role requirement) that holds the mapping.</summary>
        public RoleFamilyType MappingRoleClass
        {
            get
            {
                var holder = Node.Ancestors().Select(CAEXFactory.Wrap).FirstOrDefault(w => w is SupportedRoleClassType || w is RoleRequirementsType || w is SystemUnitClassType);
                return holder switch
                {
                    SupportedRoleClassType s => s.RoleClass,
                    RoleRequirementsType r => r.RoleClass,
                    InternalElementType ie => ie.RoleRequirements.FirstOrDefault()?.RoleClass,
                    _ => null
                };
            }
        }
    }

    public partial class AttributeType
    {
        /// <summary>Whether the attribute is a class's own one that overrides an attribute of the same name of its base class.</summary>
        public bool IsOverridden =>
            CAEXParent is IClassWithBaseClassReference owner && owner.BaseClass is IObjectWithAttributes baseClass &&
            baseClass.Attribute[Name] != null;

        /// <summary>Whether the attribute, shown for <paramref name="owner"/>, comes from a base class and not from the owner itself.</summary>
        public bool IsInherited(IObjectWithAttributes owner) =>
            owner != null && Node.Parent != null && Node.Parent != owner.Node;
    }

    /// <summary>A semantic reference of an attribute (CAEX 3.0): the path of the corresponding attribute in a semantic standard.</summary>
    public class RefSemanticType : CAEXBasicObject
    {
        public RefSemanticType(XElement node) : base(node) { }

        public string CorrespondingAttributePath { get => Attr("CorrespondingAttributePath"); set => SetAttr("CorrespondingAttributePath", value); }
    }

    public partial class AttributeTypeType
    {
        public CAEXSequence<RefSemanticType> RefSemantic => Sequence<RefSemanticType>("RefSemantic");
    }

    public static partial class CAEXFactory
    {
        static CAEXFactory()
        {
            Makers["RefSemantic"] = e => new RefSemanticType(e);
        }
    }
}
