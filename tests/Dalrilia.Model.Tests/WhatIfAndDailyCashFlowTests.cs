/*
 * Tests for what-if scaling and for the daily cash flow range of a standard forecast. The first
 * test builds a forecast, a section and a record through EntityFactory. It sets multipliers on the
 * current what-if budget, recalculates, and then resets. The second test checks the day-based
 * range derived from the first daily-cash-flow period index and the forecast's length.
 */
using System;
using System.Collections.Generic;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class WhatIfAndDailyCashFlowTests
    {
        [Fact]
        public void WhatIfs_AreOfferedOnTheTreeAndScaleARecordByItsOwnAndItsSectionsMultipliers()
        {
            Currency pound = new Currency();
            StandardForecast forecast = new StandardForecast { LocalCurrency = pound };
            forecast.Node = new Node { ForecastEntity = forecast, NodeType = NodeType.StandardForecast };
            Section costs = (Section)EntityFactory.CreateEntity(NodeType.Section, forecast.Node, "Costs");
            Record rent = (Record)EntityFactory.CreateEntity(NodeType.Record, costs.Node, "Rent");
            rent.DisplayedBudgetData = new List<BudgetData> { new BudgetData { Record = rent, Forecast = forecast } };
            rent.DisplayedBudgetData[0][pound, forecast.CurrentBudget][0] = 100m;
            Budget whatIf = forecast.CurrentWhatIfBudget;

            Assert.True(rent.IsWhatIfable && costs.IsWhatIfable);
            Assert.False(forecast.IsWhatIfable);
            Assert.Equal(1m, rent.WhatIfMultiplier[whatIf]);
            costs.WhatIfMultiplier[whatIf] = 2m;
            rent.WhatIfMultiplier[whatIf] = 1.5m;
            // The total multiplier is the product along the tree path: section 2 × record 1.5 = 3.
            // After recalculation, the value 100 becomes a what-if result of 300, while the plain
            // result stays 100.
            Assert.Equal(3m, rent.TotalWhatIfMultiplier[whatIf]);

            forecast.CalculateAllBudgetRecords();
            Assert.Equal(300m, rent.DisplayedBudgetData[0].WhatIfResult[0]);
            Assert.Equal(100m, rent.DisplayedBudgetData[0].Result[0]);

            // Resetting brings the total multiplier back to 1 and clears the what-if result to 0.
            forecast.ResetWhatIfs();
            Assert.Equal(1m, rent.TotalWhatIfMultiplier[whatIf]);
            Assert.Equal(0m, rent.DisplayedBudgetData[0].WhatIfResult[0]);
        }

        [Fact]
        public void DailyCashFlow_RunsDayByDayInWholeMonthsFromItsFirstPeriodToTheForecastsEnd()
        {
            // With monthly periods from a year's start, FirstDCPeriodIndex 3 starts the daily
            // range at the fourth month. The nine months to the year's end hold
            // 30+31+30+31+31+30+31+30+31 = 275 days, so index 274 is the year's final day.
            StandardForecast forecast = new StandardForecast { NumberOfYears = 1, PeriodFrequency = Frequency.Monthly, ForecastStartDate = new DateTime(2026, 1, 1), FirstDCPeriodIndex = 3 };

            Assert.Equal(new DateTime(2026, 4, 1), forecast.DailyCashFlowStartDate);
            Assert.Equal(9, forecast.NumberOfDailyCashFlowMonths);
            Assert.Equal(275, forecast.NumberOfPeriodsInDays);
            Assert.Equal(new DateTime(2026, 12, 31), forecast.DailyPeriods[274].Date);
        }
    }
}
