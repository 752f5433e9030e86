/*
 * Holds a name and a nullable code, both set once by the constructor and exposed read-only.
 */
namespace Dalrilia.ViewModel
{
    public class HotLinkForecastListViewModel
    {
        private string _name;
        private int? _code;

        public HotLinkForecastListViewModel(string name, int? code)
        {
            _name = name;
            _code = code;
        }
        public string Name
        {
            get { return _name; }
        }
        public int? Code
        {
            get { return _code; }
        }
    }
}
