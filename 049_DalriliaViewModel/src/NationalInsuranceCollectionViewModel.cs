/*
 * Pension-scheme collection view model that supplies no periods tab (PeriodsTabbedVM is null) and
 * otherwise uses the base collection behaviour unchanged.
 */
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class NationalInsuranceCollectionViewModel : CollectionViewModel<PensionScheme>
    {
        public override TabbedViewModel PeriodsTabbedVM => null;

        public NationalInsuranceCollectionViewModel(PensionSchemeCollection collection) : base(collection)
        {

        }
    }
}
