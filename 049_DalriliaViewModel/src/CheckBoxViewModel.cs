/*
 * Presents a boolean option as a checkbox whose label comes from the entity and which is disabled
 * only for a sales-tax-included option.
 */
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
	public class CheckBoxViewModel : OptionViewModel
	{
		public override bool IsEnabled
		{
			get
			{
				return !(ForecastEntity is SalesTaxIncludedOption);
			}
		}

		public override string Label
		{
			get
			{
				return ForecastEntity.LocalizedLabel;
			}
		}

		public bool IsChecked
		{
			get
			{
				return ((BooleanOption)this.ForecastEntity).IsSelected;
			}
			set
			{
				// Setting the value it already holds returns early, so no data refresh runs.
				if (((BooleanOption)this.ForecastEntity).IsSelected == value)
					return;

				((BooleanOption)this.ForecastEntity).IsSelected = value;
				RefreshData();
			}
		}

		public CheckBoxViewModel(BooleanOption obj)
			: base(obj)
		{
		}
	}
}
