/*
 * Shows a referenced forecast as an extra tab of a consolidation. It is built on the parent's
 * Forecast, keeps the parent view model as ForecastVM, and names its tab with a leading asterisk
 * plus the referenced forecast's name. Department and assumption selections get a node view model
 * tied to the referenced forecast; any other selection reuses the parent's selected node view
 * model.
 */
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class ReferencedForecastViewModel : ForecastViewModel, IReferencedViewModel
    {
        private Dalrilia.Model.Node _referencedForecast;
        private ForecastViewModel _forecastVM;

        public override string TabName
        {
            get
            {
                var options = new System.Collections.Generic.List<string>();
                // Unlike the consolidation tab there is no "Consolidated" entry, so the brackets
                // appear only when at least one option applies; the flags come from the parent's
                // Forecast.
                if (Forecast.ActualsStarted)
                {
                    options.Add("Actuals");
                }
                if (Forecast.EliminationsSelected)
                {
                    options.Add("Elimination");
                }
                if (Forecast.WhatIfsSelected)
                {
                    options.Add("What If");
                }
                return "*" + this.ReferencedForecast.Name + (options.Count > 0 ? " [" + string.Join(" - ", options) + "]" : "");
            }
        }

        public override NodeViewModel SelectedNodeVM
        {
            get
            {
                // The node view model for departments and assumptions comes from the factory each
                // time the getter runs.
                if (this.SelectedNode.NodeTypeCategory == Common.NodeTypeCategory.DEPARTMENT || this.SelectedNode.NodeTypeCategory == Common.NodeTypeCategory.ASSUMPTION)
                    return ViewModelFactory.GetReferencedNodeViewModel(this.SelectedNode.ForecastEntity, this.ReferencedForecast);
                else
                    return this.ForecastVM.SelectedNodeVM;
            }
        }

        public Dalrilia.Model.Node ReferencedForecast => _referencedForecast;

        public override ForecastViewModel ForecastVM => _forecastVM;

        public ReferencedForecastViewModel(ForecastViewModel forecastVM, Dalrilia.Model.Node referencedForecast)
            : base(forecastVM.Forecast)
        {
            _forecastVM = forecastVM;
            _referencedForecast = referencedForecast;
        }
    }
}
