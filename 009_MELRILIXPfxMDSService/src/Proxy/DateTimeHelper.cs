using System;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    #region DateTimeHelper

    public static class DateTimeHelper
    {
        /// <summary>
        /// Sentinel date. SetUTCDateTime and GetUTCDateTime return this value unchanged instead of
        /// shifting it.
        /// </summary>
        public static readonly DateTime defaultDBDateTime = new DateTime(1900, 1, 1, 12, 0, 0, 0);

        /// <summary>
        /// Converts a value to UTC before sending it. DateTime.MinValue and defaultDBDateTime pass
        /// through unchanged. ToUniversalTime treats a value of Unspecified kind as local time.
        /// </summary>
        public static DateTime SetUTCDateTime(DateTime localDateTime)
        {
            if (localDateTime != DateTime.MinValue && localDateTime != defaultDBDateTime)
            {
                return localDateTime.ToUniversalTime();
            }

            return localDateTime;
        }

        /// <summary>
        /// Converts a stored UTC value to local time. DateTime.MinValue and defaultDBDateTime are
        /// exempt and come back as is.
        /// </summary>
        public static DateTime GetUTCDateTime(DateTime utcDateTime)
        {
            if (utcDateTime != defaultDBDateTime && utcDateTime != DateTime.MinValue)
            {
                return utcDateTime.ToLocalTime();
            }

            return utcDateTime;
        }
    }

    #endregion
}
