/*
 * Creates a Consolidation node instead of a Forecast and names it with its own default label; the
 * base constructor picks up both overrides through virtual calls. Its details panel lets country
 * and currency be edited.
 */
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class NewConsolidationDialogViewModel : NewForecastDialogViewModel
    {
        protected override string DefaultNewForecastName
        {
            get { return "New Consolidation"; }
        }

        protected override NodeType ForecastType
        {
            get { return NodeType.CONSOLIDATION; }
        }

        public override ForecastDetailsViewModel ForecastDetailsVM
        {
            get { return new ConsolidationDetailsViewModel((Consolidation)Forecast)
                        { IsEnabledCountry = true, IsEnabledCurrency = true }; }
        }
    }
}
