namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class B1_Database
    {
        public B1_Database(params object[] args)
        {
        }

        public string DatabaseName { get; set; }

        /// <summary>
        /// Whether the database can feed a forecast starting at the date (a short date in the
        /// current culture, which must parse): a named database and a start month of 1 to 12.
        /// The company's own financial year is not known here (see README).
        /// </summary>
        public static bool IsValidStartMonth(B1_Database database, string forecastStartDate)
        {
            int month = DateTime.Parse(forecastStartDate).Month;
            return database != null && !string.IsNullOrEmpty(database.DatabaseName) && month >= 1 && month <= 12;
        }
    }
}
