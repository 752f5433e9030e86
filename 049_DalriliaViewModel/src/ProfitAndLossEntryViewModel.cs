/*
 * Supplies the actuals-entry pages for profit and loss and for the balance sheet, plus an openings
 * variant of the actuals-entry screen. Each page loads its DataView from DalriliaDb for the
 * selected period of the current budget and keeps it, reloading while the isRefreshDataView flag
 * is set. The openings screen pins its options to openings, hides actuals and period labels, and
 * starts on the last entry page.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using System.Data;

namespace Dalrilia.ViewModel
{
    public class ProfitAndLossEntryViewModel : ActualsEntryViewModel
    {
        public override string EnglishName { get { return "Profit & Loss"; } }
        /// <summary>
        /// The import key is the entity's own name in lower case, while the balance sheet uses a
        /// fixed key.
        /// </summary>
        public override string ImportKey { get { return ForecastEntity.Name.ToLower(); } }

        private DataView _dataView;
        public override DataView DataView 
        { 
            get
            {
                // Re-queried on every read while isRefreshDataView is true; otherwise the first
                // loaded view is reused.
                if (_dataView == null || isRefreshDataView)
                    _dataView = DalriliaDb.GetEntryDataView(NodeType.PROFITANDLOSS, EnterActualsViewModel.SelectedPeriodIndex, Forecast.CurrentBudget.NodeId);

                return _dataView;
            }
        }

        public ProfitAndLossEntryViewModel(EnterActualsViewModel enterActualsViewModel) : base(enterActualsViewModel) { }
    }

    public class BalanceSheetEntryViewModel : ActualsEntryViewModel
    {
        public override string EnglishName { get { return "Balance Sheet"; } }
        public override string ImportKey { get { return "net assets"; } }

        private DataView _dataView;
        public override DataView DataView
        {
            get
            {
                if (_dataView == null || isRefreshDataView)
                    _dataView = DalriliaDb.GetEntryDataView(NodeType.BALANCESHEET, EnterActualsViewModel.SelectedPeriodIndex, Forecast.CurrentBudget.NodeId);

                return _dataView;
            }
        }

        public BalanceSheetEntryViewModel(EnterActualsViewModel enterActualsViewModel) : base(enterActualsViewModel) { }
    }

    public class EnterOpeningsViewModel : EnterActualsViewModel
    {
        public override string EnglishName { get { return "Enter Openings"; } }
        protected override string ReportNamePrefix { get { return "Budget Opening "; } }
        protected override string ReportNameSuffix { get { return ""; } }
        /// <summary>
        /// The empty setters ignore user toggles, keeping the screen on openings.
        /// </summary>
        public override bool IsOpeningChecked { get { return true; } set { } }
        public override bool IsActualsChecked { get { return false; } set { } }

        public override bool IsVisibleActuals { get { return false; } }
        public override bool IsVisibleOpenings { get { return true; } }
        public override bool IsVisiblePeriodLabels { get { return false; } }

        /// <summary>
        /// Defaults to the last entry page in ActualsEntryVMs.
        /// </summary>
        public override ActualsEntryViewModel DefaultActualsEntryVM { get { return ActualsEntryVMs[ActualsEntryVMs.Count - 1]; } }
    }
}
