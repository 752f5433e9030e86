/*
 * Gives each ResultDateTimeFormat value a display text. The text is read by reflection from the
 * enum field's Description attribute, falling back to the member name when no attribute is
 * present.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;


namespace DataExplorer.DAL
{
    static class ResultDateTimeFormatExtensions
    {
        internal static string GetDescription(this ResultDateTimeFormat format)
        {
            var f = typeof(ResultDateTimeFormat).GetField(format.ToString());
            var a = f.GetCustomAttributes(typeof(DescriptionAttribute), true).Cast<DescriptionAttribute>().FirstOrDefault();

            return a == null ? format.ToString() : a.Description;
        }
    }
}
