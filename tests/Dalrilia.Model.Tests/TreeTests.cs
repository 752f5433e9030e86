/*
 * Exercises the forecast model's node tree: reordering, reparenting and deleting nodes,
 * case-insensitive unique naming, XML export and re-import of a forecast, adding sections,
 * folders, departments and formula items, and the depth-limited type search. Each fact builds a
 * small tree with the Add helper, mostly under a fresh Node so it stays out of the shared root.
 * The export and department facts hang their forecasts under Node.ROOT and delete them at the end,
 * so the next fact does not see them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

// The tests share the model's static tree (Node.ROOT and the loaded nodes), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dalrilia.Model.Tests
{
    public class TreeTests
    {
        /// <summary>
        /// Links node and entity in both directions and gives both the same name before attaching,
        /// so code reaching the pair from either side sees one consistent name.
        /// </summary>
        private static Node Add(Node parent, string name, NodeType type, ForecastEntity entity)
        {
            Node node = new Node { Name = name, NodeType = type, ForecastEntity = entity };
            entity.Node = node;
            entity.Name = name;
            parent.AddChild(node);
            return node;
        }

        [Fact]
        public void Moves_KeepTheOrderAndNamesStayUniqueAmongSiblings()
        {
            Node forecast = Add(new Node(), "Shop", NodeType.StandardForecast, new StandardForecast());
            Node costs = Add(forecast, "Costs", NodeType.Section, new Section());
            Node folder = Add(costs, "Premises", NodeType.Folder, new Folder());
            Node rent = Add(folder, "Rent", NodeType.Record, new Record());
            Node rates = Add(folder, "Rates", NodeType.Record, new Record());

            // Folder order starts Rent, Rates. One MoveUp puts Rates first. The later MoveDown
            // only restores Rent, Rates if the second MoveUp, made on the first child, leaves it
            // in place.
            rates.MoveUp();
            Assert.Equal(new[] { rates, rent }, folder.Children);
            rates.MoveUp();
            rates.MoveDown();
            Assert.Equal(new[] { rent, rates }, folder.Children);

            // A sibling named Rent exists, so asking for "rent" keeps that spelling and adds a
            // counter, giving "rent (2)". The same case-blind comparison makes "RATES" clash with
            // Rates.
            Assert.Equal("rent (2)", rates.GetUniqueSiblingName("rent"));
            Assert.False(Node.IsUniqueChildrenName("RATES", folder));
            // Only the Costs section is expected, so neither Rent's current folder nor the
            // forecast is offered as a new parent.
            Assert.Equal(new[] { costs }, rent.GetValidParents());

            // LevelUp moves Rent into the folder's parent and appends it after the folder. The
            // Forecast type search is expected to stop at the StandardForecast node, and
            // ParentNodes lists the nearest ancestor first.
            rent.LevelUp();
            Assert.Equal(new[] { folder, rent }, costs.Children);
            Assert.Same(forecast, rent.GetParentNodeOfType(NodeType.Forecast));
            Assert.Equal(new[] { costs, forecast }, rent.ParentNodes.Take(2));

            // MoveRecordTo appends Rent at the end of the folder, behind Rates.
            rent.MoveRecordTo(folder);
            Assert.Equal(new[] { rates, rent }, folder.Children);

            // Deleting the folder detaches it from Costs and marks the entities below it as
            // deleted, including Rent, which is back inside it.
            folder.DeleteTree();
            Assert.Empty(costs.Children);
            Assert.True(rent.ForecastEntity.IsDeleted);
        }

        [Fact]
        public void XmlExportThenImport_GivesTheTreeAndValuesUnderTheNewName()
        {
            Budget budget = new Budget { Name = "Budget", NodeType = NodeType.Budget, BudgetType = BudgetType.Initial };
            Node forecast = Add(Node.ROOT, "Shop", NodeType.StandardForecast, new StandardForecast { Budgets = new List<Budget> { budget }, LocalCurrency = new Currency(),
                NumberOfYears = 2, PeriodFrequency = Frequency.Quarterly, CycleFrequency = Frequency.Annually, ForecastStartDate = new System.DateTime(2024, 4, 1) });
            // ExportToXml looks the forecast up by this id, so the node gets a fixed id and is
            // registered before the export.
            forecast.NodeId = 9101;
            Node.Register(forecast);
            Record rent = new Record { DisplayedBudgetData = new List<BudgetData> { new BudgetData() } };
            Add(Add(forecast, "Costs", NodeType.Section, new Section()), "Rent", NodeType.Record, rent);
            // Puts 450 at index 2 of the record's values for the local currency and this budget.
            // The imported copy must show it in its own Result at the same index.
            rent.DisplayedBudgetData[0][((Forecast)forecast.ForecastEntity).LocalCurrency, budget][2] = 450m;
            // A fixed file name in the temp folder, so each run overwrites the last export.
            string path = Path.Combine(Path.GetTempPath(), "dalrilia-forecast.xml");

            Importer.ExportToXml(9101, path);
            Importer.ImportFromXml(path, "Shop copy");

            // The import adds a second forecast under Node.ROOT named "Shop copy", found here by
            // that name beside the original.
            Node copy = Node.ROOT.Children.Single(n => n.Name == "Shop copy");
            Forecast copied = (Forecast)copy.ForecastEntity;
            Node copiedRent = copy.Children[0].Children[0];
            Assert.Equal(new object[] { NodeType.Section, "Rent", BudgetType.Initial }, new object[] { copy.Children[0].NodeType, copiedRent.Name, copied.Budgets[0].BudgetType });
            Assert.Equal(450m, ((Record)copiedRent.ForecastEntity).DisplayedBudgetData[0].Result[2]);
            // Two years of quarterly periods gives 8. From an April start, index 1 is July, index
            // 2 is October and index 3 is the following January.
            Assert.Equal(new object[] { 8, new System.DateTime(2025, 1, 1), Frequency.Annually }, new object[] { copied.Periods.Count, copied.Periods[3].Date, copied.CycleFrequency });
            // Both forecasts hang under the shared Node.ROOT, so both are removed to keep later
            // facts from seeing them.
            forecast.DeleteTree();
            copy.DeleteTree();
        }

        [Fact]
        public void Adding_NamesNewNodesUniquelyAndPutsFormulaPartsAfterTheSelection()
        {
            Node forecast = Add(new Node(), "Shop", NodeType.StandardForecast, new StandardForecast());
            // AddSection is reached through the ICanAddSection interface and returns the base
            // entity type, hence the cast to Section.
            Section section = (Section)((ICanAddSection)forecast.ForecastEntity).AddSection();
            // The first folder takes the default name, so the second must get "New Folder (2)".
            section.AddFolder();
            Folder second = (Folder)section.AddFolder();
            Assert.Equal(new[] { "New Folder", "New Folder (2)" }, section.Node.Children.Select(n => n.Name));
            // The second folder is the last of two, so it can move up but not down. A folder
            // accepts records but not sections.
            Assert.True(second.Node.CanAddRecord && !second.Node.CanAddSection && second.Node.CanMoveUp && !second.Node.CanMoveDown);
            // Forecast is expected to resolve to the owning forecast entity two levels up.
            Assert.Same(forecast.ForecastEntity, second.Forecast);

            FormulaDetails formula = new FormulaDetails();
            formula.AddItem(NodeType.FLOATINGNUMBER, 2m, null);
            formula.AddItem(NodeType.FLOATINGNUMBER, 5m, null);
            Node first = formula.FormulaOperands.First().Node;
            // Passing the node of the 2 as the selection puts the parenthesis right after it,
            // ahead of 5, instead of at the end.
            formula.AddItem(NodeType.LEFT_PARENTHESIS, null, first);
            // A number operand is named by its value and the parenthesis by its node type's name.
            Assert.Equal(new[] { "2", "LEFT_PARENTHESIS", "5" }, formula.FormulaOperands.Select(o => o.Name));
            // Once deleted, the same node can no longer be deleted. After Clear, there is nothing
            // left to clear.
            formula.DeleteItem(first);
            Assert.False(formula.CanDeleteItem(first));
            formula.Clear();
            Assert.False(formula.CanClear());
        }

        [Fact]
        public void AddDepartment_OnASectionTheUserAdded_PutsTheDepartmentAndItsSalesAndCostSectionsBelowIt()
        {
            // This forecast comes from EntityFactory under the shared Node.ROOT, so the finally
            // block deletes it even when an assertion fails.
            Forecast shop = (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT);
            try
            {
                Node section = shop.AddSection().Node;
                Assert.True(section.CanAddDepartment);

                // As the explorer's Add Department does, with the dialog's name and gross profit choice.
                Node department = ((ICanAddDepartment)section.Entity).AddDepartment("North").Node;
                // Both sections name the department as their parent. The assertions below only
                // check that parent link and the entity types, not where the sections land among
                // the department's children.
                ForecastEntity sales = ((CustomizableAddableSection)section.Entity).AddSection(department, "North Sales", NodeType.SalesSection, department.OrderIndex + 1);
                ForecastEntity cost = ((CustomizableAddableSection)section.Entity).AddSection(department, "North Cost", NodeType.CostSection, department.OrderIndex + 1);
                ((Section)sales).AddNewDepartment(department.NodeId, true);
                ((Section)cost).AddNewDepartment(department.NodeId, true);

                // After AddNewDepartment with true for both sections, the cost section is expected
                // to show the department percentage.
                Assert.Equal(new[] { section, department, department }, new[] { department.ParentNode, sales.Node.ParentNode, cost.Node.ParentNode });
                Assert.True(sales is SalesSection && cost is CostSection && ((Section)cost).ShowDepartmentPercentage);
                // A PnLSection refuses departments. A bare node holding only that entity is enough
                // to ask.
                Assert.False(new Node { ForecastEntity = new PnLSection() }.CanAddDepartment);
            }
            finally
            {
                shop.Delete();
            }
        }

        [Fact]
        public void SelectionSearch_DoesNotLookBelowNodesOfTheMaxSearchDepth()
        {
            Node forecast = Add(new Node(), "Shop", NodeType.StandardForecast, new StandardForecast());
            Node folder = Add(Add(forecast, "Costs", NodeType.Section, new Section()), "Premises", NodeType.Folder, new Folder());
            Add(Add(folder, "Rent", NodeType.Record, new Record()), "Data", NodeType.BudgetData, new BudgetData());

            // The second argument is the type below which the search stops. Rent is found with
            // Record as the limit, since the limit type itself is checked. It is not found with
            // Folder as the limit, because it sits under Premises.
            Assert.True(forecast.OffspringsContainType(NodeType.Record, NodeType.Record));
            Assert.False(forecast.OffspringsContainType(NodeType.Record, NodeType.Folder));
            // The BudgetData sits under Rent, so a Record limit hides it.
            Assert.False(forecast.OffspringsContainType(NodeType.BudgetData, NodeType.Record));
        }
    }
}
