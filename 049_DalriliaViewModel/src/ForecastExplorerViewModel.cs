/*
 * Presents a forecast's node tree to an explorer view: it keeps the selected node, builds the root
 * tree and a flat list of records when asked, and passes selection changes on to the owning
 * forecast view model. The selection is held as a Node. SelectedItemVM turns that node into a tree
 * item view model through ViewModelFactory on every read, and setting either property calls
 * SelectedItemChanged. Records and SelectionTree are built fresh on each read, so the refresh
 * methods only raise change notifications, and RefreshTree also refreshes each root item. The
 * record types, dragging and context menu are virtual, so derived explorers can change them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using Dalrilia.Model;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;


namespace Dalrilia.ViewModel
{
    public class ForecastExplorerViewModel : ForecastObjectViewModel, ISelectionTreeViewModel<TreeViewItemViewModel>
    {
        Node _selectedNode;
        internal Node SelectedNode
        {
            get
            {
                // With nothing chosen, the selection falls back to the forecast's root node and
                // stores it, so later reads keep returning that node.
                if (_selectedNode == null)
                    _selectedNode = Forecast.Node;
                return _selectedNode;

            }
            set
            {
                if (_selectedNode != value)
                {
                    _selectedNode = value;
                    SelectedItemChanged();
                }
            }
        }

        TreeViewItemViewModel _selectedItemVM;

        public TreeViewItemViewModel SelectedItemVM
        {
            get
            {
                // Looks up the view model for SelectedNode on every read and stores it in the
                // field that the setter compares against.
                return _selectedItemVM = ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>(SelectedNode);
            }
            set
            {
                if (_selectedItemVM != value)
                {
                    
                    // A null value leaves _selectedNode as it was but still notifies. The field is
                    // written directly, so the SelectedNode setter's notification does not fire a
                    // second time.
                    if (value != null)
                        _selectedNode = value.Node;
                    SelectedItemChanged();

                }
            }
        }


        public string SelectionName
        {
            get
            {
                return null;
            }
        }

        public virtual ObservableCollection<TreeViewItemViewModel> SelectionTree
        {
            get
            {
                return ViewModelFactory.GetViewModels<TreeViewItemViewModel, Node>(
                    new Node[] { Forecast.Node });                
            }
        }

        public ObservableCollection<Node> Records
        {
            get 
            {
                // Builds a new collection on each read, filtered by the forecast's node id and by
                // DisplayedRecordTypes.
                return new ObservableCollection<Node>(Node.GetNodesOfType(Forecast.NodeId, DisplayedRecordTypes.ToArray()));
            }
        }

        public List<Node> ValidParents
        {
            get
            {
                // Goes through SelectedItemVM, so the answer follows SelectedNode, or the root
                // node when nothing is selected.
                return SelectedItemVM.GetValidParents();
            }
        }

        public virtual IEnumerable<NodeType> DisplayedRecordTypes
        {
            get
            {
                yield return NodeType.Forecast;
            }
        }



        public virtual bool IsDraggable      
        {
            get { return false; }
        }

        public virtual bool HasContextMenu
        {
            get { return Forecast.ForecastStatus == Common.ForecastStatus.Original; }
        }

        public ForecastExplorerViewModel(Forecast forecast) :base(forecast)
        {
        }
        internal virtual void SelectedItemChanged()
        {
            ForecastVM.SelectedItemChanged();
        }
        internal virtual void RefreshSearchRecords()
        {
            OnPropertyChanged(() => Records);
        }
        internal void RefreshTree()
        {
            OnPropertyChanged(() => SelectionTree);
            // Reads SelectionTree again after the notification, which asks the factory for the
            // root item collection, then refreshes each root item's subtree.
            foreach (var i in SelectionTree)
            {
                i.RefreshTree();                
            }
        }
    }
}
