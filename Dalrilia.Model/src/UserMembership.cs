namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given, UserGroup being the group whose node UserGroupNodeId names.</summary>
    public partial class UserMembership : ForecastEntity
    {
        public UserMembership(params object[] args)
        {
        }

        /// <summary>A new membership in the user's memberships.</summary>
        public UserMembership(List<UserMembership> memberships)
        {
            memberships.Add(this);
        }

        public UserGroup UserGroup
        {
            get
            {
                Node node = Node.GetNode(UserGroupNodeId);
                return node == null ? null : node.ForecastEntity as UserGroup;
            }
        }

        public int? UserGroupNodeId { get; set; }

        public int? UserNodeId { get; set; }
    }
}
