/*
 * Backs the formula editor for one FormulaData: a list of formula parts and a pending item,
 * NewNodeType plus NewObject, which the commands insert or use as a replacement. The pending item
 * is set by whichever input last took focus or changed: a forecast entity from the explorer tree,
 * an operator from the list, or a typed value. Each command asks FormulaDetails whether it may act
 * at the selected part and then edits the formula. After that, RefreshResult refreshes the result
 * list and rebuilds the parts list while keeping the selected index. OK recalculates the record
 * behind the formula.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    public class FormulaViewModel : DialogViewModel
    {
        private FormulaExplorerViewModel _formulaExplorerViewModel;
        private Node _selectedTreeNode;
        private ObjectViewModel<NodeType> _operatorTypeVM;
        /// <summary>
        /// Index into FormulaPartsVM; the SelectedFormulaPartVM getter clamps it into range and
        /// sets it to -1 when there are no parts.
        /// </summary>
        private int _selectedFormulaPartIndex;
        /// <summary>
        /// NewNodeType and NewObject together form the pending item used by Add and Replace.
        /// NewObject is null for operators, the forecast entity for explorer picks and the decimal
        /// for typed values.
        /// </summary>
        private NodeType _newNodeType;
        private object _newObject;
        private decimal _value;

        public override string EnglishName
        {
            get { return "Enter Formula"; }
        }

        public FormulaData FormulaData
        {
            get { return (FormulaData)ModelObject; }
        }

        public FormulaDetails FormulaDetails
        {
            get { return FormulaData.FormulaDetails; }
        }

        public bool CanNegateData
        {
            get { return true; }
        }

        public bool CanIncludeValue
        {
            get { return true; }
        }

        public bool NegateData
        {
            get { return FormulaDetails.NegateValues; }
            set
            {
                if (FormulaDetails.NegateValues == value) return;
                FormulaDetails.NegateValues = value;
                // These setters raise their notifications by string name, so renaming a property
                // also needs its string changed.
                OnPropertyChanged("NegateData");
                RefreshResult();
            }
        }

        public bool AccumulateValue
        {
            get { return FormulaDetails.AccumulateValues; }
            set
            {
                if (FormulaDetails.AccumulateValues == value) return;
                FormulaDetails.AccumulateValues = value;
                OnPropertyChanged("AccumulateValue");
                RefreshResult();
            }
        }

        public bool AvgByTotal
        {
            get { return FormulaDetails.AvgByTotal; }
            set
            {
                if (FormulaDetails.AvgByTotal == value) return;
                FormulaDetails.AvgByTotal = value;
                OnPropertyChanged("AvgByTotal");
                RefreshResult();
            }
        }

        public ObservableCollection<ObjectViewModel<IncludeType>> ValidIncludeValueTypesVM
        {
            // Offers every member of the IncludeType enum, in the order Enum.GetValues returns
            // them, which is sorted by underlying value.
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<IncludeType>, IncludeType>((IncludeType[])(System.Enum.GetValues(typeof(IncludeType)))); }
        }

        public ObjectViewModel<IncludeType> IncludeValueTypeVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<IncludeType>, IncludeType>(FormulaDetails.IncludeType); }
            set
            {
                if (FormulaDetails.IncludeType == value.ModelObject) return;
                FormulaDetails.IncludeType = value.ModelObject;
                OnPropertyChanged("IncludeValueTypeVM");
                RefreshResult();
            }
        }

        public ObservableCollection<ObjectViewModel<NodeType>> ValidOperatorTypesVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(FormulaDetails.ValidOperatorTypes); }
        }

        public ValueListViewModel ResultVM
        {
            get { return ViewModelFactory.GetValueListViewModel<Result>(FormulaData.BudgetData.Result); }
        }

        public FormulaExplorerViewModel FormulaExplorerViewModel
        {
            get
            {
                // Built on the first read and passed this view model; later reads return the same
                // instance.
                if (_formulaExplorerViewModel == null) _formulaExplorerViewModel = new FormulaExplorerViewModel(this);
                return _formulaExplorerViewModel;
            }
        }

        public Node SelectedTreeNode
        {
            get { return _selectedTreeNode; }
            // Picking a tree node makes its forecast entity the pending item; value must not be
            // null, because its ForecastEntity is read.
            set
            {
                _selectedTreeNode = value;
                NewNodeType = NodeType.FORECAST_ENTITY;
                NewObject = value.ForecastEntity;
            }
        }

        public ObjectViewModel<NodeType> OperatorTypeVM
        {
            get { return _operatorTypeVM; }
            set
            {
                // Picking an operator makes it the pending type and clears NewObject, so the
                // operator is added with no object.
                _operatorTypeVM = value;
                NewNodeType = value.ModelObject;
                NewObject = null;
            }
        }

        public ObservableCollection<FormulaOperandViewModel> FormulaPartsVM
        {
            get { return ViewModelFactory.GetNodeViewModels<FormulaOperandViewModel, FormulaOperand>(FormulaDetails.FormulaOperands); }
        }

        public int SelectedFormulaPartIndex
        {
            get { return _selectedFormulaPartIndex; }
            set
            {
                if (_selectedFormulaPartIndex == value) return;
                _selectedFormulaPartIndex = value;
                OnPropertyChanged(() => SelectedFormulaPartIndex);
            }
        }

        public FormulaOperandViewModel SelectedFormulaPartVM
        {
            get
            {
                // Example: with 3 parts and the index at 5 it is set to 2; with the index at -1 it
                // becomes 0; with no parts it is set to -1 and null is returned. A correction that
                // changes the index goes through the setter and raises a notification.
                int count = FormulaPartsVM.Count;

                if (count == 0)
                {
                    SelectedFormulaPartIndex = -1;
                    return null;
                }
                if (SelectedFormulaPartIndex < 0) SelectedFormulaPartIndex = 0;
                else if (SelectedFormulaPartIndex >= count) SelectedFormulaPartIndex = count - 1;

                return FormulaPartsVM[SelectedFormulaPartIndex];
            }
        }

        private Node SelectedNode
        {
            get
            {
                // Null when the formula has no parts, and that null is what the FormulaDetails
                // checks and edits then receive as the selected part.
                if (SelectedFormulaPartVM == null) return null;
                return SelectedFormulaPartVM.ModelObject;
            }
        }

        public NodeType NewNodeType
        {
            get
            {
                return _newNodeType;   
            }
            set
            { 
                _newNodeType = value;  

            }
        }

        public object NewObject
        {
            get { return _newObject; }
            set { _newObject = value; }
        }

        public decimal Value
        {
            get { return _value; }
            set
            {
                // Typing a value also makes it the pending item, through ValueGotFocus.
                _value = value;
                ValueGotFocus();
            }
        }

        public string Format
        {
            get { return Utilities.ValueFormat(2, true); }
        }

        public string Mask
        {
            get { return Utilities.ValueMask(2, true); }
        }

        public RelayCommand AddCommand { get; private set; }
        public RelayCommand ReplaceCommand { get; private set; }
        public RelayCommand DeleteCommand { get; private set; }
        public RelayCommand ClearCommand { get; private set; }
        public RelayCommand AddLeftParenthesisCommand { get; private set; }
        public RelayCommand AddRightParenthesisCommand { get; private set; }

        public FormulaViewModel(FormulaData formulaData)
            : base(formulaData)
        {
            // Each command pairs an action with a check on FormulaDetails, and the result of that
            // check is reported as the command's can-execute state.
            AddCommand = new RelayCommand((object param) => { Add(); }, (object param) => { return CanAdd(); });
            ReplaceCommand = new RelayCommand((object param) => { Replace(); }, (object param) => { return CanReplace(); });
            DeleteCommand = new RelayCommand((object param) => { Delete(); }, (object param) => { return CanDelete(); });
            ClearCommand = new RelayCommand((object param) => { Clear(); }, (object param) => { return CanClear(); });
            AddLeftParenthesisCommand = new RelayCommand((object param) => { AddLeftParenthesis(); }, (object param) => { return CanAddLeftParenthesis(); });
            AddRightParenthesisCommand = new RelayCommand((object param) => { AddRightParenthesis(); }, (object param) => { return CanAddRightParenthesis(); });
        }

        public void ResetValue()
        {
            // Writes the field directly instead of using the Value setter, so the pending item is
            // not switched back to a value.
            _value = 0;
            OnPropertyChanged(() => Value);
        }

        public void Add()
        {
            // The pending item is placed relative to the selected part. Afterwards the index moves
            // forward by one, e.g. from 2 to 3, and the getter clamps it if that passes the end.
            FormulaDetails.AddItem(NewNodeType, NewObject, SelectedNode);
            ResetValue();
            RefreshResult();
            SelectedFormulaPartIndex = SelectedFormulaPartIndex + 1;
        }

        public bool CanAdd()
        {
            return FormulaDetails.CanAddItem(NewNodeType, SelectedNode);
        }

        private bool CanReplace()
        {
            return FormulaDetails.CanReplaceItem(NewNodeType, SelectedNode);
        }

        private void Replace()
        {
            FormulaDetails.ReplaceItem(NewNodeType, NewObject, SelectedNode);
            RefreshResult();
        }

        private void Delete()
        {
            FormulaDetails.DeleteItem(SelectedNode);
            RefreshResult();
        }

        private bool CanDelete()
        {
            return FormulaDetails.CanDeleteItem(SelectedNode);
        }

        private void Clear()
        {
            bool? result = DialogFactory.ShowMessageBoxYesNo("Are you sure to clear the whole formula?");
            // A null result is treated like No and leaves the formula unchanged.
            if (result.HasValue && result.Value)
            {
                FormulaDetails.Clear();
                RefreshResult();
            }
        }

        private bool CanClear()
        {
            return FormulaDetails.CanClear();
        }

        private void AddLeftParenthesis()
        {
            // Parentheses carry no object. They are inserted at the selected part whatever the
            // pending item is, and the pending item is left as it was.
            FormulaDetails.AddItem(NodeType.LEFT_PARENTHESIS, null, SelectedNode);
            RefreshResult();
            SelectedFormulaPartIndex = SelectedFormulaPartIndex + 1;
        }

        private bool CanAddLeftParenthesis()
        {
            return FormulaDetails.CanAddItem(NodeType.LEFT_PARENTHESIS, SelectedNode);
        }

        private void AddRightParenthesis()
        {
            FormulaDetails.AddItem(NodeType.RIGHT_PARENTHESIS, null, SelectedNode);
            RefreshResult();
            SelectedFormulaPartIndex = SelectedFormulaPartIndex + 1;
        }

        private bool CanAddRightParenthesis()
        {
            return FormulaDetails.CanAddItem(NodeType.RIGHT_PARENTHESIS, SelectedNode);
        }

        /// <summary>
        /// Keeps the selection at the previous index; the SelectedFormulaPartVM getter clamps it
        /// if it overshoots, for example after a delete at the end.
        /// </summary>
        private void RefreshResult()
        {
            ResultVM.RefreshValues();
            ResultVM.RefreshTotal();
            int selectedIndex = SelectedFormulaPartIndex;
            // Any change made to SelectedFormulaPartIndex while the rebuilt list is being read is
            // undone by the write below.
            OnPropertyChanged(() => FormulaPartsVM);
            SelectedFormulaPartIndex = selectedIndex;
        }

        /// <summary>
        /// The three GotFocus methods let the pending item follow the input the user last moved to;
        /// this one takes the current Value.
        /// </summary>
        public void ValueGotFocus()
        {
            NewNodeType = NodeType.VALUE;
            NewObject = Value;
        }

        public void ExplorerGotFocus()
        {
            // If no tree node has been picked yet, the previous pending item is kept.
            if (SelectedTreeNode != null)
            {
                NewNodeType = NodeType.FORECAST_ENTITY;
                NewObject = SelectedTreeNode.ForecastEntity;
            }
        }

        public void OperatorGotFocus()
        {
            // The pending item is kept in the same way when no operator has been chosen.
            if (OperatorTypeVM != null)
            {
                NewNodeType = OperatorTypeVM.ModelObject;
                NewObject = null;
            }
        }

        protected override void OnClosingOk()
        {
            // The record is recalculated before the dialog closes with OK. When the budget data
            // belongs to an Employee, that employee's AmendedWages value list view is refreshed as
            // well.
            FormulaData.Record.Calculate();
            if (FormulaDetails.BudgetData.ParentEntity is Employee)
            {
                ViewModelFactory.GetValueListViewModel<AmendedWages>(((Employee)FormulaDetails.BudgetData.ParentEntity).AmendedWages).RefreshValues();
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        public void DoubleClicked()
        {
            // A double click adds the pending item only when CanAdd allows it, so it goes through
            // the same check as the Add command.
            if(CanAdd())
                Add();
        }
    }
}
