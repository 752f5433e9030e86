/*
 * Returns the Description attribute text of a TimeResolutionForExport value, or its member name
 * when the member has none.
 */
using DataExplorer;
using System.Linq;

namespace DataExplorer.Extensions
{
    static class TimeResolutionForExportExtensions
    {
        internal static string GetDescription(this TimeResolutionForExport timeResolutionForExport)
        {
            // The member is looked up by its ToString name, so the value must be a single named
            // member.
            System.ComponentModel.DescriptionAttribute description = typeof(TimeResolutionForExport).GetField(timeResolutionForExport.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true).Cast<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
            if (description != null)
                return description.Description;
            return timeResolutionForExport.ToString();
        }
    }
}
