/*
 * Turns an Audit value into display text: GetDescription reads the Description attribute on the
 * value's enum field and falls back to the value's name, and ToPrefixedDescription puts a fixed
 * prefix before that text, or gives an empty string for None.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace DataExplorer.Access
{
	internal static class AuditExtensions
	{
		internal static string GetDescription(this DataExplorer.DAL.Audit c) // https://stackoverflow.com/questions/3321026/creating-conditional-dynamic-enum-strings
		{
			FieldInfo ti = typeof(DataExplorer.DAL.Audit).GetField(c.ToString());
			DescriptionAttribute[] attributes = ti.GetCustomAttributes(typeof(DescriptionAttribute), true).Cast<DescriptionAttribute>().ToArray();
			// When several Description attributes are found, only the first one is used.
			return attributes.Length == 0 ? c.ToString() : attributes[0].Description;
		}

		internal static string ToPrefixedDescription(this DataExplorer.DAL.Audit c)
		{	// description of an audit behind a fixed prefix
			if (c == DataExplorer.DAL.Audit.None) return string.Empty;      // no audit, no text
			return TDXX.UDXD.zDXx(-323622529 ^ -323624933) + GetDescription(c);
		}
	}
}
