/*
 * Wraps a string twice: once as the base model object and once as an editable Literal property
 * that raises change notification only when the new value differs.
 */
namespace Dalrilia.ViewModel
{
    public class StringViewModel : ObjectViewModel<string>
    {
        private string _literal;
        public string Literal
        {
            get
            {
                return _literal;
            }
            set
            {
                if (_literal == value)
                    return;
                _literal = value;
                OnPropertyChanged("Literal");
            }
        }

        public StringViewModel():base("")
        {
            Literal = "";
            IsEnabled = true;
        }

        public StringViewModel(string literal, bool isEnabled = true)
            : base(literal)
        {
            Literal = literal;
            IsEnabled = isEnabled;
        }

        /// <summary>
        /// Does nothing; changes to Literal are already announced by its setter.
        /// </summary>
        public override void Refresh()
        {
        }
    }
}
