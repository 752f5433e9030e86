/*
 * Wraps one Currency for editing, exposing its Symbol and Tla and naming the forecast settings'
 * currency collection as the list it belongs to. Each setter writes to the model and raises a
 * change only when the value differs.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;

    public class CurrencyViewModel : CollectionItemViewModel<Currency>
    {

        /// <summary>
        /// Always the currency collection of the current forecast's settings.
        /// </summary>
        public override EntityCollection<Currency> Collection
        {
            get { return Forecast.Settings.CurrencyCollection; }
        }

        public string Symbol
        {
            get
            {
                return this.ForecastEntity.Symbol;
            }
            set
            {
                // An equal value skips both the write and the notification.
                if (this.ForecastEntity.Symbol != value)
                {
                    this.ForecastEntity.Symbol = value;
                    this.OnPropertyChanged(() => this.Symbol);
                }
            }
        }

        public string Tla
        {
            get
            {
                return this.ForecastEntity.Tla;
            }
            set
            {
                if (this.ForecastEntity.Tla != value)
                {
                    this.ForecastEntity.Tla = value;
                    this.OnPropertyChanged(() => this.Tla);
                }
            }
        }

        public CurrencyViewModel(Currency currency)
            : base(currency)
        {
        }

    }

}
