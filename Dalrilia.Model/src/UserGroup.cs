namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class UserGroup : ForecastEntity
    {
        public UserGroup(params object[] args)
        {
        }

        /// <summary>A new group in the collection.</summary>
        public UserGroup(UserGroupCollection collection)
        {
            collection.AddItem(this);
        }

        public Guid Guid { get; set; } = Guid.NewGuid();

        public bool IsActive { get; set; }

        public string Name { get; set; }
    }
}
