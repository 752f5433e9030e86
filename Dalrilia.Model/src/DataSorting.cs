namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public enum DataSorting
    {
        AdditionalTag,
        Modified,
        Name,
        Tag
    }
}
