namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class BankAccountRecord : Record
    {
        public BankAccountRecord(params object[] args)
        {
        }

        /// <summary>The daily cash-flow payments of the forecast's records paid through this bank account, summed.</summary>
        public BudgetData TotalDCPayments
        {
            get { return SumOf<DailyCashFlowPayments>(); }
        }

        /// <summary>The daily cash-flow receipts of the forecast's records paid into this bank account, summed.</summary>
        public BudgetData TotalDCReceipts
        {
            get { return SumOf<DailyCashFlowReceipts>(); }
        }

        private BudgetData SumOf<T>() where T : BudgetData
        {
            BudgetData total = new BudgetData { Record = this, Forecast = Forecast };
            IEnumerable<Record> records = Forecast == null ? Enumerable.Empty<Record>() : Forecast.RecordsBelow();
            foreach (Record record in records.Where(r => r.BankAccount == this))
            {
                foreach (KeyValuePair<Tuple<object, object>, ValueList> list in record.DisplayedBudgetData.OfType<T>().SelectMany(d => d.Lists))
                {
                    total[(Currency)list.Key.Item1, (Budget)list.Key.Item2].Sum(list.Value);
                }
            }

            return total;
        }
    }
}
