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

        /// <summary>A new group in the collection, stored at once in the database in use, so it has the id its members take.</summary>
        public UserGroup(UserGroupCollection collection)
        {
            collection.AddItem(this);
            UserMaintenance.SaveUserGroup(this);
        }

        public Guid Guid { get; set; } = Guid.NewGuid();

        public bool IsActive { get; set; }

        public string Name { get; set; }
    }
}
