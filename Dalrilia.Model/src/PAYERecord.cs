namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class PAYERecord : Record
    {
        public PAYERecord(params object[] args)
        {
        }

        /// <summary>Calculates the PAYE record again in the currency and budget, so its balance follows its payments.</summary>
        public void CorrectingPayeeBalance(Currency currency, Budget budget)
        {
            Calculate(currency, budget);
        }
    }
}
