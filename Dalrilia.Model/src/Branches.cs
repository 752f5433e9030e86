namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Branches
    {
        public Branches(params object[] args)
        {
        }

        public dynamic BranchCode { get; set; }
    }
}
