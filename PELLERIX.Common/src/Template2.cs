using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace PELLERIX.Common
{
	public delegate string ResolveTemplateHandler(string name);

	/// <summary>
	/// A small text template engine. Tags are written in braces:
	/// {path} the value of an assigned variable, followed along a property path (DataBinder.Eval);
	/// {name:sub key=value ...} an inline function's result (values may be {tags} or 'quoted');
	/// {foreach x in path}...{/foreach} repeats its body with x (and x_index) set to each item;
	/// {if path}...{else}...{/if} takes the first body when the value is set, true, non-zero and
	/// not empty; {include name} renders the template that OnResolveTemplate returns for that name
	/// (the name may itself be a tag). A brace not followed by a letter or '/' is plain text.
	/// A template made with a parent sees the parent's variables, functions and resolver.
	/// </summary>
	public class Template2
	{
		private readonly string _text;
		private readonly Template2 _parent;
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		private readonly Dictionary<string, TemplateFunction> _functions = new Dictionary<string, TemplateFunction>(StringComparer.OrdinalIgnoreCase);
		private readonly List<Dictionary<string, object>> _scopes = new List<Dictionary<string, object>>();

		public event ResolveTemplateHandler OnResolveTemplate;

		public Template2(string text)
		{
			_text = text ?? "";
		}

		public Template2(string text, Template2 parent) : this(text)
		{
			_parent = parent;
		}

		public void Assign(string name, object value)
		{
			_values[name] = value;
		}

		public void AddInlineFunction(string name, TemplateFunction function)
		{
			_functions[name] = function;
		}

		public string Render()
		{
			var sb = new StringBuilder();
			RenderNodes(Parse(_text), sb);
			return sb.ToString();
		}

		/// <summary>
		/// The text inside the braces when value is one tag ("{a.b}" gives "a.b"); else null.
		/// </summary>
		public string ReadInlineFunction(string value)
		{
			if (value == null)
				return null;
			value = value.Trim();
			if (value.Length < 2 || value[0] != '{' || FindClose(value, 0) != value.Length - 1)
				return null;
			return value.Substring(1, value.Length - 2).Trim();
		}

		/// <summary>
		/// The value of one tag's inner text: an inline function's result or a variable's value.
		/// </summary>
		public object ResolveInline(string inline)
		{
			if (string.IsNullOrWhiteSpace(inline))
				return null;
			inline = inline.Trim();
			int end = 0;
			while (end < inline.Length && !char.IsWhiteSpace(inline[end]))
				end++;
			string head = inline.Substring(0, end);
			string sub = null;
			int colon = head.IndexOf(':');
			if (colon >= 0) {
				sub = head.Substring(colon + 1);
				head = head.Substring(0, colon);
			}
			TemplateFunction f = FindFunction(head);
			if (f != null) {
				f._parentTemplate = this;
				return f.Resolve(sub, ReadParameters(inline.Substring(end)));
			}
			return Lookup(inline);
		}

		/// <summary>
		/// The text with each tag replaced by its value.
		/// </summary>
		public string ResolveInlines(string text)
		{
			var sb = new StringBuilder();
			RenderNodes(Parse(text ?? ""), sb);
			return sb.ToString();
		}

		#region lookup

		private TemplateFunction FindFunction(string name)
		{
			for (Template2 t = this; t != null; t = t._parent)
				if (t._functions.TryGetValue(name, out TemplateFunction f))
					return f;
			return null;
		}

		private string ResolveTemplate(string name)
		{
			for (Template2 t = this; t != null; t = t._parent)
				if (t.OnResolveTemplate != null)
					return t.OnResolveTemplate(name);
			return "";
		}

		private bool TryGetVariable(string name, out object value)
		{
			for (int i = _scopes.Count - 1; i >= 0; i--)
				if (_scopes[i].TryGetValue(name, out value))
					return true;
			if (_values.TryGetValue(name, out value))
				return true;
			if (_parent != null)
				return _parent.TryGetVariable(name, out value);
			value = null;
			return false;
		}

		private object Lookup(string path)
		{
			int dot = path.IndexOfAny(new[] { '.', '[' });
			string name = dot < 0 ? path : path.Substring(0, dot);
			if (!TryGetVariable(name, out object value) || dot < 0 || value == null)
				return value;
			return DataBinder.Eval(value, path.Substring(path[dot] == '.' ? dot + 1 : dot));
		}

		private Dictionary<string, string> ReadParameters(string text)
		{
			var result = new Dictionary<string, string>();
			int i = 0;
			while (i < text.Length) {
				while (i < text.Length && char.IsWhiteSpace(text[i]))
					i++;
				int eq = text.IndexOf('=', i);
				if (eq < 0)
					break;
				string key = text.Substring(i, eq - i).Trim();
				i = eq + 1;
				int start = i;
				if (i < text.Length && text[i] == '{')
					i = FindClose(text, i) + 1;
				else if (i < text.Length && text[i] == '\'') {
					int q = text.IndexOf('\'', i + 1);
					i = q < 0 ? text.Length : q + 1;
				}
				else
					while (i < text.Length && !char.IsWhiteSpace(text[i]))
						i++;
				result[key] = text.Substring(start, Math.Min(i, text.Length) - start);
			}
			return result;
		}

		private static bool IsTrue(object value)
		{
			switch (value) {
				case null: return false;
				case bool b: return b;
				case string s: return s.Length > 0;
				case ICollection c: return c.Count > 0;
				case IConvertible n when !(value is DateTime) && !(value is Enum) && !(value is char): return Convert.ToDouble(n) != 0;
				default: return true;
			}
		}

		#endregion

		#region parsing and rendering

		private class Node
		{
			public string Text;      // plain text, or the tag's inner text
			public string Kind;      // "text", "tag", "foreach", "if", "include"
			public List<Node> Body = new List<Node>();
			public List<Node> Else;
		}

		private static int FindClose(string text, int open)
		{
			int depth = 0;
			for (int i = open; i < text.Length; i++) {
				if (text[i] == '{') depth++;
				else if (text[i] == '}' && --depth == 0) return i;
			}
			return -1;
		}

		private static List<Node> Parse(string text)
		{
			var root = new List<Node>();
			var stack = new Stack<Node>();
			List<Node> current = root;
			int pos = 0;
			var plain = new StringBuilder();
			while (pos < text.Length) {
				int open = text.IndexOf('{', pos);
				int close = open < 0 || open + 1 >= text.Length ? -1 : FindClose(text, open);
				if (close < 0 || !(char.IsLetter(text[open + 1]) || text[open + 1] == '/')) {
					int next = open < 0 ? text.Length : open + 1;
					plain.Append(text, pos, next - pos);
					pos = next;
					continue;
				}
				plain.Append(text, pos, open - pos);
				if (plain.Length > 0) {
					current.Add(new Node { Kind = "text", Text = plain.ToString() });
					plain.Clear();
				}
				string tag = text.Substring(open + 1, close - open - 1).Trim();
				pos = close + 1;
				if (tag.StartsWith("foreach ") || tag.StartsWith("if ")) {
					var node = new Node { Kind = tag.StartsWith("if ") ? "if" : "foreach", Text = tag.Substring(tag.IndexOf(' ') + 1).Trim() };
					current.Add(node);
					stack.Push(node);
					current = node.Body;
				}
				else if (tag == "else" && stack.Count > 0 && stack.Peek().Kind == "if") {
					stack.Peek().Else = new List<Node>();
					current = stack.Peek().Else;
				}
				else if ((tag == "/foreach" || tag == "/if") && stack.Count > 0) {
					stack.Pop();
					current = stack.Count > 0 ? (stack.Peek().Else ?? stack.Peek().Body) : root;
				}
				else if (tag.StartsWith("include "))
					current.Add(new Node { Kind = "include", Text = tag.Substring(8).Trim() });
				else
					current.Add(new Node { Kind = "tag", Text = tag });
			}
			if (plain.Length > 0)
				current.Add(new Node { Kind = "text", Text = plain.ToString() });
			return root;
		}

		private void RenderNodes(List<Node> nodes, StringBuilder sb)
		{
			foreach (Node n in nodes) {
				switch (n.Kind) {
					case "text":
						sb.Append(n.Text);
						break;
					case "tag":
						sb.Append(Convert.ToString(ResolveInline(n.Text), System.Globalization.CultureInfo.CurrentCulture));
						break;
					case "if":
						if (IsTrue(ResolveInline(n.Text)))
							RenderNodes(n.Body, sb);
						else if (n.Else != null)
							RenderNodes(n.Else, sb);
						break;
					case "foreach": {
						int @in = n.Text.IndexOf(" in ");
						string name = n.Text.Substring(0, @in).Trim();
						var items = ResolveInline(n.Text.Substring(@in + 4)) as IEnumerable;
						if (items == null)
							break;
						var scope = new Dictionary<string, object>();
						_scopes.Add(scope);
						int index = 0;
						foreach (object item in items) {
							scope[name] = item;
							scope[name + "_index"] = index++;
							RenderNodes(n.Body, sb);
						}
						_scopes.Remove(scope);
						break;
					}
					case "include": {
						string name = ReadInlineFunction(n.Text) != null ? Convert.ToString(ResolveInline(ReadInlineFunction(n.Text))) : n.Text;
						if (!string.IsNullOrEmpty(name))
							sb.Append(new Template2(ResolveTemplate(name), this).Render());
						break;
					}
				}
			}
		}

		#endregion
	}
}
