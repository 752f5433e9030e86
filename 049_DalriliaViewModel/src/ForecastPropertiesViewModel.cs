/*
 * Exposes a forecast's stored settings as read-only values for a properties view, reading each one
 * from the "vForecast" view when accessed and caching nothing. Each getter names itself through a
 * lambda, so its property name must match a column name. Type and frequency columns are unboxed to
 * int and wrapped in view models from ViewModelFactory.
 */
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class ForecastPropertiesViewModel : EntityPropertiesViewModel
    {
        public ForecastPropertiesViewModel(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// The lambda refers to this property only for its name; it is never invoked, so there is
        /// no recursion.
        /// </summary>
        public object ForecastStartDate => this.GetProperty(() => this.ForecastStartDate);
        /// <summary>
        /// Unboxing to int throws if GetProperty returns null, which happens when the lookup fails.
        /// </summary>
        public object ForecastType => ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>((NodeType)(int)this.GetProperty(() => this.ForecastType));
        public object NumberOfYears => this.GetProperty(() => this.NumberOfYears);
        public object FirstDataPeriodIndex => this.GetProperty(() => this.FirstDataPeriodIndex);
        public object CycleFrequency => ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(Frequency.ToObject((int)this.GetProperty(() => this.CycleFrequency)));
        public object PeriodFrequency => ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(Frequency.ToObject((int)this.GetProperty(() => this.PeriodFrequency)));
        public object CurrentActualsIndex => this.GetProperty(() => this.CurrentActualsIndex);
        public object SubHeading => this.GetProperty(() => this.SubHeading);
        public object CompanyName => this.GetProperty(() => this.CompanyName);
        public object Currency => this.GetProperty(() => this.Currency);
        public object DecimalPlaces => this.GetProperty(() => this.DecimalPlaces);

        /// <summary>
        /// Replaces the table name resolved in the base constructor, so every read here goes to
        /// vForecast.
        /// </summary>
        protected override string Table => "vForecast";
    }
}
