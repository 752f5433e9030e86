/*
 * Wraps one Referenceable, a reference from a Selection to a target node, as a checkable,
 * expandable item of a selection tree. Children are built on demand from the target node's
 * children: ChildrenReferenceNodes filters them by the selection's data node type, selectable node
 * type and maximum search depth, and ViewModelFactory wraps the resulting references. Setting
 * IsChecked writes the reference's IsSelected flag, after a consolidation check for
 * ForecastConversion items and after clearing sibling selections when the parent derivation
 * disallows multi-select, then refreshes the derivation view model. IsSelectable decides whether
 * the item may be ticked and can clear the selection while doing so.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class SelectionTreeItemViewModel : ObjectViewModel<Referenceable>
    {
        /// <summary>
        /// When the target node has no name, the localized label of its node type is shown instead;
        /// the setter discards any assigned value.
        /// </summary>
        public override string Name
        {
            get
            {
                if (Referenceable.TargetNode.Name != null)
                    return Referenceable.TargetNode.Name;
                else
                    return Localization.GetLocalizedLabel(Referenceable.TargetNode.NodeType);
            }
            set { }
        }

        /// <summary>
        /// Items start expanded; PropertyChanged is raised only when the value actually changes.
        /// </summary>
        bool _isExpanded = true;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        public bool IsChecked
        {
            get { return Referenceable.IsSelected; }
            set
            {
                if (Referenceable.IsSelected != value)
                {
                    // Only ForecastConversion references can have a selection cancelled; every
                    // other reference type goes straight through.
                    bool selectionCancelled = false;

                    if (Referenceable is ForecastConversion)
                    {
                        selectionCancelled = SelectForecastForConsolidation(value, selectionCancelled);
                    }
                    else
                    {
                        selectionCancelled = false;
                    }

                    if (!selectionCancelled)
                    {
                        // When the parent derivation disallows multi-select, every reference in
                        // the selection is cleared before this one is set. Checking therefore
                        // leaves at most one item selected, and unchecking leaves none.
                        Derivation derivation = ModelObject.GetParent<Derivation>();
                        if (derivation != null && derivation.allowMultiSelect == false)
                        {
                            foreach (Referenceable dSelection in Selection.References)
                            {
                                dSelection.IsSelected = false;
                            }
                        }
                        // On uncheck, a Record target is recalculated with Calculate(true) before
                        // its IsSelected flag is cleared, so the calculation still sees the old
                        // selection state.
                        if (!value && Referenceable.TargetNode.Entity is Record)
                        {
                            ((Record)Referenceable.TargetNode.Entity).Calculate(true);
                        }
                        Referenceable.IsSelected = value;
                        // The derivation view model is refreshed only when the reference is not
                        // pending for calculation.
                        if (!Referenceable.PendingForCalculation)
                        {
                            Derivation dr = ModelObject.GetParent<Derivation>();
                            if (dr != null)
                            {
                                ViewModelFactory.GetDerivationViewModel<Derivation>(dr).RefreshData();
                            }
                        }
                    }
                    // Raised in every case, including a cancelled selection, so bindings re-read
                    // the unchanged IsSelected value.
                    OnPropertyChanged(() => IsChecked);
                }
            }
        }

        /// <summary>
        /// On check, returns true only when the parent consolidation reports an error, and shows
        /// that error to the user. On uncheck, removes the forecast from the consolidation
        /// checklist and returns the incoming flag unchanged. The cast requires the
        /// ForecastConversion's Forecast to be a Consolidation.
        /// </summary>
        private bool SelectForecastForConsolidation(bool value, bool selectionCancelled)
        {
            Consolidation parentConsolidation = (Consolidation)((ForecastConversion)Referenceable).Forecast;
            if (value)
            {
                string error = parentConsolidation.isForecastValidForConsolidation((ForecastConversion)Referenceable);
                // A non-empty result is treated as the error message and cancels the selection.
                selectionCancelled = error != "" ? true : false;
                if (selectionCancelled)
                {
                    DialogFactory.ShowMessageBoxOk(error, "Consolidation");
                }
            }
            else
            {
                parentConsolidation.removeFromConsolidationChecklist((ForecastConversion)Referenceable);
            }
            return selectionCancelled;
        }

        /// <summary>
        /// Returns false and clears IsSelected when the target node is a parent, at or above the
        /// selectable node type, of any node the selection's own selectable ancestor already
        /// references. This getter therefore changes the selection state as a side effect.
        /// </summary>
        public bool IsSelectable
        {
            get
            {
                foreach (int nodeId in DalriliaDb.GetReferenceNodeIds(Selection.Node.GetParentNodeOfType(Selection.SelectableNodeType)))
                {
                    foreach (Node ns in Node.GetNode(nodeId).ParentNodes)
                    {
                        if (ns.NodeType >= Selection.SelectableNodeType && ns == Referenceable.TargetNode)
                        {
                            Referenceable.IsSelected = false;
                            return false;
                        }
                    }
                }

                Derivation derivation = (ModelObject.GetParent<Derivation>());
                // A DrawFromStock derivation accepts only targets whose ForecastEntity is a
                // Record.
                if (derivation is DrawFromStock && !(Referenceable.TargetNode.ForecastEntity is Record))
                {
                    return false;
                }
                // A UseStockOnHand derivation cannot select the record its own
                // StockComponentRecord points at; derivation.Record must be a StockComponentRecord
                // for this cast to succeed.
                if (derivation is UseStockOnHand &&
                    ((StockComponentRecord)derivation.Record).Record.NodeId == Referenceable.TargetNodeId)
                {
                    return false;
                }

                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Only ForecastConversion references store a value. Other references always read 0 here,
        /// and writes to them are dropped.
        /// </summary>
        decimal _AssociateInterest = 0.0m;
        public decimal AssociateInterest
        {
            get
            {
                if (Referenceable is ForecastConversion)
                {
                    return ((ForecastConversion)Referenceable).AssociateInterest;
                }
                else
                {
                    return _AssociateInterest;
                }
            }
            set
            {
                if (Referenceable is ForecastConversion)
                {
                    ((ForecastConversion)Referenceable).AssociateInterest = value;
                }
            }
        }

        public Selection Selection
        {
            get { return Referenceable.Selection; }
        }
        public Referenceable Referenceable
        {
            get { return ModelObject; }
        }

        public ObservableCollection<SelectionTreeItemViewModel> Children
        {
            get
            {
                // Re-evaluated on every read, so the filter in ChildrenReferenceNodes runs again
                // each time Children is accessed.
                return ViewModelFactory.GetViewModels<SelectionTreeItemViewModel, Referenceable>(ChildrenReferenceNodes);
            }
        }

        public SelectionTreeItemViewModel(Referenceable node) : base(node) { }

        /// <summary>
        /// Loaded lazily for the current user. While the loaded list is empty it is fetched again
        /// on every access.
        /// </summary>
        DataView _ForecastList = new DataView();
        public DataView ForecastList { get
            {
                if (_ForecastList.Count == 0)
                {
                    _ForecastList = DalriliaDb.GetForecastList(UserMaintenance.CurrentUser.NodeId);
                }
                return _ForecastList;
            }
        }

        /// <summary>
        /// Refreshes depth-first through the whole subtree, re-evaluating Children at each level.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (var child in Children)
            {
                child.Refresh();
            }
        }

        /// <summary>
        /// Yields nothing when there is no Selection, or when the target node's category or type
        /// equals MaxSearchDepth, which stops descent at that depth. Otherwise each child node is
        /// first tested against the exclusion rules below, then yielded if it is of the selectable
        /// category or has offspring of the data node type within the maximum depth.
        /// </summary>
        IEnumerable<Referenceable> ChildrenReferenceNodes
        {
            get
            {
                if (Referenceable.Selection != null && Referenceable.TargetNode.NodeTypeCategory != Referenceable.Selection.MaxSearchDepth && Referenceable.TargetNode.NodeType != Referenceable.Selection.MaxSearchDepth)
                {
                    foreach (var node in Referenceable.TargetNode.Children)
                    {
                        // A child is skipped if it is the source node or the source node's
                        // selectable ancestor. Depending on the DataNodeType, it is also skipped
                        // if it is a Section, and for some types a Record, outside the types
                        // allowed; for example, Analysis_Transient keeps only
                        // Sections_FinancialStatements sections. Forecasts missing from the
                        // current user's ForecastList are skipped, as are nodes ranked after the
                        // selectable type whose offspring lack the data type.
                        if (
                             node == Referenceable.SourceNode ||
                             node == Referenceable.SourceNode.GetParentNodeOfType(Referenceable.Selection.SelectableNodeType) ||
                             (
                                (Referenceable.Selection.DataNodeType == NodeType.Analysis_Transient && node.ForecastEntity is Section && node.NodeType != NodeType.Sections_FinancialStatements) ||
                                (Referenceable.Selection.DataNodeType == NodeType.ModelDef_Variable_Transient && node.ForecastEntity is Section && node.NodeType != NodeType.Sections_AccountGroups) ||
                                (Referenceable.Selection.DataNodeType == NodeType.ModelDef_Variable_ConvTransient_SO &&
                                    node.ForecastEntity is Section && node.NodeType != NodeType.Sections_AccountTypes) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_Function_Transient && node.ForecastEntity is Section && node.NodeType != NodeType.Sections_FinancialStatements) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_Function && node.ForecastEntity is Section && node.NodeType != NodeType.Sections_DebtorsCreditors &&
                                    node.NodeType != NodeType.Sections_AccountTypes &&
                                    node.NodeType != NodeType.Sections_FinancialStatements &&
                                    node.NodeType != NodeType.Sections_MiscGenericVariables &&
                                    node.NodeType != NodeType.Sections_RevenueExpensesAssets) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_TransientBank && node.ForecastEntity is Section && node.NodeType != NodeType.Sections_MiscGenericVariables) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_TransientBank_ConvTransient_SO && node.ForecastEntity is Section && node.NodeType != NodeType.Sections_MiscGenericVariables) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_TransientBank && node.ForecastEntity is Record && node.NodeType != NodeType.Debtor && node.NodeType != NodeType.Creditor) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_TransientBank_ConvTransient_SO && node.ForecastEntity is Record && node.NodeType != NodeType.Debtor && node.NodeType != NodeType.Creditor) ||
                                (Referenceable.Selection.DataNodeType == NodeType.Variable_TransientBank && node.ForecastEntity is Record && node.NodeType == NodeType.Account) ||
                                ((Referenceable.Selection.DataNodeType == NodeType.ExcelRange_Values || Referenceable.Selection.DataNodeType == NodeType.ExcelRange_Booleans) &&
                                    (node.ForecastEntity is Section && node.NodeType == NodeType.Sections_DebtorsCreditors)) ||
                                    ((Referenceable.Selection.DataNodeType == NodeType.ExcelRange_Values || Referenceable.Selection.DataNodeType == NodeType.ExcelRange_Booleans) &&
                                    (node.ForecastEntity is Record && (node.NodeType == NodeType.Account || node.NodeType == NodeType.Derivation))) ||
                             (Referenceable.Selection.SelectableNodeType == NodeType.Forecast && node.NodeTypeCategory == Referenceable.Selection.SelectableNodeType && Referenceable.Selection.SelectableNodeType == NodeType.Forecast && (ForecastList.Table.AsEnumerable().Where(x => x.Field<int>("NodeId") == node.NodeId).Count() == 0)) ||
                             (node.NodeTypeCategory != Referenceable.Selection.SelectableNodeType && node.NodeType > Referenceable.Selection.SelectableNodeType && node.OffspringsContainType(Referenceable.Selection.DataNodeType, Referenceable.Selection.MaxSearchDepth) == false)
                        ))
                        {
                            continue;
                        }

                        if (node.NodeTypeCategory == Referenceable.Selection.SelectableNodeType || node.OffspringsContainType(Referenceable.Selection.DataNodeType, Referenceable.Selection.MaxSearchDepth))
                        {

                            // Each yielded reference comes from Selection.GetReferenceTo, so the
                            // child items wrap references owned by the same selection.
                            yield return Referenceable.Selection.GetReferenceTo(node);
                        }
                    }
                }
            }
        }
    }
}
