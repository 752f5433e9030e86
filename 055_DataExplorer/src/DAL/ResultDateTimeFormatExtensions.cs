/*
 * Turns a ResultDateTimeFormat value into a display title, read by reflection from its
 * DescriptionAttribute, and into a .NET custom date-time pattern.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace DataExplorer.DAL
{
  internal static class ResultDateTimeFormatExtensions
  {
    /// <summary>Title hin th ca ResultDateTimeFormat</summary>
    internal static string GetDescription(this ResultDateTimeFormat format)
    {
      // Looks up the enum field named like the value and takes its first DescriptionAttribute,
      // falling back to the member name when none is set.
      DescriptionAttribute val = typeof(ResultDateTimeFormat).GetField(format.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), inherit: true).Cast<DescriptionAttribute>().FirstOrDefault();
      return val != null ? val.Description : format.ToString();
    }

    /// <summary>MainView's name for <see cref="GetFormatString"/>.</summary>
    internal static string GetMyDateTimeFormat(this ResultDateTimeFormat format) => format.GetFormatString();

    /// <summary>nh dng ngy gi</summary>
    internal static string GetFormatString(this ResultDateTimeFormat format)
    {
      // Every pattern uses the 24-hour HH clock; members not listed here throw
      // ArgumentOutOfRangeException.
      switch (format)
      {
        case ResultDateTimeFormat.Iso:
          return "yyyy-MM-dd HH:mm:ss";
        case ResultDateTimeFormat.ShortIso:
          // The yy pattern keeps only the last two digits of the year.
          return "yy-MM-dd HH:mm:ss";
        case ResultDateTimeFormat.MonthSlash:
          return "MM/dd HH:mm:ss";
        case ResultDateTimeFormat.DaySlash:
          return "dd/MM HH:mm:ss";
        case ResultDateTimeFormat.DayPoint:
          return "dd.MM HH:mm:ss";
        case ResultDateTimeFormat.TimeOnly:
          return "HH:mm:ss";
        default:
          throw new ArgumentOutOfRangeException("resultDateTimeFormat", format, null);
      }
    }
  }
}
