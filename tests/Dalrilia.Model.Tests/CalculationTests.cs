using System.Collections.Generic;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class CalculationTests
    {
        private static Record NewRecord(Node parent)
        {
            Record record = new Record { DisplayedBudgetData = new List<BudgetData> { new BudgetData() } };
            record.Node = new Node { ForecastEntity = record, NodeType = NodeType.Record };
            parent.AddChild(record.Node);
            return record;
        }

        [Fact]
        public void Calculate_TotalsTheRecordsBelowAndKeptWhatIfsBecomeTheBudget()
        {
            Budget budget = new Budget { BudgetType = BudgetType.Initial };
            Budget whatIf = new Budget { BudgetType = BudgetType.What };
            Currency pound = new Currency();
            StandardForecast forecast = new StandardForecast { Budgets = new List<Budget> { budget, whatIf }, CurrentBudget = budget, LocalCurrency = pound };
            forecast.Node = new Node { ForecastEntity = forecast };
            Record total = NewRecord(forecast.Node);
            Record rent = NewRecord(total.Node);
            Record rates = NewRecord(total.Node);
            rent.DisplayedBudgetData[0][pound, budget].SetAllFromDisplay(100m, 0, 2);
            rates.DisplayedBudgetData[0][pound, budget].SetTotalFromDisplay(10m, 0, 2);

            rates.CalculateInclDependants();
            ValueList sum = total.DisplayedBudgetData[0][pound, budget];
            Assert.Equal(new[] { 103.33m, 103.33m, 103.34m }, new[] { sum[0], sum[1], sum[2] });

            rent.DisplayedBudgetData[0][pound, whatIf][1] = 150m;
            forecast.ResetWhatIfsKeepChanges();
            Assert.Equal(150m, rent.DisplayedBudgetData[0][pound, budget][1]);
            Assert.Empty(rent.DisplayedBudgetData[0][pound, whatIf].Values);
        }
    }
}
