using System.Reflection;

namespace Common
{
    /// <summary>The program's company and product names (its assembly's attributes, else the program's name).</summary>
    internal static class ApplicationAttributes
    {
        static readonly Assembly Program = typeof(ApplicationAttributes).Assembly;

        public static string CompanyName =>
            Program.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company is string c && c.Length > 0 ? c : "Fenrevel";

        public static string ProductName =>
            Program.GetCustomAttribute<AssemblyProductAttribute>()?.Product is string p && p.Length > 0 ? p : Program.GetName().Name;
    }
}
