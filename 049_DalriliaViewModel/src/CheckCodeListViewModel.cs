/*
 * Carries a checked flag and an actuals index alongside the name and code held by the
 * CodeListViewModel base, for rows a user can tick in a code list.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    public class CheckCodeListViewModel : CodeListViewModel
    {

        private bool _isChecked;
        /// <summary>
        /// Starts at -1, but the constructor always overwrites it with the caller's value.
        /// </summary>
        private int _currentActualsIndex = -1;

        public CheckCodeListViewModel(string name, int? code, int currentActualsIndex, bool isChecked) 
            : base(name, code)
        {
            _isChecked = isChecked;
            _currentActualsIndex = currentActualsIndex;
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // The value is stored as given, including a repeat of the current one.
                _isChecked = value;
            }
        }

        public int CurrentActualsIndex
        {
            get { return _currentActualsIndex;  }
            set { _currentActualsIndex = value; }
        }

        bool SelectForecastForExport(bool value)
        {
            if (value && _currentActualsIndex >= 0)
            {
                DialogFactory.ShowMessageBoxOk("There is a problem with a Forecast selected: \r\n\r\nYou have selected a Budget Type of 'Actuals' but this forecast is not in actuals", "Export Forecast Data");
            }
            return value;
        }
    }
}
