/*
 * Wraps a model Node for binding. Most values are read through its ForecastEntity and owning
 * Forecast, and edits are allowed or blocked by forecast status, consolidation and entity type.
 * What-if multipliers are looked up by the forecast's CurrentWhatIfBudget. Changing one marks the
 * forecast for recalculation and, while the main window shows what-ifs, tells the forecast view
 * model that values changed. Goodwill settings live in a GoodwillParameter found in
 * ForecastVM.GoodwillParameters by parent node id. Choosing a source forecast copies that
 * forecast's child values at the parameter's goodwill month and works out goodwill from
 * TotalParentAsset. Renames are made unique through DialogFactory and are also pushed to the
 * node's tree item view model.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dalrilia.ViewModel
{
    public abstract class NodeViewModel : ObjectViewModel<Node>
    {
        private bool _includedInGoodwill;

        public bool IsConsolidation
        {
            get { return ModelObject.ForecastEntity.IsConsolidation; }
        }

        public virtual Forecast Forecast
        {
            get { return ModelObject.ForecastEntity.Forecast; }
        }

        public virtual ForecastViewModel ForecastVM
        {
            get { return ViewModelFactory.GetForecastViewModel(Forecast); }
        }

        public virtual TabbedViewModel PeriodsTabbedVM
        {
            get { return ForecastVM.PeriodsTabbedVM; }
        }

        public override string Label
        {
            get { return ModelObject.ForecastEntity.LocalizedLabel; }
        }

        public bool CanHaveWhatIfs
        {
            // What-ifs need a non-consolidated entity that supports them and a forecast whose
            // actuals have not started.
            get { return !IsConsolidation && ModelObject.ForecastEntity.IsWhatIfable && !Forecast.ActualsStarted; }
        }

        public bool IsEnabledWhatIfMultiplier
        {
            get { return ModelObject.Entity is WhatIfable && Forecast.ForecastStatus == Common.ForecastStatus.Original; }
        }

        public decimal WhatIfMultiplier
        {
            get
            {
                // Entities that are not WhatIfable report 1 instead of failing the cast.
                if (ModelObject.Entity is WhatIfable)
                    return ((WhatIfable)ModelObject.Entity).WhatIfMultiplier[Forecast.CurrentWhatIfBudget];
                return 1;
            }
            set
            {
                // Setting the multiplier on an entity that is not WhatIfable is silently ignored.
                if (!(ModelObject.Entity is WhatIfable)) return;
                // Only a real change marks the recalculation and raises notifications.
                // TotalWhatIfMultiplier is notified too, because it reads the same budget's entry
                // on the same entity.
                if (((WhatIfable)ModelObject.Entity).WhatIfMultiplier[Forecast.CurrentWhatIfBudget] != value)
                {
                    ((WhatIfable)ModelObject.Entity).WhatIfMultiplier[Forecast.CurrentWhatIfBudget] = value;
                    Forecast.IsRecalcNeeded = true;

                    OnPropertyChanged(() => WhatIfMultiplier);
                    OnPropertyChanged(() => TotalWhatIfMultiplier);
                    if (MainWindowViewModel.MainWindowVM.ShowWhatIfs)
                        ForecastVM.ValuesChanged();
                }
            }
        }

        public decimal TotalWhatIfMultiplier
        {
            get
            {
                if (ModelObject.Entity is WhatIfable)
                {
                    return ((WhatIfable)ModelObject.Entity).TotalWhatIfMultiplier[Forecast.CurrentWhatIfBudget];
                }
                return 1;
            }
        }

        public bool CanHaveDailyCashflows
        {
            get { return !IsConsolidation && ModelObject.ForecastEntity.IsDailyCashflowable; }
        }

        public override string Name
        {
            get { return ModelObject.Name; }
            set
            {
                // The name stored is whatever DialogFactory returns for the requested value, so
                // the bound Name may differ from what was typed.
                ModelObject.Name = DialogFactory.GetUniqueName(ModelObject, value);
                NameChanged();
            }
        }

        public bool IsEliminated
        {
            get { return ModelObject.ForecastEntity.IsEliminated; }
            set
            {
                ModelObject.ForecastEntity.IsEliminated = value;
                // The notifications use string names, so these strings must match the bound
                // property names exactly or the view will not update.
                OnPropertyChanged("IsEliminated");
                OnPropertyChanged("BalanceSheetAccounts");
                OnPropertyChanged("EliminationValues");
            }
        }
        public bool IsIncludedInGoodwill
        {
            get
            {
                var gw = goodwillParameter();
                // When no goodwill parameter matches this node, the value comes from the local
                // field instead.
                return gw != null ? gw.IsIncluded : _includedInGoodwill;
            }
            set
            {
                // Compares against the value the getter reports, so setting the current value does
                // nothing.
                if (IsIncludedInGoodwill == value)
                    return;
                _includedInGoodwill = value;
                // Writes to the parameter found for this node, which the getter shows may be null.
                goodwillParameter().IsIncluded = value;
                OnPropertyChanged("IsIncludedInGoodwill");
            }
        }
        public GoodwillParameter goodwillParameter()
        {
            // Scans the list on every call and returns the first parameter whose ParentNode has
            // this node's NodeId, or null. The setters below call it several times in a row.
            foreach (GoodwillParameter gw in ForecastVM.GoodwillParameters)
            {
                if (gw.ParentNode.NodeId == ModelObject.NodeId)
                    return gw;
            }
            return null;
        }
        public IEnumerable<ForecastViewModel> forecastViewModels { get; set; }

        ForecastViewModel _selectedGoodwilForecsat;

        public ForecastViewModel SelectedGoodwillforecastVM
        {
            get
            {
                return _selectedGoodwilForecsat;
            }
            set
            {
                // A null selection is ignored, so the previous source forecast stays selected.
                if (value == null)
                    return;
                _selectedGoodwilForecsat = value;
                goodwillParameter().SourceForecastNodeID = value.SelectedNode.NodeId.Value;
                var m = goodwillParameter().GoodwillMonth;
                // The child values are read at index GoodwillMonth. For example, with
                // TotalParentAsset 1000 and a child asset of 400 at that month, GoodwillValue
                // becomes 600.
                var childAsset = SelectedGoodwillforecastVM.ChildAssetValueList[m];
                // The GoodwillValue setter already writes the parameter and notifies, so the
                // writes and notifications just below repeat the same value.
                GoodwillValue = TotalParentAsset - childAsset;
                goodwillParameter().ChildAssetValue = childAsset;
                goodwillParameter().GoodwillValue = GoodwillValue;
                goodwillParameter().ChildCapitalValue = SelectedGoodwillforecastVM.ChildCapitalValuelIst[m];
                goodwillParameter().ChildRetainedEarningsValue = SelectedGoodwillforecastVM.ChildRetainedEarningsValuelIst[m];


                OnPropertyChanged("GoodwillValue");
                OnPropertyChanged("ChildCapitalValue");
                OnPropertyChanged("ChildRetainedEarningsValue");
                OnPropertyChanged("SelectedGoodwillforecastVM");
            }
        }
        decimal _goodwillValue;
        public decimal GoodwillValue
        {
            get
            {
                return _goodwillValue;
            }
            set
            {
                _goodwillValue = value;
                // Every set is copied into this node's goodwill parameter.
                goodwillParameter().GoodwillValue = GoodwillValue;
                OnPropertyChanged("GoodwillValue");
            }
        }
        public bool CanChangeDescription
        {
            get
            {
                // A group's description depends only on forecast status: it can be edited while
                // the status is Original or Annual.
                if (this.ModelObject.NodeTypeCategory == NodeTypeCategory.Group)
                {
                    return Forecast.ForecastStatus == ForecastStatus.Original || Forecast.ForecastStatus == ForecastStatus.Annual;
                }
                // System records and main bank account records can never be renamed or
                // redescribed, whatever the status.
                if (ModelObject.Entity is SystemRecord || ModelObject.Entity is MainBankAccountRecord)
                    return false;
                return !IsConsolidation && ModelObject.ForecastEntity.CanChangeName && (Forecast.ForecastStatus == ForecastStatus.Original || Forecast.ForecastStatus == ForecastStatus.Annual);
            }
        }

        public bool CanChangeName
        {
            get
            {
                if (this.ModelObject.NodeTypeCategory == NodeTypeCategory.Group)
                {
                    // A group's name can be edited only in Original status, which is stricter than
                    // the description rule, since that also allows Annual.
                    return Forecast.ForecastStatus == ForecastStatus.Original;
                }
                if (ModelObject.Entity is SystemRecord || ModelObject.Entity is MainBankAccountRecord)
                    return false;
                return !IsConsolidation && ModelObject.ForecastEntity.CanChangeName && Forecast.ForecastStatus == ForecastStatus.Original;
            }
        }

        string _RecordType = "";
        public string RecordType
        {
            get
            {
                // For records this is the parent entity's English label. For other entities it
                // keeps the last label it found, which starts empty.
                if (ModelObject != null && ModelObject.Entity is Record)
                    _RecordType = ((Record)ModelObject.Entity).ParentEntity.EnglishLabel;
                return _RecordType;
            }
        }


        public NodeViewModel(Node node)
            : base(node)
        {
        }
        public string Description
        {
            get { return ModelObject.Description; }
            set
            {
                if (ModelObject.Description != value)
                {
                    ModelObject.Description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
        public int DescriptionWidth
        {
            get
            {
                // This grouping type gets a description column 500 wide; every other type gets
                // 300.
                if (this.ModelObject.NodeType == NodeType.TransAccountGrouping_1ColumnDebits)
                    return 500;
                return 300;
            }
        }
        public ValueListViewModel EliminationValues { get; set; }
        public string ReferanceForecastName { get; set; }
        public ValueListViewModel HotLinkForecastBudgetValue { get; set; }

        internal virtual void NameChanged()
        {
            OnPropertyChanged(() => Name);
            OnPropertyChanged(() => Label);
            // Also renames the tree item view model for the same node, so the explorer tree shows
            // the new name.
            ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>(ModelObject).NameChanged();
        }
        public decimal TotalParentAsset { get; set; }
        public virtual string Format
        {
            get { return Forecast.Format; }
        }
        public virtual string Mask
        {
            get { return Forecast.Mask; }
        }
    }
}
