namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class UserMembership : ForecastEntity
    {
        public UserMembership(params object[] args)
        {
        }

        public dynamic UserGroup { get; set; }

        public int? UserGroupNodeId { get; set; }

        public dynamic UserNodeId { get; set; }
    }
}
