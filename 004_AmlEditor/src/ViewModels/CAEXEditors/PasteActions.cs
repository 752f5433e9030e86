/*
 * Decides which paste operations the editor offers when one CAEX element is dropped or pasted onto
 * another, and then carries them out. A static table keyed by the (source tag, target tag) pair
 * lists candidate PasteActions. GetActions clones the matching list, removes actions whose
 * Restrictions checks fail, and attaches optional dialogs, uniqueness flags or explanatory text;
 * AddAdditionalInformation adds hints for role assignments. The chosen action's Paste delegate,
 * one of the private methods here, then receives the source wrapper, the target tree node and the
 * action, whose Option holds the edited name, MakeUnique and dialog results. Many inserting
 * methods suspend the shared UniqueNameService while MakeUnique is off and resume it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using Aml.Engine.AmlObjects;
using Aml.Engine.AmlObjects.Extensions;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Services;
using Aml.Engine.Xml.Extensions;
using Aml.Editor.Util;
using Aml.Editor.Views.Dialogs;
using Aml.Toolkit.ViewModel;


namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// All members are static: the table and the relations are filled once by the static
    /// constructor and shared by every caller, so GetActions and the paste methods work without an
    /// instance.
    /// </summary>
    public class PasteActions
    {
        /// <summary>
        /// Used as the label of amlAction and also as the transaction name in CreateAMLobject;
        /// within this class the other constants serve only as option labels.
        /// </summary>
        internal const string AML_ACTION = "Create AML object";
        internal const string CREATE_INTERNALELEMENT_ACTION = "Create InternalElement";
        internal const string CREATE_SYSTEMUNITCLASS_ACTION = "Create SystemUnitClass";
        internal const string COPY_ACTION = "Add a copy";
        internal const string DERIVE_ACTION = "Append derivation";
        internal const string CREATE_VERSION_ACTION = "Create new version";
        internal const string MIRROR_ACTION = "Add a mirror";
        internal const string MOVE_ACTION = "Move";

        /// <summary>
        /// Maps a class tag to the instance tags it can produce. A key may hold several values,
        /// which the NameValueCollection indexer returns joined by commas; GetActions splits them
        /// again.
        /// </summary>
        public static NameValueCollection ClassInstanceRelations { get; }
        /// <summary>
        /// Candidate actions per (source tag, target tag) pair, keyed by the exact XML tag names
        /// with the default case-sensitive string comparison. GetActions only reads it through
        /// TryGetValue and does not add or remove entries.
        /// </summary>
        public static Dictionary<(string, string), PasteActionList> ElementPasteActions { get; }


        /// <summary>
        /// Builds one prototype PasteAction per operation, then registers Copy() results of these
        /// prototypes in ElementPasteActions. Dictionary.Add throws on a repeated key, so each
        /// (source, target) pair may appear only once, or type initialization fails.
        /// </summary>
        static PasteActions()
        {
            ClassInstanceRelations = new NameValueCollection();
            ElementPasteActions = new Dictionary<(string, string), PasteActionList>();

            //PasteOptions
            var moveAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = MOVE_ACTION },
                Paste = MoveSourceToTarget
            };
            // Options with HasEditableName set belong to actions whose Paste method applies
            // Option.EditedName to the object it creates or links.
            var copyAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = COPY_ACTION, HasEditableName = true },
                Paste = CopySourceToTarget
            };
            var mirrorAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = MIRROR_ACTION, HasEditableName = true },
                Paste = MirrorSourceOnTarget
            };
            var assignAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Assign reference" },
                Paste = AddReferenceToSource
            };
            var mappingAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Add mapping" },
                Paste = CreateMappingReference
            };
            // "Add role" shares CreateInstanceFromSource with the three "Add instance" prototypes.
            // GetActions identifies an action by comparing its Paste delegate with the static
            // method group, so all of them pass through the same checks and differ only in label
            // and flags.
            var roleClassAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Add role" },
                Paste = CreateInstanceFromSource
            };
            // GetActions validates ReplaceInstance together with CreateInstanceFromSource, and
            // additionally drops it for a RoleClass pasted onto a SystemUnitClass holding more
            // than one role reference.
            var roleParameterAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Replace role" },
                Paste = ReplaceInstance
            };
            // Drives ReplaceTargetWithSourceInstance, which puts a fresh instance of the source
            // class in the target's place, at the same index in the parent's collection.
            var roleInstanceReplacementAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Replace with new instance" },
                Paste = ReplaceTargetWithSourceInstance
            };
            // This is the only action whose rejection is reported: when two interfaces cannot be
            // linked, GetActions moves it to notAllowedActions and stores the Restrictions reason
            // in AdditionalInformation.
            var createInterlinkAction = new PasteAction
            {
                Option = new PasteOptionViewModel
                {
                    Name = "Create InternalLink",
                    HasEditableName = true
                },
                Paste = CreateInternalLink
            };
            var instanceAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Add instance", HasEditableName = true },
                Paste = CreateInstanceFromSource
            };
            // Same label, flag and delegate as instanceAction; this separate prototype is the one
            // registered for the AttributeType source entries.
            var createInstanceWithSumoClass = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Add instance", HasEditableName = true },
                Paste = CreateInstanceFromSource
            };
            // A further identical prototype, registered for the SystemUnitClass source entries
            // (onto an InstanceHierarchy, a SystemUnitClass or an InternalElement).
            var createInstanceWithSmoAndSumo = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Add instance", HasEditableName = true },
                Paste = CreateInstanceFromSource
            };
            // No editable name, since UpdateAMLInstance only calls UpdateInstance on the existing
            // target; GetActions keeps this action only when the target already references the
            // source.
            var updateInstance = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Update instance", HasEditableName = false },
                Paste = UpdateAMLInstance
            };
            // Registered only for RoleClass sources (onto a SystemUnitClassLib, an
            // InstanceHierarchy or an InternalElement); CreateAMLobject wraps the role in a new
            // InternalElement or SystemUnitClass depending on the target.
            var amlAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = AML_ACTION, HasEditableName = true },
                Paste = CreateAMLobject
            };
            // Offered only for a RoleClass dropped on a SystemUnitClass;
            // CreateInternalElementWithRoleRequirement appends a named child InternalElement that
            // carries the role.
            var createInternalElementWithRoleClass = new PasteAction
            {
                Option = new PasteOptionViewModel
                {
                    Name = CREATE_INTERNALELEMENT_ACTION,
                    HasEditableName = true
                },
                Paste = CreateInternalElementWithRoleRequirement
            };
            // Shares CreateAMLobject with amlAction: the object created depends on the target's
            // type, not on this label.
            var smuAction = new PasteAction
            {
                Option = new PasteOptionViewModel
                {
                    Name = CREATE_SYSTEMUNITCLASS_ACTION,
                    HasEditableName = true
                },
                Paste = CreateAMLobject
            };
            // Converts an InternalElement into a new SystemUnitClass through
            // CreateSystemUnitClass; registered for an InternalElement dropped on a
            // SystemUnitClassLib or on a SystemUnitClass.
            var createSystemUnitClass = new PasteAction
            {
                Option = new PasteOptionViewModel
                {
                    Name = "Generate SystemUnitClass",
                    HasEditableName = true
                },
                Paste = CreateSystemUnitClass
            };
            // Turns a pasted Attribute into a new AttributeType through CreateAttributeType;
            // registered for an Attribute dropped on an AttributeType or an AttributeTypeLib.
            var switchToAttributeTypeAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = "Generate AttributeType", HasEditableName = true },
                Paste = CreateAttributeType
            };
            // GetActions presets this option's DefaultName to the source class name before the
            // user sees it.
            var createVersionAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = CREATE_VERSION_ACTION, HasEditableName = true },
                Paste = CreateVersionFromClass
            };
            // GetActions forces HasEditableName to true on this action at every call, so the
            // derived class can always be named.
            var derivationAction = new PasteAction
            {
                Option = new PasteOptionViewModel { Name = DERIVE_ACTION, HasEditableName = true },
                Paste = CreateDerivedClass
            };
            //Add Results
            ClassInstanceRelations.Add("SystemUnitClass", "InternalElement");
            ClassInstanceRelations.Add("InterfaceClass", "ExternalInterface");
            // A second value under the same key makes the indexer return
            // "RoleRequirements,SupportedRoleClass", so a RoleClass is accepted wherever either
            // kind of role reference can be added.
            ClassInstanceRelations.Add("RoleClass", "RoleRequirements");
            ClassInstanceRelations.Add("RoleClass", "SupportedRoleClass");
            ClassInstanceRelations.Add("AttributeType", "Attribute");


            //Create Definition
            ElementPasteActions.Add(("InternalElement", "InstanceHierarchy"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy() },
                    1));
            // Mapping entries hold a single action with 0 as second argument;
            // CreateMappingReference decides at paste time which side of the mapping the source
            // fills.
            ElementPasteActions.Add(("Attribute", "AttributeNameMapping"),
                new PasteActionList(new List<PasteAction> { mappingAction.Copy() }, 0));
            ElementPasteActions.Add(("ExternalInterface", "InterfaceNameMapping"),
                new PasteActionList(new List<PasteAction> { mappingAction.Copy() }, 0));
            ElementPasteActions.Add(("ExternalInterface", "InterfaceIDMapping"),
                new PasteActionList(new List<PasteAction> { mappingAction.Copy() }, 0));

            // Instance
            ElementPasteActions.Add(("RoleClass", "RoleRequirements"),
                new PasteActionList(new List<PasteAction>
                {
                    roleInstanceReplacementAction.Copy(), updateInstance.Copy()
                }));
            // Only replacement is offered onto a SupportedRoleClass;
            // ReplaceTargetWithSourceInstance then reassigns its RoleClass to the source.
            ElementPasteActions.Add(("RoleClass", "SupportedRoleClass"),
                new PasteActionList(new List<PasteAction> { roleInstanceReplacementAction.Copy() }));
            ElementPasteActions.Add(("InterfaceClass", "ExternalInterface"),
                new PasteActionList(new List<PasteAction>
                {
                    instanceAction.Copy(), roleInstanceReplacementAction.Copy(), assignAction.Copy(), updateInstance.Copy()
                }));
            // An InternalElement dropped on a class library can only become a new SystemUnitClass;
            // moving or copying the instance into the library is not offered.
            ElementPasteActions.Add(("InternalElement", "SystemUnitClassLib"),
                new PasteActionList(new List<PasteAction> { createSystemUnitClass.Copy() }, 0));
            ElementPasteActions.Add(("SystemUnitClass", "InstanceHierarchy"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSmoAndSumo.Copy() }));

            //Create Class
            ElementPasteActions.Add(("SystemUnitClass", "SystemUnitClassLib"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy(), derivationAction.Copy(), createVersionAction.Copy() },
                    1));
            // Class-onto-library entries share one pattern: move, copy, derive and version, with 1
            // as the positional second argument.
            ElementPasteActions.Add(("RoleClass", "RoleClassLib"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy(), derivationAction.Copy(), createVersionAction.Copy() },
                    1));
            ElementPasteActions.Add(("RoleClass", "SystemUnitClassLib"),
                new PasteActionList(new List<PasteAction> { amlAction.Copy() }));
            ElementPasteActions.Add(("RoleClass", "InstanceHierarchy"),
                new PasteActionList(new List<PasteAction> { amlAction.Copy() }));
            ElementPasteActions.Add(("AttributeType", "AttributeTypeLib"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy(), derivationAction.Copy(), createVersionAction.Copy() },
                    1));

            //ATTRIBUTE
            ElementPasteActions.Add(("AttributeType", "Attribute"),
                new PasteActionList(new List<PasteAction>
                {
                    createInstanceWithSumoClass.Copy(), roleInstanceReplacementAction.Copy(), assignAction.Copy(), updateInstance.Copy()
                }));
            // An Attribute inside an AttributeType can be moved, copied or turned into a separate
            // AttributeType, the latter through switchToAttributeTypeAction.
            ElementPasteActions.Add(("Attribute", "AttributeType"),
                new PasteActionList(new List<PasteAction>
                    { moveAction.Copy(), copyAction.Copy(), switchToAttributeTypeAction.Copy() }, 1));
            ElementPasteActions.Add(("Attribute", "AttributeTypeLib"),
                new PasteActionList(new List<PasteAction> { switchToAttributeTypeAction.Copy() }));

            ElementPasteActions.Add(("Attribute", "Attribute"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy() },
                    1));
            ElementPasteActions.Add(("Attribute", "InternalElement"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy() }, 1));
            ElementPasteActions.Add(("Attribute", "SystemUnitClass"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy() },
                    1));
            ElementPasteActions.Add(("Attribute", "RoleClass"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy() },
                    1));
            ElementPasteActions.Add(("Attribute", "InterfaceClass"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy() },
                    1));
            // These entries use the same list-based form as the entries above.
            ElementPasteActions.Add(("Attribute", "ExternalInterface"),
              new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy() }, 1));
            ElementPasteActions.Add(("Attribute", "RoleRequirements"),
              new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy() }, 1));

            ElementPasteActions.Add(("InterfaceClass", "InterfaceClassLib"),
                new PasteActionList(
                    new List<PasteAction>
                        { moveAction.Copy(), copyAction.Copy(), derivationAction.Copy(), createVersionAction.Copy() },
                    1));

            ElementPasteActions.Add(("InternalElement", "InternalElement"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy() },
                    1));
            // For two interfaces the link action comes first; no second argument is given, so
            // PasteActionList's own default applies.
            ElementPasteActions.Add(("ExternalInterface", "ExternalInterface"),
                new PasteActionList(new List<PasteAction>
                {
                    createInterlinkAction.Copy(), moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy()
                }));
            ElementPasteActions.Add(("ExternalInterface", "InternalElement"),
                new PasteActionList(new List<PasteAction> {moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy() },
                    1));
            ElementPasteActions.Add(("ExternalInterface", "RoleRequirements"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy() }));
            ElementPasteActions.Add(("ExternalInterface", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy() },
                    1));
            ElementPasteActions.Add(("ExternalInterface", "RoleClass"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy() },
                    1));
            ElementPasteActions.Add(("SupportedRoleClass", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy() }, 1));
            ElementPasteActions.Add(("SupportedRoleClass", "InternalElement"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy() }, 1));
            ElementPasteActions.Add(("RoleRequirements", "InternalElement"),
                new PasteActionList(new List<PasteAction> { moveAction.Copy(), copyAction.Copy() }, 1));
            ElementPasteActions.Add(("InternalElement", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction>
                    {
                        moveAction.Copy(), copyAction.Copy(), mirrorAction.Copy(), createSystemUnitClass.Copy()
                    },
                    1));
            // Class-onto-same-kind entries pass the second argument by name as allowMoving: 2,
            // unlike the positional 1 of the library entries.
            ElementPasteActions.Add(("SystemUnitClass", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction>
                    {
                        moveAction.Copy(), copyAction.Copy(), assignAction.Copy(), createInstanceWithSmoAndSumo.Copy(),
                        derivationAction.Copy(),
                        createVersionAction.Copy()
                    },
                    allowMoving: 2));
            ElementPasteActions.Add(("RoleClass", "RoleClass"),
                new PasteActionList(new List<PasteAction>
                    {
                        moveAction.Copy(), copyAction.Copy(), assignAction.Copy(), derivationAction.Copy(),
                        createVersionAction.Copy()
                    },
                    allowMoving: 2));
            ElementPasteActions.Add(("AttributeType", "AttributeType"),
                new PasteActionList(new List<PasteAction>
                    {
                        moveAction.Copy(), copyAction.Copy(), assignAction.Copy(), createInstanceWithSumoClass.Copy(),
                        derivationAction.Copy(),
                        createVersionAction.Copy()
                    },
                    allowMoving: 2));
            ElementPasteActions.Add(("AttributeType", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSumoClass.Copy() }));
            ElementPasteActions.Add(("AttributeType", "InternalElement"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSumoClass.Copy() }));
            ElementPasteActions.Add(("AttributeType", "RoleClass"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSumoClass.Copy() }));
            ElementPasteActions.Add(("AttributeType", "InterfaceClass"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSumoClass.Copy() }));
            ElementPasteActions.Add(("AttributeType", "ExternalInterface"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSumoClass.Copy() }));
            ElementPasteActions.Add(("AttributeType", "RoleRequirements"),
                new PasteActionList(new List<PasteAction> { createInstanceWithSumoClass.Copy() }));

            ElementPasteActions.Add(("InterfaceClass", "InterfaceClass"),
                new PasteActionList(new List<PasteAction>
                    {
                        moveAction.Copy(), copyAction.Copy(), assignAction.Copy(), instanceAction.Copy(),
                        derivationAction.Copy(),
                        createVersionAction.Copy()
                    },
                    allowMoving: 2));
            // A SystemUnitClass dropped on an InternalElement offers instancing, replacing the
            // element, assigning the base reference, or updating it; GetActions keeps the update
            // only when the element already references this class.
            ElementPasteActions.Add(("SystemUnitClass", "InternalElement"),
                new PasteActionList(new List<PasteAction>
                {
                    createInstanceWithSmoAndSumo.Copy(), roleInstanceReplacementAction.Copy(), assignAction.Copy(), updateInstance.Copy()
                }));
            ElementPasteActions.Add(("RoleClass", "InternalElement"),
                new PasteActionList(new List<PasteAction> { roleClassAction.Copy(), amlAction.Copy() }));
            // A RoleClass onto a SystemUnitClass can become a supported role, a new child
            // InternalElement with that role, or a new SystemUnitClass through CreateAMLobject.
            ElementPasteActions.Add(("RoleClass", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction>
                    { roleClassAction.Copy(), createInternalElementWithRoleClass.Copy(), smuAction.Copy()}));
            ElementPasteActions.Add(("InterfaceClass", "InternalElement"),
                new PasteActionList(new List<PasteAction> { instanceAction.Copy() }));
            ElementPasteActions.Add(("InterfaceClass", "RoleClass"),
                new PasteActionList(new List<PasteAction> { instanceAction.Copy() }));
            ElementPasteActions.Add(("InterfaceClass", "SystemUnitClass"),
                new PasteActionList(new List<PasteAction> { instanceAction.Copy() }));
            ElementPasteActions.Add(("ExternalInterface", "InterfaceClass"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
            // MappingObjects and the mapping entries inside them can only be copied or moved
            // between role references, elements and mapping objects.
            ElementPasteActions.Add(("MappingObject", "RoleRequirements"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
            ElementPasteActions.Add(("MappingObject", "InternalElement"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
            ElementPasteActions.Add(("MappingObject", "SupportedRoleClass"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
            ElementPasteActions.Add(("AttributeNameMapping", "MappingObject"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
            ElementPasteActions.Add(("InterfaceIDMapping", "MappingObject"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
            ElementPasteActions.Add(("InterfaceNameMapping", "MappingObject"),
                new PasteActionList(new List<PasteAction> { copyAction.Copy(), moveAction.Copy() }));
        }


        /// <summary>
        /// Sets explanatory text on the CreateInstanceFromSource action when a RoleClass is pasted
        /// onto an InternalElement or a SystemUnitClass family; other sources, or a list without
        /// that action, leave every option unchanged. The text is cleared first so a hint from an
        /// earlier paste does not stay on the reused option.
        /// </summary>
        internal static void AddAdditionalInformation(CAEXWrapper source, CAEXWrapper target,
            PasteActionList allowedOptions)
        {
            // The casts to RoleFamilyType below rely on this tag check.
            if (source?.TagName != "RoleClass") return;

            // For RoleClass sources this finds the "Add role" entry, the only
            // CreateInstanceFromSource action registered for them.
            var instanceAction =
                allowedOptions.FirstOrDefault(o =>
                    o.Paste == CreateInstanceFromSource);
            if (instanceAction == null) return;

            instanceAction.Option.AdditionalInformation = "";
            switch (target)
            {
                case InternalElementType ie:
                    // The direct reference is checked before the generic one, so an element
                    // holding both gets the duplicate-reference warning.
                    if (ie.HasRoleClassReference((RoleFamilyType)source))
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine("The selected RoleClass is already assigned to this element.");
                        sb.AppendLine(
                            "When a new assignment is made, there is a multiple reference to the same role.");
                        instanceAction.Option.AdditionalInformation = sb.ToString();
                    }
                    else if (ie.HasGenericRoleClassReference((RoleFamilyType)source))
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine(
                            "A generic base RoleClass from the selected RoleClass is already assigned to this element.");
                        sb.AppendLine(
                            "The already assigned generic RoleClass will be obsolete if you assign a more specific RoleClass.");
                        instanceAction.Option.AdditionalInformation = sb.ToString();
                    }

                    break;
                // For class families the order is reversed: the generic-base warning takes
                // precedence over the direct-reference text, which here speaks of an inherited
                // base class.
                case SystemUnitFamilyType suc:
                    if (suc.HasGenericRoleClassReference((RoleFamilyType)source))
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine(
                            "A generic base RoleClass from the selected RoleClass is already assigned to this element.");
                        sb.AppendLine(
                            "The already assigned generic RoleClass will be obsolete if you assign a more specific RoleClass.");
                        instanceAction.Option.AdditionalInformation = sb.ToString();
                    }
                    else if (suc.HasRoleClassReference((RoleFamilyType)source))
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine(
                            "The selected RoleClass is already assigned to an inherited base class.");
                        sb.AppendLine(
                            "It is not needed to assign this RoleClass to the derived class too.");
                        instanceAction.Option.AdditionalInformation = sb.ToString();
                    }

                    break;
            }
        }

        /// <summary>
        /// Removes the given mirror action unless source and target lie in equal containing classes
        /// and equal library types, the source is not already a mirror with a resolved master, and
        /// it is not an AttributeType in a CAEX 3.0 document. A source that does not implement
        /// IMirror is kept after the first two checks.
        /// </summary>
        internal static void CheckValidMirror(CAEXWrapper sourceCAEX, CAEXWrapper targetCAEX,
            PasteActionList allowedOptions, PasteAction action)
        {
            if (!Restrictions.ContainingClassesAreEqual(sourceCAEX, targetCAEX))
            {
                allowedOptions.Remove(action);
                return;
            }

            if (!Restrictions.ContainingLibraryTypesAreEqual(sourceCAEX, targetCAEX))
            {
                allowedOptions.Remove(action);
                return;
            }

            if (!(sourceCAEX is IMirror mirror))
            {
                return;
            }

            // A mirror of a mirror is refused; IsMirror with a null Master does not cause removal
            // here.
            if (mirror.IsMirror && mirror.Master != null)
            {
                allowedOptions.Remove(action);
                return;
            }

            // The last rule keeps the action for other sources and schemas, removing it only for
            // AttributeTypes under the CAEX 3.0 schema.
            if (sourceCAEX is AttributeType && sourceCAEX.CAEXSchema() == CAEXDocument.CAEXSchema.CAEX3_0)
            {
                allowedOptions.Remove(action);
            }
        }

        /// <summary>
        /// Returns the actions offered for pasting sourceNode, or caexObject when sourceNode is
        /// null, onto targetNode. It looks up the tag pair, clones the list, then walks the stored
        /// entries, removing failing actions from the clone and configuring the kept ones.
        /// notAllowedActions collects only InternalLink attempts rejected with a reason.
        /// </summary>
        internal static PasteActionList GetActions(CAEXWrapper caexObject,
            AMLNodeViewModel sourceNode, AMLNodeViewModel targetNode, out PasteActionList notAllowedActions)
        {
            // The node's own CAEX object wins; caexObject is the source only when no source node
            // is given.
            var sourceCAEX = sourceNode?.CAEXObject ?? caexObject;
            notAllowedActions = new PasteActionList(Enumerable.Empty<PasteAction>(), 0);

            // No target, or pasting an element onto itself, yields a list built from a single null
            // action, unlike the empty list returned for an unknown tag pair.
            if (targetNode == null)
            {
                return new PasteActionList((PasteAction)null);
            }

            var targetCAEX = targetNode.CAEXObject;

            if (targetCAEX == sourceCAEX)
            {
                return new PasteActionList((PasteAction)null);
            }

            // Example: an InternalElement dragged onto an InstanceHierarchy finds the
            // move/copy/mirror entry, while an InterfaceClass onto an InstanceHierarchy has no
            // entry and gets an empty list.
            if (!ElementPasteActions.TryGetValue((sourceCAEX.TagName, targetCAEX.TagName), out var sourceTargetActions))
            {
                return new PasteActionList(Enumerable.Empty<PasteAction>(), 0);
            }

            // The clone's default is the action whose option is still IsSelected from an earlier
            // choice, otherwise the table entry's own default.
            var allowedOptions = new PasteActionList(sourceTargetActions) { DefaultAction = sourceTargetActions.FirstOrDefault(o => o.Option.IsSelected) ?? sourceTargetActions.DefaultAction };

            // Enumerates the stored table entry, not the clone, so the Remove calls below do not
            // disturb the loop; settings written to the Option objects stay on the stored entries
            // for later calls.
            foreach (var allowedAction in sourceTargetActions)
            {
                // Cleared on every pass because the branches below assign a dialog only in some
                // cases.
                allowedAction.Option.OptionalDialog = null;
                if (allowedAction.Paste == CreateDerivedClass)
                {
                    // Derivation always lets the user name the new class.
                    allowedAction.Option.HasEditableName = true;
                }
                else if (allowedAction.Paste == UpdateAMLInstance)
                {

                    // Update only applies when the target is an instance of exactly this source:
                    // an InternalElement, ExternalInterface or Attribute whose Reference equals
                    // it, or a RoleRequirements whose RoleClass equals it. Any other target drops
                    // the action; UpdateAMLInstance repeats this check before changing anything.
                    switch (targetCAEX)
                    {
                        case InternalElementType ie:
                            if (!sourceCAEX.Equals(ie.Reference))
                            {
                                allowedOptions.Remove(allowedAction);
                            }
                            break;
                        case ExternalInterfaceType ie:
                            if (!sourceCAEX.Equals(ie.Reference))
                            {
                                allowedOptions.Remove(allowedAction);
                            }
                            break;
                        case AttributeType ie:
                            if (!sourceCAEX.Equals(ie.Reference))
                            {
                                allowedOptions.Remove(allowedAction);
                            }
                            break;
                        case RoleRequirementsType ie:
                            if (!sourceCAEX.Equals(ie.RoleClass))
                            {
                                allowedOptions.Remove(allowedAction);
                            }
                            break;
                        default:
                            allowedOptions.Remove(allowedAction);
                            break;
                    }
                    
                }
                else if (allowedAction.Paste == CreateInstanceFromSource ||
                         allowedAction.Paste == ReplaceInstance)
                {

                    // Example: a RoleClass source gives ["RoleRequirements",
                    // "SupportedRoleClass"], and the action stays if the target accepts either.
                    // Each source tag reaching this branch needs an entry in
                    // ClassInstanceRelations, since for a missing key the indexer returns null.
                    var relations = ClassInstanceRelations[sourceCAEX.TagName].Split(',');

                    if (relations.All(name => !Restrictions.CanAddNewObject(sourceCAEX, targetCAEX, name,
                            targetNode.Parent?.CAEXObject, resolveExternals: AMLConfig.ResolveExternals)))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                    else if (sourceCAEX is RoleFamilyType && allowedAction.Paste == ReplaceInstance &&
                             targetCAEX is SystemUnitClassType sucTarget && sucTarget.RoleReferences.Count() > 1)
                    {
                        // Replacing is refused for a RoleClass onto a SystemUnitClass that holds
                        // more than one role reference.
                        allowedOptions.Remove(allowedAction);
                    }
                    else
                    {
                        switch (sourceCAEX)
                        {
                            // A role already listed as a SupportedRoleClass of a target family is
                            // not offered again; otherwise a SystemUnitClassType target gets a
                            // PasteRoleClassDialogViewModel built with true as last argument,
                            // whereas the CreateAMLobject branch passes false.
                            case RoleFamilyType rfc:
                                if (targetCAEX is SystemUnitFamilyType sufxFamilyRole1 &&
                                    sufxFamilyRole1.SupportedRoleClass.Any(s => s.RoleClass == rfc))
                                {
                                    allowedOptions.Remove(allowedAction);
                                }
                                else
                                {
                                    var roleClass = rfc;
                                    if (!(targetCAEX is SystemUnitClassType suc))
                                    {
                                        break;
                                    }
                                    allowedAction.Option.OptionalDialog =
                                        new PasteRoleClassDialogViewModel(allowedAction.Option, roleClass, suc, true);
                                }

                                break;
                            // A SystemUnitClass instanced into an element container gets the
                            // role-reference dialog only when the static
                            // ShowInstanciateRolereferenceDialog check passes;
                            // CreateInstanceFromSource later reads that dialog to convert
                            // supported roles.
                            case SystemUnitFamilyType suc:
                                if (targetCAEX is IInternalElementContainer &&
                                    InstanciateRolereferenceDialogViewModel.ShowInstanciateRolereferenceDialog(suc))
                                {
                                    allowedAction.Option.OptionalDialog =
                                        new InstanciateRolereferenceDialogViewModel(suc);
                                }

                                break;
                        }
                    }

                    // When the result can be an InternalElement and the document uses CAEX 3.0,
                    // the option lets the user choose unique naming.
                    if (relations.Contains("InternalElement")
                        && MainViewModel.Instance.DocumentExists_CAEX3)
                    {
                        allowedAction.Option.IsOptionalUnique = true;
                    }
                }
                else if (allowedAction.Paste == CopySourceToTarget)
                {
                    // A copy must be insertable at the target under its own tag and must also pass
                    // CanAddMirror; either failure drops it.
                    if (!Restrictions.CanAddNewObject(sourceCAEX, targetCAEX, sourceCAEX.TagName,
                            targetNode.Parent?.CAEXObject, resolveExternals: AMLConfig.ResolveExternals))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                    else if (!Restrictions.CanAddMirror(sourceCAEX, targetCAEX))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                    else
                    {
                        if (sourceCAEX.TagName == "InternalElement" &&
                            MainViewModel.Instance.DocumentExists_CAEX3)
                        {
                            allowedAction.Option.IsOptionalUnique = true;
                        }

                        // Offers the include-subclasses dialog for classes pasted onto a class of
                        // the same runtime type or onto the matching library, e.g. a
                        // RoleFamilyType onto a RoleClassLibType; CopySourceToTarget reads its
                        // IncludeSubclass flag.
                        if (sourceCAEX is IClassWithBaseClassReference iSourceCAEX
                            && (sourceCAEX.GetType() == targetCAEX.GetType() || IsLibrary(targetCAEX, sourceCAEX)))
                        {
                            allowedAction.Option.OptionalDialog = new PasteAnyClassDialogViewModel(allowedAction.Option, iSourceCAEX);
                        }
                    }
                }
                else if (allowedAction.Paste == CreateAMLobject)
                {
                    // The tag of the object that will be created is derived from the target;
                    // CanAddNewObject below is asked about that tag, not about the source's.
                    var createInstanceTagName = AMLObjectInstance(targetCAEX.TagName, sourceCAEX.TagName);
                    if (createInstanceTagName == "InternalElement" &&
                        MainViewModel.Instance.DocumentExists_CAEX3)
                    {
                        allowedAction.Option.IsOptionalUnique = true;
                    }

                    // Into an AML group, a group element or a role derived from the base Group
                    // role skips every remaining check through continue, so the action is kept and
                    // has no dialog.
                    if (targetCAEX is InternalElementType ielement && ielement.IsAMLGroup())
                    {
                        switch (sourceCAEX)
                        {
                            case InternalElementType isource:
                                if (isource.IsAMLGroup())
                                {
                                    continue;
                                }
                                break;
                            case RoleFamilyType rsource:
                                if (rsource.ClassIsDerivedFrom("AutomationMLBaseRoleClassLib/AutomationMLBaseRole/Group") == true)
                                {
                                    continue;
                                }
                                break;
                        }
                    }

                    // A role source gets a dialog working on the real SystemUnitClass target, or
                    // on a new unattached InternalElement or SystemUnitFamilyType created in the
                    // target's document for hierarchies and libraries; other targets keep the null
                    // dialog.
                    if (sourceCAEX is RoleFamilyType rfx1)
                    {
                        allowedAction.Option.OptionalDialog = targetCAEX switch
                        {
                            SystemUnitClassType suc => new PasteRoleClassDialogViewModel(allowedAction.Option, rfx1, suc,
                                false),
                            InstanceHierarchyType hiera => new PasteRoleClassDialogViewModel(allowedAction.Option, rfx1,
                                CAEXElementFactory.Create<InternalElementType>(hiera.CAEXDocument()), false),
                            SystemUnitClassLibType lib => new PasteRoleClassDialogViewModel(allowedAction.Option, rfx1,
                                CAEXElementFactory.Create<SystemUnitFamilyType>(lib.CAEXDocument()), false),
                            _ => allowedAction.Option.OptionalDialog
                        };
                    }

                    // The check runs after the dialog is assigned, so a rejected action is removed
                    // along with its dialog.
                    if (!Restrictions.CanAddNewObject(sourceCAEX, targetCAEX, createInstanceTagName,
                            targetNode.Parent?.CAEXObject, resolveExternals: AMLConfig.ResolveExternals))
                    {
                        allowedOptions.Remove(allowedAction);
                        continue;
                    }

                    // Roles derived from the base Facet role may only be applied to a
                    // SystemUnitClassType target.
                    if (sourceCAEX is RoleFamilyType rfx && rfx.ClassIsDerivedFrom("AutomationMLBaseRoleClassLib/AutomationMLBaseRole/Facet") == true)
                    {
                        if (!(targetCAEX is SystemUnitClassType))
                        {
                            allowedOptions.Remove(allowedAction);
                        }
                    }
                }
                else if (allowedAction.Paste == CreateInternalElementWithRoleRequirement)
                {
                    // The same uniqueness, group, CanAddNewObject and Facet rules as the
                    // CreateAMLobject branch apply, but no dialog is attached.
                    var createInstanceTagName = AMLObjectInstance(targetCAEX.TagName, sourceCAEX.TagName);
                    if (createInstanceTagName == "InternalElement" &&
                        MainViewModel.Instance.DocumentExists_CAEX3)
                    {
                        allowedAction.Option.IsOptionalUnique = true;
                    }

                    if (targetCAEX is InternalElementType ielement && ielement.IsAMLGroup())
                    {
                        switch (sourceCAEX)
                        {
                            case InternalElementType isource:
                                if (isource.IsAMLGroup())
                                {
                                    continue;
                                }
                                break;
                            case RoleFamilyType rsource:
                                if (rsource.ClassIsDerivedFrom("AutomationMLBaseRoleClassLib/AutomationMLBaseRole/Group") == true)
                                {
                                    continue;
                                }
                                break;
                        }
                    }

                    if (!Restrictions.CanAddNewObject(sourceCAEX, targetCAEX, createInstanceTagName,
                            targetNode.Parent?.CAEXObject, resolveExternals: AMLConfig.ResolveExternals))
                    {
                        allowedOptions.Remove(allowedAction);
                        continue;
                    }

                    if (sourceCAEX is RoleFamilyType rfx &&
                        rfx.ClassIsDerivedFrom("AutomationMLBaseRoleClassLib/AutomationMLBaseRole/Facet") == true &&
                        !(targetCAEX is SystemUnitClassType))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                }
                else if (allowedAction.Paste == MirrorSourceOnTarget)
                {
                    // Mirrors normally need the target to accept the source's tag;
                    // CheckValidMirror then adds the class, library and mirror rules.
                    if (!Restrictions.CanAddNewObject(sourceCAEX, targetCAEX, sourceCAEX.TagName,
                            targetNode.Parent?.CAEXObject, resolveExternals: AMLConfig.ResolveExternals))
                    {
                        // When the target rejects the source, an InternalElement can still be
                        // mirrored into an AML group that holds no mirror of it yet, i.e. no
                        // member whose MasterID equals the source's ID.
                        var groupInstance = new AMLGroup(targetCAEX.Node);
                        if (sourceCAEX is InternalElementType master &&
                            master != null &&
                            groupInstance.IsGroup &&
                            groupInstance.InternalElement.All(mi => mi.MasterID != master.ID))
                        {
                            CheckValidMirror(sourceCAEX, targetCAEX, allowedOptions, allowedAction);
                        }
                        else
                        {
                            allowedOptions.Remove(allowedAction);
                        }
                    }
                    else
                    {
                        CheckValidMirror(sourceCAEX, targetCAEX, allowedOptions, allowedAction);
                    }

                    // Uniqueness is offered for mirrored InternalElements in CAEX 3.0 documents
                    // even when the mirror action has been removed.
                    if (sourceCAEX.TagName == "InternalElement"
                        && MainViewModel.Instance.DocumentExists_CAEX3)
                    {
                        allowedAction.Option.IsOptionalUnique = true;
                    }
                }
                else if (allowedAction.Paste == CreateInternalLink)
                {
                    // Besides removing the action, the rejection is kept in notAllowedActions with
                    // its reason so it can still be shown; a successful check clears an old
                    // reason.
                    if (!Restrictions.CanLinkInterfaces(sourceCAEX, targetCAEX, out var reason))
                    {
                        allowedOptions.Remove(allowedAction);
                        notAllowedActions.Add(allowedAction);
                        allowedAction.Option.AdditionalInformation = reason;
                    }
                    else
                    {
                        allowedAction.Option.AdditionalInformation = "";
                    }
                }               
                else if (allowedAction.Paste == MoveSourceToTarget)
                {
                    // CanMove receives the target's parent and the source node's parent, which is
                    // null when no source node was given.
                    if (!Restrictions.CanMove(sourceCAEX, targetCAEX, targetNode.Parent?.CAEXObject, sourceNode?.Parent?.CAEXObject,
                        resolveExternals: AMLConfig.ResolveExternals))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                }
                else if (allowedAction.Paste == AddReferenceToSource)
                {
                    // The base-reference assignment is kept only when Restrictions allows the
                    // source to become the target's reference.
                    if (!Restrictions.CanAddReferenceToSource(sourceCAEX, targetCAEX))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                }
                else if (allowedAction.Paste == CreateVersionFromClass)
                {
                    // The version copy defaults to the source's name; a source that is not a
                    // CAEXObject gives a null default.
                    allowedAction.Option.DefaultName = (sourceCAEX as CAEXObject)?.Name;
                }

                else if (allowedAction.Paste == CreateMappingReference)
                {
                    // Mapping is kept only when Restrictions accepts this source for the target
                    // mapping element.
                    if (!Restrictions.CanAddMapping(sourceCAEX, targetCAEX))
                    {
                        allowedOptions.Remove(allowedAction);
                    }
                }
            }

            return allowedOptions;
        }

        /// <summary>
        /// True when the target is the library kind holding the source's class family, e.g. an
        /// InterfaceFamilyType source onto an InterfaceClassLibType target; any other target gives
        /// false.
        /// </summary>
        private static bool IsLibrary(CAEXWrapper targetCAEX, CAEXWrapper sourceCAEX)
        {
            return targetCAEX switch
            {
                SystemUnitClassLibType => sourceCAEX is SystemUnitFamilyType,
                InterfaceClassLibType => sourceCAEX is InterfaceFamilyType,
                RoleClassLibType => sourceCAEX is RoleFamilyType,
                AttributeTypeLibType => sourceCAEX is AttributeFamilyType,
                _ => false,
            };
        }

        /// <summary>
        /// Fills a mapping element with the pasted attribute or interface. A source already on the
        /// SystemUnitClass side of the mapping becomes the SystemUnitClassElement, one already
        /// among the role class elements becomes the RoleClassElement, and otherwise it is added as
        /// a new role element when Restrictions allows. Targets not inside a MappingType are left
        /// unchanged.
        /// </summary>
        private static void CreateMappingReference(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            // The target's XML node is wrapped afresh; a source that is not a CAEXObject, or a
            // target that is not a CAEXBasicObject, ends the paste without change.
            if (!(source is CAEXObject caexSource) ||
                !(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject caexTarget))
            {
                return;
            }

            switch (caexTarget)
            {
                case MappingElementType<AttributeType> operation:
                    if (operation.CAEXParent is MappingType && caexSource is AttributeType asource)
                    {
                        if (operation.SystemUnitClassMappingElements.Any(r => r.Item1 != null && r.Item1.Equals(caexSource)))
                        {
                            operation.SystemUnitClassElement = asource;
                        }
                        else if (operation.RoleClassMappingElements(true).Any(r => r.Item1 != null && r.Item1.Equals(caexSource)))
                        {
                            operation.RoleClassElement = asource;
                        }
                        else if (Restrictions.CanAddRoleAttributeToAttributeTypeMapping(caexSource, caexTarget))
                        {
                            operation.AddRoleClassElement(asource);
                        }
                    }
                    break;
                case MappingElementType<ExternalInterfaceType> operation:
                    if (operation.CAEXParent is MappingType && caexSource is ExternalInterfaceType easource)
                    {
                        if (operation.SystemUnitClassMappingElements.Any(r => r.Item1 != null && r.Item1.Equals(caexSource)))
                        {
                            operation.SystemUnitClassElement = easource;
                        }
                        else if (operation.RoleClassMappingElements(true).Any(r => r.Item1 != null && r.Item1.Equals(caexSource)))
                        {
                            operation.RoleClassElement = easource;
                        }
                        else if (Restrictions.CanAddRoleInterfaceToInterfaceTypeMapping(caexSource, caexTarget))
                        {
                            operation.AddRoleClassElement(easource);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the source's CAEX path as the target's base reference: RefBaseClassPath for class
        /// families and ExternalInterfaces, RefBaseSystemUnitPath for InternalElements,
        /// RefAttributeType for AttributeFamilyTypes and AttributeTypes. Any other target type is
        /// left unchanged.
        /// </summary>
        private static void AddReferenceToSource(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(source is CAEXObject caexSource) ||
                !(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject caexTarget))
            {
                return;
            }

            switch (caexTarget)
            {
                case SystemUnitFamilyType sut:
                    sut.RefBaseClassPath = caexSource.CAEXPath();
                    break;
                case InterfaceFamilyType sut:
                    sut.RefBaseClassPath = caexSource.CAEXPath();
                    break;
                case RoleFamilyType sut:
                    sut.RefBaseClassPath = caexSource.CAEXPath();
                    break;
                case AttributeFamilyType sut:
                    sut.RefAttributeType = caexSource.CAEXPath();
                    break;
                case InternalElementType sut:
                    sut.RefBaseSystemUnitPath = caexSource.CAEXPath();
                    break;
                case ExternalInterfaceType sut:
                    sut.RefBaseClassPath = caexSource.CAEXPath();
                    break;
                case AttributeType sut:
                    sut.RefAttributeType = caexSource.CAEXPath();
                    break;
            }
        }

        /// <summary>
        /// Tag of the object a generic AML paste creates: "InternalElement" inside hierarchies and
        /// elements, "SystemUnitClass" inside class libraries and classes, otherwise the source's
        /// own tag. Example: target "RoleClass" with source "AttributeType" gives "AttributeType".
        /// </summary>
        private static string AMLObjectInstance(string targetTag, string sourceTag)
        {
            return targetTag switch
            {
                "InstanceHierarchy" or "InternalElement" => "InternalElement",
                "SystemUnitClassLib" or "SystemUnitClass" => "SystemUnitClass",
                _ => sourceTag,
            };
        }

        /// <summary>
        /// Redirects path references that the query service finds for the copied object, grouped by
        /// the referenced path, from the original object to the copy. For each path it walks from
        /// the referenced element up through its parents while matching path segments from the end;
        /// when the matching ancestor is the original object, that segment becomes the copy's name.
        /// </summary>
        internal static void ChangeReferences(CAEXObject copiedObject, CAEXBasicObject originalObject)
        {
            // Each grouping's Key is a referenced path string and its items are the referencing
            // objects with their attribute names.
            var references = ServiceLocator.QueryService.AllElementsWithCAEXPathReference(copiedObject, "");

            foreach (var grouping in references)
            {
                // Splits the referenced path into names using the original object's schema, so the
                // rebuilt path uses the same separators.
                var originalPathNames = CAEXPathBuilder.PathNameArray(
                    grouping.Key, originalObject.CAEXSchema(), false);
                var originalElement = ((CAEXWrapper)originalObject).CAEXDocument().FindByPath(grouping.Key);

                foreach (var reference in grouping)
                {
                    CAEXObject currentElement =
                        originalElement;

                    // Example: original "Lib/Motor" copied as "Motor1", a reference to
                    // "Lib/Motor/Sub": i=2 matches Sub and moves to Motor; i=1 matches the
                    // original, so the reference becomes "Lib/Motor1/Sub".
                    for (var i = originalPathNames.Length - 1; i >= 0; i--)
                    {
                        // A segment that does not match the current element is skipped without
                        // moving up; a path that does not resolve leaves currentElement null, so
                        // no segment matches and the reference is untouched.
                        if (currentElement?.Name != originalPathNames[i])
                        {
                            continue;
                        }

                        // Only the segment at the original object's position is replaced, in a
                        // copy of the array, so other groups keep the unchanged names.
                        if (currentElement == originalObject)
                        {
                            var arr = originalPathNames.ToArray();
                            arr[i] = copiedObject.Name;
                            reference.CaexObject.SetXAttributeValue(reference.ReferenceAttributeName,
                                CAEXPathBuilder.CAEXPath(arr, originalObject.CAEXSchema()));
                            break;
                        }

                        currentElement = currentElement?.CAEXParent as CAEXObject;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the source, including subclasses when the copy dialog asked for it, renames the
        /// copy if the user edited the name, inserts it at the target and then redirects internal
        /// references to the copy.
        /// </summary>
        private static void CopySourceToTarget(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(source is CAEXBasicObject sourceCAEX) ||
                !(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject targetCAEX))
            {
                return;
            }

            // Subclasses are only included when GetActions attached a PasteAnyClassDialogViewModel
            // and the user set IncludeSubclass.
            var includeSubClasses = action.Option.OptionalDialog is PasteAnyClassDialogViewModel model &&
                                    model.IncludeSubclass;

            //copy source
            var copy = sourceCAEX.Copy(add: true, rename: true, includeSubClasses:includeSubClasses);

            // An empty or null edited name keeps the name produced by the copy's rename.
            if (!string.IsNullOrEmpty(action.Option.EditedName))
            {
                if (copy is CAEXObject newCaexObject)
                {
                    newCaexObject.Name = action.Option.EditedName;
                }
            }

            // With MakeUnique off, the unique-name service is paused so the inserted copy keeps
            // its name; Resume below runs afterwards in every case.
            if (!action.Option.MakeUnique)
                MainViewModel.UniqueNameService.Suspend();
            targetCAEX.Insert(copy, false);
            // With subclasses included, references in the copy that point at paths under the
            // original are rewritten to point under the copy; the cast to CAEXObject relies on the
            // copy being a named object.
            if (includeSubClasses)
                ChangeReferences((CAEXObject)copy, sourceCAEX);
            MainViewModel.UniqueNameService.Resume();
        }

        /// <summary>
        /// Wraps a RoleClass source in a new object created in the target's document: an
        /// InternalElement with a RoleRequirements for the role under hierarchies and elements, or
        /// a SystemUnitClass supporting the role under class libraries and classes. Other
        /// combinations create nothing or insert nothing.
        /// </summary>
        private static void CreateAMLobject(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(source is CAEXBasicObject sourceCAEX) ||
                !(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject targetCAEX))
            {
                return;
            }

            CAEXObject newCreated = null;

            // The factory creates the element in the target's document but unattached; nothing is
            // inserted until a case below applies.
            switch (targetCAEX)
            {
                case SystemUnitFamilyType:
                case SystemUnitClassLibType:
                    newCreated = CAEXElementFactory.Create<SystemUnitFamilyType>(targetCAEX.CAEXDocument());
                    break;
                case InternalElementType or InstanceHierarchyType:
                    newCreated = CAEXElementFactory.Create<InternalElementType>(targetCAEX.CAEXDocument());
                    break;
            }


            if (newCreated != null && !string.IsNullOrEmpty(action.Option.EditedName))
            {
                newCreated.Name = action.Option.EditedName;
            }

            switch (newCreated)
            {
                // The role requirement is added to the new element before the element is inserted
                // into the target, so the element arrives complete; dialog choices are applied
                // afterwards only when AddRoleRequirement is set.
                case InternalElementType ielement when sourceCAEX is RoleFamilyType roleClass:
                {
                    MainViewModel.BeginTransaction(AML_ACTION);
                    if (!action.Option.MakeUnique)
                        MainViewModel.UniqueNameService.Suspend();
                    var roleRequirement = roleClass.CreateClassInstance();
                    newCreated.Insert(roleRequirement);
                    targetCAEX.Insert(newCreated, false);
                    // The pattern also checks that the dialog is a PasteRoleClassDialogViewModel
                    // with AddRoleRequirement true before applying its attribute and interface
                    // selections.
                    if (action.Option.OptionalDialog is PasteRoleClassDialogViewModel { AddRoleRequirement: true } rIe)
                    {
                        ProcessRoleRequirements(ielement, roleRequirement, rIe);
                    }

                    MainViewModel.UniqueNameService.Resume();
                    MainViewModel.EndTransaction();
                    break;
                }
                // A new SystemUnitClass gets the role as a SupportedRoleClass before insertion;
                // the dialog's selected attributes and interfaces are then copied onto the class.
                case SystemUnitFamilyType suFamily
                    when sourceCAEX is RoleFamilyType rolefamily:
                    MainViewModel.BeginTransaction(AML_ACTION);
                    if (!action.Option.MakeUnique)
                        MainViewModel.UniqueNameService.Suspend();
                    suFamily.SupportedRoleClass.Append().RoleClass = rolefamily;
                    targetCAEX.Insert(suFamily, false);
                    if (action.Option.OptionalDialog is PasteRoleClassDialogViewModel supportedRoleOptions)
                    {
                        ProcessSupportedRoleClass(suFamily,
                            supportedRoleOptions);
                    }

                    MainViewModel.UniqueNameService.Resume();
                    MainViewModel.EndTransaction();
                    break;
            }
        }


        /// <summary>
        /// Creates an AttributeType from a pasted Attribute through CreateAttributeType, applies
        /// the edited name, and inserts it into the target inside one transaction; a non-Attribute
        /// source yields a null attribute type.
        /// </summary>
        private static void CreateAttributeType(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            var sourceCAEX = source as AttributeType;
            var targetCAEX = XmlOperation.CreateCAEXWrapper(target.CAEXNode) as CAEXBasicObject;
            var attr = sourceCAEX?.CreateAttributeType();

            if (!string.IsNullOrEmpty(action.Option.EditedName) && attr != null)
            {
                attr.Name = action.Option.EditedName;
            }

            MainViewModel.BeginTransaction("Create AttributeType from Attribute");
            //Add Source
            targetCAEX?.Insert(attr);

            MainViewModel.EndTransaction();
        }

        private static void ReplaceInstance(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
        }

        /// <summary>
        /// Refreshes an instance from its class. It repeats GetActions' rule: the target must be an
        /// IInstance whose Reference, or RoleClass for RoleRequirements, equals the source; other
        /// IInstance types pass without that check. UpdateInstance runs inside its own transaction.
        /// </summary>
        private static void UpdateAMLInstance(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(target?.CAEXObject is IInstance targetCAEX))
            {
                return;
            }

            switch (targetCAEX)
            {
                case InternalElementType ie:
                    if (!ie.Reference.Equals(source))
                    {
                        return;
                    }
                    break;
                case AttributeType ie:
                    if (!ie.Reference.Equals(source))
                    {
                        return;
                    }
                    break;
                case ExternalInterfaceType ie:
                    if (!ie.Reference.Equals(source))
                    {
                        return;
                    }
                    break;
                case RoleRequirementsType ie:
                    if (!ie.RoleClass.Equals(source))
                    {
                        return;
                    }
                    break;
            }
            MainViewModel.BeginTransaction("Update Instance");
            targetCAEX.UpdateInstance();
            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Creates an instance of the source class at the target. RoleClass sources onto elements
        /// with the supported-role option, or onto class families, become role references; every
        /// other case creates a class instance, renames it, inserts it, and applies dialog choices
        /// before or after insertion depending on the kind.
        /// </summary>
        private static void CreateInstanceFromSource(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(target.CAEXObject is CAEXBasicObject targetCAEX) ||
                !(source is IInstantiable sourceCAEX))
            {
                return;
            }

            // Role classes onto elements or classes are handled as references and return early;
            // other targets fall through to the generic instancing below.
            if (sourceCAEX.TagName == "RoleClass")
            {
                if (targetCAEX is InternalElementType ie)
                {
                    // With the dialog's AddSupportedRoleClass set, the role is added as a
                    // reference with that flag and the selected attributes and interfaces are
                    // copied onto the element.
                    if (action.Option.OptionalDialog is PasteRoleClassDialogViewModel supportedRoleOptions &&
                        supportedRoleOptions.AddSupportedRoleClass)
                    {
                        ie.AddRoleClassReference(sourceCAEX as RoleFamilyType,
                            supportedRoleOptions.AddSupportedRoleClass, false, false);
                        ProcessSupportedRoleClass(ie, supportedRoleOptions);
                        return;
                    }
                }

                // A class family that already references a generic base of this role has that
                // reference replaced by the more specific role; otherwise the role is appended as
                // a new SupportedRoleClass. Both paths then copy the dialog's selections.
                if (targetCAEX is SystemUnitFamilyType suc && sourceCAEX is RoleFamilyType rolefamily)
                {
                    if (suc.HasGenericRoleClassReference(rolefamily))
                    {
                        suc.ReplaceRoleClassReference(rolefamily);
                        ProcessSupportedRoleClass(suc,
                            action.Option.OptionalDialog as PasteRoleClassDialogViewModel);
                        return;
                    }
                    suc.SupportedRoleClass.Append().RoleClass = rolefamily;
                    ProcessSupportedRoleClass(suc,
                        action.Option.OptionalDialog as PasteRoleClassDialogViewModel);
                    return;
                }
            }

            // Example: a SystemUnitClass gives an InternalElement, an InterfaceClass an
            // ExternalInterface, a RoleClass a RoleRequirements.
            var copiedSource = sourceCAEX.CreateClassInstance();
            if (!string.IsNullOrEmpty(action.Option.EditedName))
            {
                if (copiedSource is CAEXObject caexCopy)
                {
                    caexCopy.Name = action.Option.EditedName;
                }
            }

            if (!action.Option.MakeUnique)
                MainViewModel.UniqueNameService.Suspend();

            // Supported roles of a SystemUnitClass instance are converted according to the
            // role-reference dialog before insertion, while the new element is still unattached.
            if (sourceCAEX is SystemUnitFamilyType)
            {
                if (copiedSource is InternalElementType ieCopy)
                {
                    if (action.Option.OptionalDialog is InstanciateRolereferenceDialogViewModel viewModel)
                    {
                        ProcessSupportedRoleClass(ieCopy, viewModel);
                    }
                }
            }

            // Unique-name handling follows MakeUnique: it is suspended above when off, and resumed
            // at the end in every case.
            targetCAEX.Insert(copiedSource, false);

            // A new RoleRequirements is adjusted after insertion, using the target as the owning
            // InternalElement; a target that is not an InternalElement makes
            // ProcessRoleRequirements return without change.
            if (copiedSource is RoleRequirementsType roleinstance)
            {
                ProcessRoleRequirements(targetCAEX as InternalElementType, roleinstance, action.Option.OptionalDialog as PasteRoleClassDialogViewModel);
            }

            MainViewModel.UniqueNameService.Resume();
        }

        /// <summary>
        /// Applies the role-reference dialog to a new InternalElement. Supported roles the dialog
        /// does not list are removed; those marked UseRoleRequirement are replaced by a
        /// RoleRequirements, keeping their mapping in CAEX 3.0. If the element then has a mapping
        /// object, name mappings of the remaining supported roles are moved into it.
        /// </summary>
        private static void ProcessSupportedRoleClass(InternalElementType ielement,
            InstanciateRolereferenceDialogViewModel ir)
        {
            // Iterates a snapshot because items are removed from the collection inside the loop.
            foreach (var item in ((SystemUnitClassType)ielement).SupportedRoleClass.ToList())
            {
                // Matching is by the role path string: a RoleClassName in the dialog must equal
                // the SupportedRoleClass's RefRoleClassPath.
                var optionReference = ir.RoleReferences.FirstOrDefault(rr => rr.RoleClassName.Equals(item.RefRoleClassPath));

                // After removal the loop continues, but a null optionReference fails the property
                // pattern below, so nothing else happens to this item.
                if (optionReference == null)
                {
                    item.Remove(true);
                }

                // The mapping is taken before removal, since removing the supported role also
                // removes the mapping beneath it.
                if (optionReference is { UseRoleRequirement: true })
                {
                    MappingType mapping = null;
                    if (item.MappingObject != null && item.MappingObject.Exists)
                    {
                        mapping = item.MappingObject;
                    }

                    //remove supported role class
                    item.Remove(true);
                    var newRoleRequirement = ielement.AddRoleClassReference(optionReference.RoleClassName, true, false);

                    // The kept mapping is re-inserted only when the new role requirement uses the
                    // CAEX 3.0 schema; otherwise it is dropped with the removed supported role.
                    if (mapping != null && newRoleRequirement.CAEXSchema() == CAEXDocument.CAEXSchema.CAEX3_0)
                    {
                        ielement.Insert(mapping);
                    }
                }
            }

            // Without an existing mapping object on the element there is nowhere to move name
            // mappings to.
            if (ielement.MappingObject == null || !ielement.MappingObject.Exists)
            {
                return;
            }

            // Each supported role with its own mapping has its attribute and interface name
            // mappings copied to the element's mapping, after which its own mapping object is
            // removed.
            foreach (var item in ((SystemUnitClassType)ielement).SupportedRoleClass
                         .Where(src => src.MappingObject != null && src.MappingObject.Exists).Select(s => s))
            {
                MoveAttributeNameMapping(ielement, item);
                MoveInterfaceNameMapping(ielement, item);
                item.MappingObject.Remove();
            }


        }

        /// <summary>
        /// Moves interface name mappings of a supported role into the element. For each mapped role
        /// interface inherited by the role class, the interface is copied into the element's first
        /// RoleRequirements under a qualified name, and the mapping is copied to the element's
        /// mapping object and pointed at that new name.
        /// </summary>
        private static void MoveInterfaceNameMapping(InternalElementType ielement,
            SupportedRoleClassType roleReference)
        {
            if (roleReference.RoleClass == null)
            {
                return;
            }

            // Interfaces are copied into the first RoleRequirements only; an element without one
            // gets nothing moved.
            var roleRequirement = ielement.RoleRequirements.FirstOrDefault();

            if (roleRequirement == null)
            {
                return;
            }

            var derivedInterfaces = roleReference.RoleClass.GetDerivedInterfaces(true);

            foreach (var mapping in roleReference.MappingObject.InterfaceNameMapping)
            {
                if (mapping.RoleInterface == null)
                {
                    continue;
                }

                if (!derivedInterfaces.Contains(mapping.RoleInterface))
                {
                    continue;
                }

                // Example: role class "Motor" mapping role interface name "Power" yields a role
                // interface named "Motor.Power".
                var roleinterface = roleRequirement.ExternalInterface.Insert(mapping.RoleInterface, false);
                roleinterface.Name = roleReference.RoleClass.Name + "." + mapping.RoleInterfaceName;
                // When the insert succeeds, the last InterfaceNameMapping is taken as the one just
                // inserted and renamed to match the copied interface.
                if (ielement.MappingObject.Insert(mapping, false))
                {
                    ielement.MappingObject.InterfaceNameMapping.Last().RoleInterfaceName = roleinterface.Name;
                }
            }
        }

        /// <summary>
        /// Same procedure as MoveInterfaceNameMapping for attribute name mappings: inherited role
        /// attributes are copied into the first RoleRequirements as "RoleClassName.AttributeName"
        /// and the mapping is copied to the element and renamed.
        /// </summary>
        private static void MoveAttributeNameMapping(InternalElementType ielement, SupportedRoleClassType roleReference)
        {
            if (roleReference.RoleClass == null)
            {
                return;
            }

            var roleRequirement = ielement.RoleRequirements.FirstOrDefault();

            if (roleRequirement == null)
            {
                return;
            }

            var derivedInterfaces = roleReference.RoleClass.GetDerivedAttributes(true);

            foreach (var mapping in roleReference.MappingObject.AttributeNameMapping)
            {
                if (derivedInterfaces.Contains(mapping.RoleAttribute))
                {
                    var roleinterface = roleRequirement.Attribute.Insert(mapping.RoleAttribute, false);
                    roleinterface.Name = roleReference.RoleClass.Name + "." + mapping.RoleAttribute.Name;
                    if (ielement.MappingObject.Insert(mapping, false))
                    {
                        ielement.MappingObject.AttributeNameMapping.Last().RoleAttributeName = roleinterface.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Only a RoleClass onto a SystemUnitFamilyType does anything: a new child InternalElement
        /// is appended to the class and given the role reference, all inside one transaction.
        /// </summary>
        internal static void CreateInternalElementWithRoleRequirement(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject targetCAEX) ||
                !(source is IInstantiable sourceCAEX) ||
                sourceCAEX.TagName != "RoleClass" ||
                !(targetCAEX is SystemUnitFamilyType))
            {
                return;
            }
            MainViewModel.BeginTransaction("Create InternalElement with Role");
            if (!action.Option.MakeUnique)
                MainViewModel.UniqueNameService.Suspend();

            var role = sourceCAEX as RoleFamilyType;
            // When the user left the name unchanged the default name is used, otherwise the edited
            // name.
            var name = action.Option.DefaultName == action.Option.EditedName
                ? action.Option.DefaultName
                : action.Option.EditedName;
            ((SystemUnitClassType)targetCAEX).InternalElement.Append(name).AddRoleClassReference(role, false, true, false);

            MainViewModel.UniqueNameService.Resume();
            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Creates an InternalLink between two different ExternalInterfaces; any other pairing, or
        /// pasting an interface onto itself, does nothing.
        /// </summary>
        private static void CreateInternalLink(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (source is not ExternalInterfaceType interfacea ||
                XmlOperation.CreateCAEXWrapper(target.CAEXNode) is not ExternalInterfaceType interfaceb ||
                interfacea == interfaceb)
            {
                return;
            }

            if (!action.Option.MakeUnique)
                MainViewModel.UniqueNameService.Suspend();
            // A null edited name falls back to "Link"; an empty string is passed through as is.
            InternalLinkType.New_InternalLink(interfacea, interfaceb, action.Option.EditedName ?? "Link");
            MainViewModel.UniqueNameService.Resume();
        }


        /// <summary>
        /// Converts an InternalElement into a new SystemUnitClass via CreateSystemUnitClass,
        /// applies the edited name and inserts it at the target inside one transaction; a
        /// non-InternalElement source yields a null class.
        /// </summary>
        private static void CreateSystemUnitClass(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            var sourceCAEX = source as InternalElementType;
            if (!(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject targetCAEX))
            {
                return;
            }

            var systemUnitClass = sourceCAEX?.CreateSystemUnitClass();
            if (!string.IsNullOrEmpty(action.Option.EditedName) && systemUnitClass != null)
            {
                systemUnitClass.Name = action.Option.EditedName;
            }

            MainViewModel.BeginTransaction("Create SystemUnitClass from InternalElement");

            //Add Source
            targetCAEX?.Insert(systemUnitClass);

            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Appends a new class to the target container whose BaseClass is the source, for
        /// SystemUnitClass, AttributeType, RoleClass and InterfaceClass families; the container
        /// must accept the source's family or nothing is created.
        /// </summary>
        private static void CreateDerivedClass(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            void ChangeName(CAEXObject caexObject)
            {
                if (!string.IsNullOrEmpty(action.Option.EditedName))
                {
                    caexObject.Name = action.Option.EditedName;
                }
            }

            var sourceCAEX = source as CAEXObject;
            var targetCAEX = target.CAEXObject as CAEXObject;

            MainViewModel.BeginTransaction("Create Derivation");
            if (!action.Option.MakeUnique)
                MainViewModel.UniqueNameService.Suspend();
            switch (targetCAEX)
            {
                // Example: SystemUnitClass "Motor" pasted on a library appends a new
                // SystemUnitClass derived from Motor, named after the edited name when one was
                // given.
                case ISystemUnitClassContainer suc when sourceCAEX is SystemUnitFamilyType supermodel:
                {
                    var derivedClass = suc.SystemUnitClass.Append();
                    derivedClass.BaseClass = supermodel;
                    ChangeName(derivedClass);
                    break;
                }
                case IAttributeTypeContainer suc when sourceCAEX is AttributeFamilyType supermodel:
                    {
                        var derivedClass = suc.AttributeType.Append();
                        derivedClass.BaseClass = supermodel;
                        ChangeName(derivedClass);
                        break;
                    }
                case IRoleClassContainer suc when sourceCAEX is RoleFamilyType supermodel:
                    {
                        var derivedClass = suc.RoleClass.Append();
                        derivedClass.BaseClass = supermodel;
                        ChangeName(derivedClass);
                        break;
                    }
                case IInterfaceClassContainer suc when sourceCAEX is InterfaceFamilyType supermodel:
                    {
                        var derivedClass = suc.InterfaceClass.Append();
                        derivedClass.BaseClass = supermodel;
                        ChangeName(derivedClass);
                        break;
                    }
            }
            // Resume is paired with the Suspend above: both run only when MakeUnique is off.
            if (!action.Option.MakeUnique) 
                MainViewModel.UniqueNameService.Resume();
            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Creates a new version of a class: the source is copied with renaming, the copy's
        /// Revision entries are removed, and after insertion both the source and the copy get a new
        /// revision recording the other's path, the current time and the user name, inside one
        /// transaction.
        /// </summary>
        private static void CreateVersionFromClass(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            var sourceCAEX = source as CAEXObject;
            var targetCAEX = (XmlOperation.CreateCAEXWrapper(target.CAEXNode) as CAEXObject);
            //copy source
            var copy = sourceCAEX?.Copy(add: true, rename: true) as CAEXObject;

            if (copy == null)
            {
                return;
            }

            //revision should only be in root
            copy.Revision.Remove();


            // An edited name replaces the name given by the copy's rename.
            if (!string.IsNullOrEmpty(action.Option.EditedName))
            {
                copy.Name = action.Option.EditedName;
            }

            MainViewModel.BeginTransaction("Create Version");
            //Add Source
            targetCAEX?.Insert(copy, false);

            //store in Revision
            var revisionold = sourceCAEX?.New_Revision(DateTime.Now, Environment.UserName);
            // Revisions are created after insertion so the copy's CAEXPath already reflects its
            // new location.
            var revisionnew = copy?.New_Revision(DateTime.Now, Environment.UserName);

            // The source's revision points forward to the copy and the copy's revision points back
            // to the source.
            if (revisionold != null)
            {
                revisionold.NewVersion = copy?.CAEXPath();
            }

            if (revisionnew != null)
            {
                revisionnew.OldVersion = sourceCAEX.CAEXPath();
            }

            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Creates a mirror of an IMirror source with CreateMirror, applies the edited name and
        /// inserts it at the target; non-mirrorable sources are ignored.
        /// </summary>
        private static void MirrorSourceOnTarget(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            var sourceCAEX = source as CAEXBasicObject;
            var targetCAEX = XmlOperation.CreateCAEXWrapper(target.CAEXNode) as CAEXBasicObject;

            if (!(sourceCAEX is IMirror iMirror))
            {
                return;
            }

            var mirror = iMirror.CreateMirror();
            if (!string.IsNullOrEmpty(action.Option.EditedName))
            {
                mirror.Name = action.Option.EditedName;
            }

            if (!action.Option.MakeUnique)
                MainViewModel.UniqueNameService.Suspend();

            targetCAEX?.Insert(mirror, false);

            MainViewModel.UniqueNameService.Resume();
        }

        /// <summary>
        /// Moves the source under the target within one document. Classes keep every path reference
        /// valid by rewriting it to the new path; master mirrors and InternalElements or
        /// ExternalInterfaces are moved with lookup auto-update switched off; other objects are
        /// simply removed and re-inserted.
        /// </summary>
        private static void MoveSourceToTarget(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            if (!(source is CAEXBasicObject sourceCAEX) ||
                !(XmlOperation.CreateCAEXWrapper(target.CAEXNode) is CAEXBasicObject targetCAEX))
            {
                return;
            }

            // Moving between documents is not done here: sources from another XML document are
            // ignored.
            if (sourceCAEX.Node.Document != targetCAEX.Node.Document)
                return;

            // Class references are collected and materialized with ToList before removal, since
            // afterwards the old path no longer resolves to the class.
            if (sourceCAEX.Node.IsCAEXClass(true))
            {
                var classSourceCAEX = sourceCAEX as CAEXObject;
                var oldPath = classSourceCAEX?.CAEXPath();

                // Example: moving "Lib/Motor" into library "Lib2" rewrites each attribute that
                // held "Lib/Motor" to the class's new path.
                var references = QueryResult.ElementsWithCAEXPathReference(sourceCAEX.CAEXDocument(), oldPath).Select(r =>
                    new
                    {
                        r.CaexObject,
                        r.ReferenceAttributeName
                    }).ToList();
                // Remove and Insert reuse the same wrapper, so the path read afterwards is the
                // class's new path.
                sourceCAEX.Remove(true);
                targetCAEX.Insert(sourceCAEX, false);

                var newPath = classSourceCAEX?.CAEXPath();

                // Entries whose CaexObject is null are skipped; every other collected attribute is
                // set to the new path.
                foreach (var reference in references.Where(r => r.CaexObject != null))
                {
                    var referencedCaexObject = reference.CaexObject;
                    var referenceAttributeName = reference.ReferenceAttributeName;

                    referencedCaexObject.SetXAttributeValue(referenceAttributeName, newPath);
                }
            }
            else switch (sourceCAEX)
            {
                // A master mirror is moved with both lookup auto-update and unique naming paused,
                // restored in reverse roles afterwards.
                case IMirror {IsMaster: true} _:
                    MainViewModel.LookupService.IsAutoUpdateEnabled = false;
                    MainViewModel.UniqueNameService.Suspend();
                    sourceCAEX.Remove(true);
                    targetCAEX.Insert(sourceCAEX, false);
                    MainViewModel.LookupService.IsAutoUpdateEnabled = true;
                    MainViewModel.UniqueNameService.Resume();
                    break;
                // Elements and interfaces are removed with false instead of true, and only lookup
                // auto-update is paused.
                case InternalElementType _ or ExternalInterfaceType _:
                    MainViewModel.LookupService.IsAutoUpdateEnabled = false;
                    sourceCAEX.Remove(false);
                    targetCAEX.Insert(sourceCAEX, false);
                    MainViewModel.LookupService.IsAutoUpdateEnabled = true;
                    break;
                // Any other object is removed with true and inserted without pausing either
                // service.
                default:
                    sourceCAEX.Remove(true);
                    targetCAEX.Insert(sourceCAEX, false);
                    break;

            }
        }

        /// <summary>
        /// Applies the role dialog to a new RoleRequirements: attributes and interfaces not marked
        /// Copy are removed from the requirement, and those marked Add replace any same-named one
        /// on the element with a copy. Any null argument makes it return without change.
        /// </summary>
        private static void ProcessRoleRequirements(InternalElementType ie, RoleRequirementsType rrq, PasteRoleClassDialogViewModel ro)
        {
            if (ie == null)
            {
                return;
            }

            if (rrq == null)
            {
                return;
            }
            
            if (ro == null)
            {
                return;
            }
            // Snapshot of the requirement's attributes, indexed in step with the dialog's
            // Attributes list; the dialog must hold at least as many entries, in the same order.
            var previousAttributes = rrq.Attribute.ToList();
            for (var i = 0; i < previousAttributes.Count; i++)
            {
                // The dialog item at index i decides both whether attribute i stays in the
                // requirement and whether a copy is added to the element.
                var item = (PasteObjectViewModel)ro.Attributes[i];
                if (!item.Copy)
                {
                    previousAttributes[i].Remove();
                }

                if (!item.Add)
                    continue;
                ((SystemUnitClassType)ie).Attribute[item.CAEXObject.Name]?.Remove();
                ((CAEXBasicObject)ie).Insert(item.CAEXObject.Copy(add:true, rename: true), false);
            }

            // Interfaces follow the same index pairing with the dialog's ExternalInterfaces list.
            var previousInterfaces = rrq.ExternalInterface.ToList();
            for (var i = 0; i < previousInterfaces.Count; i++)
            {
                var item = (PasteObjectViewModel)ro.ExternalInterfaces[i];
                if (!item.Copy)
                {
                    previousInterfaces[i].Remove();
                }

                if (!item.Add)
                    continue;

                ((SystemUnitClassType)ie).ExternalInterface[item.CAEXObject.Name]?.Remove();
                ((CAEXBasicObject)ie).Insert(item.CAEXObject.Copy(add: true, rename: true), false);
            }
        }

        /// <summary>
        /// Copies each attribute and interface marked Add in the dialog onto the class, first
        /// removing any existing one with the same name so the copy takes its place; a null class
        /// or dialog does nothing.
        /// </summary>
        private static void ProcessSupportedRoleClass(SystemUnitClassType suc, PasteRoleClassDialogViewModel ro)
        {
            if (suc == null || ro == null)
            {
                return;
            }

            // Unlike ProcessRoleRequirements, this walks the dialog's own lists, so their length
            // sets the loop bounds.
            for (var i = 0; i < ro.Attributes.Count; i++)
            {
                var item = (PasteObjectViewModel)ro.Attributes[i];

                if (!item.Add)
                    continue;
                ((SystemUnitClassType)suc).Attribute[item.CAEXObject.Name]?.Remove();
                ((CAEXBasicObject)suc).Insert(item.CAEXObject.Copy(add:true, rename: true), false);
            }

            for (var i = 0; i < ro.ExternalInterfaces.Count; i++)
            {
                var item = (PasteObjectViewModel)ro.ExternalInterfaces[i];

                if (!item.Add)
                    continue;

                ((SystemUnitClassType)suc).ExternalInterface[item.CAEXObject.Name]?.Remove();
                ((CAEXBasicObject)suc).Insert(item.CAEXObject.Copy(add: true, rename: true), false);
            }
        }

        /// <summary>
        /// Replaces the target with a fresh instance of the source class. RoleRequirements,
        /// InternalElements, Attributes and ExternalInterfaces keep their index in the parent
        /// collection, and the latter three keep their name; a SupportedRoleClass just gets the new
        /// role. Replaced interfaces keep their InternalLinks where possible.
        /// </summary>
        private static void ReplaceTargetWithSourceInstance(CAEXWrapper source, AMLNodeViewModel target, PasteAction action)
        {
            var targetWrapper = target.CAEXNode != null ? XmlOperation.CreateCAEXWrapper(target.CAEXNode) : null;
            if (!(targetWrapper is CAEXBasicObject targetCAEX) ||
                !(source is IInstantiable sourceCAEX))
            {
                return;
            }

            switch (targetCAEX)
            {
                // The new requirement is inserted at the old index, pushing the old one down, and
                // the old one is then removed; an orphan requirement is left as is.
                case RoleRequirementsType rrct:
                    var parentActual = rrct.GetParent<InternalElementType>();
                    if (parentActual == null)
                    {
                        return;
                    }
                    var indexActual =  parentActual.RoleRequirements.IndexOf(rrct);
                    parentActual.RoleRequirements.InsertAt(indexActual, (RoleRequirementsType)sourceCAEX.CreateClassInstance());
                    targetCAEX.Remove();
                    break;

                // A SupportedRoleClass is not replaced but repointed: its RoleClass becomes the
                // source.
                case SupportedRoleClassType srct:
                    srct.RoleClass = (RoleFamilyType)sourceCAEX;
                    break;
                // The index is read before removal, so inserting at it after removal puts the new
                // element where the old one stood.
                case InternalElementType ie:
                    var suc = ie.GetParent<IInternalElementContainer>();
                    if (suc == null)
                    {
                        return;
                    }
                    var indexIE = suc.InternalElement.IndexOf(ie);
                    var newie = (InternalElementType)sourceCAEX.CreateClassInstance();
                    newie.Name = ie.Name;
                    ie.Remove(false);
                    suc.InternalElement.InsertAt(indexIE, newie);
                    break;
                // Attributes follow the same pattern: same name, same index, old attribute removed
                // first.
                case AttributeType att:
                    var attrObjectActual = att.GetParent<IObjectWithAttributes>();
                    if (attrObjectActual == null)
                    {
                        return;
                    }
                    var indexAttrActual = attrObjectActual.Attribute.IndexOf(att);
                    var newattr = (AttributeType)sourceCAEX.CreateClassInstance();
                    newattr.Name = att.Name;
                    att.Remove(false);
                    attrObjectActual.Attribute.InsertAt(indexAttrActual, newattr);
                    break;
                // Links to the interface and to its nested interfaces are collected while the old
                // interface is still in the document.
                case ExternalInterfaceType iface:
                    var ifaceObject = iface.GetParent<IObjectWithExternalInterface>();
                    if (ifaceObject == null)
                    {
                        return;
                    }
                    var ifaceIndex = ifaceObject.ExternalInterface.IndexOf(iface);
                    var newInterface = (ExternalInterfaceType)sourceCAEX.CreateClassInstance();
                    newInterface.Name = iface.Name;

                    // Nested-interface links are cached separately so their endpoints can be
                    // checked once the old subtree is gone.
                    var links = QueryResult.InternalLinksToInterface(iface).ToList();
                    var linkCache = iface.Descendants<ExternalInterfaceType>().SelectMany(de => QueryResult.InternalLinksToInterface(de)).ToList();

                    iface.Remove(false);
                    var newObject = ifaceObject.ExternalInterface.InsertAt(ifaceIndex, newInterface);

                    // Links whose A or B end is null after the removal are attached to the new
                    // interface on that side.
                    foreach (var item in links)
                    {
                        if (item.AInterface == null)
                        {
                            item.AInterface = newObject;
                        }
                        else if (item.BInterface == null)
                        {
                            item.BInterface = newObject;
                        }
                    }

                    // If any nested-interface link still has a null end, a repair window is opened
                    // for the distinct classes owning those links, and the new interface is
                    // selected and expanded in the tree.
                    if (linkCache.Any(il => il.AInterface == null || il.BInterface == null))
                    {
                        var window = new EditBrokenLinks(new LinkRepairViewModel(linkCache.Select(d => d.CAEXParent as SystemUnitClassType).Distinct().ToList(), MainViewModel.Instance));
                        window.Owner = MainViewModel.Instance.View;
                        MainViewModel.Instance.Select(newInterface)?.ExpandAllCommand.Execute(null);
                        window.Show();
                    }

                    break;
                default:
                    return;
            }
        }
    }
}
