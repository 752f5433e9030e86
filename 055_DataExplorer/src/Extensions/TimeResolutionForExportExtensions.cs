/*
 * Returns display text for a TimeResolutionForExport value by reflecting on the enum field of the
 * same name and reading its DescriptionAttribute.
 */
using System.Linq;

namespace DataExplorer.Extensions
{
  static class TimeResolutionForExportExtensions
    {
        internal static string GetDescription(this DataExplorer.TimeResolutionForExport timeResolutionForExport)
        {
            var memberInfo = typeof(DataExplorer.TimeResolutionForExport).GetField(timeResolutionForExport.ToString());
            var descriptionAttribute = (System.ComponentModel.DescriptionAttribute[])memberInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
            // Without a description the member name is returned, so undecorated values still yield
            // readable text.
            return descriptionAttribute.Length > 0 ? descriptionAttribute.Cast<System.ComponentModel.DescriptionAttribute>().FirstOrDefault().Description : timeResolutionForExport.ToString();
        }
    }
}
