/*
 * Reads the licence validity and information from Licensing once, when the view model is made, and
 * offers them as properties for the licensing dialog to bind to.
 */
using Aml.Editor.Util;
using Aml.Editor.ViewModels.CAEXEditors;

namespace Aml.Editor.ViewModels.Dialogs
{
    /// <summary>
    /// The licence state that the licensing dialog shows.
    /// </summary>
    public class LicensingViewModel : DialogViewModel
    {
        private bool _isValid;
        private string _information;

        public LicensingViewModel()
        {
            // These values are read only here, so the dialog picks up later changes in Licensing
            // only when a caller assigns IsValid or Information.
            _isValid = Licensing.IsValid;
            _information = Licensing.Information;
        }

        public bool IsValid
        {
            get => _isValid;
            set => Set(ref _isValid, value);
        }

        public string Information
        {
            get => _information;
            set => Set(ref _information, value);
        }
    }
}
