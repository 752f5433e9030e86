/*
 * Minimal node view model that exposes its wrapped forecast entity as Forecast.
 */
namespace Dalrilia.ViewModel
{
    public class EmptyViewModel : NodeViewModel<Model.Forecast>
    {
        public override Model.Forecast Forecast { get { return ForecastEntity; } }

        public EmptyViewModel(Model.Forecast forecast) : base(forecast)
        {

        }
    }
}
