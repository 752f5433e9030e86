namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class User : ForecastEntity
    {
        public User(params object[] args)
        {
        }

        public dynamic Guid { get; set; }

        public bool IsInUse { get; set; }

        public dynamic UserType { get; set; }
    }
}
