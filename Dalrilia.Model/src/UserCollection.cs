namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class UserCollection : EntityCollection<User>
    {
        public UserCollection(params object[] args)
        {
        }

        public dynamic Remove(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
