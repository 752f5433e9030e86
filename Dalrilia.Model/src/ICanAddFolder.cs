namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>An entity under which a folder can be added.</summary>
    public partial interface ICanAddFolder
    {
        ForecastEntity AddFolder();
    }
}
