namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial interface IHotLink
    {
        HotLinkDetails HotLinkDetails { get; set; }

        void Calculate(bool force = false);
    }
}
