/*
 * Holds a display name paired with an optional integer code. Both values are set once by the
 * constructor and exposed read-only, and a null code passes through unchanged.
 */
namespace Dalrilia.ViewModel
{
    public class CodeListViewModel
    {
        #region Constructor

        public CodeListViewModel(string name, int? code)
        {
            _name = name;
            _code = code;
        }
        #endregion // Constructor

        #region Properties

        public string Name
        {
            get { return _name; }
        }

        public int? Code
        {
            get { return _code; }
        }
        #endregion // Properties

        #region Fields

        private string _name;
        private int? _code;
        #endregion // Fields
    }
}
