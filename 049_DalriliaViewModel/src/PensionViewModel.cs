/*
 * Edits one pension scheme from the settings' pension scheme collection. It exposes the scheme's
 * employer and employee bandings as BandingCollectionViewModel instances taken from
 * ViewModelFactory.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.Model;

    public class PensionViewModel : CollectionItemViewModel<PensionScheme>
    {
        public PensionScheme Pension
        {
            get
            {
                return this.ForecastEntity;
            }
        }

        public BandingCollectionViewModel EmployerBandingsVM
        {
            get
            {
                // Looked up through the factory on every read rather than stored.
                return ViewModelFactory.GetNodeViewModel<BandingCollectionViewModel, Banding>(this.Pension.EmployerBanding);
            }
        }

        public BandingCollectionViewModel EmployeeBandingsVM
        {
            get
            {
                return ViewModelFactory.GetNodeViewModel<BandingCollectionViewModel, Banding>(this.Pension.EmployeeBanding);
            }
        }

        public override EntityCollection<PensionScheme> Collection
        {
            get { return Forecast.Settings.PensionSchemeCollection; }
        }

        public PensionViewModel(PensionScheme pension)
            : base(pension)
        {

        }


        /// <summary>
        /// Refreshes both banding editors before the base refresh, so the bands shown match the
        /// scheme after a selection change.
        /// </summary>
        public override void Refresh()
        {
            this.EmployerBandingsVM.Refresh();
            this.EmployeeBandingsVM.Refresh();
            base.Refresh();
        }


    }

}
