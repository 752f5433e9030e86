/*
 * Turns an Audit value into display text from its Description attribute, falling back to the enum
 * name, and into a file-name suffix.
 */
using DataExplorer.DAL;
using System.ComponentModel;
using System.Linq;

namespace DataExplorer.Extensions
{
    internal static class AuditExtensions
    {
        internal static string GetDescription(this Audit enumValue)
        {
            var attr = typeof(Audit).GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true).Cast<DescriptionAttribute>().FirstOrDefault();
            if (attr != null) return attr.Description;
            return enumValue.ToString();
        }
        internal static string ToSuffix(this Audit enumValue)
        {
            // None gives no suffix; any other value becomes "_" plus its description.
            if (enumValue == Audit.None) return string.Empty;
            return "_" + enumValue.GetDescription();
        }
    }
}
