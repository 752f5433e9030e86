namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public static partial class ForecastTreeRoot
    {
        /// <summary>The forecast whose properties a new forecast saved as the default leaves behind.</summary>
        public static Forecast DefaultForecastTemplate { get; set; } = new Forecast();

        public static EntityCollection<Region> RegionCollection { get; set; } = new EntityCollection<Region>();

        private static UserCollection userCollection;

        private static UserGroupCollection userGroupCollection;

        /// <summary>The users (as set, else those of the database in use, read at their first use after the start or ClearCache), which the log-in reads.</summary>
        public static UserCollection UserCollection
        {
            get
            {
                if (userCollection == null)
                {
                    ReadUsers();
                }

                return userCollection;
            }

            set { userCollection = value; }
        }

        /// <summary>The groups (as set, else those of the database in use, read with the users).</summary>
        public static UserGroupCollection UserGroupCollection
        {
            get
            {
                if (userGroupCollection == null)
                {
                    ReadUsers();
                }

                return userGroupCollection;
            }

            set { userGroupCollection = value; }
        }
    }
}

namespace Dalrilia.Model
{
    using System.Linq;
    using System.Reflection;

    public partial class Forecast
    {
        /// <summary>Takes the forecast's own values (its numbers, dates, choices and texts) as this one's, as the default template does.</summary>
        public void CopyProperties(Forecast forecast)
        {
            foreach (PropertyInfo property in typeof(Forecast).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))))
            {
                property.SetValue(this, property.GetValue(forecast));
            }
        }
    }
}
