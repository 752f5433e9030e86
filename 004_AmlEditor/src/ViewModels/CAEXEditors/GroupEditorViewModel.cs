/*
 * Runs a dialog that edits one AML group. The group tree shows only the internal element mirrors
 * under the group node. Selecting a valid internal element in the main source tree adds a mirror
 * of it to the group, and the delete and clear commands remove members; each change runs inside a
 * named MainViewModel transaction. The constructor subscribes to the source tree's
 * SelectionChanged and TreeUpdated events, and both Reset and closing detach them again. Facets is
 * rebuilt from the group's associable facets at construction and on every source tree update, and
 * picking a facet sets the group's AssociatedFacet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using Aml.Editor.Plugin.Contracts;
using Aml.Editor.Plugin.Contracts.Extensions;
using Aml.Editor.Resources.CustomControls;
using Aml.Engine;
using Aml.Engine.AmlObjects;
using Aml.Engine.CAEX;
using Aml.Engine.CAEX.Commands;
using Aml.Engine.Xml.Extensions;
using Aml.Toolkit.ViewModel;
using Infragistics.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;
using Aml.Engine.AmlObjects.Extensions;
using Aml.Engine.CAEX.Extensions;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class GroupEditorViewModel : DialogViewModel
    {
        /// <summary>
        /// Tree model for the group node: it filters children down to mirrors and signals the outer
        /// view model after each CAEX change.
        /// </summary>
        public class GroupTreeModel : AMLTreeViewModel
        {
            public GroupTreeModel(XElement rootNode, HashSet<string> caexTagNames) : base(rootNode, caexTagNames)
            {
            }

            public event EventHandler IsUpdated;

            public override IEnumerable<XElement> ModelChilds(AMLNodeViewModel node)
            {
                // Children for which IsIEMirror is false are hidden, so only the group's mirror
                // members appear as nodes.
                return base.ModelChilds(node).Where(i => i.IsIEMirror());
            }

            protected override void OnCAEXElementChanged(object sender, CAEXElementChangeEventArgs e)
            {
                base.OnCAEXElementChanged(sender, e);

                // Raised after base handling, so GroupUpdated re-raises GroupTree once the tree
                // already reflects the change.
                IsUpdated?.Invoke(this, EventArgs.Empty);
                
            }
        }

        private RelayCommand<object> _changeFacet;
        private RelayCommand<object> _clearGroupCommand;
        private readonly AMLNodeViewModel _currentSelectedGroupNode;
        private RelayCommand<object> _deleteGroupMember;
        private AMLGroup _group;
        private GroupTreeModel _groupTree;

        /// <summary>
        /// Detaches the handlers added in the constructor; without this, later selections in the
        /// source tree would still insert mirrors into this group.
        /// </summary>
        internal void Reset()
        {
            _currentSelectedGroupNode.Tree.SelectionChanged -= SourceTreeSelectionChanged;
            _currentSelectedGroupNode.Tree.TreeUpdated -= SourceTreeUpdated;
        }
        /// <summary>
        /// Closing detaches the same source tree handlers as Reset, after the base close logic has
        /// run.
        /// </summary>
        protected override void CloseCommandExecute(object parameter)
        {
            base.CloseCommandExecute(parameter);
            _currentSelectedGroupNode.Tree.SelectionChanged -= SourceTreeSelectionChanged;
            _currentSelectedGroupNode.Tree.TreeUpdated -= SourceTreeUpdated;
        }

        public GroupEditorViewModel(AMLNodeViewModel currentSelectedTreeNode)
        {
            _currentSelectedGroupNode = currentSelectedTreeNode;
            // Selection in the source tree is the only way members are added here; TreeUpdated
            // refreshes Group and Facets or closes the dialog.
            _currentSelectedGroupNode.Tree.SelectionChanged += SourceTreeSelectionChanged;
            _currentSelectedGroupNode.Tree.TreeUpdated += SourceTreeUpdated;
            _group = new AMLGroup(currentSelectedTreeNode.CAEXNode);
            // Only "InternalElement" is passed as a tag name, and ModelChilds narrows this further
            // to mirrors.
            GroupTree = new GroupTreeModel(Group.Node, new HashSet<string> {"InternalElement"})
                        {
                            IsExpanded = true
                        };
            GroupTree.IsUpdated += GroupUpdated;
            // The inherited node commands are cleared so that deleting a member is the only
            // command offered on group nodes.
            GroupTree.Commands.Clear();
            GroupTree.Commands.Add(new AMLNodeCommand(DeleteGroupMember));

            // Fills Facets without raising PropertyChanged for it.
            UpdateFacets(false);
        }

        private void GroupUpdated(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(GroupTree));
        }

        #region Icommand

        /// <summary>
        /// Commands are created lazily on first access and then reused.
        /// </summary>
        public ICommand ChangeFacet =>
            _changeFacet ?? (_changeFacet =
                                 new RelayCommand<object>(ChangeFacetExecute, ChangeFacetCanExecute));

        public ICommand ClearGroup =>
            _clearGroupCommand ?? (_clearGroupCommand =
                                       new RelayCommand<object>(ClearGroupExecute, ClearGroupCanExecute));

        public ICommand DeleteGroupMember
            =>
                _deleteGroupMember ?? (_deleteGroupMember =
                                           new RelayCommand<object>(DeleteGroupMemberExecute,
                                                                    DeleteGroupMemberCanExecute));

        #endregion

        public ObservableCollection<AmlObjectViewModel> Facets { get; set; }

        public AMLGroup Group
        {
            get => _group;
            set => Set(ref _group, value);
        }

        public GroupTreeModel GroupTree
        {
            get { return _groupTree; }
            set
            {
                if (_groupTree == value) return;
                _groupTree = value;
                if (_groupTree != null)
                {
                    _groupTree.TreeUpdated += GroupTreeTreeUpdated;
                }
                RaisePropertyChanged(nameof(GroupTree));
            }
        }

        private void GroupTreeTreeUpdated(object sender, AmlNodeEventArgs e)
        {
            RaisePropertyChanged(nameof(Group));
        }

        /// <summary>
        /// Reflects the collection built by the most recent UpdateFacets call.
        /// </summary>
        public bool HasFacets => Facets.Count > 0;

        public bool HasItems => Group.AMLGroupInternalElement.Count > 0;

        #region CommandExecute

        private bool ChangeFacetCanExecute(object parameter)
        {
            return parameter is AmlObjectViewModel;
        }

        /// <summary>
        /// A parameter that is not an AmlObjectViewModel sets AssociatedFacet to null.
        /// </summary>
        private void ChangeFacetExecute(object parameter)
        {
            var facet = parameter as AmlObjectViewModel;
            Group.AssociatedFacet = facet?.Name;
        }

        private bool ClearGroupCanExecute(object parameter)
        {
            return HasItems;
        }

        private void ClearGroupExecute(object parameter)
        {
            // Removes every internal element child of the group as one named transaction.
            MainViewModel.BeginTransaction("Clear group");
            Group.AMLGroupInternalElement.Remove();
            MainViewModel.EndTransaction();
        }

        private bool DeleteGroupMemberCanExecute(object parameter)
        {
            return parameter != null;
        }

        private void DeleteGroupMemberExecute(object parameter)
        {
            // Any parameter that is not an AMLNodeViewModel is ignored, even though CanExecute
            // only tests for non-null.
            if (!(parameter is AMLNodeViewModel member))
            {
                return;
            }

            MainViewModel.BeginTransaction("Remove mirror from group");
            member.CAEXObject.Remove(true);
            MainViewModel.EndTransaction();
        }


        /// <summary>
        /// Accepts an element only if it is neither a group nor a mirror and is not already
        /// mirrored in the group (no member has a MasterID equal to its ID). Inside a system unit
        /// class it must also share that same class ancestor; otherwise its library must have the
        /// same runtime type as the group's library. For example, an element in another system unit
        /// class than the group's is rejected.
        /// </summary>
        private bool IsValidGroupMember(InternalElementType ie)
        {
            // only ie mirror are allowed in groups
            // skip groups
            if (ie.IsAMLGroup() || (ie.IsMirror))
                return false;

            if (Group.AMLGroupInternalElement.FirstOrDefault(m =>
                    m.MasterID != null && m.MasterID.Equals(ie.ID)) != null)
                return false;

            // no group acquired
            if (Group == null)
                return false;

            // only internalelements inside the current systemunitclass are allowed
            SystemUnitClassType suc = Group.FirstAncestor<SystemUnitClassType>();
            if (suc != null)
                return suc.Equals(ie.FirstAncestor<SystemUnitClassType>());

            // outside of a systemunitclass we need to check that the the groups are in the same library category
            return ie.Library().GetType() == Group.Library().GetType();
        }

        void SourceTreeSelectionChanged(object sender, AmlNodeEventArgs nodeEvents)
        {
            // Selections that are not internal elements are ignored.
            var ie = nodeEvents.Source?.CAEXObject as InternalElementType;
            if (ie == null)
            {
                return;
            }

            // doesn match the required criteria?
            if (!IsValidGroupMember(ie))
            {
                return;
            }

            // alright adding group member
            MainViewModel.BeginTransaction("Add mirror to group");
            // A new mirror of the selected element is inserted as a group member.
            Group.Insert(ie.CreateMirror(), false);
            MainViewModel.EndTransaction();
        }
        #endregion

        void SourceTreeUpdated(object sender, AmlNodeEventArgs e)
        {
            // A null Document means the group node is no longer part of an XML document, so the
            // dialog closes itself instead of refreshing.
            if (Group.Node.Document == null)
            {
                IsClosed = true;
                return;
            }
            RaisePropertyChanged(nameof(Group));
            UpdateFacets();
        }

        void UpdateFacets(bool raise = true)
        {
            // Each facet view model gets ChangeFacet as its command, so activating a facet in the
            // list assigns it to the group.
            Facets = new ObservableCollection<AmlObjectViewModel>(Group.AssociableFacets().Select(f =>
                                                                                                      new AmlObjectViewModel(f, "")
                                                                                                      {
                                                                                                          Command =
                                                                                                              ChangeFacet
                                                                                                      }));
            // Marks the facet whose name matches AssociatedFacet as selected; if none matches,
            // nothing is selected.
            var item = Facets.FirstOrDefault(f => f.Name == Group.AssociatedFacet);
            if (item != null)
                item.IsSelected = true;
            if (raise)
                RaisePropertyChanged(nameof(Facets));
        }
    }
}
