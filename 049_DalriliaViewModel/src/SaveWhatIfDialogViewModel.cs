/*
 * Dialog for saving a What If budget as a new forecast, reusing the Save As dialog with "Copy No
 * Values" passed with true and "Save As Forecast" passed with false.
 */
using Dalrilia.Model;
using System;

namespace Dalrilia.ViewModel
{
    public class SaveWhatIfDialogViewModel : SaveAsDialogViewModel
    {
        public override string EnglishName => "Save What If Budget As Forecast";
        public SaveWhatIfDialogViewModel(Node node, Action<Object> okAction = null, Action<Object> cancelAction = null)
            : base(node, okAction, cancelAction, "Copy No Values", true, "Save As Forecast", false)
        {
        }

    }
}
