namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class User : ForecastEntity
    {
        public User(params object[] args)
        {
        }

        public Guid Guid { get; set; } = Guid.NewGuid();

        public bool IsInUse { get; set; }

        public UserType UserType { get; set; }
    }
}
