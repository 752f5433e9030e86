/*
 * Wraps a derivation for display, exposing its option view models, its budget data and, when the
 * derivation is selectable, a selection tree. Option changes come in through
 * DerivationOptionsChanged, which raises the option list again and refreshes each option.
 * RefreshData also rebuilds the budget value lists and the record's values when budget data
 * exists. Child view models are obtained from ViewModelFactory on every read rather than held in
 * fields.
 */
using System.Collections.ObjectModel;

using Dalrilia.Model;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
	public class DerivationViewModel : NodeViewModel<Derivation>, ISelectionTreeViewModel<SelectionTreeItemViewModel>
	{
		public Derivation Derivation
		{
			get
			{
				return ForecastEntity;
			}
		}

		public ObservableCollection<OptionViewModel> DerivationOptionVMs
		{
			get
			{
				return ViewModelFactory.GetOptionViewModels(Derivation.DerivationOptions);
			}
		}

		public BudgetDataViewModel BudgetDataViewModel
		{
			get { return ViewModelFactory.GetBudgetDataViewModel(Derivation.BudgetData); }
		}
		public bool ShowSelectionTree
		{
			// The tree stays hidden for consolidations even when the derivation is selectable.
			get { return !IsConsolidation && Derivation is ISelectable; }
		}
		public string SelectionName
		{
			get { return ((Derivation is ISelectable) ? Localization.GetLocalizedLabel(((ISelectable)Derivation).DataNodeType, null) : null); }
		}
		public ObservableCollection<SelectionTreeItemViewModel> SelectionTree
		{
			get
			{
				if (!(Derivation is ISelectable))
					return null;
				Selection selection = ((ISelectable)Derivation).Selection;
				// The tree has exactly one top-level item: a reference to the selection's root
				// node, wrapped as a view model.
				return ViewModelFactory.GetViewModels<SelectionTreeItemViewModel, Referenceable>(new Referenceable[] { selection.GetReferenceTo(selection.SelectionTreeRootNode) });
			}
		}
		public SelectionTreeItemViewModel SelectedItemVM { get; set; }

		public DerivationViewModel(Derivation derivation)
			: base(derivation)
		{
		}

		internal void RefreshData()
		{
			Refresh();
			DerivationOptionsChanged();
			// Without budget data only the derivation and its options refresh; no value lists or
			// record values are recalculated.
			if (Derivation.BudgetData != null)
			{
				ViewModelFactory.GetBudgetDataViewModel(Derivation.BudgetData).RefreshValueLists();
				ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>(Derivation.Record).RefreshAllValues(0, Derivation.BudgetData);
			}
		}

		internal void DerivationOptionsChanged()
		{
			OnPropertyChanged(() => DerivationOptionVMs);
			foreach (OptionViewModel viewModel in DerivationOptionVMs)
			{
				viewModel.Refresh();
			}
		}

		internal void RefreshSelectionTree()
		{
			OnPropertyChanged(() => SelectionTree);
		}
	}
}
