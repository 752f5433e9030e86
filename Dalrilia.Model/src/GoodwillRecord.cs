namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class GoodwillRecord : Record
    {
        public GoodwillRecord(params object[] args)
        {
        }

        public ValueList Goodwill { get; set; } = new ValueList();
    }
}
