namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>An entity under which a department can be added.</summary>
    public partial interface ICanAddDepartment
    {
        ForecastEntity AddDepartment(string name);
    }
}
