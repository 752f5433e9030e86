namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class ImportForecastDataExcel
    {
        public ImportForecastDataExcel(params object[] args)
        {
        }

        public dynamic ForecastCount { get; set; }

        public dynamic ImportCostDataFromExcel(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic ImportEmployeeDetailFromExcel(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic ImportForecastDataFromExcel(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic ImportSalesDataFromExcel(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic TotalForecastCount { get; set; }
    }
}
