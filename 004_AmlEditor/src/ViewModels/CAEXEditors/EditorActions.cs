/*
 * Opens the edit dialogs for existing Facet and Group objects, through a static table of handlers
 * keyed by those names. The facet editor is modal and, after OK, rewrites the facet's content
 * inside one transaction. The group editor opens without blocking, and this class makes no
 * document change for groups.
 */
using Aml.Editor.Views.Dialogs;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using Aml.Toolkit.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class EditorActions
    {
        public static Dictionary<string, Action<AMLNodeViewModel, string>> EditElementDictionary { get; } = new Dictionary<string, Action<AMLNodeViewModel, string>>();

        static EditorActions()
        {
            EditElementDictionary.Add("Group", EditAMLGroup);
            EditElementDictionary.Add("Facet", EditAMLFacet);
        }

        private static void EditAMLFacet(AMLNodeViewModel amlNode, string name)
        {
            AMLFacet facet = new(amlNode.CAEXNode);
            if (!facet.IsFacet)
            {
                return;
            }
            CAEXWrapper caex = amlNode.CAEXObject;
            // Returns silently when the node's parent is not a SystemUnitClassType, which the
            // facet dialog is built from.
            SystemUnitClassType system = caex.CAEXParent as SystemUnitClassType;
            if (system == null)
            {
                return;
            }
            FacetEditorViewModel dlg = new(system, facet);
            _ = new EditFacet(dlg)
            {
                Owner = Window.GetWindow(amlNode.Tree.View)
            }.ShowDialog();
            if (dlg.Result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            MainViewModel.BeginTransaction("Edit " + caex.Node.Name.LocalName);
            // Removes the existing facet attributes and interfaces first, so after the loops the
            // facet holds exactly the entries ticked in the dialog. Without this step, unticked
            // entries would remain.
            facet.Attribute.Remove();
            facet.ExternalInterface.Remove();
            foreach (CAEXObjectSelectionViewModel attribute in from a in dlg.Attributes.CAEXObjectCollection
                                                               where a.IsSelected
                                                               select a)
            {
                facet.FacetAttribute.Append(attribute.Name);
            }
            foreach (CAEXObjectSelectionViewModel @interface in from a in dlg.Interfaces.CAEXObjectCollection
                                                                where a.IsSelected
                                                                select a)
            {
                facet.FacetExternalInterface.Append(@interface.Name);
            }
            MainViewModel.EndTransaction();
        }

        private static void EditAMLGroup(AMLNodeViewModel amlNode, string name)
        {
            AMLGroup group = new(amlNode.CAEXNode);
            if (!group.IsGroup)
            {
                return;
            }
            Window dlgView = new EditGroup(new GroupEditorViewModel(amlNode))
            {
                Owner = Window.GetWindow(amlNode.Tree.View)
            };
            // Show, unlike ShowDialog, returns at once, and no transaction is opened here.
            dlgView.Show();
        }
    }
}
