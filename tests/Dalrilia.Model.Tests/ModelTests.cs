/*
 * Exercises the model's tree of nodes and entities, the period value lists, entity collections,
 * the entity factory, default reports and a few calculation helpers. Nodes given an id go into a
 * static registry through Node.Register. Tests that use the registry pick their own ids and then
 * clear the cache or delete their entities. Entities made by the factory under the root node are
 * deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Links the node and the entity both ways and registers the node, so that lookups by id
        /// such as GetNodesOfType and GetNode can reach it.
        /// </summary>
        private static Node NewNode(int id, NodeType type, ForecastEntity entity)
        {
            Node node = new Node { NodeId = id, NodeType = type, ForecastEntity = entity };
            entity.Node = node;
            Node.Register(node);
            return node;
        }

        [Fact]
        public void Tree_FindsNodesAndEntitiesByTypeAtAnyDepth()
        {
            Node forecast = NewNode(9001, NodeType.StandardForecast, new StandardForecast());
            Node section = NewNode(9002, NodeType.Section, new Section());
            Node folder = NewNode(9003, NodeType.Folder, new Folder());
            Node record = NewNode(9004, NodeType.Record, new Record());
            forecast.AddChild(section);
            section.AddChild(folder);
            folder.AddChild(record);

            // The record is found three levels below the forecast whose id is given.
            Assert.Equal(new[] { record }, Node.GetNodesOfType(9001, NodeType.Record));
            // GetParent walks up through the folder and the section to the forecast, and GetChild
            // finds the folder directly under the section.
            Assert.Same(forecast.ForecastEntity, record.ForecastEntity.GetParent<Forecast>());
            Assert.Same(folder.ForecastEntity, section.ForecastEntity.GetChild<Folder>());

            // Moving a node takes it from its former parent.
            forecast.AddChild(record);
            Assert.Empty(folder.Children);
            // The record now sits directly under the forecast, so it has no folder above it.
            Assert.Null(record.ForecastEntity.GetParent<Folder>());

            // Choosing another database forgets the loaded nodes.
            Node.ClearCache();
            Assert.Null(Node.GetNode(9001));
        }

        [Fact]
        public void ValueList_SumAddsPeriodByPeriodAndBudgetDataKeepsOneListPerCurrencyAndBudget()
        {
            ValueList total = new ValueList();
            // Index -1 holds a value before period 0; other has nothing there, so the sum leaves
            // it at 10.
            total[-1] = 10m;
            total[0] = 1m;
            ValueList other = new ValueList();
            other[0] = 2m;
            other[3] = 5m;
            total.Sum(other);
            // Periods add one by one (1 + 2 = 3), a period set only in other is taken over (5),
            // and an unset period reads 0.
            Assert.Equal(new[] { 10m, 3m, 0m, 5m }, new[] { total[-1], total[0], total[1], total[3] });

            BudgetData data = new BudgetData();
            Currency pound = new Currency();
            Budget budget = new Budget();
            data[pound, budget][0] = 7m;
            Assert.Equal(7m, data[pound, budget][0]);
            // A second, separately made currency reads 0, so each currency instance keeps its own
            // list.
            Assert.Equal(0m, data[new Currency(), budget][0]);
        }

        [Fact]
        public void EntityCollection_KeepsUndeletableItemsAndFollowsTheDefault()
        {
            CurrencyCollection currencies = new CurrencyCollection();
            Currency locked = currencies.AddItem(new Currency { CanDelete = false });
            Currency first = currencies.AddItem(new Currency { CanDelete = true });
            Currency second = currencies.AddItem(new Currency { CanDelete = true });
            currencies.DefaultIndex = 2;

            // The locked item cannot be deleted, so removing it returns false.
            Assert.False(currencies.RemoveItemAt(0));
            Assert.True(currencies.RemoveItemAt(1));
            // Once first is removed, second moves to index 1 and stays the default.
            Assert.Same(second, currencies.DefaultItem);
            Assert.True(currencies.RemoveItemAt(1));
            // Removing the default item leaves no default.
            Assert.Null(currencies.DefaultItem);
            Assert.Same(locked, currencies[0]);
        }

        [Fact]
        public void EntityFactory_NamesTheEntityClassAndCategoryOfANodeType()
        {
            Assert.Equal(typeof(StandardForecast), EntityFactory.GetType(NodeType.StandardForecast));
            Assert.Null(EntityFactory.GetType(NodeType.Unknown));
            Assert.Null(EntityFactory.GetType("StandardForecast"));

            // A node type's category comes from its class's place in the entity hierarchy.
            Assert.Equal(new[] { NodeType.Forecast, NodeType.Forecast, NodeType.Record, NodeType.BudgetData, NodeType.Unknown },
                new[] { NodeType.StandardForecast, NodeType.Consolidation, NodeType.BankAccountRecord, NodeType.BudgetData, NodeType.Assumptions }.Select(EntityFactory.GetCategory).ToArray());
            // A node's category follows its node type in the same way, so a goodwill record counts
            // as a record.
            Assert.Equal(NodeTypeCategory.Record, new Node { NodeType = NodeType.GoodwillRecord }.NodeTypeCategory);
        }
    
        [Fact]
        public void NewForecastAndConsolidation_HaveTheirSettingsBudgetsAndCurrencyAndTheConsolidationSelectsForecasts()
        {
            Forecast forecast = (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT);
            Consolidation group = (Consolidation)EntityFactory.CreateEntity(NodeType.CONSOLIDATION, Node.ROOT);
            try
            {
                Assert.IsType<StandardForecast>(forecast);
                Currency local = forecast.LocalCurrency;
                // The local currency is the first currency in the forecast's settings, and the
                // current budget is the first budget.
                Assert.Same(forecast.Settings.CurrencyCollection[0], local);
                Assert.Same(forecast.Budgets[0], forecast.CurrentBudget);
                Assert.Equal(new[] { NodeType.Budget, NodeType.BudgetActuals }, forecast.Budgets.Take(2).Select(b => b.NodeType).ToArray());
                Assert.Equal("", forecast.IntegrationSettings.Dimension1SelectedSegments);

                // The id lets the minority interest be looked up by 9101 below.
                forecast.Node.NodeId = 9101;
                Referenceable shop = group.ForecastSelection.GetReferenceTo(forecast.Node);
                // Asking again for the same forecast returns the existing reference instead of
                // making a new one.
                Assert.Same(shop, group.ForecastSelection.GetReferenceTo(forecast.Node));
                ForecastConversion conversion = Assert.IsType<ForecastConversion>(shop);
                conversion.MinorityInterest = 20m;
                Assert.Same(group.Node, conversion.SourceNode);
                Assert.Equal("", group.isForecastValidForConsolidation(conversion));
                Assert.Equal(20m, group.GetMinorityInterest(9101));
            }
            finally
            {
                forecast.Delete();
                group.Delete();
            }
        }

        [Fact]
        public void DefaultReports_AreOfTheReportTypesClassAndMadeOncePerBudgetAndOptions()
        {
            StandardForecast forecast = new StandardForecast();
            Budget budget = new Budget { BudgetType = BudgetType.Initial };
            Report pnl = forecast.DefaultReportCollection[NodeType.ProfitAndLoss, budget, null, "", ""];

            Assert.IsType<ProfitAndLoss>(pnl);
            Assert.Equal(new object[] { BudgetType.Initial, NodeType.ProfitAndLoss, forecast }, new object[] { pnl.BudgetType, pnl.ReportType, pnl.Forecast });
            // Reports are kept per indexer arguments: the same arguments return the same report,
            // while changing the first string to "North" gives another.
            Assert.Same(pnl, forecast.DefaultReportCollection[NodeType.ProfitAndLoss, budget, null, "", ""]);
            Assert.NotSame(pnl, forecast.DefaultReportCollection[NodeType.ProfitAndLoss, budget, null, "North", ""]);
            // The variance type comes back as a plain Report rather than a ProfitAndLoss.
            Assert.IsType<Report>(forecast.DefaultReportCollection[NodeType.ProfitAndLossVariance, budget, null, "", ""]);

            // The report's data are its forecast's records in the budget it is made for (the database tells the forecast by that budget's id).
            Report actuals = forecast.DefaultReportCollection[NodeType.ProfitAndLoss, forecast.Budgets[1], null, "", ""];
            Assert.Equal(new[] { budget, forecast.Budgets[1] }, new[] { pnl.Budget, actuals.Budget });
        }

        [Fact]
        public void Statements_TheProfitAndLossAndBalanceSheetViewsTakeTheirMarkedRecordsTheOthersAllTheForecasts()
        {
            NodeType? pnl = NodeType.ProfitAndLossRecord, bs = NodeType.BalanceSheetRecord;
            NodeType[] views =
            {
                NodeType.PROFITANDLOSS, NodeType.ProfitAndLoss, NodeType.ProfitAndLossVariance, NodeType.PlanningPNLDetail,
                NodeType.BALANCESHEET, NodeType.BalanceSheet, NodeType.BalanceSheetVariance,
                NodeType.CashFlow, NodeType.PlanningCashFlow, NodeType.FundsFlow, NodeType.AdjustmentFolder,
            };
            // Profit and loss views map to the profit and loss record type and balance sheet views
            // to the balance sheet record type; the cash flow, funds flow and adjustment folder
            // views give null.
            Assert.Equal(new[] { pnl, pnl, pnl, pnl, bs, bs, bs, null, null, null, null }, views.Select(NodeTypeCategory.StatementNodeType).ToArray());
        }

        [Fact]
        public void BudgetDataNode_FindsTheBudgetDataTheRecordIsEnteredInByItsIdOutsideTheTree()
        {
            Node recordNode = NewNode(9301, NodeType.Record, new Record());
            Record record = (Record)recordNode.ForecastEntity;

            // Saving numbers the node (here by hand); the entry grid's readers find the budget data and its record by that id.
            Node data = record.BudgetDataNode;
            data.NodeId = 9302;
            Node.Register(data);
            BudgetData found = Assert.IsType<BudgetData>(Node.GetNode(9302).Entity);
            Assert.Same(record.DisplayedBudgetData[0], found);
            // The registered node leads to the record's budget data, and the budget data leads
            // back to the record.
            Assert.Same(record, found.Record);
            Assert.Equal(new object[] { NodeType.BudgetData, 9302 }, new object[] { data.NodeTypeCategory, found.NodeId });
            Assert.Empty(recordNode.Children);

            // Shown data made again keep the node and its id; a node loaded for the record is its handle for them.
            record.DisplayedBudgetData = new List<BudgetData> { new BudgetData { Record = record } };
            // Replacing the shown data makes the existing node point at the new first budget data,
            // and the record keeps that node.
            Assert.Same(record.DisplayedBudgetData[0], Node.GetNode(9302).Entity);
            Assert.Same(data, record.BudgetDataNode);
            Node loaded = new Node { NodeId = 9303, NodeType = NodeType.BudgetData, ForecastEntity = new BudgetData() };
            // Setting a loaded node makes it the handle for the current budget data.
            record.BudgetDataNode = loaded;
            Assert.Same(record.DisplayedBudgetData[0], loaded.Entity);
            // Empties the static registry so that ids 9301 to 9303 stay out of later tests.
            Node.ClearCache();
        }

        [Fact]
        public void Calculator_RoundsToTheChosenMultipleAndNamesExcelColumns()
        {
            // Rounds to the nearest multiple, with halves going away from zero: 1234.5 becomes
            // 1235, 123.45 tens become 1230, 12.49 hundreds become 1200 and -1.5 thousands become
            // -2000; a multiple of 0 leaves 12.5 as it is.
            Assert.Equal(new[] { 1235m, 1230m, 1200m, -2000m, 12.5m }, new[] { Calculator.RoundOff(1234.5m, 1), Calculator.RoundOff(1234.5m, 10), Calculator.RoundOff(1249m, 100), Calculator.RoundOff(-1500m, 1000), Calculator.RoundOff(12.5m, 0) });
            // Column indexes count from 0: 25 is Z, 26 starts AA, 701 is ZZ and 702 starts AAA.
            Assert.Equal(new[] { "A", "Z", "AA", "AZ", "BA", "ZZ", "AAA" }, new[] { 0, 25, 26, 51, 52, 701, 702 }.Select(Calculator.GetColumnName).ToArray());
        }

        [Fact]
        public void CompareVersion_ComparesPartByPart()
        {
            // Parts compare as numbers, so 9 < 10 makes 5.9.1 the lower version, although it sorts
            // higher as text.
            Assert.True(Utilities.CompareVersion("5.9.1", "5.10.0") < 0);
            Assert.Equal(0, Utilities.CompareVersion("5.10.0", "5.10.0"));
            // The first part that differs decides, so 6.0 is higher even with fewer parts.
            Assert.True(Utilities.CompareVersion("6.0", "5.10.3") > 0);
        }
    }
}
