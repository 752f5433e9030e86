/*
 * Tests for the consolidation details view model. One checks that the stored matching type shows
 * as the selected list entry and that a new choice is written back to the options. The other
 * checks that the selection tree offers only the signed-in user's forecasts, minus the
 * consolidation itself. Entities come from EntityFactory under Node.ROOT and are deleted in
 * finally blocks, so a failing assert still leaves no entities behind for later tests.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Xunit;

namespace Dalrilia.ViewModel.Tests
{
    /// <summary>The consolidation dialog's selection tree, as the new consolidation dialog shows it.</summary>
    public class ConsolidationTests
    {
        [Fact]
        public void ConsolidationDetails_ShowTheStoredWayOfMatchingAndTakeTheOneChosenFromTheList()
        {
            Consolidation group = (Consolidation)EntityFactory.CreateEntity(NodeType.CONSOLIDATION, Node.ROOT);
            try
            {
                group.ConsolidationOptions.ConsolidationType = ConsolidationType.ByGLCode;
                ConsolidationDetailsViewModel details = new ConsolidationDetailsViewModel(group);
                // ByGLCode is stored, and it is the last entry in the list. Choosing the first
                // entry then writes ByName back into the group's options.
                Assert.Equal(details.ConsolidationTypes.Last(), details.SelectedConsolidaitonType);

                details.SelectedConsolidaitonType = details.ConsolidationTypes.First();
                Assert.Equal(ConsolidationType.ByName, group.ConsolidationOptions.ConsolidationType);
            }
            finally
            {
                group.Delete();
            }
        }

        [Fact]
        public void ConsolidationDialog_OffersTheUsersForecastsAndHidesItselfAndTheOthers()
        {
            Forecast[] shops = Enumerable.Range(0, 3).Select(i => (Forecast)EntityFactory.CreateEntity(NodeType.FORECAST, Node.ROOT)).ToArray();
            Consolidation group = (Consolidation)EntityFactory.CreateEntity(NodeType.CONSOLIDATION, Node.ROOT);
            try
            {
                // Ids as the database gives them.
                for (int i = 0; i < 3; i++)
                    shops[i].Node.NodeId = 9301 + i;
                // Fixed ids let the DataTable below name these nodes by NodeId.
                group.Node.NodeId = 9304;
                SelectionTreeItemViewModel root = new ConsolidationDetailsViewModel(group).SelectionTree.Single();
                // The signed-in user's forecast list, as DalriliaDb.GetForecastList reads it (no SQL Server here): the first two shops and the consolidation.
                DataTable list = new DataTable();
                list.Columns.Add("NodeId", typeof(int));
                foreach (int id in new[] { 9301, 9302, 9304 })
                    list.Rows.Add(id);
                // The private _ForecastList field is set through reflection, so the tree's
                // children are filtered by this view instead of a database read. The name must
                // match the private field, or GetField returns null and SetValue throws.
                typeof(SelectionTreeItemViewModel).GetField("_ForecastList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(root, list.DefaultView);

                // The third shop is missing from the list, so it is left out. The consolidation
                // (9304) is in the list but still excluded, which leaves only the first two shops,
                // in order.
                Assert.Equal(new[] { shops[0].Node, shops[1].Node }, root.Children.Select(c => c.Referenceable.TargetNode));
            }
            finally
            {
                group.Delete();
                foreach (Forecast shop in shops)
                    shop.Delete();
            }
        }
    }
}
