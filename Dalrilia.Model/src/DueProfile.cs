namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class DueProfile : Derivation
    {
        public DueProfile(params object[] args)
        {
        }

        public SelectOneOption DueProfileOption { get; set; }
    }
}
