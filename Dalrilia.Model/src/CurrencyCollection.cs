namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CurrencyCollection : EntityCollection<Currency>
    {
        public CurrencyCollection(params object[] args)
        {
        }
    }
}
