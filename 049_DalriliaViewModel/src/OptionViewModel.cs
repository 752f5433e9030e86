/*
 * Base for option view models that gives them two ways to push a change outward through
 * ViewModelFactory. RefreshOtherOptions announces again the options of the parent record or
 * derivation. RefreshData recalculates the parent derivation, if there is one, and then the owning
 * record's values.
 */
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
	public class OptionViewModel : NodeViewModel<Option>
	{
		public OptionViewModel(Option obj)
			: base(obj)
		{
		}

		internal void RefreshOtherOptions()
		{
			// Parents that are neither a record nor a derivation get no option refresh.
			if (ForecastEntity.ParentEntity is Record)
			{
				RecordViewModel recordVM = ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>((Model.Record)ForecastEntity.ParentEntity);
				recordVM.RecordOptionsChanged();
			}
			else if (ForecastEntity.ParentEntity is Derivation)
			{
				DerivationViewModel derivationVM = ViewModelFactory.GetNodeViewModel<DerivationViewModel, Derivation>((Model.Derivation)ForecastEntity.ParentEntity);
				derivationVM.DerivationOptionsChanged();
			}

		}

		internal void RefreshData()
		{
			if (ForecastEntity.ParentEntity is Derivation)
			{
				DerivationViewModel derivationVM = ViewModelFactory.GetNodeViewModel<DerivationViewModel, Derivation>((Model.Derivation)ForecastEntity.ParentEntity);
				derivationVM.RefreshData();
			}
			// The record's values are refreshed for every parent type, so a derivation parent
			// leads to a second record refresh.
			RecordViewModel rvm = ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>(ForecastEntity.Record);
			rvm.RefreshAllValues();
		}

	}
}
