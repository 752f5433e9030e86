namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public static partial class ForecastTreeRoot
    {
        public static dynamic DefaultForecastTemplate { get; set; }

        public static dynamic RegionCollection { get; set; }

        public static UserCollection UserCollection { get; set; }

        public static UserGroupCollection UserGroupCollection { get; set; }
    }
}
