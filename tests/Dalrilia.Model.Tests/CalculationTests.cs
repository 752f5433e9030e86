/*
 * Builds small forecasts in memory, hangs records under parent records through their nodes, and
 * checks that entered values reach the totals, budgets and bank accounts that depend on them.
 * Values are read through a record's budget data, indexed by currency and budget, which gives a
 * list of period values. The consolidation tests check that each member forecast is taken once and
 * that records are added up by name or GL code. Entities made by the factory under the shared root
 * node are deleted in finally blocks.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// Gives the record one budget data entry and a record-typed node, then attaches that node
        /// to the parent's node so the totals above can find it.
        /// </summary>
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

            // Calculating one child with its dependants also updates the total above, so rent's
            // values are included even though rent was not recalculated.
            rates.CalculateInclDependants();
            ValueList sum = total.DisplayedBudgetData[0][pound, budget];
            // The expected totals read as rent's 100 in each of periods 0 to 2 plus rates' 10
            // spread as 3.33, 3.33 and 3.34, with the rounding remainder in the last period.
            Assert.Equal(new[] { 103.33m, 103.33m, 103.34m }, new[] { sum[0], sum[1], sum[2] });

            rent.DisplayedBudgetData[0][pound, whatIf][1] = 150m;
            // Keeping the what-if changes copies the edited period 1 value of 150 into the budget
            // and then empties the what-if list.
            forecast.ResetWhatIfsKeepChanges();
            Assert.Equal(150m, rent.DisplayedBudgetData[0][pound, budget][1]);
            Assert.Empty(rent.DisplayedBudgetData[0][pound, whatIf].Values);
        }

        [Fact]
        public void MemoDerivation_CalculatesTheTotalAbove()
        {
            Budget budget = new Budget();
            Currency pound = new Currency();
            StandardForecast forecast = new StandardForecast { LocalCurrency = pound, CurrentBudget = budget };
            forecast.Node = new Node { ForecastEntity = forecast };
            Record total = NewRecord(forecast.Node);
            MemoRecord memo = new MemoRecord { DisplayedBudgetData = new List<BudgetData> { new BudgetData() } };
            memo.Node = new Node { ForecastEntity = memo, NodeType = NodeType.MemoRecord };
            total.Node.AddChild(memo.Node);
            // The memo uses its own first budget data, linked back to the memo record before the
            // derivation is fetched from it.
            memo.Memo = memo.DisplayedBudgetData[0];
            memo.Memo.Record = memo;
            memo.Memo.Derivation = memo.Memo.GetDerivation(NodeType.Derivation);

            memo.Memo[pound, budget][0] = 7m;
            // Calculating the derivation passes the memo's 7 in period 0 up to the record above
            // it.
            memo.Memo.Derivation.Calculate(true);
            Assert.Equal(7m, total.DisplayedBudgetData[0][pound, budget][0]);
        }

        [Fact]
        public void Consolidation_TakesEachForecastOnceAndAddsUpTheRecordsAtTheSamePlace()
        {
            Currency pound = new Currency();
            Consolidation group = new Consolidation { Budgets = new List<Budget> { new Budget { BudgetType = BudgetType.Initial } }, LocalCurrency = pound };
            group.Node = new Node { ForecastEntity = group, Name = "Group" };
            // The group's record is named "Sales" and each shop's "sales", so the expected total
            // of 10 + 5 = 15 shows that names match without regard to case.
            NewRecord(group.Node).Node.Name = "Sales";
            foreach (decimal sales in new[] { 10m, 5m })
            {
                Budget budget = new Budget { BudgetType = BudgetType.Initial };
                StandardForecast shop = new StandardForecast { Budgets = new List<Budget> { budget }, LocalCurrency = pound };
                shop.Node = new Node { ForecastEntity = shop };
                Record record = NewRecord(shop.Node);
                record.Node.Name = "sales";
                record.DisplayedBudgetData[0][pound, budget][0] = sales;
                Assert.Equal("", group.isForecastValidForConsolidation(new ForecastConversion { TargetNode = shop.Node }));
                // A second check of the same forecast is expected to be refused, so a member is
                // not counted twice.
                Assert.NotEqual("", group.isForecastValidForConsolidation(new ForecastConversion { TargetNode = shop.Node }));
            }

            // The consolidation's own node is refused as a member.
            Assert.NotEqual("", group.isForecastValidForConsolidation(new ForecastConversion { TargetNode = group.Node }));
            group.RefreshConsolidationValues();
            // The group's first child is the "Sales" record made above, and refreshing writes the
            // summed values into it.
            Record total = (Record)group.Node.Children[0].ForecastEntity;
            Assert.Equal(15m, total.DisplayedBudgetData[0][pound, group.Budgets[0]][0]);

            // The goodwill dialog gets a parameter for each forecast the consolidation adds up.
            Assert.Equal(2, group.ReferencedForecasts.Count());
            // Goodwill parameters are expected one per referenced forecast, in the same order.
            Assert.Equal(group.ReferencedForecasts, new GoodwillParameterCollection(group).GetgoodwillParameters().Select(p => p.ParentNode));
        }

        [Fact]
        public void NewConsolidation_IsBuiltFromItsForecastsByGLCodeOrNameLessMinorityInterest()
        {
            // The factory places both forecasts and the consolidation under the shared root node,
            // so the finally block closes and deletes them.
            Forecast[] shops = { (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT), (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT) };
            Consolidation group = (Consolidation)EntityFactory.CreateEntity(NodeType.CONSOLIDATION, Node.ROOT);
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    Record record = (Record)((Section)shops[i].AddSection()).AddRecord();
                    record.Name = new[] { "Turnover", "Sales" }[i];
                    // Both records share code 4000 but differ in name, so the two ways of matching
                    // below give different results.
                    record.RecordCode01 = "4000";
                    record.DisplayedBudgetData[0][shops[i].LocalCurrency, shops[i].CurrentBudget][0] = new[] { 100m, 250m }[i];
                    // The new consolidation dialog's selection tree checks each forecast.
                    Assert.Equal("", group.isForecastValidForConsolidation((ForecastConversion)group.ForecastSelection.GetReferenceTo(shops[i].Node)));
                }

                group.ConsolidationOptions.ConsolidationType = ConsolidationType.ByGLCode;
                Forecast.Open(group.Node);
                // Matching by GL code merges both records into one, named after the first shop's
                // record and holding 100 + 250 = 350.
                Assert.Equal(new[] { "Turnover" }, group.Records.Select(n => n.Name));
                Assert.Equal(350m, ((Record)group.Records[0].ForecastEntity).DisplayedBudgetData[0].Result[0]);
                Assert.False(group.IsCurrencyConvertionNeeded);

                ((ForecastConversion)group.ForecastSelection.GetReferenceTo(shops[1].Node)).MinorityInterest = 20m;
                shops[1].LocalCurrency.Tla = "EUR";
                group.ConsolidationOptions.ConsolidationType = ConsolidationType.ByName;
                group.RefreshConsolidationValues();
                // Matching by name gives two records, and the second shop's 250 is reduced by its
                // 20% minority interest to 250 × 0.8 = 200.
                Assert.Equal(new[] { 100m, 200m }, group.Records.Select(n => ((Record)n.ForecastEntity).DisplayedBudgetData[0].Result[0]));
                // Giving the second shop a different currency code turns the conversion flag on.
                Assert.True(group.IsCurrencyConvertionNeeded);
            }
            finally
            {
                group.Close();
                group.Delete();
                shops[0].Delete();
                shops[1].Delete();
            }
        }

        [Fact]
        public void BankAccount_TotalsTheDailyReceiptsAndPaymentsOfItsRecords()
        {
            Budget budget = new Budget();
            Currency pound = new Currency();
            StandardForecast forecast = new StandardForecast { LocalCurrency = pound, Budget = budget };
            forecast.Node = new Node { ForecastEntity = forecast };
            BankAccountRecord bank = new BankAccountRecord { Forecast = forecast };
            bank.Node = new Node { ForecastEntity = bank, NodeType = NodeType.BankAccountRecord };
            forecast.Node.AddChild(bank.Node);
            Record sales = NewRecord(forecast.Node);
            Record other = NewRecord(forecast.Node);
            // Only sales is linked to the bank account, so other's 99 in receipts must not appear
            // in the bank's totals.
            sales.BankAccount = bank;
            // Index 1 holds daily receipts and index 2 daily payments, after the budget data that
            // NewRecord puts at index 0.
            sales.DisplayedBudgetData.Add(new DailyCashFlowReceipts());
            sales.DisplayedBudgetData.Add(new DailyCashFlowPayments());
            other.DisplayedBudgetData.Add(new DailyCashFlowReceipts());
            sales.DisplayedBudgetData[1][pound, budget][2] = 40m;
            sales.DisplayedBudgetData[2][pound, budget][2] = -15m;
            other.DisplayedBudgetData[1][pound, budget][2] = 99m;

            Assert.Equal(40m, bank.TotalDCReceipts[pound, budget][2]);
            // The payments result runs from period 0 to the last period set, with the unset
            // periods read as zero.
            Assert.Equal(new[] { 0m, 0m, -15m }, bank.TotalDCPayments.Result.ToArray());
        }
    }
}
