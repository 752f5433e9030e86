using System.Linq;
using System.Xml.Linq;
using Aml.Editor.ViewModels;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.Util
{
    /// <summary>
    /// The rules that decide which objects may be created, pasted, moved, mirrored, linked and
    /// mapped where. The paste actions and the creator commands ask them before they offer an
    /// option.
    /// </summary>
    internal static class Restrictions
    {
        /// <summary>
        /// True when an element of the tag may be added inside the target: the schema of the
        /// target's CAEX version allows it there (a kind of constraint wherever a constraint is
        /// allowed), the target is not inside the pasted source, and the target belongs to the
        /// edited document unless external documents are resolved.
        /// A given command is enabled or disabled to match.
        /// </summary>
        internal static bool CanAddNewObject(CAEXWrapper source, CAEXWrapper target, string tagName, CAEXWrapper targetParent,
                                             AMLNodeCommand command = null, bool resolveExternals = false)
        {
            var allowed = target != null
                          && !string.IsNullOrEmpty(tagName)
                          && target.AMLSchemaManager().ChildElementNames(target.Node.Parent?.Name, target.Node.Name).Any(n => n.LocalName == tagName
                              || n.LocalName == "Constraint" && target.AMLSchemaManager().ChildElementNames(target.Node.Name, n).Any(k => k.LocalName == tagName))
                          && (source == null || !IsInside(target, source))
                          && (resolveExternals || IsInEditedDocument(target));
            if (command != null)
            {
                command.IsEnabled = allowed;
            }

            return allowed;
        }

        /// <summary>
        /// A frame attribute may be added to an object with attributes that has none yet.
        /// </summary>
        internal static bool CanAddAMLFrame(CAEXWrapper caex) =>
            caex is IObjectWithAttributes withAttributes && withAttributes.Attribute["Frame"] == null;

        /// <summary>
        /// True when source and target stand in the same class (or the same instance hierarchy).
        /// </summary>
        internal static bool ContainingClassesAreEqual(CAEXWrapper source, CAEXWrapper target) =>
            ContainingClass(source) is XElement s && s == ContainingClass(target);

        /// <summary>
        /// True when source and target stand in libraries of the same kind.
        /// </summary>
        internal static bool ContainingLibraryTypesAreEqual(CAEXWrapper source, CAEXWrapper target) =>
            ContainingLibrary(source) is XElement s && s.Name == ContainingLibrary(target)?.Name;

        /// <summary>
        /// An internal element that is no mirror itself may be mirrored (and copied) into an object
        /// that holds internal elements, other than itself or one of its own children; other objects
        /// (classes, interfaces) are not restricted by this rule.
        /// </summary>
        internal static bool CanAddMirror(ICAEXWrapper source, ICAEXWrapper target) =>
            !(source is InternalElementType element)
            || (!element.IsMirror
                && (target is SystemUnitClassType || target is InstanceHierarchyType)
                && !IsInside(target, source));

        /// <summary>
        /// Two external interfaces of different objects in the same document may be linked;
        /// interfaces in a system unit class library only within one class.
        /// </summary>
        internal static bool CanLinkInterfaces(CAEXWrapper source, CAEXWrapper target, out string reason)
        {
            reason = "";
            if (!(source is ExternalInterfaceType a) || !(target is ExternalInterfaceType b))
            {
                reason = "Only external interfaces can be linked.";
                return false;
            }

            if (a.Node == b.Node)
            {
                reason = "An interface cannot be linked to itself.";
                return false;
            }

            if (a.Node.Document != b.Node.Document)
            {
                reason = "Interfaces of different documents cannot be linked.";
                return false;
            }

            if (Owner(a) == Owner(b))
            {
                reason = "Interfaces of the same object cannot be linked.";
                return false;
            }

            if (ContainingLibrary(a)?.Name.LocalName == "SystemUnitClassLib" && !ContainingClassesAreEqual(a, b))
            {
                reason = "Interfaces in a class library can only be linked within the same class.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// An object may be moved into a target that may hold it, is not the object itself, one of
        /// its children or its present parent.
        /// </summary>
        internal static bool CanMove(CAEXWrapper source, CAEXWrapper target, CAEXWrapper targetParent, CAEXWrapper sourceParent,
                                     bool resolveExternals = false) =>
            source != null && target != null
            && source.Node.Parent != target.Node
            && (resolveExternals || IsInEditedDocument(source))
            && CanAddNewObject(source, target, source.TagName, targetParent, null, resolveExternals);

        /// <summary>
        /// A class may be referenced by the target: a role class by a system unit class or an
        /// element (supported role), a class by another class of its kind (base class), an
        /// attribute type by an attribute.
        /// </summary>
        internal static bool CanAddReferenceToSource(CAEXWrapper source, CAEXWrapper target)
        {
            if (source == null || target == null || source.Node == target.Node)
            {
                return false;
            }

            switch (source)
            {
                case RoleFamilyType _:
                    return target is SystemUnitClassType || target is RoleFamilyType;
                case SystemUnitFamilyType _:
                    return target is SystemUnitFamilyType || target is InternalElementType;
                case InterfaceFamilyType _:
                    return target is InterfaceClassType;
                case AttributeFamilyType _:
                    return target is AttributeTypeType;
                default:
                    return false;
            }
        }

        /// <summary>
        /// An attribute or interface may be mapped to one of the same kind when one side belongs to
        /// a role (class or requirement) and the other to a system unit class or element.
        /// </summary>
        internal static bool CanAddMapping(CAEXWrapper source, CAEXWrapper target) =>
            (source is AttributeType && target is AttributeType || source is ExternalInterfaceType && target is ExternalInterfaceType)
            && IsRoleSide(source) != IsRoleSide(target);

        /// <summary>
        /// A role attribute may be added to an attribute name mapping.
        /// </summary>
        internal static bool CanAddRoleAttributeToAttributeTypeMapping(CAEXWrapper source, CAEXWrapper target) =>
            source is AttributeType && IsRoleSide(source) && target is MappingElementType<AttributeType>;

        /// <summary>
        /// A role interface may be added to an interface name mapping.
        /// </summary>
        internal static bool CanAddRoleInterfaceToInterfaceTypeMapping(CAEXWrapper source, CAEXWrapper target) =>
            source is ExternalInterfaceType && IsRoleSide(source) && target is MappingElementType<ExternalInterfaceType>;

        private static bool IsInside(ICAEXWrapper target, ICAEXWrapper source) =>
            target.Node.AncestorsAndSelf().Contains(source.Node);

        private static bool IsInEditedDocument(CAEXWrapper caex)
        {
            var edited = MainViewModel.Instance?.CAEXDocument;
            return edited == null || caex.Node.Document == null || caex.Node.Document == edited.XDocument;
        }

        private static XElement Owner(CAEXWrapper caex) =>
            caex.Node.Ancestors().FirstOrDefault(e => e.Name.LocalName != "ExternalInterface");

        private static XElement ContainingClass(CAEXWrapper caex) =>
            caex?.Node.AncestorsAndSelf().FirstOrDefault(e => e.Name.LocalName.EndsWith("Class") || e.Name.LocalName == "AttributeType"
                                                               && e.Parent?.Name.LocalName == "AttributeTypeLib" || e.Name.LocalName == "InstanceHierarchy");

        private static XElement ContainingLibrary(CAEXWrapper caex) =>
            caex?.Node.AncestorsAndSelf().FirstOrDefault(e => e.Name.LocalName.EndsWith("Lib") || e.Name.LocalName == "InstanceHierarchy");

        private static bool IsRoleSide(CAEXWrapper caex) =>
            caex.Node.Ancestors().Any(e => e.Name.LocalName == "RoleClass" || e.Name.LocalName == "RoleRequirements");
    }
}
