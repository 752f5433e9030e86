/*
 * Pension scheme list that overrides PeriodsTabbedVM to null, so unlike the other collections here
 * it has no periods tab and never subscribes to one.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.Model;

    public class PensionCollectionViewModel : CollectionViewModel<PensionScheme>
    {

        public override TabbedViewModel PeriodsTabbedVM
        {
            get
            {
                return null;
            }
        }

        public PensionCollectionViewModel(PensionSchemeCollection collection)
            : base(collection)
        {

        }

    }

}
