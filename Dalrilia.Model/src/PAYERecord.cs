namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class PAYERecord : Record
    {
        public PAYERecord(params object[] args)
        {
        }

        /// <summary>
        /// Written from its callers alone (the product's correction rule is not known): each of the
        /// record's balances (budget data that IsBalance) holds, in the currency and budget, its opening
        /// plus the record's other budget data as stored (payments carry their sign) up to each period,
        /// to the last period that they or the forecast hold.
        /// </summary>
        public void CorrectingPayeeBalance(Currency currency, Budget budget)
        {
            List<BudgetData> data = DisplayedBudgetData;
            List<ValueList> movements = data.Where(d => !d.IsBalance).Select(d => (ValueList)d[currency, budget]).ToList();
            int last = Math.Max(movements.SelectMany(m => m.Values.Keys).DefaultIfEmpty(-1).Max(), Forecast == null ? -1 : Forecast.Periods.Count - 1);
            foreach (BudgetData balance in data.Where(d => d.IsBalance))
            {
                ValueList list = balance[currency, budget];
                decimal total = list[-1];
                for (int period = 0; period <= last; period++)
                {
                    total += movements.Sum(m => m[period]);
                    list[period] = total;
                }
            }
        }
    }
}
