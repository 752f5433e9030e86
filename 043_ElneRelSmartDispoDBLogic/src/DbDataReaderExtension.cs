using System;
using System.Data.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    public static class DbDataReaderExtension
    {
        /// <summary>
        /// Gets the DateTime from the requested column index. DateTime is convertet to .Net Utc DateTime.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="index">The index.</param>
        /// <returns>DateTime in Utc</returns>
        public static DateTime GetDateTimeUTC(this DbDataReader reader, Int32 index)
        {
            DateTime dt = (DateTime)Convert.ChangeType(reader.GetString(index), typeof(DateTime));
            if (dt.Kind == DateTimeKind.Local)
            {
                dt = dt.ToUniversalTime();
            }
            else if (dt.Kind == DateTimeKind.Unspecified)
            {
                dt = new DateTime(dt.Ticks, DateTimeKind.Utc);
            }
            return dt;
        }
    }
}
