namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ProfileCollection : EntityCollection<Profile>
    {
        public ProfileCollection(params object[] args)
        {
        }
    }
}
