/*
 * Supplies the edit command for a tree node that wraps an AutomationML Facet or Group. Commands
 * are stored once under an (element name, kind) key. CAEXObjectEditorCommand classifies the node
 * with IsEditible and returns the matching shared command, or null when the node is neither.
 */
using System.Collections.Generic;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class EditorCommands
    {
        /// <summary>
        /// Same value as the AmlEditor identifier in CreatorCommands.
        /// </summary>
        private const short AmlEditorID = 13971;

        public Dictionary<(string, string), AMLNodeCommand> ElementEditorCommands = new Dictionary<(string, string), AMLNodeCommand>();

        public EditorCommands()
        {
            (string, string) facet = ("InternalElement", "Facet");
            ElementEditorCommands.Add(facet, CreateEditObjectCommand("Edit", "Facet"));
            (string, string) group = ("InternalElement", "Group");
            ElementEditorCommands.Add(group, CreateEditObjectCommand("Edit", "Group"));
        }

        /// <summary>
        /// Tests for a facet before a group, so a node that qualifies as both gets the Facet key.
        /// </summary>
        private static bool IsEditible(CAEXWrapper caex, out (string ElementName, string CommandName) cmdKey)
        {
            cmdKey = ("", "");
            AMLFacet facet = new AMLFacet(caex.Node);
            if (facet.IsFacet)
            {
                cmdKey = ("InternalElement", "Facet");
                return true;
            }
            AMLGroup group = new AMLGroup(caex.Node);
            if (!group.IsGroup)
            {
                return false;
            }
            cmdKey = ("InternalElement", "Group");
            return true;
        }

        public AMLNodeCommand CAEXObjectEditorCommand(AMLNodeViewModel amlNode)
        {
            if (IsEditible(amlNode.CAEXObject, out var cmdKey) && ElementEditorCommands.TryGetValue(cmdKey, out var command))
            {
                return command;
            }
            return null;
        }

        /// <summary>
        /// Name is the command text, for example "Edit". Parameter carries the element kind,
        /// "Facet" or "Group", the same strings EditorActions uses as handler keys, and Info
        /// becomes, for example, "Edit Facet".
        /// </summary>
        public static AMLNodeCommand CreateEditObjectCommand(string commandName, string elementName, System.Windows.Input.ICommand command = null)
        {
            AMLNodeCommand cmd = new AMLNodeCommand
            {
                Name = commandName,
                IsEnabled = true,
                Parameter = elementName,
                Identifier = AmlEditorID,
                Info = "Edit " + elementName
            };
            if (command != null)
            {
                cmd.Command = command;
            }
            return cmd;
        }
    }
}
