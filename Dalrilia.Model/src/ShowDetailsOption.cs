namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ShowDetailsOption : Option
    {
        public ShowDetailsOption(params object[] args)
        {
        }

        public ForecastEntity Details { get; set; }
    }
}
