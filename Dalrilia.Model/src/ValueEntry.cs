namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ValueEntry : Option
    {
        public ValueEntry(params object[] args)
        {
        }

        public string Format { get; set; }

        public string Mask { get; set; }

        public decimal? Value { get; set; }
    }
}
