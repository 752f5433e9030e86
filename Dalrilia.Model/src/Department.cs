namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Department : ForecastEntity
    {
        public Department(params object[] args)
        {
        }

        public List<Option> DepartmentOptions { get; set; }

        public bool ShowDepartmentPercentage { get; set; }
    }
}
