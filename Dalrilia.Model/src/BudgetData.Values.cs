namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>A record's value lists, one for each currency and budget.</summary>
    public partial class BudgetData
    {
        private readonly Dictionary<Tuple<object, object>, ValueList> lists = new Dictionary<Tuple<object, object>, ValueList>();

        /// <summary>The lists kept so far, by currency and budget.</summary>
        internal IEnumerable<KeyValuePair<Tuple<object, object>, ValueList>> Lists
        {
            get { return lists; }
        }

        public Result this[Currency currency, Budget budget]
        {
            get
            {
                Tuple<object, object> key = Tuple.Create<object, object>(currency, budget);
                ValueList list;
                if (!lists.TryGetValue(key, out list))
                {
                    lists[key] = list = new Result { Currency = currency };
                }

                return (Result)list;
            }
        }
    }
}
