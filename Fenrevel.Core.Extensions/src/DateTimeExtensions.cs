using System;
using System.Globalization;

namespace Fenrevel.Core.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date and time in a form that can stand in a file name, for example
        /// 2024-03-05 14.07.09 (no characters a file name may not hold).
        /// </summary>
        public static string ToFilename(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH.mm.ss", CultureInfo.InvariantCulture);
        }
    }
}
