/*
 * Unit tests for the forecast model: where depreciation and provision amounts may be sent, the
 * start-month check on a database, goodwill's total asset value taken from equity records, the
 * period list built from years and frequency, and running bonus totals. Each test builds a small
 * node tree in memory through Add, which links a record and its node both ways and hangs the node
 * under a parent. The tests then assert on what the model methods return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class SettingsAndPayrollTests
    {
        /// <summary>
        /// Gives the record one empty BudgetData so that indexers such as
        /// DisplayedBudgetData[0][currency, budget] have something to read and write. It also
        /// points the new node back at the record so tree walks reach it, and returns the record
        /// for chaining.
        /// </summary>
        private static Record Add(Node parent, Record record, NodeType type)
        {
            record.DisplayedBudgetData = new List<BudgetData> { new BudgetData() };
            record.Node = new Node { ForecastEntity = record, NodeType = type };
            parent.AddChild(record.Node);
            return record;
        }

        [Fact]
        public void SettingsDialog_ListsDestinationsByKindAndChecksTheSapDatabase()
        {
            StandardForecast forecast = new StandardForecast { Node = new Node() };
            Record rent = Add(forecast.Node, new Record(), NodeType.ExpenseRecord);
            Record tax = Add(forecast.Node, new Record(), NodeType.ProvisionRecord);
            Add(rent.Node, new Record(), NodeType.CostOfSaleRecord);

            // Two of the three records qualify as depreciation destinations, and the nested
            // cost-of-sale record is among the candidates. The provisions list holds only the
            // provision record's node.
            Assert.Equal(2, forecast.GetDepreciationDestinations().Count);
            Assert.Equal(new[] { tax.Node }, forecast.GetProvisionsDestinations());

            string start = new DateTime(2026, 4, 1).ToShortDateString();
            // A named database accepts a valid date string, and one with no name is refused. Text
            // that is not a date throws rather than returning false.
            Assert.True(B1_Database.IsValidStartMonth(new B1_Database { DatabaseName = "SBODemo" }, start));
            Assert.False(B1_Database.IsValidStartMonth(new B1_Database(), start));
            Assert.ThrowsAny<FormatException>(() => B1_Database.IsValidStartMonth(new B1_Database { DatabaseName = "SBODemo" }, "not a date"));
        }

        [Fact]
        public void GoodwillTotalAssetValue_TakesTheOpeningElseTheFirstPeriodNotZero()
        {
            Currency pound = new Currency();
            Budget budget = new Budget();
            StandardForecast parent = new StandardForecast { Node = new Node(), LocalCurrency = pound, CurrentBudget = budget };
            parent.Node.ForecastEntity = parent;
            Record capital = Add(parent.Node, new Record(), NodeType.ShareCapitalRecord);
            Record reserve = Add(parent.Node, new CapitalReserveRecord(), NodeType.CapitalReserve);
            // Traced case with no opening value: the reserve's 0 in period 1 does not count, and
            // period 2 gives reserve 20 plus retained earnings 30, so the total is 50.
            Add(parent.Node, new RetainedEarningsRecord(), NodeType.Record).DisplayedBudgetData[0][pound, budget][2] = 30m;
            reserve.DisplayedBudgetData[0][pound, budget][1] = 0m;
            reserve.DisplayedBudgetData[0][pound, budget][2] = 20m;
            GoodwillParameter goodwill = new GoodwillParameter { ParentNode = parent.Node };

            Assert.Equal(50m, goodwill.GetTotalAssetValue());

            // Index -1 holds the opening value. Once it is set, 1000 replaces the 50 taken from
            // period 2.
            capital.DisplayedBudgetData[0][pound, budget][-1] = 1000m;
            Assert.Equal(1000m, goodwill.GetTotalAssetValue());
        }

        [Fact]
        public void Periods_FollowTheYearsAndFrequencyFromTheStart()
        {
            // Two years at quarterly frequency give 8 periods. Index 2 falls two quarters (six
            // months) after the start. Labels are 1-based, so index 7 reads P8.
            StandardForecast forecast = new StandardForecast { NumberOfYears = 2, PeriodFrequency = Frequency.Quarterly, ForecastStartDate = new DateTime(2026, 4, 1) };

            Assert.Equal(8, forecast.Periods.Count);
            Assert.Equal(new DateTime(2026, 10, 1), forecast.Periods[2].Date);
            Assert.Equal("P8", forecast.Periods[7].Label);
        }

        [Fact]
        public void CalculateBonuses_CumulativeBonusesAreTheRunningTotal()
        {
            Employee employee = new Employee { Bonuses = new Bonuses(), CumulativeBonuses = new CumulativeBonuses() };
            employee.Bonuses[0] = 100m;
            employee.Bonuses[2] = 50m;
            // The stale 999 at index 5 must not survive the recalculation, which proves the totals
            // are rebuilt and not added to. The expected values are 100, 100+0 and 100+0+50=150 at
            // indexes 0 to 2, and 0 at index 5.
            employee.CumulativeBonuses[5] = 999m;

            employee.CalculateBonuses();

            Assert.Equal(new[] { 100m, 100m, 150m, 0m }, new[] { 0, 1, 2, 5 }.Select(p => employee.CumulativeBonuses[p]));
        }
    }
}
