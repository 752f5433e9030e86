namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Period
    {
        public Period(params object[] args)
        {
        }

        public int Index { get; set; }

        public string Label { get; set; }

        /// <summary>The first day of the period.</summary>
        public DateTime Date { get; set; }

        public string ShortLabel { get; set; }
    }
}
