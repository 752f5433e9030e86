/*
 * Reads the Description attribute of an Audit value, falling back to its member name, and builds a
 * file-name suffix from that text.
 */
using DataExplorer.DAL;
using System.Linq;

namespace DataExplorer.Extensions
{
    static class AuditExtensions
    {
        internal static string GetDescription(this Audit audit)
        {
            System.ComponentModel.DescriptionAttribute description = typeof(Audit).GetField(audit.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true).Cast<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
            if (description != null)
                return description.Description;
            return audit.ToString();
        }
        internal static string GetFileSuffix(this Audit audit)
        {
            // Zero gives no suffix; other values give "_" followed by their description.
            return audit == 0 ? string.Empty : "_" + audit.GetDescription();
        }
    }
}
