namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ForecastConversion : Referenceable
    {
        public ForecastConversion(params object[] args)
        {
        }

        public dynamic AssociateInterest { get; set; }

        public dynamic MinorityInterest { get; set; }
    }
}
