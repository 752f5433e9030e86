/*
 * Builds and filters the "add child" commands offered for a node in the AML tree. The constructor
 * fills a table with one command per CAEX element name. CAEXObjectCreatorCommands walks the child
 * element names the schema allows under the node and yields the table's command for each name the
 * restrictions accept, expanding Constraint into its own child types. UpdateCommandStatus decides
 * whether a named add command may run for an element, falling back to commands attached to the
 * node when the name is not in the table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.Util;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class CreatorCommands
    {
        /// <summary>
        /// The identifier given to each command below; the same as the one in
        /// EditorCommands.
        /// </summary>
        private const short AmlEditor = 13971;

        /// <summary>
        /// Holds one shared instance per element name. Changes made to a command, such as the Info
        /// set for constraint items, stay visible to every later caller.
        /// </summary>
        public Dictionary<string, AMLNodeCommand> ElementCreatorCommands = new Dictionary<string, AMLNodeCommand>();

        public CreatorCommands()
        {
            ElementCreatorCommands.Add("SystemUnitClass", CreateAddObjectCommand("SystemUnitClass"));
            ElementCreatorCommands.Add("InternalElement", CreateAddObjectCommand("InternalElement"));
            ElementCreatorCommands.Add("ExternalInterface", CreateAddObjectCommand("ExternalInterface"));
            ElementCreatorCommands.Add("AttributeType", CreateAddObjectCommand("AttributeType"));
            ElementCreatorCommands.Add("Attribute", CreateAddObjectCommand("Attribute"));
            ElementCreatorCommands.Add("AttributeNameMapping", CreateAddObjectCommand("AttributeNameMapping"));
            ElementCreatorCommands.Add("AttributeTypeLib", CreateAddObjectCommand("AttributeTypeLib"));
            ElementCreatorCommands.Add("InterfaceClass", CreateAddObjectCommand("InterfaceClass"));
            ElementCreatorCommands.Add("InterfaceClassLib", CreateAddObjectCommand("InterfaceClassLib"));
            ElementCreatorCommands.Add("InstanceHierarchy", CreateAddObjectCommand("InstanceHierarchy"));
            ElementCreatorCommands.Add("InterfaceNameMapping", CreateAddObjectCommand("InterfaceNameMapping"));
            ElementCreatorCommands.Add("InterfaceIDMapping", CreateAddObjectCommand("InterfaceIDMapping"));
            ElementCreatorCommands.Add("MappingObject", CreateAddObjectCommand("MappingObject"));
            ElementCreatorCommands.Add("RoleClass", CreateAddObjectCommand("RoleClass"));
            ElementCreatorCommands.Add("RoleClassLib", CreateAddObjectCommand("RoleClassLib"));
            ElementCreatorCommands.Add("RoleRequirements", CreateAddObjectCommand("RoleRequirements"));
            ElementCreatorCommands.Add("SupportedRoleClass", CreateAddObjectCommand("SupportedRoleClass"));
            ElementCreatorCommands.Add("SystemUnitClassLib", CreateAddObjectCommand("SystemUnitClassLib"));
            ElementCreatorCommands.Add("InternalLink", CreateAddObjectCommand("InternalLink"));
            ElementCreatorCommands.Add("Revision", CreateAddObjectCommand("Revision"));
            ElementCreatorCommands.Add("Constraint", CreateAddObjectCommand("Constraint"));
            ElementCreatorCommands.Add("NominalScaledType", CreateAddObjectCommand("NominalScaledType"));
            ElementCreatorCommands.Add("OrdinalScaledType", CreateAddObjectCommand("OrdinalScaledType"));
            ElementCreatorCommands.Add("UnknownType", CreateAddObjectCommand("UnknownType"));
            ElementCreatorCommands.Add("RefSemantic", CreateAddObjectCommand("RefSemantic"));
        }

        /// <summary>
        /// Names found in the table are checked directly with Restrictions.CanAddNewObject, passing
        /// the tree node's parent. Other names are searched among the sub-commands of the node's
        /// command groups, and an unknown name yields false. For a Frame command, IsEnabled is also
        /// set from CanAddAMLFrame, separately from the value returned.
        /// </summary>
        internal bool UpdateCommandStatus(AMLNodeViewModel node, CAEXBasicObject caex, string name)
        {
            if (ElementCreatorCommands.TryGetValue(name, out var command))
            {
                return Restrictions.CanAddNewObject(null, caex, name, node.Parent?.CAEXObject, command, AMLConfig.ResolveExternals);
            }
            command = node.Commands.SelectMany((AMLNodeCommand c) => c.Commands).FirstOrDefault((AMLNodeCommand c) => c.Name == name);
            if (command == null)
            {
                return false;
            }
            if (command.Name == "Frame")
            {
                command.IsEnabled = Restrictions.CanAddAMLFrame(caex);
            }
            return Restrictions.CanAddNewObject(null, caex, name, node.Parent?.CAEXObject, command, AMLConfig.ResolveExternals);
        }

        /// <summary>
        /// Runs lazily as an iterator, so schema lookups and restriction checks happen only while
        /// the caller enumerates. Distinct drops names the schema reports more than once.
        /// </summary>
        public IEnumerable<AMLNodeCommand> CAEXObjectCreatorCommands(AMLNodeViewModel amlNode)
        {
            CAEXWrapper caex = amlNode.CAEXObject;
            global::Aml.Engine.Schema.AMLSchemaManager schemaManager = caex.AMLSchemaManager();
            foreach (XName child in schemaManager.ChildElementNames(amlNode.CAEXNode.Parent?.Name, amlNode.CAEXNode.Name).Distinct())
            {
                // Skips Revision directly under the CAEX file root, names with no command in the
                // table, and names the restrictions reject.
                if ((child.LocalName == "Revision" && caex is CAEXFileType) || !ElementCreatorCommands.TryGetValue(child.LocalName, out var command) || !Restrictions.CanAddNewObject(null, caex, child.LocalName, amlNode.Parent?.CAEXObject, command, AMLConfig.ResolveExternals))
                {
                    continue;
                }
                // A Constraint is offered through its child element types instead. A child named
                // NominalScaledType, for example, sets the shared command's Info to "Add
                // NominalScaledType Constraint".
                if (child.LocalName == "Constraint")
                {
                    IEnumerable<XName> constraintItems = schemaManager.ChildElementNames(amlNode.CAEXNode.Name, child);
                    foreach (XName item in constraintItems)
                    {
                        if (ElementCreatorCommands.TryGetValue(item.LocalName, out command))
                        {
                            command.Info = "Add " + item.LocalName + " " + child.LocalName;
                            yield return command;
                        }
                    }
                }
                else
                {
                    yield return command;
                }
            }
        }

        /// <summary>
        /// Name and Parameter are both the element name, and Info is "Add " plus that name. Command
        /// is assigned only when one is passed, and the constructor passes none.
        /// </summary>
        public static AMLNodeCommand CreateAddObjectCommand(string name, System.Windows.Input.ICommand command = null)
        {
            AMLNodeCommand cmd = new AMLNodeCommand
            {
                Name = name,
                IsEnabled = true,
                Parameter = name,
                Identifier = AmlEditor,
                Info = "Add " + name
            };
            if (command != null)
            {
                cmd.Command = command;
            }
            return cmd;
        }
    }
}
