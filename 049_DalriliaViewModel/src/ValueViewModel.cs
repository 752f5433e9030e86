/*
 * Presents one period of a ValueList as a bindable cell, owned by a ValueListViewModel that
 * supplies the visible range and the entry permission. Setting Value writes into the list, and for
 * Result lists in a forecast it also writes into budget or actuals data. It then raises
 * notifications and refreshes the owner and dependent view models. Enabled, visible and font state
 * depend on the actuals index and the list's ActualsMode.
 */
using Dalrilia.Model;
using System;
using Dalrilia.Common;
using MediatorLib;
using System.Linq.Expressions;

namespace Dalrilia.ViewModel
{
	public class ValueViewModel : NodeViewModel<ValueList>
	{
		int _index;
		ValueListViewModel _valueListVM;

		public virtual ValueList ValueList => ForecastEntity;
		public virtual int Index => _index;
		public virtual ValueListViewModel ValueListVM => _valueListVM;

		public override string Label => ValueList.GetPeriodLabel(Index);

		public virtual decimal? Value
		{
			get => ValueList.GetDisplayValue(Index);
			set
			{
				// When the list already holds this value at Index, it skips every write,
				// notification and refresh.
				if (ValueListVM.ValueList[Index] == value)
				{
					return;
				}

				// For a Result in a forecast, periods after the current actuals index also update
				// the budget data held for its currency and Forecast.Budget.
				if (Forecast.CurrentBudget.NodeType == NodeType.Forecast && Index > Forecast.CurrentActualsIndex && ValueList is Result)
				{
					ValueList.BudgetData[((Result)ValueList).Currency, Forecast.Budget].SetValueFromDisplay(Index, value);
				}

				// Periods up to and including the actuals index record an actual instead, using
				// DefaultValue when value is null.
				if (Forecast.CurrentBudget.NodeType == NodeType.Forecast && Index <= Forecast.CurrentActualsIndex && ValueList is Result)
				{
					ValueList.BudgetData.SetActualFromDialog(((Result)ValueList).Currency, Index, value ?? ValueList.DefaultValue, false);
				}

				ValueList.SetValueFromDisplay(Index, value);

				OnPropertyChanged(() => Value);

				if (ValueList is PaymentProfile || ValueList.IsBalance)
				{
					ValueListVM.RefreshValues();
				}
				else
				{
					ValueListVM.RefreshTotal();
				}
				ValueListVM.RefreshValues();
				RefreshOtherData();
			}
		}
		public override string Format => ValueList.Format;
		public override string Mask => ValueList.Mask;
		/// <summary>
		/// Actual periods are editable only in EditableActuals mode, unless the mode is Actual.
		/// Other periods need AllowValueEntry and an index no lower than FirstDataPeriodIndex.
		/// </summary>
		public override bool IsEnabled => (IsActual && ValueList.ActualsMode != ActualsMode.Actual) ? ValueList.ActualsMode == ActualsMode.EditableActuals : (ValueListVM.AllowValueEntry && !(Index < Forecast.FirstDataPeriodIndex));
		/// <summary>
		/// The cell shows only inside the owner's StartIndex to EndIndex window. In Budget mode,
		/// actual periods are hidden unless debug mode is on.
		/// </summary>
		public override bool IsVisible => Index >= ValueListVM.StartIndex && Index <= ValueListVM.EndIndex && ((ValueList.ActualsMode != ActualsMode.Budget) || !IsActual || MainWindowViewModel.MainWindowVM.IsDebugMode);

		public string FontWeight
		{
			get
			{
				if (IsActual)
				{
					// This relies on the enum's ordering: CurrentActuals and every mode after it
					// make actual periods bold.
					if (ValueList.ActualsMode >= ActualsMode.CurrentActuals)
					{
						return "Bold";
					}

					if (MainWindowViewModel.MainWindowVM.IsDebugMode && ValueList.ActualsMode == ActualsMode.Budget)
					{
						return "Thin";
					}
				}
				return "Normal";
			}
		}
		private bool IsActual => Index <= ValueList.CurrentActualsIndex;

		public ValueViewModel(ValueListViewModel valueListVM, int index) : base(valueListVM.ForecastEntity)
		{
			// Registering with the Mediator is what lets FirstPeriodChanged receive its message.
			Mediator.Register(this);
			_valueListVM = valueListVM;
			_index = index;
		}

		internal void RefreshValue()
		{
			OnPropertyChanged(() => Value);
		}


		internal void RefreshValueProperties()
		{
			OnPropertyChanged(() => IsEnabled);
			OnPropertyChanged(() => IsVisible);
			OnPropertyChanged(() => FontWeight);
			OnPropertyChanged(() => Format);
		}

		[MediatorLib.MediatorMessageSink("ForecastFirstDataPeriodChanged", ParameterType = typeof(int))]
		public void FirstPeriodChanged(int FirstPeriod)
		{
			// For example, if the first period becomes 3, cells 0 to 2 are set to 0 through the
			// Value setter, so every write and refresh above runs for each of them.
			if (Index < FirstPeriod)
			{
				Value = 0;
			}
		}

		internal void RefreshLabel()
		{
			OnPropertyChanged(() => Label);
		}

		/// <summary>
		/// Pushes the change outward. Bonuses refresh the cumulative bonuses and, for an employee,
		/// the amended wages. Commission refreshes its derivation. Otherwise the owning record
		/// recomputes, passing the budget data only when it is manually entered and the list is not
		/// SubBudgetData. With no record, the forecast is told that values changed.
		/// </summary>
		internal void RefreshOtherData()
		{
			int startIndex = 0;

			if (ValueList is Bonuses)
			{
				ViewModelFactory.GetValueListViewModel<CumulativeBonuses>(((Bonuses)ValueList).CumulativeBonuses).RefreshValues();
				if (((Bonuses)ValueList).ParentEntity is Employee)
				{
					ViewModelFactory.GetValueListViewModel<AmendedWages>(((Employee)ValueList.ParentEntity).AmendedWages).RefreshValues();
				}
			}
			if (ValueList.BudgetData is Commission)
			{
				ViewModelFactory.GetDerivationViewModel<Derivation>(ValueList.BudgetData.Derivation).RefreshData();
				if (ValueList.BudgetData.ParentEntity is Employee)
				{
					ViewModelFactory.GetValueListViewModel<AmendedWages>(((Employee)ValueList.BudgetData.ParentEntity).AmendedWages).RefreshValues();
				}
			}
			else if (ValueList.Record != null)
			{
				if (ValueList.BudgetData != null && ValueList.BudgetData.Derivation is ManuallyEntered && !(ValueList is SubBudgetData))
				{
					ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>(ValueList.Record).RefreshAllValues(startIndex, new BudgetData[] { ValueList.BudgetData });
				}
				else
				{
					ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>(ValueList.Record).RefreshAllValues(startIndex, new BudgetData[] { });
				}
			}

			else
			{
				ForecastVM.ValuesChanged();
			}

			// Only the topmost open dialog is refreshed, and only when one exists.
			if (MainWindowViewModel.CurrentDialogsVM.Count > 0)
			{
				MainWindowViewModel.CurrentDialogsVM.Peek().Refresh();
			}
		}
	}
}
