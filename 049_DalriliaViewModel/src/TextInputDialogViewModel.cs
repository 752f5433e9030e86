/*
 * Base for dialogs that ask for one string, which is passed on as UserInput to the OK and Cancel
 * callbacks; this constructor supplies no Next callback. Subclasses provide a label and a default
 * value.
 */
using System;

namespace Dalrilia.ViewModel
{
    public abstract class TextInputDialogViewModel : InputDialogViewModel
    {
        private string _input;

        public abstract string InputLabel { get; }

        public abstract string DefaultValue { get; }

        public string Input
        {
            get
            {
                // A null field falls back to DefaultValue on read, so an input that was never set,
                // or was set to null, shows the default.
                if (_input == null) _input = DefaultValue;
                return _input;
            }
            set
            {
                if (_input == value) return;
                _input = value;
                OnPropertyChanged(() => Input);
                // CanOk and CanCancel are raised as well, because subclasses may derive them from
                // Input.
                OnPropertyChanged(() => CanOk);
                OnPropertyChanged(() => CanCancel);
            }
        }

        public virtual string Comment
        {
            get { return null; }
        }

        protected override object UserInput
        {
            get { return Input; }
        }

        public TextInputDialogViewModel(object obj, Action<object> okAction = null, Action<object> cancelAction = null)
            : base(obj, okAction, cancelAction)
        {
        }
    }
}
