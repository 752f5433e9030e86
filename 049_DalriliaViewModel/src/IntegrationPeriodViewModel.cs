/*
 * Represents one forecast period's row in an integration mapping. The row shows the label of the
 * forecast period at its index and records which entry of a shared period list is selected for it.
 * Changing that selection persists the whole mapping through the shared settings object.
 */
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    public class IntegrationPeriodViewModel : ViewModelBase
    {
        private int _index;
        private ObservableCollection<IntegrationPeriodViewModel> _map;
        private int _selectedIndex;
        private IIntegrationSettings _sage50VM;
        private ObservableCollection<StringViewModel> _integrationPeriods;

        /// <summary>
        /// _index must be within the bounds of the forecast's Periods, or reading the label throws.
        /// </summary>
        public override string Label => Sage50VM.Forecast.Periods[_index].Label;

        public int SelectedPeriod
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }

                _selectedIndex = value;
                // Each real change saves the data field map at once. No property change
                // notification is raised here.
                Sage50VM.SaveDataFieldMap();
            }
        }

        public IIntegrationSettings Sage50VM => _sage50VM;

        public ObservableCollection<StringViewModel> IntegrationPeriods => _integrationPeriods;

        public IntegrationPeriodViewModel
        (int selectedIndex, IIntegrationSettings sage50VM, ObservableCollection<StringViewModel> periods,
            int index, ObservableCollection<IntegrationPeriodViewModel> map) : base(null)
        {
            _index = index;
            // The initial selection is written to the field directly, so constructing a row does
            // not trigger a save.
            _selectedIndex = selectedIndex;
            _sage50VM = sage50VM;
            _integrationPeriods = periods;
            _map = map;
        }
    }
}
