/*
 * Sets up a one-year standard forecast with a single budget and currency, then runs the sample
 * data, employee memo and PAYE balance routines and checks the period values they leave behind.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class SampleDataTests
    {
        private static StandardForecast NewForecast(Budget budget, Currency pound)
        {
            StandardForecast forecast = new StandardForecast { Budgets = new List<Budget> { budget }, CurrentBudget = budget, LocalCurrency = pound, NumberOfYears = 1 };
            forecast.Node = new Node { ForecastEntity = forecast, NodeType = NodeType.StandardForecast };
            return forecast;
        }

        [Fact]
        public void AddSampleData_PutsASampleRecordWithAValueEachPeriodInANewSectionWhenThereIsNone()
        {
            Budget budget = new Budget();
            Currency pound = new Currency();
            StandardForecast forecast = NewForecast(budget, pound);

            forecast.AddSampleData();
            // On the second call the section made by the first is reused, and the new record gets
            // "(2)" after its name.
            forecast.AddSampleData();

            Node section = Assert.Single(forecast.Node.Children);
            Assert.Equal(new[] { "Sample Record", "Sample Record (2)" }, section.Children.Select(c => c.Name));
            ValueList values = ((Record)section.Children[0].ForecastEntity).DisplayedBudgetData[0][pound, budget];
            // The sample values add up to 1200 over periods 0 to 11, and period 12, the first
            // period of a second year, stays 0.
            Assert.Equal(1200m, values.GetDisplayedTotal(0, 11));
            Assert.Equal(0m, values[12]);
        }

        [Fact]
        public void UpdateEmployeeMemo_CountsTheNamedEmployeesInTheirPeriodsOnly()
        {
            Budget budget = new Budget();
            Currency pound = new Currency();
            StandardForecast forecast = NewForecast(budget, pound);
            // The two employee entries differ only in case and overlap in period 2.
            foreach (Employee employee in new[] { new Employee { Name = "Drivers", NumberOfEmployees = 2, FromPeriodIndex = 1, ToPeriodIndex = 2 }, new Employee { Name = "drivers", NumberOfEmployees = 1, FromPeriodIndex = 2, ToPeriodIndex = 3 } })
            {
                forecast.Node.AddChild(new Node { ForecastEntity = employee });
            }

            MemoRecord memo = new MemoRecord { Name = "Drivers", Memo = new BudgetData() };
            MemoRecord other = new MemoRecord { Name = "Vans", Memo = new BudgetData() };
            foreach (MemoRecord record in new[] { memo, other })
            {
                record.Node = new Node { ForecastEntity = record, NodeType = NodeType.MemoRecord };
                forecast.Node.AddChild(record.Node);
                // Each memo starts with 9 in period 0, so any overwriting can be seen.
                record.Memo[pound, budget][0] = 9m;
            }

            EmployeeDetailImporter.UpdateEmployeeMemo(forecast);

            ValueList drivers = memo.Memo[pound, budget];
            // Both entries count in their periods inclusive and add up in period 2 (2 + 1 = 3);
            // the name match ignores case, and the 9 in period 0 is replaced by 0.
            Assert.Equal(new[] { 0m, 2m, 3m, 1m, 0m }, Enumerable.Range(0, 5).Select(p => drivers[p]));
            // A memo named after no employee keeps its value.
            Assert.Equal(9m, other.Memo[pound, budget][0]);
        }

        [Fact]
        public void PayeeCorrection_MakesTheBalanceItsOpeningPlusTheMovementsToEachPeriod()
        {
            Budget budget = new Budget();
            Currency pound = new Currency();
            StandardForecast forecast = NewForecast(budget, pound);
            BudgetData deducted = new BudgetData();
            BudgetData paid = new TotalPAYEPayments();
            BudgetData balance = new BudgetData { IsBalance = true };
            // The balance is the third budget data, marked with IsBalance, and the payments are a
            // TotalPAYEPayments entry.
            forecast.PAYERecord = new PAYERecord { Forecast = forecast, DisplayedBudgetData = new List<BudgetData> { deducted, paid, balance } };
            deducted[pound, budget][0] = 100m;
            deducted[pound, budget][1] = 120m;
            paid[pound, budget][1] = -100m;
            balance[pound, budget][-1] = 30m;
            // Period 0 starts at 999 so that the recalculation can be seen replacing it.
            balance[pound, budget][0] = 999m;

            forecast.PAYERecord.CorrectingPayeeBalance(forecast.LocalCurrency, forecast.CurrentBudget);

            ValueList values = balance[pound, budget];
            // From the opening 30, period 0 is 30 + 100 = 130 and period 1 is 130 + 120 - 100 =
            // 150; with no later movements, period 11 stays at 150.
            Assert.Equal(new[] { 30m, 130m, 150m, 150m }, new[] { values[-1], values[0], values[1], values[11] });
        }
    }
}
