// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter): the event that
// a grid raises when an edited cell value fails its editor's constraint; the handler may replace the message.
// Nothing is edited on screen here, so only a caller of RaiseEditModeValidationError raises it.
using System;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public partial class DataPresenterBase
    {
        public event EventHandler<EditModeValidationErrorEventArgs> EditModeValidationError;

        protected internal string RaiseEditModeValidationError(Cell cell, string message)
        {
            var args = new EditModeValidationErrorEventArgs(cell, message);
            EditModeValidationError?.Invoke(this, args);
            return args.ErrorMessage;
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class EditModeValidationErrorEventArgs : EventArgs
    {
        public EditModeValidationErrorEventArgs(Cell cell, string errorMessage)
        {
            Cell = cell;
            ErrorMessage = errorMessage;
        }

        public Cell Cell { get; private set; }

        public string ErrorMessage { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>A field with no property of the data item behind it (012's filler column).</summary>
    public class UnboundField : Field
    {
    }
}
