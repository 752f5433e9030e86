/*
 * Asks for a different forecast name when an imported forecast's name already exists; OK stays
 * disabled until the input is non-empty and differs from the clashing name passed in.
 */
using System;

namespace Dalrilia.ViewModel
{
    public class ImportRenameDialogViewModel : TextInputDialogViewModel
    {
        private string _defaultValue;
        public override string EnglishName => "Import Forecast";
        /// <summary>
        /// Example: with default "Budget", an input of "", null or "Budget" keeps OK disabled, and
        /// "Budget 2" enables it.
        /// </summary>
        public override bool CanOk => this.Input != null && this.Input != "" && this.Input != this.DefaultValue;
        public override string InputLabel => "Forecast Name";
        public override string Comment => "Forecast name already exists, enter another name:";
        public override string DefaultValue => _defaultValue;
        public ImportRenameDialogViewModel(string defaultValue, Action<Object> okAction = null, Action<Object> cancelAction = null)
            : base(null, okAction, cancelAction)
        {
            _defaultValue = defaultValue;
        }
    }
}
