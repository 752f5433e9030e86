/*
 * Builds the goodwill dialog's rows for a consolidation and, on OK, writes their summed monthly
 * goodwill into the consolidation's goodwill record. The constructor calls GetGoodwillParameters.
 * On first open it reads parameters from a GoodwillParameterCollection and caches them on the
 * consolidation's ForecastViewModel; on later opens it reuses that cache. Either way it rebuilds
 * one NodeViewModel per parameter as GoodwillShareRecords. OnClosingOk then calls
 * GetTotalGoodwillValue, which adds each included row's goodwill into that row's month and stores
 * the totals on a new or existing record before recalculating it. CalculateMinorityInterest raises
 * a row's goodwill when its source forecast has a selected conversion with minority interest.
 */
namespace Dalrilia.ViewModel
{
    #region using directives

    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;
    using Dalrilia.ViewModel;
    

    #endregion //using directives

    /// <summary>
    /// View model for creating goodwill in a consolidation
    /// </summary>
    public class CreateGoodwillViewModel : DialogViewModel
    {
        #region Fields  

        #endregion    //Fields    

        #region ctor   

        /// <summary>
        /// The cast throws InvalidCastException unless the inherited Forecast is a Consolidation,
        /// so every member that reads Consolidation depends on the dialog being opened for one.
        /// </summary>
        public Consolidation Consolidation => (Consolidation)Forecast;
        public ForecastViewModel ConsolidationVM { get; set; }
        public int GoodwillCreationMonth { get; set; }
        
        /// <summary>
        /// The base receives null and GetGoodwillParameters runs straight away, so
        /// GoodwillShareRecords is filled as soon as the object is constructed.
        /// </summary>
        public CreateGoodwillViewModel()
             : base(null)
        {
            GetGoodwillParameters();
            
        }

        public void GetGoodwillParameters()
        {
            ConsolidationVM = ViewModelFactory.GetForecastViewModel(Forecast);
            var getNodeViewModel = new List<NodeViewModel>();
            // A null list means the parameters have not yet been built on this ForecastViewModel;
            // they are created once and kept there, so values saved in GetTotalGoodwillValue carry
            // into later openings.
            if (ConsolidationVM.GoodwillParameters == null)
            {
                ConsolidationVM.GoodwillParameters = new List<GoodwillParameter>();
                var goodWillParamters = new GoodwillParameterCollection(Consolidation);
                foreach (var goodwill in goodWillParamters.GetgoodwillParameters())
                {
                    // ParentAssetValue is computed only here, on the first build; the cached
                    // branch below reuses the stored value instead of recomputing it.
                    goodwill.ParentAssetValue = goodwill.GetTotalAssetValue();
                    ConsolidationVM.GoodwillParameters.Add(goodwill);
                    var nodeVM = ViewModelFactory.GetNodeViewModel(goodwill);
                    nodeVM.TotalParentAsset = goodwill.ParentAssetValue;
                    // forecastViewModels is a deferred sequence: each enumeration, including the
                    // lookup on the next lines, walks Consolidation.ReferencedForecasts again and
                    // asks ViewModelFactory for each view model.
                    nodeVM.forecastViewModels = GetSelectedForecastViewModel();
                    nodeVM.IsIncludedInGoodwill = goodwill.IsIncluded;
                    nodeVM.SelectedGoodwillforecastVM = GetSelectedForecastViewModel(nodeVM.forecastViewModels, goodwill.SourceForecastNodeID);
                    getNodeViewModel.Add(nodeVM);
                }
                // The records array is replaced on every call, so rows built on an earlier opening
                // are dropped.
                ConsolidationVM.GoodwillShareRecords = getNodeViewModel.ToArray();
            }
            else
            {
                foreach (var item in ConsolidationVM.GoodwillParameters)
                {
                   
                    var nodeVM = ViewModelFactory.GetNodeViewModel(item);
                    nodeVM.TotalParentAsset = item.ParentAssetValue;
                    nodeVM.forecastViewModels = GetSelectedForecastViewModel();
                    nodeVM.IsIncludedInGoodwill = item.IsIncluded;
                    nodeVM.SelectedGoodwillforecastVM = GetSelectedForecastViewModel(nodeVM.forecastViewModels, item.SourceForecastNodeID);
                    getNodeViewModel.Add(nodeVM);
                }
                ConsolidationVM.GoodwillShareRecords = getNodeViewModel.ToArray();


            }

        }

        /// <summary>
        /// Linear search that returns the first view model whose forecast node id equals the given
        /// id, or null when none does; for node ids 4, 7 and 9 and a source of 7, the second one is
        /// returned.
        /// </summary>
        private ForecastViewModel GetSelectedForecastViewModel(IEnumerable<ForecastViewModel> forecastViewModels, int sourceForecastNodeID)
        {

            foreach (var forecastViewModel in forecastViewModels)
            {
                if (forecastViewModel.ForecastEntity.NodeId == sourceForecastNodeID)
                {
                    return forecastViewModel;
                }
            }

            return null;


        }

