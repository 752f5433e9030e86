using System;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    #region DateTimeHelper

    public static class DateTimeHelper
    {
        /// <summary>
        /// Sentinel date. GetUTCDateTime returns this value unchanged instead of shifting it into
        /// local time.
        /// </summary>
        public static readonly DateTime defaultDBDateTime = new DateTime(1900, 1, 1, 12, 0, 0, 0);

        /// <summary>
        /// Converts a value to UTC before sending it. DateTime.MinValue passes through unchanged.
        /// ToUniversalTime treats a value of Unspecified kind as local time.
        /// </summary>
        public static DateTime SetUTCDateTime(DateTime localDateTime)
        {
            if (localDateTime != DateTime.MinValue)
            {
                return localDateTime.ToUniversalTime();
            }

            return localDateTime;
        }

        /// <summary>
        /// Converts a stored UTC value to local time. Only defaultDBDateTime is exempt and comes
        /// back as is.
        /// </summary>
        public static DateTime GetUTCDateTime(DateTime utcDateTime)
        {
            if (utcDateTime != defaultDBDateTime)
            {
                return utcDateTime.ToLocalTime();
            }

            return utcDateTime;
        }
    }

    #endregion
}
