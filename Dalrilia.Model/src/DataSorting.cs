namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>DataSorting values, as the Dalrilia client uses them.</summary>
    public enum DataSorting
    {
        AdditionalTag,
        Modified,
        Name,
        Tag
    }
}