        /// <summary>
        /// Iterator: nothing runs until the result is enumerated, and it yields one view model per
        /// referenced forecast, in reference order.
        /// </summary>
        private IEnumerable<ForecastViewModel> GetSelectedForecastViewModel()
        {
            foreach (var item in Consolidation.ReferencedForecasts)
            {
                yield return ViewModelFactory.GetForecastViewModel(item.ForecastEntity);
            }

        }
        #endregion       //ctor  

        #region DialogViewModel Overrides   

        public override string EnglishName => "Goodwill";

        protected override void OnClosingCancel()
        {
            
        }
        /// <summary>
        /// The label reads OK while no goodwill record exists and Update once one does, matching
        /// the two branches of OnClosingOk.
        /// </summary>
        public override string OkButtonName => !ConsolidationVM.IsGoodwillExists ? Localization.GetLocalizedLabel("OK") : Localization.GetLocalizedLabel("Update");

        protected override void OnClosingOk()
        {
            // Without an existing record, the first GoodwillRecordType node is wrapped in a new
            // Node of type GoodwillRecord and its entity is used; FirstOrDefault yields null when
            // there is no such node.
            if (ConsolidationVM.IsGoodwillExists == false)
            {
                GoodwillRecord goodwillRecords = (GoodwillRecord)new Node(Consolidation.Node.GetNodesOfType(NodeType.GoodwillRecordType).FirstOrDefault(), NodeType.GoodwillRecord).ForecastEntity;
                goodwillRecords.Name = "Goodwill";
                TempValueList goodwill = GetTotalGoodwillValue();
                // The -1 entry is assigned separately before Copy; Calculate(true) runs after both
                // so it works on the new goodwill, and the explorer tree is refreshed last to show
                // the result.
                goodwillRecords.Goodwill[-1] = goodwill[-1];
                goodwillRecords.Goodwill.Copy(goodwill);
                goodwillRecords.Calculate(true);
                this.ConsolidationVM.ForecastExplorerVM.SelectedItemVM.RefreshTree();
            }
            else
            {
                // With a record already present, the first GoodwillRecord node is updated in place
                // rather than another record being created.
                GoodwillRecord goodwillrecords = (GoodwillRecord)Consolidation.Node.GetNodesOfType(NodeType.GoodwillRecord).FirstOrDefault().ForecastEntity;
                TempValueList goodwillValue = GetTotalGoodwillValue();
                goodwillrecords.Goodwill[-1] = goodwillValue[-1];
                goodwillrecords.Goodwill.Copy(goodwillValue);
                goodwillrecords.Calculate(true);
                this.ConsolidationVM.ForecastExplorerVM.SelectedItemVM.RefreshTree();

            }

            

        }
        /// <summary>
        /// Sums goodwill per month across included rows only; excluded rows add nothing and their
        /// entered value is not stored back. Two included rows in month 3 of 100 and 50, the first
        /// with a minority interest of 20, give 170 in month 3.
        /// </summary>
        public TempValueList GetTotalGoodwillValue()
        {
            TempValueList goodwillValues = new TempValueList(Consolidation);

            foreach (var item in ConsolidationVM.GoodwillShareRecords)
            {
               
                    if (item.IsIncludedInGoodwill)
                    {

                        // The minority interest is applied to a local value, so the row keeps the
                        // entered goodwill. Rows with no selected forecast keep the entered value.
                        var adjustedGoodwill = item.SelectedGoodwillforecastVM == null ? item.GoodwillValue : CalculateMinorityInterest(item.GoodwillValue, item.SelectedGoodwillforecastVM.Forecast.NodeId.Value);

                        // The entered value is also stored on the cached parameter, so the next
                        // open of the dialog starts from it.
                        item.goodwillParameter().GoodwillValue = item.GoodwillValue;

                        int month = item.goodwillParameter().GoodwillMonth;
                        goodwillValues[month] = goodwillValues[month] + adjustedGoodwill;
                    }

                

            }
            return goodwillValues;
        }

        /// <summary>
        /// Adds the consolidation's minority interest for the node to the balance only when a
        /// selected ForecastConversion reference targets that node with MinorityInterest above
        /// zero; otherwise the balance comes back unchanged. A balance of 1000 and a minority
        /// interest of 250 give 1250.
        /// </summary>
        public decimal CalculateMinorityInterest(decimal balance, int sourceForecastNodeID)
        {
            var result = balance;

            if (Consolidation.ForecastSelection.References.ToList().Where(x => x.IsSelected && x is ForecastConversion && (((ForecastConversion)x).TargetNodeId == sourceForecastNodeID && ((ForecastConversion)x).MinorityInterest > 0)).FirstOrDefault() != null)
            {
                var getMi = Consolidation.GetMinorityInterest(sourceForecastNodeID);
                result = balance + getMi;
            }


            return result;
        }

        protected override void OnNext()
        {
        }
        #endregion DialogViewModel Overrides 

        


    }
}
