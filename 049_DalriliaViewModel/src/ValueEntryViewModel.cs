/*
 * Binds a numeric value entry and passes through its label, format and mask; setting a different
 * value stores it on the model and refreshes data.
 */
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
	public class ValueEntryViewModel : OptionViewModel
	{
		public override string Label
		{
			get { return ForecastEntity.LocalizedLabel; }
		}

		public ValueEntry ValueEntry
		{
			get
			{
				return (ValueEntry)this.ForecastEntity;
			}
		}

		public decimal? Value
		{
			get
			{
				return ValueEntry.Value;
			}
			set
			{
				// Equality on decimal? treats two nulls as equal, so clearing an already empty
				// entry refreshes nothing.
				if (ValueEntry.Value == value)
					return;

				ValueEntry.Value = value;
				RefreshData();
			}
		}

		public override string Format
		{
			get
			{
				return ValueEntry.Format;
			}
		}

		public override string Mask
		{
			get
			{
				return ValueEntry.Mask;
			}
		}

		public ValueEntryViewModel(Option obj)
			: base(obj)
		{
		}
	}
}
