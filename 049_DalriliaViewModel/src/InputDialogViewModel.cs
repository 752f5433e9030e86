/*
 * Base for dialogs that collect one piece of input and hand it to callbacks given at construction.
 * Subclasses supply UserInput. OK, Cancel and Next each pass the current value of UserInput to the
 * matching action, and when that action is null the outcome does nothing more here. Cancel is
 * always offered.
 */
using System;

namespace Dalrilia.ViewModel
{
    public abstract class InputDialogViewModel : DialogViewModel
    {
        public override bool CanCancel
        {
            get { return true; }
        }

        protected Action<object> OkAction { get; private set; }
        protected Action<object> CancelAction { get; private set; }
        protected Action<object> NextAction { get; private set; }

        protected abstract object UserInput { get; }

        public InputDialogViewModel(object obj, Action<object> okAction = null, Action<object> cancelAction = null, Action<object> nextAction = null)
            : base(obj)
        {
            OkAction = okAction;
            CancelAction = cancelAction;
            NextAction = nextAction;
        }

        protected override void OnClosingOk()
        {
            if (OkAction != null) OkAction(UserInput);
        }

        protected override void OnClosingCancel()
        {
            if (CancelAction != null) CancelAction(UserInput);
        }

        protected override void OnNext()
        {
            if (NextAction != null) NextAction(UserInput);
        }
    }
}
