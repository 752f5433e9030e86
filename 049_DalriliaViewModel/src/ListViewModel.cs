/*
 * Wraps a name that is fixed at construction and exposed read-only.
 */
namespace Dalrilia.ViewModel
{
	public class ListViewModel
	{
		private string _name;
		public ListViewModel(string name)
		{
			_name = name;
		}
		public string Name => _name;
	}
}
