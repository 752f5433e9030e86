namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MYOBAdvancedBranch
    {
        public MYOBAdvancedBranch(params object[] args)
        {
        }
    }
}
