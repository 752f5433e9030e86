/*
 * Presents one node of a forecast's explorer tree to the view: its name, visibility, expansion
 * state and children, and commands that add, move and delete sections, folders, records and
 * departments. Each command pairs an action with a Can property, and the actions check that
 * property again before acting. Structural edits are made on the Node model. OrderChanged or
 * ChildrenChanged then raises notification so the parent's and this item's child lists are read
 * again, and the owning ForecastExplorerViewModel's SelectedNode usually moves to the affected
 * node. Parent, child and explorer view models are looked up through ViewModelFactory each time
 * rather than stored.
 */
using MediatorLib;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Dalrilia.Common;
using System.Collections.Generic;
using Infragistics.Controls.Menus;

namespace Dalrilia.ViewModel
{
    public class TreeViewItemViewModel : ObjectViewModel<Node>
    {
        #region Fields (16) 

        /// <summary>
        /// Items start expanded.
        /// </summary>
        private bool _isExpanded = true;

        #endregion Fields 

        #region Constructors (1) 

        public TreeViewItemViewModel(Node node)
            : base(node)
        {
            // Each command's CanExecute reads the matching Can property, and RelayCommand
            // re-queries it whenever CommandManager suggests a requery.
            AddSectionCommand = new RelayCommand(
                param => AddSection(), param => CanAddSection);

            AddFolderCommand = new RelayCommand(
                param => AddFolder(), param => CanAddFolder);

            AddRecordCommand = new RelayCommand(
                param => AddRecord(), param => CanAddRecord);

            AddDepartmentCommand = new RelayCommand(
                param => AddDepartment(), param => CanAddDepartment);

            LevelUpCommand = new RelayCommand(
                param => LevelUpRecord(), param => CanLevelUp);

            MoveDataUpCommand = new RelayCommand(
                param => MoveDataUp(), param => CanMoveUp);

            MoveDataDownCommand = new RelayCommand(
                param => MoveDataDown(), param => CanMoveDown);

            // Unlike the other commands, this one passes its parameter on, because MoveRecordTo
            // reads the destination from the menu item that invoked it.
            MoveRecordToCommand = new RelayCommand(
                parent => MoveRecordTo(parent), param => CanMoveRecord);

            DeleteCommand = new RelayCommand(
                                param => Delete(), param => CanDelete);

            DeleteDepartmentCommand = new RelayCommand(
                                param => DeleteDepartment(), param => CanDeleteDepartment);
            
            ExpandAllCommand = new RelayCommand(
                                param => ExpandAll(), param => CanExpandAll);

            CollapseAllCommand = new RelayCommand(
                                param => CollapseAll(), param => CanCollapseAll);
        }

        #endregion Constructors 

        #region Properties (30) 

