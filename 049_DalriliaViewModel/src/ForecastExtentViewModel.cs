/*
 * Keeps a year count that the dialog edits and copies it back to the forecast only when the dialog
 * closes with OK. The constructor starts from the forecast's current count, or 0 when there is no
 * forecast. Years raises a change notice only when the value really changes, and cancel and next
 * change nothing.
 */
namespace Dalrilia.ViewModel
{
    using Model;

    /// <summary>
    /// View model of the Forecast Extent dialog: the number of years the forecast covers.
    /// </summary>
    public class ForecastExtentViewModel : DialogViewModel
    {
        private int _years;

        public ForecastExtentViewModel()
            : base(null)
        {
            _years = Forecast == null ? 0 : Forecast.NumberOfYears;
        }

        public override string EnglishName
        {
            get { return "Forecast Extent"; }
        }

        public int Years
        {
            get { return _years; }
            set
            {
                if (_years == value)
                    return;
                _years = value;
                OnPropertyChanged("Years");
            }
        }

        protected override void OnClosingOk()
        {
            // Nothing is stored or saved when there is no forecast or when the count still equals
            // the forecast's.
            if (Forecast != null && Forecast.NumberOfYears != _years)
            {
                Forecast.NumberOfYears = _years;
                Forecast.Save();
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }
}
