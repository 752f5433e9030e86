/*
 * Shows the attributes of a CAEX class as a tree and offers commands to delete or override
 * inherited attributes. For nodes whose object has a base-class reference, the children are the
 * class's inherited attributes plus the attributes marked as deleted. When the node is a mirror
 * whose mirror data is shown, these come from the mirror master. Other nodes use the base library
 * logic. Both inherited-attribute commands change the owning class inside a MainViewModel
 * transaction. Tree editing is off while the tabular attribute editor setting is on, and paste
 * goes through the drag-drop checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.Util;
using Aml.Editor.ViewModels.Commands;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Commands;
using Aml.Engine.CAEX.Extensions;
using Aml.Engine.Xml.Extensions;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// Attribute view model
    /// </summary>
    public class AMLAttributeTreeViewModel : AMLLibraryViewModel
    {
        #region Fields

        /// <summary>
        /// Created on the first read of DeleteInheritedAttributeCommand and reused after that.
        /// </summary>
        private RelayCommand<object> _deleteInheritedAttributeCommand;

        /// <summary>
        /// Created on the first read of OverrideAttributeCommand and reused after that.
        /// </summary>
        private RelayCommand<object> _overrideAttributeCommand;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AMLAttributeTreeViewModel"/> class.
        /// </summary>
        /// <param name="rootNode">The root node of the tree.</param>
        public AMLAttributeTreeViewModel(AMLNodeViewModel rootNode, HashSet<string> caexTagNames) : base(rootNode, caexTagNames)
        {
            // The tree is editable only while the tabular editor setting is off. The
            // IsInTabularEditMode setter keeps this in step when the setting changes.
            IsEditable = !IsInTabularEditMode;

            IsSearchEnabled = false;
        }
        #endregion Constructors

        #region Properties

        public ICommand DeleteInheritedAttributeCommand
        {
            get
            {
                // The command is built once with its can-execute check, so every binding gets the
                // same instance.
                return _deleteInheritedAttributeCommand ?? (_deleteInheritedAttributeCommand = new RelayCommand<object>(DeleteInheritedAttributeCommandExecute, DeleteInheritedAttributeCommandCanExecute));
            }
        }

        public override string DisplayName
        {
            get => "Attribute";
            // Any assigned value is ignored, so the name shown is always "Attribute".
            set => base.DisplayName = "Attribute";
        }

        public bool IsInTabularEditMode
        {
            // The value is kept in the global AMLConfig instance, not in this object, so every
            // attribute tree reads the same setting.
            get => (bool)AMLConfig.Instance.GetPropertyValue("AttributeTabularEditor");
            set
            {
                // Writing, updating IsEditable and notifying happen only when the value really
                // changes.
                if (IsInTabularEditMode != value)
                {
                    AMLConfig.Instance.SetPropertyValue("AttributeTabularEditor", value);

                    // The property is read back after it is stored, so IsEditable follows the
                    // value held in the configuration.
                    IsEditable = !IsInTabularEditMode;

                    RaisePropertyChanged(nameof(IsInTabularEditMode));
                }
            }
        }

        public ICommand OverrideAttributeCommand
        {
            get
            {
                return _overrideAttributeCommand ?? (_overrideAttributeCommand = new RelayCommand<object>(OverrideAttributeCommandExecute, OverrideAttributeCommandCanExecute));
            }
        }

        #endregion Properties

        #region Methods

        public override IEnumerable<XElement> ModelChilds(AMLNodeViewModel node)
        {
            // Determine the inherited attributes

            if (node.CAEXObject is not IClassWithBaseClassReference iClass)
            {
                // Do the base stuff
                return base.ModelChilds(node);
            }

            #region Do the work for mirrored data

            // Mirror data replaces the node's own attributes only if the object is a mirror and
            // the node is set to show mirror data.
            if (node.CAEXObject is IMirror mirror && mirror.IsMirror && node.ShowMirrorData)
            {
                // If the master has no base-class reference, control falls through, and the node's
                // own class supplies the attributes.
                if (mirror.Master is IClassWithBaseClassReference mirrorMaster)
                {
                    // In case we have mirrored data, take the corresponding data ;-)
                    return ModelChilds(mirrorMaster, node.IsDerived, node.ShowMirrorData, node.ShowInheritance);
                }
            }

            // Do the normal work
            return ModelChilds(iClass, node.IsDerived, node.ShowMirrorData, node.ShowInheritance);

            #endregion Do the work for mirrored data
        }

        protected override void OnCAEXElementChanged(object sender, CAEXElementChangeEventArgs e)
        {
            // Only appended basic attributes get the narrow refresh. Every other change goes to
            // the base handler.
            if (e.ChangeMode == ChangeModes.Appended && e.CAEXElement.IsBasicAttribute())
            {
                AMLNodeViewModel changedNode = ChangedTreeNode(e);

                if (changedNode != null)
                {
                    changedNode.RefreshTree(true, false);

                    // Returning here keeps the base handler from processing the same change a
                    // second time.
                    return;
                }
            }

            base.OnCAEXElementChanged(sender, e);
        }

        protected override bool PasteCommandCanExecute(object parameter)
        {
            // Paste is allowed only when the tree is writable, a document is loaded and a copied
            // node with a CAEX node exists. The target is the first selected element, or the root
            // if nothing is selected. It must not be a group node and must pass the drag-drop
            // check.
            if (IsReadonly || MainViewModel.Instance.CAEXDocument == null)
            {
                return false;
            }

            if (MainViewModel.Instance.CopiedNode == null || MainViewModel.Instance.CopiedNode.CAEXNode == null)
            {
                return false;
            }

            var target = SelectedElements.FirstOrDefault() ?? Root;

            return target is not AMLNodeGroupViewModel && DragDropCanExecute(this, MainViewModel.Instance.CopiedNode, target);
        }

        protected override void PasteCommandExecute(object parameter)
        {
            // The target is chosen by the same rule as in PasteCommandCanExecute, so the paste
            // lands where the check was made.
            var target = SelectedElements.FirstOrDefault() ?? Root;

            DragDropExecute(this, MainViewModel.Instance.CopiedNode, target);
        }

        private bool DeleteInheritedAttributeCommandCanExecute(object parameter)
        {
            return parameter is AMLNodeInheritable;
        }

        private void DeleteInheritedAttributeCommandExecute(object parameter)
        {
            if (parameter is not AMLNodeInheritable inheritable) return;

            // Works only when the inheritable node's parent is a class with a base-class
            // reference. Otherwise nothing happens and no transaction is opened.
            if (inheritable.Parent?.CAEXObject is not IClassWithBaseClassReference iClass) return;

            var attribute = inheritable.CAEXObject as AttributeType;

            MainViewModel.BeginTransaction($"Delete inherited attribute {attribute?.Name}");

            // The inherited attribute is not removed from its base class. A same-named attribute
            // is appended to the owning class, and its change mode is set to Delete to record the
            // removal.
            iClass.Attribute.Append(attribute?.Name).ChangeMode = ChangeMode.Delete;

            MainViewModel.EndTransaction();
        }

        private IEnumerable<XElement> ModelChilds(IClassWithBaseClassReference iClass, bool isDerived, bool showMirrorData, bool showInheritance)
        {
            // Each inherited attribute is turned into its XML node, because the tree works on
            // XElements.
            IEnumerable<XElement> childs = iClass.GetInheritedAttributes(true).Select(attribute => attribute.Node);

            // attributes marked as deleted are shown as well
            var deletedAttributes = iClass.Attribute.Where(attribute => attribute.ChangeMode == ChangeMode.Delete).ToList();

            // The delete markers are collected with ToList, so the concatenation uses the markers
            // present at the time of this call.
            if (deletedAttributes.Any())
            {
                childs = childs.Concat(deletedAttributes.Select(attribute => attribute.Node));
            }

            return childs;
        }

        private bool OverrideAttributeCommandCanExecute(object parameter)
        {
            return parameter is AMLNodeInheritable;
        }

        private void OverrideAttributeCommandExecute(object parameter)
        {
            if (parameter is not AMLNodeInheritable inheritable) return;

            // Same guard as the delete command: an inheritable node whose parent class has a
            // base-class reference.
            if (inheritable.Parent?.CAEXObject is not IClassWithBaseClassReference iClass) return;

            var attribute = inheritable.CAEXObject as AttributeType;

            MainViewModel.BeginTransaction($"Override inherited attribute {attribute?.Name}");

            if (attribute != null)
            {
                // A copy of the inherited attribute is inserted into the class's own attribute
                // list, where it overrides the inherited one. The copy carries no change marks.
                iClass.Attribute.Insert((AttributeType)attribute.Copy(bIgnoreMarkedChanges: true, bAvoidChangeMarks: true, bAvoidURIResolvingOnCopy: false), b_bAlwaysRefreshPath_in: false);
            }

            // The transaction is closed even when the node held no AttributeType, so Begin and End
            // always come in pairs.
            MainViewModel.EndTransaction();
        }

        #endregion Methods
    }
}
