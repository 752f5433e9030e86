/*
 * Typed wrapper whose only role is to restrict the constructor to a given ValueList subtype.
 */
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
	public class ValueListViewModel<T> : ValueListViewModel
		where T : ValueList
	{
		public ValueListViewModel(T valueList)
			: base(valueList)
		{
		}
	}
}
