/*
 * Represents one combo-box entry: a literal that serves as both the base value and the Name, an
 * integer Value and an enabled flag.
 */
namespace Dalrilia.ViewModel
{
    public class ComboViewModel : ObjectViewModel<string>
    {
        private int _id;

        public int Value
        {
            get { return _id; }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (_id == value)
                {
                    return;
                }

                _id = value;
                OnPropertyChanged("Value");
            }
        }

        public ComboViewModel() : base("")
        {
            Name = "";
            Value = 0;
            IsEnabled = true;
        }

        public ComboViewModel(string literal, int value, bool isEnabled = true) : base(literal)
        {
            Name = literal;
            Value = value;
            IsEnabled = isEnabled;
        }

        public override void Refresh()
        {
           
        }
    }
}
