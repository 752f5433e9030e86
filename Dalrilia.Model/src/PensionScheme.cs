namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PensionScheme : ForecastEntity
    {
        public PensionScheme(params object[] args)
        {
        }

        public dynamic EmployeeBanding { get; set; }

        public dynamic EmployerBanding { get; set; }
    }
}
