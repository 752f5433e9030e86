/*
 * Presents a BudgetData entry: which derivation it uses, which derivation types may be picked, and
 * which value lists are shown. Picking a new derivation type writes it into the model, then
 * refreshes this view model and the derivation's view model so bindings re-read everything; a
 * mediator message can force the valid types to be re-read. ReferencedBudgetDataViewModel shows
 * the same entry as seen in another forecast, with only that forecast's result and a fixed type.
 * FinancedAssetDetailsViewModel adds asset-sale fields to loan details.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;

using MediatorLib;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class BudgetDataViewModel : ValueListViewModel<BudgetData>
    {
        #region Commands
        #endregion

        #region Properties

        public virtual BudgetData BudgetData { get { return (BudgetData)ForecastEntity; } }
        public RecordViewModel RecordViewModel { get { return ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>(BudgetData.Record); } }
        public DerivationViewModel DerivationViewModel { get { return ViewModelFactory.GetDerivationViewModel<Derivation>(BudgetData.GetDerivation(DerivationType)); } }
        public override bool IsEnabled { get { return RecordViewModel.IsEnabledData; } }
        /// <summary>
        /// Hidden for consolidations, when no valid types exist, or when the first valid type is
        /// SUMDERIVATION or FLOATINGNUMBER. Only the first entry is checked, so a list that starts
        /// with another type shows the picker even if those two types appear later.
        /// </summary>
        public virtual bool ShowDerivationType 
        {
            get
            {
                if (IsConsolidation)
                    return false;

                if ((BudgetData.ValidDerivationTypes == null) || (BudgetData.ValidDerivationTypes.Count() <= 0))
                    return false;

                if (BudgetData.ValidDerivationTypes.First() == NodeType.SUMDERIVATION)
                    return false;

                if (BudgetData.ValidDerivationTypes.First() == NodeType.FLOATINGNUMBER)
                    return false;

                return true;

            }
        }

        protected virtual NodeType DerivationType { get { return BudgetData.DerivationType; } }

        /// <summary>
        /// Yields BudgetData.ValidDerivationTypes lazily; subclasses override it to supply a
        /// different list, and ValidDerivationTypesVM is built from it.
        /// </summary>
        protected virtual IEnumerable<NodeType> ValidDerivationTypes
        {
            get
            {
                foreach (NodeType nt in BudgetData.ValidDerivationTypes)
                    yield return nt;
            }
        }

        public ObservableCollection<ObjectViewModel<NodeType>> ValidDerivationTypesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(ValidDerivationTypes); } }

        public ObjectViewModel<NodeType> DerivationTypeVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(DerivationType); }
            set 
            {
                // Consolidations, a null selection and reselecting the current type all return
                // early, so no refresh runs when the binding echoes the existing value.
                if (IsConsolidation || (value == null) || (DerivationType == value.ModelObject))
                    return;

                // When EntityFactory has no type for the chosen NodeType the user is told it is
                // unavailable, and raising the change notice makes the control show the unchanged
                // model value again.
                if (EntityFactory.GetType(value.ModelObject) == null)
                {
                    DialogFactory.ShowMessageBoxOk("Not available yet.");
                    OnPropertyChanged(() => DerivationTypeVM);
                    return;
                }

                // The model is updated first so that DerivationChanged refreshes against the new
                // derivation.
                BudgetData.DerivationType = value.ModelObject;
                DerivationChanged();
            }
        }

        public virtual ObservableCollection<ValueListViewModel> ValueListViewModels { get { return ViewModelFactory.GetValueListViewModels<ValueList>(ValueLists); } }

        /// <summary>
        /// Order depends on the derivation. With no inputs only the result is yielded; otherwise
        /// the result comes before or after the inputs according to DisplayResultFirst, and inputs
        /// are left out for consolidations. For example, two inputs with DisplayResultFirst false
        /// yield input, input, result. A null result is never yielded.
        /// </summary>
        protected virtual IEnumerable<ValueList> ValueLists
        {
            get
            {
                Derivation derviation = BudgetData.Derivation;
                ValueList result;
                // With what-ifs selected, the what-if result is shown instead of the normal
                // result.
                if (Forecast.WhatIfsSelected)
                    result = BudgetData.WhatIfResult;
                else
                    result = BudgetData.Result;

                if (derviation.Inputs == null)
                {
                    if (result != null)
                        yield return result;
                }
                else
                {
                    if (derviation.DisplayResultFirst && (result != null))
                        yield return result;

                    if (!IsConsolidation)
                        foreach (ValueList vl in derviation.Inputs)
                            yield return vl;

                    if (!derviation.DisplayResultFirst && (result != null))
                        yield return result;
                }
            }
        }

        #endregion

        #region Member Vars

        #endregion

        #region Constructors/Cleanup

        public BudgetDataViewModel(BudgetData data) : base(data) 
        {
            // Only AddToStock entries register with the mediator, so only they receive
            // ParentBudgetDataDerivationChanged.
            if (data is AddToStock)
                Mediator.Register(this);
        }

        #endregion

        #region Event Handlers:

        [MediatorMessageSink("ParentBudgetDataDerivationChanged", ParameterType = typeof(NodeType))]
        public void ParentBudgetDataDerivationChanged(NodeType derivationType)
        {
            // The derivation type passed in is not used; the message only triggers a re-read of
            // valid types for GrossPaymentsGrouped data on a stock component record.
            if ((BudgetData is GrossPaymentsGrouped) && (RecordViewModel.Record is StockComponentRecord))
                RefreshValidDerivationTypes();
        }

        #endregion

        #region Public methods:
        #endregion

        #region Internal Methods:

        internal void RefreshValueLists()
        {
            OnPropertyChanged(() => ValueListViewModels);
        }

        /// <summary>
        /// Re-reads valid types, refreshes the derivation views, then re-announces the selection so
        /// the picker matches the model.
        /// </summary>
        public void derivationTypesChanged()
        {
            RefreshValidDerivationTypes();
            DerivationChanged();
            OnPropertyChanged(() => DerivationTypeVM);
        }

        internal void RefreshValidDerivationTypes()
        {
            OnPropertyChanged(() => ValidDerivationTypesVM);
            OnPropertyChanged(() => ShowDerivationType);
            OnPropertyChanged(() => DerivationTypeVM);
        }

        /// <summary>
        /// Refreshes this view model, then asks the view model of the derivation for the current
        /// DerivationType to refresh its data.
        /// </summary>
        internal void DerivationChanged()
        {
            Refresh();
            DerivationViewModel.RefreshData();
        }

        #endregion
    }

    public class FinancedAssetDetailsViewModel : LoanDetailsViewModel
    {
        public AssetSoldDetails AssetSoldDetails { get { return ((FinancedAssetDetails)ForecastEntity).FinancedAsset.AssetSoldDetails; } }
        /// <summary>
        /// Only a fixed-amount sale allows a sale amount; any type other than NOTSOLD allows a sale
        /// period and days of credit.
        /// </summary>
        public bool CanHaveSoldAmount { get { return AssetSoldDetails.AssetSoldType == AssetSoldType.FORFIXEDAMOUNT; } }
        public bool CanHaveSoldPeriod { get { return AssetSoldDetails.AssetSoldType != AssetSoldType.NOTSOLD; } }
        public bool CanHaveSoldDaysCredit { get { return CanHaveSoldPeriod; } }

        public ObservableCollection<ObjectViewModel<AssetSoldType>> AssetSoldTypesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<AssetSoldType>, AssetSoldType>((IEnumerable<AssetSoldType>)Enum.GetValues(typeof(AssetSoldType))); } }

        public ObjectViewModel<AssetSoldType> AssetSoldTypeVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<AssetSoldType>, AssetSoldType>(AssetSoldDetails.AssetSoldType); }
            // Each setter writes straight to AssetSoldDetails and calls RefreshData, which
            // re-raises the asset-sale properties before the base class re-raises the loan
            // properties.
            set { AssetSoldDetails.AssetSoldType = value.ModelObject; RefreshData(); }
        }
        public decimal AssetSoldForAmount { get { return AssetSoldDetails.AssetSoldAmount; } set { AssetSoldDetails.AssetSoldAmount = value; RefreshData(); } }
        /// <summary>
        /// The (int) cast drops any fraction, so 30.7 days is stored as 30.
        /// </summary>
        public decimal AssetSoldDaysCredit { get { return AssetSoldDetails.AssetSoldDaysCredit; } set { AssetSoldDetails.AssetSoldDaysCredit = (int)value; RefreshData(); } }
        public int AssetSoldPeriodIndex { get { return AssetSoldDetails.AssetSoldPeriodIndex; } set { AssetSoldDetails.AssetSoldPeriodIndex = value; RefreshData(); } }

        public FinancedAssetDetailsViewModel(FinancedAssetDetails financedAssetDetails) : base(financedAssetDetails) { }

        protected override void RefreshData()
        {
            OnPropertyChanged(() => CanHaveSoldAmount);
            OnPropertyChanged(() => CanHaveSoldPeriod);
            OnPropertyChanged(() => CanHaveSoldDaysCredit);
            OnPropertyChanged(() => AssetSoldTypeVM);
            OnPropertyChanged(() => AssetSoldForAmount);
            OnPropertyChanged(() => AssetSoldPeriodIndex);
            OnPropertyChanged(() => AssetSoldDaysCredit);

            base.RefreshData();
        }
    }

    public class ReferencedBudgetDataViewModel : BudgetDataViewModel, IReferencedViewModel
    {
        #region Public Properties
        public override bool ShowDerivationType { get { return false; } }
        public Node ReferencedForecast { get; private set; }

        protected override NodeType DerivationType 
        { 
            get 
            {
                // Maps the node selected in the forecast view to its counterpart in the referenced
                // forecast and reads that node's derivation type from the database; gives UNKNOWN
                // when no mapped node exists.
                Node refNode = Forecast.GetMappedNode(ForecastVM.SelectedNode, ReferencedForecast);
                if (refNode != null)
                    return DalriliaDb.GetDerivationType(refNode.NodeId, BudgetData.NodeType);
                return NodeType.UNKNOWN;
            }
        }

        protected override IEnumerable<NodeType> ValidDerivationTypes
        {
            get
            {
                yield return DerivationType;
            }
        }

        /// <summary>
        /// Only the referenced forecast's result is shown, never the inputs.
        /// </summary>
        protected override IEnumerable<ValueList> ValueLists
        {
            get
            {
                yield return BudgetData.GetReferencedResult(ReferencedForecast);
            }
        }
        #endregion

        #region Constructors
        public ReferencedBudgetDataViewModel(BudgetData data, Node referencedForecast) : base(data)
        {
            ReferencedForecast = referencedForecast;
        }
        #endregion
    }
}
