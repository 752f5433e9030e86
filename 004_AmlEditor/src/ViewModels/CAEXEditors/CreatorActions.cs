/*
 * Creates AutomationML objects under a selected CAEX element for the editor's add commands. A
 * static table maps each command key to a handler, and every handler that changes the document
 * wraps the change in MainViewModel.BeginTransaction and EndTransaction, so one add forms one
 * transaction. The facet and list handlers first show a modal dialog and return before any
 * transaction unless it ends with OK. The frame handler returns early when the element has no CAEX
 * document.
 */
using Aml.Editor.Views.Dialogs;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class CreatorActions
    {
        /// <summary>
        /// Keyed by command name. Each handler receives the target element and that same key as its
        /// name argument, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        internal static readonly Dictionary<string, Action<CAEXBasicObject, string>> AddElementDictionary = new Dictionary<string, Action<CAEXBasicObject, string>>();

        /// <summary>
        /// Marks the keys handled by AddAMLSpecial, which strips the prefix before choosing what to
        /// build, so "+AML+InternalElement" and a plain "InternalElement" stay distinct keys.
        /// </summary>
        internal const string AmlCmdIndex = "+AML+";

        internal const string AmlExternalInterfaceName = AmlCmdIndex + "ExternalInterface";

        internal const string AmlInternalElementName = AmlCmdIndex + "InternalElement";

        static CreatorActions()
        {
            AddElementDictionary.Add(AmlInternalElementName, AddAMLSpecial);
            AddElementDictionary.Add(AmlExternalInterfaceName, AddAMLSpecial);
            AddElementDictionary.Add("Port", AddAMLObject);
            AddElementDictionary.Add("Group", AddAMLObject);
            AddElementDictionary.Add("Facet", AddAMLFacet);
            AddElementDictionary.Add("Frame", AddAMLFrame);
            AddElementDictionary.Add("ListType", AddAMLListType);
        }

        /// <summary>
        /// Builds a Port or a Group named after the key itself, so a new port is called "Port".
        /// After the switch the result is inserted and the transaction closed, whichever case ran.
        /// </summary>
        internal static void AddAMLObject(CAEXBasicObject caex, string name)
        {
            MainViewModel.BeginTransaction("Add " + name + " to " + (caex as CAEXWrapper).Node.Name.LocalName);
            CAEXWrapper cAEXObject;
            switch (name)
            {
                case "Port":
                    cAEXObject = (caex.CAEXDocument() != null) ? AMLPort.Create(caex.CAEXDocument(), name) : null;
                    break;

                case "Group":
                    cAEXObject = (caex.CAEXDocument() != null) ? AMLGroup.Create(caex.CAEXDocument(), name) : null;
                    break;

                default:
                    cAEXObject = null;
                    break;
            }
            CAEXWrapper newObject = cAEXObject;
            caex.Insert(newObject);
            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Handles the prefixed keys. A new InternalElement gets a role class reference to
        /// AutomationMLBaseRoleClassLib/AutomationMLBaseRole, and a new ExternalInterface is made
        /// an AutomationMLBaseInterface before insertion.
        /// </summary>
        internal static void AddAMLSpecial(CAEXWrapper caex, string name)
        {
            CAEXWrapper newObject = null;
            MainViewModel.BeginTransaction("Add " + name + " to " + caex.Node.Name.LocalName);
            // The transaction text was built before this line, so it reads, for example, "Add
            // +AML+InternalElement to InstanceHierarchy". From here on name is "InternalElement".
            name = name.Replace(AmlCmdIndex, "");
            switch (name)
            {
                case "InternalElement":
                    if (caex.CAEXDocument() != null)
                    {
                        newObject = CAEXElementFactory.Create(caex.CAEXDocument(), "InternalElement");
                        ((InternalElementType)newObject).AddRoleClassReference("AutomationMLBaseRoleClassLib/AutomationMLBaseRole");
                    }
                    break;

                case "ExternalInterface":
                    if (caex.CAEXDocument() != null)
                    {
                        newObject = CAEXElementFactory.Create(caex.CAEXDocument(), "ExternalInterface");
                        AutomationMLInterfaceClassLib.MakeAutomationMLBaseInterface((ExternalInterfaceType)newObject);
                    }
                    break;
            }
            ((CAEXBasicObject)caex).Insert(newObject);
            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// Casts the target to SystemUnitClassType for the dialog view model. The dialog is owned
        /// by the main view and blocks until closed.
        /// </summary>
        private static void AddAMLFacet(CAEXBasicObject caex, string name)
        {
            FacetEditorViewModel dlg = new((SystemUnitClassType)caex);
            Window dlgView = new EditFacet(dlg)
            {
                Owner = MainViewModel.Instance.View
            };
            dlgView.ShowDialog();
            if (dlg.Result != System.Windows.Forms.DialogResult.OK || caex.CAEXDocument() == null)
            {
                return;
            }
            MainViewModel.BeginTransaction("Add " + name + " to " + caex.Node.Name.LocalName);
            AMLFacet amlFacet = AMLFacet.Create(caex.CAEXDocument(), dlg.Name);
            caex.Insert(amlFacet);
            // The facet is already inserted when these loops append the names of the attributes
            // and interfaces ticked in the dialog, all inside one transaction.
            foreach (CAEXObjectSelectionViewModel attribute in from a in dlg.Attributes.CAEXObjectCollection
                                                               where a.IsSelected
                                                               select a)
            {
                amlFacet.FacetAttribute.Append(attribute.Name);
            }
            foreach (CAEXObjectSelectionViewModel @interface in from a in dlg.Interfaces.CAEXObjectCollection
                                                                where a.IsSelected
                                                                select a)
            {
                amlFacet.FacetExternalInterface.Append(@interface.Name);
            }
            MainViewModel.EndTransaction();
        }

        private static void AddAMLFrame(CAEXWrapper caex, string name)
        {
            if (caex.CAEXDocument() == null)
            {
                return;
            }
            MainViewModel.BeginTransaction("Add " + name + " to " + caex.Node.Name.LocalName);
            (caex as CAEXBasicObject)?.Insert(FrameAttributeType.Create(caex.CAEXDocument()));
            MainViewModel.EndTransaction();
        }

        /// <summary>
        /// On OK, creates a list attribute on the target with the dialog's name, data type, item
        /// count, item name and ordering. The target is cast to IObjectWithAttributes.
        /// </summary>
        private static void AddAMLListType(CAEXBasicObject caex, string name)
        {
            ListAttributeEditorViewModel dlg = new();
            Window dlgView = new EditListAttribute(dlg)
            {
                Owner = MainViewModel.Instance.View
            };
            dlgView.ShowDialog();
            if (dlg.Result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            MainViewModel.BeginTransaction("Add " + name + " to " + caex.Node.Name.LocalName);
            AttributeType attributeType = global::Aml.Engine.AmlObjects.ListAttribute.CreateListAttribute((IObjectWithAttributes)caex, dlg.Name, dlg.ListAttribute.ItemCount, dlg.AttributeDataType, dlg.ListAttribute.ItemName, dlg.ListAttribute.IsOrdered);
            // Indexes the first ItemCount child attributes of the new attribute and gives each the
            // dialog's default value. With an ItemCount of 3, indices 0, 1 and 2 are set.
            for (int i = 0; i < dlg.ListAttribute.ItemCount; i++)
            {
                ((AttributeTypeType)attributeType.Attribute[i]).DefaultValue = dlg.ListAttribute.DefaultValue;
            }
            MainViewModel.EndTransaction();
        }
    }
}
