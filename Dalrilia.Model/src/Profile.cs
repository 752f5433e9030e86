namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Profile : ForecastEntity
    {
        public Profile(params object[] args)
        {
        }
    }
}
