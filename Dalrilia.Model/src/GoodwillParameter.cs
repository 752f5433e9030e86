namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class GoodwillParameter : ForecastEntity
    {
        public GoodwillParameter(params object[] args)
        {
        }

        public decimal ChildAssetValue { get; set; }

        public decimal ChildCapitalValue { get; set; }

        public decimal ChildRetainedEarningsValue { get; set; }

        public int GoodwillMonth { get; set; }

        public decimal GoodwillValue { get; set; }

        public bool IsIncluded { get; set; }

        public decimal ParentAssetValue { get; set; }

        public Node ParentNode { get; set; }

        public int SourceForecastNodeID { get; set; }

        /// <summary>
        /// The parent forecast's total of capital, retained earnings, capital changes and reserves
        /// (current budget, local currency): its opening value when not zero, else the first
        /// period's that is not zero, as the forecast screen takes it.
        /// </summary>
        public decimal GetTotalAssetValue()
        {
            Forecast forecast = ParentNode != null && ParentNode.ForecastEntity is Forecast ? (Forecast)ParentNode.ForecastEntity : Forecast;
            if (forecast == null || forecast.Node == null)
            {
                return 0m;
            }

            TempValueList total = new TempValueList();
            foreach (Record record in forecast.Node.GetNodesOfType(NodeType.ShareCapitalRecord, NodeType.CapitalChanges, NodeType.CapitalReserve).Select(n => n.ForecastEntity).OfType<Record>()
                .Concat(forecast.EntitiesBelow().OfType<RetainedEarningsRecord>()))
            {
                BudgetData data = record.DisplayedBudgetData.FirstOrDefault();
                if (data != null)
                {
                    total.Sum(data[forecast.LocalCurrency, forecast.CurrentBudget]);
                }
            }

            return total[-1] != 0m ? total[-1] : total.Values.Where(v => v.Key >= 0 && v.Value != 0m).OrderBy(v => v.Key).Select(v => v.Value).FirstOrDefault();
        }
    }
}
