using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Engine.CAEX;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The editor's tree of one library or hierarchy of the document: the toolkit's tree with the
    /// editor's edit, search and selection state.
    /// </summary>
    public class AMLLibraryViewModel : AMLTreeViewModel
    {
        private bool _isEditable = true;
        private bool _isSearchEnabled = true;

        public AMLLibraryViewModel(AMLNodeViewModel rootNode, HashSet<string> caexTagNames)
            : base(rootNode.CAEXNode, caexTagNames)
        {
        }

        /// <summary>Elements may be added, deleted and renamed in the tree.</summary>
        public bool IsEditable
        {
            get => _isEditable;
            set { _isEditable = value; RaisePropertyChanged(nameof(IsEditable)); }
        }

        public bool IsSearchEnabled
        {
            get => _isSearchEnabled;
            set { _isSearchEnabled = value; RaisePropertyChanged(nameof(IsSearchEnabled)); }
        }

        /// <summary>A tree that is not editable takes no paste.</summary>
        public bool IsReadonly => !IsEditable;

        /// <summary>The CAEX object of the selected node.</summary>
        public CAEXWrapper SelectedCAEXObject => SelectedNode?.CAEXObject;

        /// <summary>The selected nodes; the tree selects one node at a time.</summary>
        public IEnumerable<AMLNodeViewModel> SelectedElements =>
            SelectedNode == null ? Enumerable.Empty<AMLNodeViewModel>() : new[] { SelectedNode };

        /// <summary>
        /// True while the tree is used to choose objects (in a selection dialog) and more than
        /// one may be chosen.
        /// </summary>
        public bool HasMultipleChoice { get; set; }

        /// <summary>
        /// Raised when a choice in the tree was accepted (true) or dropped (false).
        /// </summary>
        public event EventHandler<bool> SelectionAccepted;

        /// <summary>
        /// Raised when the link lines between the tree's interfaces are to be drawn anew.
        /// </summary>
        public event EventHandler LinesChanged;

        /// <summary>
        /// Opens the selected node (else the root) and every node below it.
        /// </summary>
        public System.Windows.Input.ICommand ExpandAllCommand => new RelayCommand<object>(_ => Expand(SelectedNode ?? Root), null);

        private static void Expand(AMLNodeViewModel node)
        {
            node.IsExpanded = true;
            foreach (var child in node.Children)
            {
                Expand(child);
            }
        }

        public void AcceptSelection(bool accept) => SelectionAccepted?.Invoke(this, accept);

        /// <summary>
        /// Tells the view to draw the link lines anew.
        /// </summary>
        public void UpdateLines() => LinesChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// True when the element stands in the part of the document this tree shows.
        /// </summary>
        public bool Contains(XElement element) =>
            element != null && element.AncestorsAndSelf().Any(e => e == Root.CAEXNode)
            && element.AncestorsAndSelf().Any(e => e.Parent == Root.CAEXNode && CAEXTagNames.Contains(e.Name.LocalName));

        /// <summary>
        /// Opens the nodes down to the element, selects it and, with activate, brings the tree's
        /// view forward.
        /// </summary>
        public void SelectAndActivate(XElement element, bool activate = true, bool expand = true)
        {
            var node = Root;
            foreach (var step in element.AncestorsAndSelf().TakeWhile(e => e != Root.CAEXNode).Reverse())
            {
                if (expand)
                {
                    node.IsExpanded = true;
                }

                node = node.Children.FirstOrDefault(c => c.CAEXNode == step);
                if (node == null)
                {
                    return;
                }
            }

            node.IsSelected = true;
            if (activate && View is Infragistics.Windows.DockManager.ContentPane pane)
            {
                pane.Activate();
            }
        }

        /// <summary>
        /// True when the paste rules offer an action for the source node dropped on the target.
        /// </summary>
        protected bool DragDropCanExecute(AMLLibraryViewModel tree, AMLNodeViewModel source, AMLNodeViewModel target) =>
            source != null && PasteActions.GetActions(source.CAEXObject, source, target, out _).Any(a => a != null);

        /// <summary>
        /// Carries out the default paste action (else the first) of the source on the target as
        /// one transaction.
        /// </summary>
        protected void DragDropExecute(AMLLibraryViewModel tree, AMLNodeViewModel source, AMLNodeViewModel target)
        {
            var actions = PasteActions.GetActions(source.CAEXObject, source, target, out _);
            var action = actions.DefaultAction ?? actions.FirstOrDefault(a => a != null);
            if (action == null)
            {
                return;
            }

            MainViewModel.BeginTransaction("Paste " + source.Name);
            action.Paste(source.CAEXObject, target, action);
            MainViewModel.EndTransaction();
        }

    }
}
