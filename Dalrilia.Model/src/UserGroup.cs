namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class UserGroup : ForecastEntity
    {
        public UserGroup(params object[] args)
        {
        }

        public dynamic Guid { get; set; }

        public bool IsActive { get; set; }

        public dynamic Name { get; set; }
    }
}
