/*
 * Typed view model whose ModelObject casts the base class's stored object back to T.
 */
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
	public class ObjectViewModel<T> : ViewModelBase
	{
		public new T ModelObject => (T)base.ModelObject;

		public ObjectViewModel(T e) : base(e)
		{
		}
	}
}
