namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class CurrencyCollection : EntityCollection<Currency>
    {
        public CurrencyCollection(params object[] args)
        {
        }

        /// <summary>The collection held by the node.</summary>
        public CurrencyCollection(Node node)
        {
            Node = node;
        }
    }
}
