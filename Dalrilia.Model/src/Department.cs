namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Department : ForecastEntity
    {
        public Department(params object[] args)
        {
        }

        public dynamic DepartmentOptions { get; set; }

        public bool ShowDepartmentPercentage { get; set; }
    }
}
