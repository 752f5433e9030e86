namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Section : ForecastEntity
    {
        public Section(params object[] args)
        {
        }

        public dynamic AddNewDepartment(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Department { get; set; }

        public dynamic Name { get; set; }

        public bool ShowDepartmentPercentage { get; set; }
    }
}
