namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class Banding : ForecastEntity
    {
        public Banding(params object[] args)
        {
        }

        public dynamic AddBandingAt(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Count { get; set; }

        public dynamic GetAmount(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic GetPercentage(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic RemoveBandingAt(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic SetAmount(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic SetPercentage(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
