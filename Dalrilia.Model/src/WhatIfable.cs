namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial interface WhatIfable
    {
        dynamic TotalWhatIfMultiplier { get; set; }

        dynamic WhatIfMultiplier { get; set; }
    }
}
