namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Result : ValueList
    {
        public Result(params object[] args)
        {
        }

        public Currency Currency { get; set; }

        /// <summary>The values of the periods from the first up to the last that holds one.</summary>
        public decimal[] ToArray()
        {
            return Enumerable.Range(0, Values.Keys.Where(k => k >= 0).DefaultIfEmpty(-1).Max() + 1).Select(i => this[i]).ToArray();
        }
    }
}
