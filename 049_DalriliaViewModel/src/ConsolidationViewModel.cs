/*
 * Wraps a consolidation entity as a forecast view model that can show several forecast tabs. The
 * first tab is the consolidation itself, and for the COMBINE consolidation type one extra tab is
 * added per referenced forecast. SelectedForecastTabVM tracks which tab is active. Each
 * change-notification override runs the base handler when the consolidation's own tab is active,
 * and otherwise forwards to the selected referenced tab, so only that tab reacts.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class ConsolidationViewModel : ForecastViewModel
    {

        public override bool ShowForecastTabs => true;

        public Consolidation Consolidation => this.ForecastEntity as Consolidation;

        /// <summary>
        /// Builds a label such as "Name [Consolidated - Actuals - What If]"; because "Consolidated"
        /// is always added, the count check is never false and the bracketed part always appears.
        /// </summary>
        public override string TabName
        {
            get
            {
                var options = new List<string>();
                options.Add("Consolidated");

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
                return this.Name + (options.Count > 0 ? " [" + string.Join(" - ", options) + "]" : "");
            }
        }

        public ForecastViewModel SelectedForecastTabVM
        {
            get
            {
                // Falls back to the first tab, which the constructor makes this instance, so until
                // another tab is chosen this returns the consolidation itself; assigning null also
                // falls back here on the next read.
                if (_selectedForecastTabVM == null)
                {
                    _selectedForecastTabVM = this.ForecastTabVMs.FirstOrDefault();
                }
                return _selectedForecastTabVM;
            }
            set
            {
                _selectedForecastTabVM = value;
            }
        }
        private ForecastViewModel _selectedForecastTabVM = null;

        public List<ForecastViewModel> ForecastTabVMs => _forecastTabVMs;
        private List<ForecastViewModel> _forecastTabVMs = new List<ForecastViewModel>();

        public ConsolidationViewModel(Consolidation consolidation)
            : base(consolidation)
        {
            // Adding itself first keeps the consolidation's own tab at index 0, which the fallback
            // in SelectedForecastTabVM relies on.
            this._forecastTabVMs.Add(this);
            if (consolidation.ConsolidationOptions.ConsolidationType == ConsolidationType.COMBINE)
            {
                // Referenced tabs exist only for COMBINE; for any other type the list holds just
                // this instance and every notification takes the base path.
                foreach (var refFrc in this.Consolidation.ReferencedForecasts)
                {
                    this._forecastTabVMs.Add(new ReferencedForecastViewModel(this, refFrc));
                }
            }
        }

        public override void SelectedItemChanged()
        {
            base.SelectedItemChanged();
        }

        internal override void ValuesChanged()
        {
            // Equals picks the path: the base handler for the consolidation tab, or the same
            // notification on the selected referenced tab view model.
            if (this.SelectedForecastTabVM.Equals(this))
                base.ValuesChanged();
            else
                this.SelectedForecastTabVM.ValuesChanged();
        }

        internal override void RecordPropertiesChanged()
        {
            if (this.SelectedForecastTabVM.Equals(this))
                base.RecordPropertiesChanged();
            else
                this.SelectedForecastTabVM.RecordPropertiesChanged();
        }

        internal override void RecordDataChanged()
        {
            if (this.SelectedForecastTabVM.Equals(this))
                base.RecordDataChanged();
            else
                this.SelectedForecastTabVM.RecordDataChanged();
        }

        internal override void DisplayedBudgetDataChanged()
        {
            if (this.SelectedForecastTabVM.Equals(this))
                base.DisplayedBudgetDataChanged();
            else
                this.SelectedForecastTabVM.DisplayedBudgetDataChanged();
        }

        internal override void LabelsChanged()
        {
            if (this.SelectedForecastTabVM.Equals(this))
                base.LabelsChanged();
            else
                this.SelectedForecastTabVM.LabelsChanged();
        }

        internal override void DataTabChanged()
        {
            if (this.SelectedForecastTabVM.Equals(this))
                base.DataTabChanged();
            else
                this.SelectedForecastTabVM.DataTabChanged();
        }
    }
}
