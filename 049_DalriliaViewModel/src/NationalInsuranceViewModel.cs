/*
 * Item view model for one pension scheme. It exposes the scheme's separate employer and employee
 * banding collections as child view models obtained from ViewModelFactory, and resolves its owning
 * collection from the forecast settings. Refreshing the item also refreshes both banding views.
 */
using Dalrilia.Common;
using System.Windows;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class NationalInsuranceViewModel : CollectionItemViewModel<PensionScheme>
    {

        public PensionScheme Pension => ForecastEntity;

        #region Banding VM

        /// <summary>
        /// Each access asks the factory for the node view model of the matching banding collection,
        /// so the employer and employee views are looked up rather than stored here.
        /// </summary>
        public BandingCollectionViewModel EmployerBandingsVM => ViewModelFactory
            .GetNodeViewModel<BandingCollectionViewModel, Banding>(Pension.EmployerBanding);
        public BandingCollectionViewModel EmployeeBandingsVM => ViewModelFactory
            .GetNodeViewModel<BandingCollectionViewModel, Banding>(Pension.EmployeeBanding);

        #endregion

        public override EntityCollection<PensionScheme> Collection => Forecast.Settings.PensionSchemeCollection;

        public NationalInsuranceViewModel(PensionScheme pension) : base(pension)
        {

        }

        #region Overriden Functions

        /// <summary>
        /// The two banding views are refreshed before the base refresh, so their children are
        /// current when the scheme itself is redrawn.
        /// </summary>
        public override void Refresh()
        {
            this.EmployerBandingsVM.Refresh();
            this.EmployeeBandingsVM.Refresh();
            base.Refresh();
        }
        #endregion Overriden Functions


    }


}
