/*
 * Wraps one sales tax rate and names the forecast settings' sales tax rate collection as the list
 * it belongs to.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;

    public class TaxRateViewModel : CollectionItemViewModel<SalesTaxRate>
    {
        public override EntityCollection<SalesTaxRate> Collection
        {
            get { return Forecast.Settings.SalesTaxRateCollection; }
        }


        public TaxRateViewModel(SalesTaxRate taxRate)
            : base(taxRate)
        {
        }



    }

}
