namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class SubAccount
    {
        public SubAccount(params object[] args)
        {
        }

        public bool Active { get; set; }

        public string Description { get; set; }

        public bool Selected { get; set; }

        public string SubAccountCD { get; set; }
    }
}
