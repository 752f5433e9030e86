using System.Collections.Generic;

namespace PELLERIX.Common
{
	/// <summary>
	/// A function that a Template2 calls for an inline tag {name:subFunction key=value ...}; the
	/// parameter values come raw, and the function resolves them through _parentTemplate, the
	/// template that is rendering the tag.
	/// </summary>
	public abstract class TemplateFunction
	{
		protected internal Template2 _parentTemplate;

		public virtual object Resolve(string subFunction, Dictionary<string, string> parameter)
		{
			return null;
		}
	}
}
