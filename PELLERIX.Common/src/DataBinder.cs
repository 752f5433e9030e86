/*
 * Resolves a property path against an object one dot-separated segment at a time. A name is read
 * through TypeDescriptor, then each bracketed key is applied through GetIndexed. ConditionTerm
 * reads its operand paths this way.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace PELLERIX.Common
{
	public static class DataBinder
	{
		/// <summary>
		/// Reads a property path such as "Data.Name", "Items[2].Start" or "Values[key]" from the
		/// container. Empty segments ("" or ".") stand for the object itself. A null met along the
		/// path gives null; a name the object does not have throws ArgumentException.
		/// </summary>
		public static object Eval(object container, string expression)
		{
			if (expression == null)
				throw new ArgumentNullException(nameof(expression));

			// An empty path returns the container itself; a null container with any name gives
			// null.
			object value = container;
			foreach (string segment in expression.Split('.'))
			{
				string part = segment.Trim();
				if (part.Length == 0)
					continue;
				if (value == null)
					return null;

				int bracket = part.IndexOf('[');
				// "Items[2][0]" reads Items and then applies both keys in turn; a segment such as
				// "[0]" indexes the current value.
				string name = bracket < 0 ? part : part.Substring(0, bracket).Trim();
				if (name.Length > 0)
					value = GetProperty(value, name);

				while (bracket >= 0)
				{
					int close = part.IndexOf(']', bracket);
					if (close < 0)
						throw new ArgumentException("Missing ']' in '" + expression + "'.", nameof(expression));
					if (value == null)
						return null;
					// Quotes around a key are trimmed, so Values['k'] and Values[k] look up the
					// same text key.
					value = GetIndexed(value, part.Substring(bracket + 1, close - bracket - 1).Trim().Trim('"', '\''));
					bracket = part.IndexOf('[', close);
				}
			}
			return value;
		}

		static object GetProperty(object value, string name)
		{
			// Names match without regard to case, so data.name finds Data and then Name.
			PropertyDescriptor pd = TypeDescriptor.GetProperties(value).Find(name, true);
			if (pd == null)
				throw new ArgumentException("'" + value.GetType().Name + "' has no property '" + name + "'.");
			return pd.GetValue(value);
		}

		static object GetIndexed(object value, string index)
		{
			int i;
			// A list takes a whole-number key; any other key falls through to a dictionary, which
			// receives it as text.
			if (value is IList list && int.TryParse(index, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return list[i];
			if (value is IDictionary dictionary)
				return dictionary[index];

			foreach (PropertyInfo pi in value.GetType().GetProperties())
			{
				ParameterInfo[] pars = pi.GetIndexParameters();
				// The first one-parameter indexer whose parameter type accepts the converted key
				// is used; a string indexer accepts any key.
				if (pars.Length == 1)
				{
					object key;
					try
					{
						key = Convert.ChangeType(index, pars[0].ParameterType, CultureInfo.InvariantCulture);
					}
					catch (Exception e) when (e is FormatException || e is InvalidCastException)
					{
						continue;
					}
					return pi.GetValue(value, new[] { key });
				}
			}
			throw new ArgumentException("'" + value.GetType().Name + "' has no indexer for '" + index + "'.");
		}
	}
}
