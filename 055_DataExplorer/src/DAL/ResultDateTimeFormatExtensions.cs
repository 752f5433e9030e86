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
      // Falls back to the enum name when no Description attribute is set.
      DescriptionAttribute val = typeof(ResultDateTimeFormat).GetField(format.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), inherit: true).Cast<DescriptionAttribute>().FirstOrDefault();
      return val != null ? val.Description : format.ToString();
    }

    /// <summary>nh dng ngy gi</summary>
    internal static string GetFormatString(this ResultDateTimeFormat format)
    {
      // Here lowercase mm means minutes and MM months in .NET format strings, and hh is a 12-hour
      // clock, so these patterns yield the listed text as written.
      switch (format)
      {
        case ResultDateTimeFormat.Iso:
          return "yyyy-mm-dd hh:mm:ss";
        case ResultDateTimeFormat.ShortIso:
          return "yy-MM-dd hh:mm:ss";
        case ResultDateTimeFormat.MonthSlash:
          return "mm/dd hh:mm:ss";
        case ResultDateTimeFormat.DaySlash:
          return "dd/mm hh:mm:ss";
        case ResultDateTimeFormat.DayPoint:
          return "mm.dd hh:mm:ss";
        case ResultDateTimeFormat.TimeOnly:
          return "hh:mm:ss";
        default:
          // Any enum value without a case here throws instead of formatting.
          throw new ArgumentOutOfRangeException("resultDateTimeFormat", format, null);
      }
    }
  }
}
