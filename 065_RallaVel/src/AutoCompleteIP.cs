using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaVel
{
    /// <summary>
    /// The transfer dialog's address box: an editable drop-down of the addresses used before, that
    /// tells its owner when Enter is pressed.
    /// </summary>
    internal class AutoCompleteIP : ComboBox
    {
        public event Action<object> EnterKeyDown;

        public AutoCompleteIP()
        {
            IsEditable = true;
            IsTextSearchEnabled = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                EnterKeyDown?.Invoke(this);
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>The text box inside the drop-down, once its template is applied.</summary>
        public TextBox GetInnerTextBox()
        {
            ApplyTemplate();
            return Template?.FindName("PART_EditableTextBox", this) as TextBox;
        }
    }
}
