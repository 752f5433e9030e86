/*
 * Shows a ForecastSettingsData value list and allows value entry only when the value list's
 * AllowValueEntryInSettings flag is set.
 */
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class ForecastSettingsDataViewModel : ValueListViewModel
    {
        #region Commands
        #endregion

        #region Public Properties

        public override bool AllowValueEntry { get { return ValueList.AllowValueEntryInSettings; } }

        #endregion

        #region Constructors/Cleanup

        public ForecastSettingsDataViewModel(ForecastSettingsData valueList) : base(valueList) { }

        #endregion
    }
}
