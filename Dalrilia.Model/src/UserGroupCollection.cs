namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class UserGroupCollection : EntityCollection<UserGroup>
    {
        public UserGroupCollection(params object[] args)
        {
        }

        public dynamic Remove(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
