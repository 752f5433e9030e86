using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Aml.Editor.ViewModels.CAEXEditors;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Extensions;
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
        /// view forward (the pane listens for "Activate").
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
            if (activate)
            {
                RaisePropertyChanged("Activate");
            }
        }

        /// <summary>
        /// True when the paste rules offer an action for the source node dropped on the target.
        /// </summary>
        public override bool DragDropCanExecute(AMLTreeViewModel tree, AMLNodeViewModel source, AMLNodeViewModel target) =>
            source != null && PasteActions.GetActions(source.CAEXObject, source, target, out _).Any(a => a != null);

        /// <summary>
        /// Carries out the default paste action (else the first) of the source on the target as
        /// one transaction.
        /// </summary>
        public override void DragDropExecute(AMLTreeViewModel tree, AMLNodeViewModel source, AMLNodeViewModel target)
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

        /// <summary>The node that was copied last may be pasted on the selected node (else the root) as it may be dropped there.</summary>
        protected override bool PasteCommandCanExecute(object parameter) =>
            !IsReadonly && DragDropCanExecute(this, MainViewModel.Instance?.CopiedNode, SelectedNode ?? Root);

        protected override void PasteCommandExecute(object parameter) => DragDropExecute(this, MainViewModel.Instance.CopiedNode, SelectedNode ?? Root);

        /// <summary>
        /// Offers the editor's node commands beside the paste: copy (the node the trees paste), and
        /// for the selected node the add commands of the elements it takes and its edit command,
        /// as the editor's command sets give them.
        /// </summary>
        internal void OfferCommands(CreatorCommands creators, EditorCommands editors)
        {
            var add = new AMLNodeCommand { Name = "Add" };
            var addElement = new RelayCommand<object>(p => AddElement((string)p), p => SelectedNode != null && creators.UpdateCommandStatus(SelectedNode, SelectedNode.CAEXObject as CAEXBasicObject, (string)p));
            var edit = new RelayCommand<object>(p => EditorActions.EditElementDictionary[(string)p](SelectedNode, (string)p), _ => SelectedNode != null);
            Commands.Insert(0, new AMLNodeCommand(new RelayCommand<object>(_ => MainViewModel.Instance.CopiedNode = SelectedNode, _ => SelectedNode != null)) { Name = "Copy" });
            Commands.Add(add);
            SelectionChanged += (s, e) =>
            {
                add.Commands.Clear();
                foreach (var command in e.Node == null ? Enumerable.Empty<AMLNodeCommand>() : creators.CAEXObjectCreatorCommands(e.Node))
                {
                    var offered = CreatorCommands.CreateAddObjectCommand(command.Name, addElement);
                    offered.Info = command.Info;
                    add.Commands.Add(offered);
                }

                add.IsEnabled = add.Commands.Count > 0;
                foreach (var old in Commands.Where(c => c.Command == edit).ToList())
                {
                    Commands.Remove(old);
                }

                if (e.Node != null && editors.CAEXObjectEditorCommand(e.Node) is AMLNodeCommand editor)
                {
                    Commands.Add(EditorCommands.CreateEditObjectCommand(editor.Name, (string)editor.Parameter, edit));
                }
            };
        }

        /// <summary>
        /// Adds a new element of the tag to the selected node as one undo step; a kind of
        /// constraint comes in a new constraint.
        /// </summary>
        private void AddElement(string tag)
        {
            if (SelectedNode?.CAEXObject is not CAEXBasicObject parent)
            {
                return;
            }

            MainViewModel.BeginTransaction($"Add {tag} to {parent.TagName}");
            var element = CAEXElementFactory.Create(parent.CAEXDocument(), tag);
            if (parent.AMLSchemaManager().ChildElementNames(parent.Node.Parent?.Name, parent.Node.Name).All(n => n.LocalName != tag))
            {
                var constraint = CAEXElementFactory.Create(parent.CAEXDocument(), "Constraint");
                constraint.Insert(element);
                element = constraint;
            }

            parent.Insert(element);
            MainViewModel.EndTransaction();
        }
    }
}
