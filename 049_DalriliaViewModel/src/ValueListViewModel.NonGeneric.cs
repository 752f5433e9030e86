using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// The ViewModel class for data on single row in an Input record on Forecast grid.<br/>
    /// Represents columns Opening, First data time period and Total.<br/>
    /// Holds a single data value for entry (Opening), a collection of values that vary by time (periods, cycles)
    /// for entry, and a total value. Together this amounts to the display of one row in the UI grid.
    /// </summary>
    public class ValueListViewModel : NodeViewModel<ValueList>
    {
        #region Private members

        /// <summary>
        /// Child value view models keyed by absolute period index. They are created lazily and
        /// kept, so switching tabs reuses the earlier instances.
        /// </summary>
        private readonly Dictionary<int, ValueViewModel> _valueVMs = new Dictionary<int, ValueViewModel>();
        #endregion

        /// <summary>
        /// Constructs a ValueListViewModel with a given budget data
        /// </summary>
        /// <param name="valueList">The underlying budget data</param>
        public ValueListViewModel(ValueList valueList) : base(valueList)
        {
        }

        public ValueList ValueList
        {
            get { return ForecastEntity; }
        }

        #region Presentational Properties

        public virtual bool ShowOpening
        {
            // On any tab after the first, the opening column is shown only for balance rows; on
            // the first tab, or with no tab view model, it follows HasOpening.
            get { return PeriodsTabbedVM != null && PeriodsTabbedVM.SelectedIndex > 0 ? ValueList.IsBalance : ValueList.HasOpening; }
        }

        public virtual bool AllowOpeningEntry
        {
            // Opening entry is allowed only on the first tab and never while the forecast is
            // locked.
            get { return ValueList.AllowOpeningEntry && (PeriodsTabbedVM == null || PeriodsTabbedVM.SelectedIndex == 0) && Forecast.ForecastStatus != ForecastStatus.Locked; }
        }

        public virtual bool ShowSetAll
        {
            get { return AllowValueEntry && ValueList.AllowSetAllEntry; }
        }

        public virtual bool AllowValueEntry
        {
            get { return ValueList.AllowValueEntry && Forecast.ForecastStatus != ForecastStatus.Locked; }
        }

        public virtual bool ShowTotal
        {
            // The total is hidden when the visible range has a single column or none.
            get { return ValueList.HasTotal && EndIndex > StartIndex; }
        }

        public virtual bool AllowTotalEntry
        {
            get { return AllowValueEntry && ValueList.AllowTotalEntry; }
        }
        #endregion

        internal void RefreshName()
        {
            OnPropertyChanged(() => Name);
        }

        public virtual string OpeningLabel
        {
            get { return ValueList.OpeningLabel; }
        }

        public decimal? Opening
        {
            // Shows the value just before the first visible column, while the setter always writes
            // index -1, the opening before period zero.
            get { return ValueList.GetDisplayValue(StartIndex - 1); }
            set
            {
                // Returns early only when a value is supplied and it equals the stored opening;
                // clearing the entry with null always goes on to write.
                if (ValueList.GetDisplayValue(-1) == value.GetValueOrDefault() && value.HasValue)
                {
                    return;
                }
                // Ensure that if any cash flow derivation as at LHS actual start date (ie. day 0) is adjusted, Result
                // of Daily Cash Flow Actuals for that specific Currency & Entity is matching with Corresponding 
                // DayClosingBalanceActuals 
                if (Forecast.CurrentBudget.NodeType == NodeType.Budget && 
                    -1 <= Forecast.CurrentActualsIndex && 
                    ValueList is Result)
                {
                    // Actuals are synced before the display value is written. A null entry is
                    // stored in actuals as the list's DefaultValue.
                    ValueList.BudgetData.SetActualFromDialog(
                        ((Result)ValueList).Currency,
                        -1,  
                        value == null ? ValueList.DefaultValue : value.Value,
                        false);
                }
                
                ValueList.SetValueFromDisplay(-1, value);
                OnPropertyChanged(() => Opening);
                RefreshValues();
                // Collection[0] throws if the visible range is empty, so this setter, SetAll and
                // Total all assume at least one column.
                Collection[0].RefreshOtherData(); // ValueList and first ValueViewModel are 1:1
            }
        }

        public override string Format
        {
            get { return ValueList.Format; }
        }


        public override string Mask
        {
            get { return ValueList.Mask; }
        }

        /// <summary>
        /// Gets an <see cref="ObservableCollection{ValueViewModel}"/> of <see cref="ValueViewModel"/>s containing all
        /// the children values of this list that are displayed in the UI
        /// </summary>
        public ObservableCollection<ValueViewModel> Collection
        {
            // Every read builds a new collection, so bindings and callers never hold a stale set
            // of columns, and each access has a cost.
            get { return new ObservableCollection<ValueViewModel>(DisplayedValues); }
        }

        private IEnumerable<ValueViewModel> DisplayedValues
        {
            get
            {
                for (int index = StartIndex; index <= EndIndex; index++)
                {
                    if (_valueVMs.ContainsKey(index))
                    {
                        yield return _valueVMs[index];
                    }
                    else
                    {
                        // The indexer assignment caches the new child for later reads, and the
                        // assigned value is what gets yielded.
                        yield return _valueVMs[index] = new ValueViewModel(this, index);
                    }
                }
            }
        }

        public String SetAll
        {
            // Always reads as empty, so the set-all box clears after each entry.
            get { return String.Empty; }
            set
            {
                // Blank input does nothing and raises no notification; text that is not a number
                // raises a notification without changing any value.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    Decimal decimalValue;
                    if (Decimal.TryParse(value, out decimalValue))
                    {
                        // A start index of zero or less would include opening and pre-data
                        // columns, so set-all starts from the forecast's first data period
                        // instead.
                        int actualSetAllStartIndex = StartIndex <= 0
                                                         ? Forecast.FirstDataPeriodIndex
                                                         : StartIndex;

                        // SetAllFromDisplay should trigger a propertvalueedit of the budget which triggers RecordDerivations.Deriver.Calculate
                        // which in turn should trigger BudgetData.PropertyChanged which triggers RaiseDerivedValueChanged for the current 
                        // currency and budget index. 
                        // Note that the pasted values are for current budget, but for all currencies, and therefore we
                        // set the values of the other currencies in the budget to the default budget.
                        if (Forecast.CurrentBudget.NodeType == NodeType.Budget && ValueList is Result)
                        {
                            // effectively sets the entered currency, but not valid ones, to default or zero.
                            ((ValueList)(
                                ValueList.BudgetData[((Result)(ValueList)).Currency, Forecast.Budget]
                                )).SetAllFromDisplay(decimalValue, actualSetAllStartIndex, EndIndex);
                        }
                        // The visible list is written after the budget copy of the same currency,
                        // so both end up holding the value that was entered.
                        ValueList.SetAllFromDisplay(decimalValue, actualSetAllStartIndex, EndIndex);
                        RefreshValues();
                        Collection[0].RefreshOtherData(); // ValueList and first ValueViewModel are 1:1 
                    }
                    OnPropertyChanged(() => SetAll);
                }
            }
        }

        /// <summary>
        /// Gets or sets the total value.
        /// </summary>
        public decimal Total
        {
            get
            {
                if (ShowTotal)
                {
                    return ValueList.GetDisplayedTotal(StartIndex, EndIndex);
                }
                return decimal.Zero;
            }

            set
            {
                // Comparing against the displayed total makes a hidden total read as zero, so
                // entering zero has no effect while the total is hidden.
                if (value == Total)
                {
                    return;
                }
                ValueList.SetTotalFromDisplay(value, StartIndex, EndIndex);
                RefreshValues();
                Collection[0].RefreshOtherData(); // ValueList and first ValueViewModel are 1:1 
            }
        }

        /// <summary>
        /// Cycle totals follow the cycle columns of the tab view model, payment profiles use their
        /// own range, and all other rows use the period columns. This dereferences PeriodsTabbedVM
        /// without a null check.
        /// </summary>
        internal int StartIndex
        {
            get
            {
                if (ValueList is CycleTotals)
                {
                    return PeriodsTabbedVM.CycleStartIndex;
                }
                else if (ValueList is PaymentProfile)
                {
                    return ValueList.StartIndex;
                }
                else
                    return PeriodsTabbedVM.PeriodStartIndex;
            }
        }

        internal int EndIndex
        {
            get
            {
                if (ValueList is CycleTotals)
                {
                    return PeriodsTabbedVM.CycleEndIndex;
                }
                else if (ValueList is PaymentProfile)
                {
                    return ValueList.EndIndex;
                }
                else if (ValueList.BudgetData is DailyCashFlowReceipts || ValueList.BudgetData is DailyCashFlowPayments)
                {
                    //Daily Cash Flow Profile will be created based on the number of days selected as part of periods
                    return ValueList.Forecast.NumberOfPeriodsInDays - 1;
                }
                return PeriodsTabbedVM.PeriodEndIndex;
            }
        }

        internal void RefreshValues()
        {
            // Collection is never null, since the getter always builds a new collection; this
            // refreshes every visible column.
            if (Collection != null) RefreshValues(0, Collection.Count - 1);
        }

        internal void RefreshValues(int fromIndex)
        {
            // A negative start is clamped to the first column, and it counts as a position within
            // Collection rather than as a period index.
            if (fromIndex < 0) fromIndex = 0;
            RefreshValues(fromIndex, Collection.Count - 1);
        }

        private void RefreshValues(int fromIndex, int toIndex)
        {
            // Property notifications come first, and RefreshProperties already refreshes each
            // child's value properties, so those children are refreshed twice.
            RefreshProperties();
            
            for (int index = fromIndex; index <= toIndex; index++)
            {
                // Each Collection access builds a new collection, so this loop copies the visible
                // values twice on every pass.
                Collection[index].RefreshValue();
                Collection[index].RefreshValueProperties();
            }
        }

        internal void RefreshTotal()
        {
            OnPropertyChanged(() => Total);
        }

        /// <summary>
        /// Raises a change notification for the child ValueViewModel collection, causing the value cells to be
        /// rebuilt, and refreshes their values.
        /// </summary>
        public void RefreshCollection()
        {
            OnPropertyChanged(() => Collection);
            RefreshValues();
        }

        internal void RefreshProperties()
        {
            OnPropertyChanged(() => IsEnabled);
            OnPropertyChanged(() => ShowSetAll);
            OnPropertyChanged(() => ShowOpening);
            OnPropertyChanged(() => ShowTotal);
            OnPropertyChanged(() => AllowOpeningEntry);
            OnPropertyChanged(() => AllowValueEntry);
            OnPropertyChanged(() => AllowTotalEntry);
            OnPropertyChanged(() => Opening);
            OnPropertyChanged(() => Total);

            foreach (ValueViewModel vvm in Collection)
            {
                vvm.RefreshValueProperties();
            }
        }

        #region Derivation Types & Sub Types
        protected virtual NodeType DerivationSubType
        {
            get
            {
                if (ValueList.BudgetData != null)
                {
                    // When budget data is present, the sub type is read from and stored on the
                    // budget data, not on this list.
                    return ValueList.BudgetData.DerivationSubType;
                }
                return ValueList.DerivationSubType;
            }
        }

        protected virtual IEnumerable<NodeType> ValidDerivationSubTypes
        {
            get
            {
                if(ValueList.BudgetData == null)
                {
                    yield break;
                }
                
                // A null list of valid sub types ends the sequence with no items instead of
                // throwing.
                if (ValueList.BudgetData != null && ValueList.BudgetData.ValidDerivationSubTypes == null)
                {
                    yield break;
                }
                foreach (NodeType subType in ValueList.BudgetData.ValidDerivationSubTypes)
                {
                    yield return subType;
                }
            }
        }

        public ObservableCollection<ObjectViewModel<NodeType>> ValidDerivationSubTypesVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(ValidDerivationSubTypes); }
        }

        public ObjectViewModel<NodeType> DerivationSubTypeVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(DerivationSubType); }
            set
            {
                // Consolidations, null selections and reselecting the current sub type are all
                // ignored.
                if (IsConsolidation || value == null || DerivationSubType == value.ModelObject)
                {
                    return;
                }
                else
                {
                    Type type = EntityFactory.GetType(value.ModelObject);

                    if (type == null)
                    {
                        DialogFactory.ShowMessageBoxOk("Not available yet.");
                        // Raising a notification with no change puts the bound selector back to
                        // the current sub type.
                        OnPropertyChanged(() => DerivationSubTypeVM);
                        return;
                    }
                }

                ValueList.BudgetData.DerivationSubType = value.ModelObject;
                SubDerivationChanged();
            }
        }

        internal void SubDerivationChanged()
        {
            Refresh();
            if (ValueList.BudgetData != null)
            {
                // Guarded because SubDerivationViewModel is built from the sub type, and that sub
                // type is stored on the budget data.
                SubDerivationViewModel.RefreshData();
            }
        }

        public SubDerivationViewModel SubDerivationViewModel
        {
            get {
                return
                    ViewModelFactory.GetSubDerivationViewModel<SubDerivation>(
                        ValueList.GetSubDerivation(DerivationSubType));
            }
        }

        /// <summary>
        /// Gets or sets the ShowDerivationSubType property.
        /// </summary>
        /// <remarks>
        /// Sub Derivations are only displayed on the budget floor.
        /// <note>Note that it is displayed on the budget floor regardless of the selection on Forecast Drilldown.
        /// This functionality seems a bit odd because we normally would not want it to depend on Forecast Display.
        /// </note>
        /// </remarks>
        public bool ShowDerivationSubType
        {
            get
            {
                bool showDerivationSubType = false;

                if (ValueList.BudgetData != null)
                {
                    // Shown only when both the derivation type and this list's node type match the
                    // display settings held on the budget data.
                    showDerivationSubType = ValueList.BudgetData.DerivationSubTypeDisplayFor == ValueList.BudgetData.DerivationType &&
                        ValueList.BudgetData.DerivationSubTypeDisplayForValueList == ValueList.NodeType;
                }

                return showDerivationSubType;
            }
        }
        #endregion
    }
}