        /// <summary>
        /// Always reports enabled; assignments are discarded.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return true;
            }
            set
            {
            }
        }


        /// <summary>
        /// In debug mode the shown name is the node's DebugName, but the setter always writes
        /// Node.Name.
        /// </summary>
        public override string Name
        {
            get
            {
                if (MainWindowViewModel.MainWindowVM.IsDebugMode)
                    return Node.DebugName;
                return Node.Name;
            }
            set
            {
                if (Node.Name == value)
                    return;
                Node.Name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public override bool IsVisible
        {
            get
            {
                // Visibility depends on enum order: only node types below the dummy boundary value
                // are shown, and types at or after it are hidden.
                return Node.NodeType < NodeType.DummyForDepartmentLastNumericTypeAndSearchResultsFirstNumericType;
            }
        }

        public Node Node
        {
            get { return ModelObject; }
        }

        public NodeType NodeType
        {
            get { return Node.NodeType; }
        }

        #region IsXXX (1) 

        /// <summary>
        /// Not cached and raises no notification of its own; each read compares this node with the
        /// explorer's current SelectedNode.
        /// </summary>
        public bool IsSelected
        {
            get { return Node == ForecastExplorerVM.SelectedNode; }
        }
        #endregion IsXXX 

        #region ShowXXX (1) 

        public bool ShowCheckBox
        {
            get
            {
                return EntityFactory.GetCategory(NodeType) == NodeTypeCategory.Record;
            }
        }
        #endregion ShowXXX 

        #region Children (2) 

        public virtual ObservableCollection<TreeViewItemViewModel> Children
        {
            get
            {
                // Rebuilt through the factory on each read, so bindings see structural edits only
                // after ChildrenChanged raises notification.
                return ViewModelFactory.GetViewModels<TreeViewItemViewModel, Node>(Node.Children);
            }
        }

        /// <summary>
        /// Setting true also works upward: for node types at or beyond LastEntityType, the parent's
        /// view model is expanded as well, and it repeats the check, so expanding a deep node
        /// reveals its ancestors. This upward step runs even when the value did not change.
        /// </summary>
        public virtual bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged(() => IsExpanded);
                }

                // Expand all the way up to the root.
                if (_isExpanded && Node.NodeType >= NodeType.LastEntityType)
                    ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>(Node.ParentNode).IsExpanded = true;
            }
        }

        #endregion Children 

        #region ParentVM (2) 

        public virtual TreeViewItemViewModel ParentTreeViewItemVM
        {
            get { return ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>(Node.ParentNode); }
        }

        /// <summary>
        /// A Forecast node resolves its own explorer; any other node walks up to its Forecast
        /// ancestor, and the explorer view model is looked up by that forecast.
        /// </summary>
        public virtual ForecastExplorerViewModel ForecastExplorerVM
        {
          get 
          {
            if (Node.NodeTypeCategory == NodeTypeCategory.Forecast)
              return ViewModelFactory.GetViewModel<ForecastExplorerViewModel, Forecast>((Forecast)Node.Entity);
            else
              return ViewModelFactory.GetViewModel<ForecastExplorerViewModel, Forecast>((Forecast)Node.GetParentNodeOfType(NodeType.Forecast).Entity);
          }
        }
        #endregion ParentVM 

        #region CanXXX (11) 

        /// <summary>
        /// Even when the entity supports sections, nodes directly under a Department cannot get
        /// one.
        /// </summary>
        public bool CanAddSection
        {
            get
            {
                if (!(Node.Entity is ICanAddSection))
                    return false;
                if (Node.ParentNode.Entity is Department)
                    return false;
                return true;
            }
        }


        public bool CanAddDepartment
        {
            get { return Node.CanAddDepartment; }
        }

        /// <summary>
        /// Mirrors CanAddDepartment, so deleting a department is offered exactly where adding one
        /// is.
        /// </summary>
        public bool CanDeleteDepartment
        {
            get { return CanAddDepartment; }
        }


        public bool CanAddFolder
        {
            get { return Node.CanAddFolder; }
        }

        public bool CanAddRecord
        {
            get { return Node.CanAddRecord; }
        }

        public bool CanLevelUp
        {
            get { return Node.CanLevelUp; }
        }

        public bool CanMoveRecord
        {
            get { return Node.NodeTypeCategory == NodeTypeCategory.Record; }
        }

        /// <summary>
        /// Also excludes nodes whose ForecastEntity is a Forecast.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return Node.CanDelete && 
                      !(Node.ForecastEntity is Forecast);
            }
        }

        public bool CanMoveUp
        {
            get { return Node.CanMoveUp; }
        }

        public bool CanMoveDown
        {
            get { return Node.CanMoveDown; }
        }

        /// <summary>
        /// True if at least one child is visible, so a node with only hidden children leaves the
        /// command disabled.
        /// </summary>
        public bool CanExpandAll
        {
            get
            {
                foreach (var child in Children)
                    if (child.IsVisible)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Like CanExpandAll, but this item must also be expanded; only this level is checked, not
        /// whether deeper descendants are expanded.
        /// </summary>
        public bool CanCollapseAll
        {
            get
            {
                if (IsExpanded)
                    foreach (var child in Children)
                        if (child.IsVisible)
                            return true;
                return false;
            }
        }
        #endregion CanXXX 

        #region XXXCommands (4) 

        public RelayCommand AddSectionCommand { get; private set; }
        public RelayCommand AddFolderCommand { get; private set; }
        public RelayCommand AddRecordCommand { get; private set; }

        public RelayCommand AddDepartmentCommand { get; private set; }

        public RelayCommand DeleteCommand { get; private set; }

        public RelayCommand DeleteDepartmentCommand { get; private set; }

        public RelayCommand LevelUpCommand { get; private set; }

        public RelayCommand MoveDataUpCommand { get; private set; }
        public RelayCommand MoveDataDownCommand { get; private set; }

        public RelayCommand MoveRecordToCommand { get; private set; }


        public RelayCommand ExpandAllCommand { get; private set; }

        public RelayCommand CollapseAllCommand { get; private set; }

       #endregion XXXCommands 

        #endregion Properties 

        #region Methods (16) 

        /// <summary>
        /// The forecast is cast to StandardForecast, so these section adders work only with that
        /// type; the tree is notified before the new node is selected.
        /// </summary>
        public virtual void AddAssumptionSection()
        {
            var assumptions = ((StandardForecast)ForecastExplorerVM.Forecast).AddAssumptionsSection();
            OrderChanged();
            ForecastExplorerVM.SelectedNode = assumptions;
        }

        public virtual void AddFactoringSection()
        {
            var factoring = ((StandardForecast)ForecastExplorerVM.Forecast).AddFactoringSection();
            OrderChanged();
            // Runs after the factoring section exists, so the financing records have a
            // destination.
            MoveFinancingRecord(factoring);
            ForecastExplorerVM.SelectedNode = factoring;
        }

        /// <summary>
        /// ToList takes a snapshot of the financing records, so moving them cannot change the
        /// sequence while it is being enumerated.
        /// </summary>
        private void MoveFinancingRecord(Node factoringsectionNode)
        {
            //move financing records to factoring section
            foreach (var record in ForecastExplorerVM.Forecast.Records.Where(x => x.NodeType == NodeType.Financing).ToList())
                record.MoveRecordTo(factoringsectionNode);

            OrderChanged();
        }

        public virtual void AddDepreciationSection()
        {
            var depreciation = ((StandardForecast)ForecastExplorerVM.Forecast).AddDepreciationSection();
            OrderChanged();
            ForecastExplorerVM.SelectedNode = depreciation;
        }

      
        /// <summary>
        /// The guard repeats the command's CanExecute check, so direct calls are gated too. The
        /// added entity is cast to ForecastEntity to reach the Node that is then selected.
        /// </summary>
        public virtual void AddSection()
        {
            if (!CanAddSection)
                return;
            var section = (ForecastEntity)((ICanAddSection)Node.Entity).AddSection();
            OrderChanged();
            ForecastExplorerVM.SelectedNode = section.Node;
        }

        public void AddDepartment()
        {
            if (!CanAddDepartment)
                return;
            // Finds the explorer's selected node by id within this node's tree and hands it to the
            // dialog; on confirm the dialog passes its result to AddSectionToDepartment.
            var selectedDepartmentNode = Node.GetNode(ForecastExplorerVM.SelectedNode.NodeId);

            DialogFactory.ShowDialog(
              new SaveAsDialogViewModel(selectedDepartmentNode,
                                       (n)=>AddSectionToDepartment(selectedDepartmentNode,n),
                                       null,
                                       "Show Gross Profit Percent",true,
                                       "Add Department"));
        }

        /// <summary>
        /// The dialog result is resolved into a name and a show-gross-profit-percent flag. The
        /// department is added through this node's entity, and the Sales and Cost sections are
        /// added through the entity of the node that was selected when the callback started.
        /// </summary>
        private void AddSectionToDepartment(Node node, object result)
        {
          Node currentNode = ForecastExplorerVM.SelectedNode;
        
          Tuple<string, bool> resolveresult = SaveAsDialogViewModel.ResolveDialogResult(result);
          string name = resolveresult.Item1;
          bool showdetailedgp = resolveresult.Item2;        
    
          //add new department under selected node
          var department = ((ICanAddDepartment)Node.Entity).AddDepartment(name).Node;
         
          //add corresponding sales and cost sections under department node
          var sales = ((CustomizableAddableSection)currentNode.Entity).AddSection(department, name + " Sales", NodeType.SalesSection, department.OrderIndex + 1);
          // Both sections are requested at the department's OrderIndex + 1, and each is then given
          // the new department's id and the flag.
          var cost = ((CustomizableAddableSection)currentNode.Entity).AddSection(department, name + " Cost", NodeType.CostSection, department.OrderIndex + 1);
          sales.AddNewDepartment(department.NodeId, showdetailedgp);
          cost.AddNewDepartment(department.NodeId, showdetailedgp);
          
          OrderChanged();
        }



        public virtual void AddFolder()
        {
            if (!CanAddFolder)
                return;
            var folder = (ForecastEntity)((ICanAddFolder)Node.Entity).AddFolder();
            OrderChanged();
            ForecastExplorerVM.SelectedNode = folder.Node;
        }
        public virtual void AddRecord()
        {
            if (!CanAddRecord)
                return;
            var record = (ForecastEntity)((ICanAddRecord)Node.Entity).AddRecord();
            OrderChanged();
            ForecastExplorerVM.SelectedNode = record.Node;
            // Adding a record also refreshes the explorer's search records; adding a folder or
            // section does not.
            ForecastExplorerVM.RefreshSearchRecords();
        }

        /// <summary>
        /// After Node.MoveUp reorders the node within its parent, OrderChanged notifies the
        /// parent's Children so the tree shows the new order.
        /// </summary>
        public virtual void MoveDataUp()
        {
            if (!CanMoveUp)
                return;
            Node.MoveUp();
            OrderChanged();
        }

        /// <summary>
        /// Returns null for nodes that are not records; records get the parents they may be moved
        /// under.
        /// </summary>
        public List<Node> GetValidParents()
        {
            if(Node.NodeTypeCategory != NodeTypeCategory.Record)
                return null;
            return Node.GetValidParents();
        }

        public virtual void MoveDataDown()
        {
            if (!CanMoveDown)
                return;
            Node.MoveDown();
            OrderChanged();
        }

        /// <summary>
        /// The parameter is cast to XamMenuItem, and its DataContext is taken as the destination
        /// Node; any other parameter type throws before the CanMoveRecord check runs.
        /// </summary>
        public virtual void MoveRecordTo(object parent)
        {
            //get destination folder from the sender
            Node nodeDest = ((XamMenuItem)parent).DataContext as Node;

            if (!CanMoveRecord)
                return;
            // The old parent's view model is captured before the move, so the old parent is
            // notified even though Node.ParentNode changes; OrderChanged afterwards covers the new
            // parent and this item.
            var currentParentNodeVM = ParentTreeViewItemVM;
            Node.MoveRecordTo(nodeDest);
            currentParentNodeVM.ChildrenChanged();
            OrderChanged();
        }

        public virtual void LevelUpRecord()
        {
            if (!CanLevelUp)
                return;
            // Captured before LevelUp, so the former parent's child list is refreshed as well as
            // the new one.
            var currentParentNodeVM = ParentTreeViewItemVM;
            Node.LevelUp();
            currentParentNodeVM.ChildrenChanged();
            OrderChanged();
        }

        /// <summary>
        /// After confirmation, deletes the subtree and selects the previous sibling, or the parent
        /// if the node was first: deleting the child at OrderIndex 3 selects parent.Children[2].
        /// The forecast is marked for recalculation, and any exception from the dialog or the
        /// delete is shown in a message box and not rethrown.
        /// </summary>
        public virtual void Delete()
        {
            if (!CanDelete)
                return;

            try
            {
              if (DialogFactory.ShowMessageBoxYesNo("Are you sure to delete '" + Name + "'?"))
              {
                Node parent = Node.ParentNode;
                // Parent and index are read before DeleteTree, so they describe the node's
                // position before the deletion.
                var indexToDelete = Node.OrderIndex;
                Node.DeleteTree();
                if (indexToDelete == 0)
                  ForecastExplorerVM.SelectedNode = parent;
                else
                  ForecastExplorerVM.SelectedNode = parent.Children[indexToDelete - 1];
                ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>(parent).ChildrenChanged();
                ForecastExplorerVM.Forecast.IsRecalcNeeded = true;
                ForecastExplorerVM.RefreshSearchRecords();
              }
            }
            catch (Exception ex) { DialogFactory.ShowMessageBoxOk(ex.Message, "Cannot Delete..."); }
        }

        public void DeleteDepartment()
        {
            if (!CanDeleteDepartment)
                return;
        }

        /// <summary>
        /// Expands this item and then recurses through Children, so the whole subtree opens; each
        /// setter call also runs the upward expansion in IsExpanded.
        /// </summary>
        public void ExpandAll()
        {
            IsExpanded = true;
            foreach (var child in Children)
                child.ExpandAll();
        }

        /// <summary>
        /// Collapses recursively; unlike expanding, collapsing does not spread upward.
        /// </summary>
        public void CollapseAll()
        {
            IsExpanded = false;
            foreach (var child in Children)
                child.CollapseAll();
        }

        /// <summary>
        /// Notifies the three properties computed from the Node on each read, so bindings evaluate
        /// them again.
        /// </summary>
        public void RefreshTree()
        {
            OnPropertyChanged(() => IsVisible);
            OnPropertyChanged(() => Children);
            OnPropertyChanged(() => Name);
        }

        internal void ChildrenChanged()
        {
            OnPropertyChanged(() => Children);
        }
        internal void NameChanged()
        {
            OnPropertyChanged(() => Name);
        }
        /// <summary>
        /// Notifies the parent when there is one, and then this item, because a reorder or an
        /// insertion can change either child list.
        /// </summary>
        internal void OrderChanged()
        {
            if (ParentTreeViewItemVM != null)
                ParentTreeViewItemVM.ChildrenChanged();
            ChildrenChanged();
        }
        #endregion Methods 
    }
}
