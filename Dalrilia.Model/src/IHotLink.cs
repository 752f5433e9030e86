namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial interface IHotLink
    {
        dynamic HotLinkDetails { get; set; }
    }
}
