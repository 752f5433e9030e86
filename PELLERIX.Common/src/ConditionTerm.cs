/*
 * Parses a filter condition once into a tree of ConditionTerm nodes, then evaluates that tree
 * against any number of objects. FromString hands the text to the nested Parser, which splits it
 * into tokens and builds the tree by recursive descent. Eval walks the tree and reads each
 * property-path operand anew through DataBinder.Eval on every call. Comparisons go through
 * Compare, which sends all but like and contains to CompareValues. Evaluation changes no node, so
 * one parsed term can be reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace PELLERIX.Common
{
	/// <summary>
	/// A filter condition parsed from text and evaluated against an object, for example
	/// <c>Data.Status = 'Open' and (Data.Priority &gt;= 2 or not IsPinned)</c>.
	/// Operands are property paths read with <see cref="DataBinder.Eval"/> from the evaluated
	/// object, 'text' or "text" (a doubled quote stands for itself), numbers, true, false and null.
	/// Comparisons are = == != &lt;&gt; &lt; &lt;= &gt; &gt;=, like (wildcards * or % and ?) and
	/// contains; text compares without regard to case. A lone operand holds when its value is true,
	/// or, if not a bool, when it is not null. not (!) binds tighter than and (&amp;&amp;), and
	/// tighter than or (||); keywords ignore case. Bad syntax throws FormatException.
	/// </summary>
	public class ConditionTerm
	{
		/// <summary>
		/// Or and And nodes hold two or more children in _terms, Not holds one, Compare holds its
		/// left and right operand nodes, and Operand holds none.
		/// </summary>
		enum Kind { Or, And, Not, Compare, Operand }

		Kind _kind;
		List<ConditionTerm> _terms = new List<ConditionTerm>();
		string _operator;
		string _path;
		object _literal;

		/// <summary>
		/// Null or blank text yields no operand, so it throws FormatException instead of giving an
		/// always-true term.
		/// </summary>
		public static ConditionTerm FromString(string text)
		{
			Parser parser = new Parser(text ?? "");
			ConditionTerm term = parser.ParseOr();
			// Leftover tokens mean the text ran past the grammar, as in "a b" or "a = b = c".
			if (parser.Peek() != null)
				throw new FormatException("Unexpected '" + parser.Peek() + "' in condition '" + text + "'.");
			return term;
		}

		public bool Eval(object obj)
		{
			switch (_kind)
			{
				// Or and And stop at the first child that decides the result, so later operands
				// are never read.
				case Kind.Or:
					foreach (ConditionTerm t in _terms)
						if (t.Eval(obj))
							return true;
					return false;
				case Kind.And:
					foreach (ConditionTerm t in _terms)
						if (!t.Eval(obj))
							return false;
					return true;
				case Kind.Not:
					return !_terms[0].Eval(obj);
				case Kind.Compare:
					return Compare(_terms[0].Value(obj), _operator, _terms[1].Value(obj));
				default:
					// A lone IsPinned holding false gives false, while an empty string or the
					// number 0 gives true, because only null counts as false for non-bool values.
					object v = Value(obj);
					return v is bool b ? b : v != null;
			}
		}

		object Value(object obj)
		{
			return _path != null ? DataBinder.Eval(obj, _path) : _literal;
		}

		static bool Compare(object a, string op, object b)
		{
			if (op == "like" || op == "contains")
			{
				// A null on either side makes like and contains false, so x like null never holds.
				if (a == null || b == null)
					return false;
				string text = Convert.ToString(a, CultureInfo.InvariantCulture);
				string pattern = Convert.ToString(b, CultureInfo.InvariantCulture);
				if (op == "contains")
					return text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
				// Regex.Escape turns * and ? into \* and \? but leaves % alone, so 'A*b?' becomes
				// ^A.*b.$. Every other character, a dot included, matches only itself.
				string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace("%", ".*").Replace(@"\?", ".") + "$";
				return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
			}

			// A null result means the values cannot be ordered. Then = and every ordering test are
			// false and only != is true. Two nulls give 0, so null = null holds.
			int? c = CompareValues(a, b);
			switch (op)
			{
				case "=": return c == 0;
				case "!=": return c != 0;
				case "<": return c < 0;
				case "<=": return c <= 0;
				case ">": return c > 0;
				default: return c >= 0;
			}
		}

		/// <summary>
		/// Null when the two cannot be ordered (one of them null, or no common type); the second
		/// value is brought to the type of the first where it differs.
		/// </summary>
		static int? CompareValues(object a, object b)
		{
			if (a == null || b == null)
				return a == b ? 0 : (int?)null;

			// Numbers compare as decimals, so the long 2 parsed from the text equals a double 2.0
			// read from a property.
			if (IsNumber(a) && IsNumber(b))
				return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));

			// With an enum on the left, 'open' converts by case-insensitive name and a number by
			// value. With a string on the left, 10 becomes "10", which then sorts before "9". A
			// TimeSpan meeting text goes through its TypeConverter.
			if (a.GetType() != b.GetType())
			{
				try
				{
					Type t = a.GetType();
					if (t.IsEnum)
						b = b is string s ? Enum.Parse(t, s, true) : Enum.ToObject(t, b);
					else if (a is string)
						b = Convert.ToString(b, CultureInfo.InvariantCulture);
					else if (b is string text && !(a is IConvertible))
						// TimeSpan, Guid, DateTimeOffset and the like: Convert.ChangeType cannot make them.
						b = TypeDescriptor.GetConverter(t).ConvertFromInvariantString(text);
					else
						b = Convert.ChangeType(b, t, CultureInfo.InvariantCulture);
				}
				catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException || e is NotSupportedException)
				{
					// When coercion fails, as for true against 'yes', both sides fall back to
					// text, here "True" against "yes".
					a = Convert.ToString(a, CultureInfo.InvariantCulture);
					b = Convert.ToString(b, CultureInfo.InvariantCulture);
				}
			}

			if (a is string sa)
				return string.Compare(sa, (string)b, StringComparison.OrdinalIgnoreCase);
			if (a is IComparable comparable)
				return comparable.CompareTo(b);
			return a.Equals(b) ? 0 : (int?)null;
		}

		static bool IsNumber(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					// An enum reports its underlying type code, so it is excluded here and reaches
					// the enum coercion instead of the decimal comparison.
					return !o.GetType().IsEnum;
				default:
					return false;
			}
		}

		/// <summary>
		/// Recursive descent over the tokens: or-list of and-lists of (not) comparisons.
		/// </summary>
		class Parser
		{
			/// <summary>
			/// Tokens are lower-cased, normalised keyword and operator strings, Literal wrappers,
			/// or ready Operand nodes for property paths.
			/// </summary>
			readonly List<object> _tokens = new List<object>();
			int _pos;

			/// <summary>
			/// Wrapping literals keeps quoted text such as 'and' apart from the keyword, since
			/// Accept matches string tokens only.
			/// </summary>
			class Literal { public object Value; }

			public Parser(string text)
			{
				int i = 0;
				while (i < text.Length)
				{
					char ch = text[i];
					if (char.IsWhiteSpace(ch)) { i++; continue; }
					// Text ends at the same quote that opened it, so 'it''s' gives it's, and
					// "it's" needs no doubling.
					if (ch == '\'' || ch == '"')
					{
						StringBuilder sb = new StringBuilder();
						i++;
						while (true)
						{
							if (i >= text.Length)
								throw new FormatException("Unterminated text in condition '" + text + "'.");
							if (text[i] == ch)
							{
								if (i + 1 < text.Length && text[i + 1] == ch) { sb.Append(ch); i += 2; continue; }
								i++;
								break;
							}
							sb.Append(text[i++]);
						}
						_tokens.Add(new Literal { Value = sb.ToString() });
						continue;
					}
					// Two-character operators are tried first so that <= does not split into < and
					// =. The forms ==, <>, && and || are stored as =, !=, and, or.
					string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
					if (two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||")
					{
						_tokens.Add(two == "==" ? "=" : two == "<>" ? "!=" : two == "&&" ? "and" : two == "||" ? "or" : two);
						i += 2;
						continue;
					}
					if ("()=<>!".IndexOf(ch) >= 0)
					{
						_tokens.Add(ch == '!' ? "not" : ch.ToString());
						i++;
						continue;
					}
					int start = i;
					// Whole numbers become long and numbers with a dot become decimal; 1.2.3 or a
					// bare - throws.
					if (ch == '-' || char.IsDigit(ch))
					{
						i++;
						while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.')) i++;
						string number = text.Substring(start, i - start);
						long l;
						decimal d;
						if (long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l))
							_tokens.Add(new Literal { Value = l });
						else if (decimal.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
							_tokens.Add(new Literal { Value = d });
						else
							throw new FormatException("Bad number '" + number + "' in condition '" + text + "'.");
						continue;
					}
					while (i < text.Length && (char.IsLetterOrDigit(text[i]) || "_.[]".IndexOf(text[i]) >= 0)) i++;
					if (i == start)
						throw new FormatException("Unexpected '" + ch + "' in condition '" + text + "'.");
					string word = text.Substring(start, i - start);
					// Keywords match in any case, so a property named like one of them cannot be
					// used as a bare path.
					switch (word.ToLowerInvariant())
					{
						case "and": case "or": case "not": case "like": case "contains":
							_tokens.Add(word.ToLowerInvariant()); break;
						case "true": _tokens.Add(new Literal { Value = true }); break;
						case "false": _tokens.Add(new Literal { Value = false }); break;
						case "null": _tokens.Add(new Literal { Value = null }); break;
						default: _tokens.Add(new ConditionTerm { _kind = Kind.Operand, _path = word }); break;
					}
				}
			}

			public object Peek()
			{
				return _pos < _tokens.Count ? _tokens[_pos] : null;
			}

			bool Accept(string token)
			{
				if (token.Equals(Peek()))
				{
					_pos++;
					return true;
				}
				return false;
			}

			/// <summary>
			/// A single child is returned as is, so the tree never holds a one-child Or.
			/// </summary>
			public ConditionTerm ParseOr()
			{
				ConditionTerm first = ParseAnd();
				if (!"or".Equals(Peek()))
					return first;
				ConditionTerm or = new ConditionTerm { _kind = Kind.Or };
				or._terms.Add(first);
				while (Accept("or"))
					or._terms.Add(ParseAnd());
				return or;
			}

			ConditionTerm ParseAnd()
			{
				ConditionTerm first = ParseNot();
				if (!"and".Equals(Peek()))
					return first;
				ConditionTerm and = new ConditionTerm { _kind = Kind.And };
				and._terms.Add(first);
				while (Accept("and"))
					and._terms.Add(ParseNot());
				return and;
			}

			/// <summary>
			/// not covers a whole comparison: not a = b means not (a = b), and not not x parses by
			/// recursion.
			/// </summary>
			ConditionTerm ParseNot()
			{
				if (Accept("not"))
				{
					ConditionTerm not = new ConditionTerm { _kind = Kind.Not };
					not._terms.Add(ParseNot());
					return not;
				}
				if (Accept("("))
				{
					ConditionTerm inner = ParseOr();
					if (!Accept(")"))
						throw new FormatException("Missing ')' in condition.");
					return inner;
				}
				ConditionTerm left = ParseOperand();
				string op = Peek() as string;
				if (op == null || Array.IndexOf(new[] { "=", "!=", "<", "<=", ">", ">=", "like", "contains" }, op) < 0)
					return left;
				_pos++;
				ConditionTerm compare = new ConditionTerm { _kind = Kind.Compare, _operator = op };
				compare._terms.Add(left);
				compare._terms.Add(ParseOperand());
				return compare;
			}

			/// <summary>
			/// A keyword, a bracket or the end of text where an operand belongs, as in a = and,
			/// throws FormatException.
			/// </summary>
			ConditionTerm ParseOperand()
			{
				object token = Peek();
				_pos++;
				if (token is ConditionTerm term)
					return term;
				if (token is Literal literal)
					return new ConditionTerm { _kind = Kind.Operand, _literal = literal.Value };
				throw new FormatException(token == null ? "Condition ends where an operand is expected." : "Operand expected before '" + token + "'.");
			}
		}
	}
}
