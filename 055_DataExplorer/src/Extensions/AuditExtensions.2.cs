using DataExplorer.DAL;
using System.Linq;

namespace DataExplorer.Extensions
{
    static class AuditExtensions
    {
        internal static string GetDescription(this Audit A)
        {
            System.ComponentModel.DescriptionAttribute description = typeof(Audit).GetField(A.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true).Cast<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
            if (description != null)
                return description.Description;
            return A.ToString();
        }
        internal static string GetFileSuffix(this Audit A)
        {
            // The zero member produces no suffix, and any other member produces an underscore
            // followed by its description.
            return A == 0 ? string.Empty : "_" + A.GetDescription();
        }
    }
}
