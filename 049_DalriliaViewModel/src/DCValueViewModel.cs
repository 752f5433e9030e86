/*
 * Wraps one ValueViewModel as a daily cashflow cell; reading gives the value list's display value,
 * and writing routes the new value by budget type before storing it as the daily cashflow value
 * and refreshing the daily cashflow totals.
 */
using System;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class DCValueViewModel
    {
        private ValueViewModel _valueVM;

        private ValueListViewModel _valueListVM;

        #region Accessors
        public ValueList ValueList
        {
            get { return ValueVM.ValueList; }
        }

        public int Index
        {
            get { return ValueVM.Index; }
        }
        
        public ValueViewModel ValueVM
        {
            get { return _valueVM; }
        }

        public ValueListViewModel ValueListVM
        {
            get { return _valueListVM; }
        }

        public string Format
        {
            get { return ValueList.Format; }
        }

        public string Mask
        {
            get { return ValueList.Mask; }
        }

        public decimal? Value
        {
            get { return ValueList.GetDisplayValue(Index); }
            set
            {
                decimal oldValue = ValueList[Index];
                // A null value never equals the stored decimal, so clearing a cell always goes
                // through.
                if (oldValue == value) return;
                // With the Actuals budget current and a Result list, indexes after
                // CurrentActualsIndex go to the budget value list for the result's currency, while
                // indexes up to it become actuals, with null replaced by DefaultValue; if
                // CurrentActualsIndex is 5, index 5 is an actual and 6 is budget.
                if (ValueList.Forecast.CurrentBudget.NodeType == NodeType.BudgetActuals && Index > ValueList.Forecast.CurrentActualsIndex && ValueList is Result) // Actuals Only Where the new Value come
                {
                    ValueList budgetValueList = ((Result)ValueList).BudgetData[((Result)ValueList).Currency, ValueList.Forecast.Budget];
                    budgetValueList.SetValueFromDisplay(Index, value);
                }
                if (ValueList.Forecast.CurrentBudget.NodeType == NodeType.BudgetActuals && Index <= ValueList.Forecast.CurrentActualsIndex && ValueList is Result) // Actuals Only Where the new Value come
                {
                    ValueList.BudgetData.SetActualFromDialog(((Result)ValueList).Currency, Index, value == null ? ValueList.DefaultValue : (decimal)value, false);

                }
                ValueList.SetDailyCashflowValueFromDisplay(Index, value);
                ValueVM.ForecastVM.DailyCashflowVM.RefreshTotals();
            }
        }
        #endregion

        public DCValueViewModel(ValueViewModel valueVM)
        {
            _valueVM = valueVM;
        }
    }

}
