/*
 * Tests PfxPaginationMultiSelectModel, which keeps the rows picked while the picker's pages
 * change. Rows are ticked as the check box does it: set IsIncluded, then raise IsIncludedChanged.
 * The tests check that picks are kept and matched by Identifier across SetDataItemsSource and
 * ListAllDataItems reloads. They also check that clearing works by identifier and that ticks stop
 * reaching the model after Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using Melrilix.CommonUIFramework.Controls.Interface;
using Xunit;

namespace Melrilix.CommonUIFramework.Controls.Interface.Tests
{
    public class MultiSelectModelTests
    {
        private class Row : PfxPaginationForMultiSelectSource
        {
            public Row(object id) { Identifier = id; }
        }

        // What the picker's check box does: set IsIncluded, then raise IsIncludedChanged.
        private static void Tick(Row row, bool included)
        {
            row.IsIncluded = included;
            row.OnIsIncludedChanged(new PfxPaginationMultiSelectEventArgs(row));
        }

        private static List<PfxPaginationForMultiSelectSource> Page(params int[] ids)
        {
            // Identifiers are boxed ints, so matching them needs value equality, not reference
            // equality.
            return ids.Select(i => (PfxPaginationForMultiSelectSource)new Row(i)).ToList();
        }

        [Fact]
        public void Picks_are_kept_across_pages_and_reticked_on_reload()
        {
            var page1 = Page(1, 2, 3);
            var model = new PfxPaginationMultiSelectModel(page1);
            Tick((Row)page1[1], true);

            var page2 = Page(4, 5);
            model.SetDataItemsSource(page2);
            Tick((Row)page2[0], true);

            Assert.Equal(new object[] { 2, 4 }, model.ListIncludedDataItems.Select(d => d.Identifier));

            var page1Again = Page(1, 2, 3);
            model.ListAllDataItems = page1Again;
            // Assigning ListAllDataItems re-ticks rows whose identifier was picked earlier; only
            // row 2 comes back ticked.
            Assert.Equal(new[] { false, true, false }, page1Again.Select(d => d.IsIncluded));
        }

        [Fact]
        public void Rows_are_matched_by_identifier_not_by_reference()
        {
            var model = new PfxPaginationMultiSelectModel(Page(5));
            Tick((Row)model.ListAllDataItems[0], true);

            var reloaded = Page(5);
            model.SetDataItemsSource(reloaded);
            // Ticking a new Row object with the same identifier 5 does not add a second pick.
            Tick((Row)reloaded[0], true);
            Assert.Single(model.ListIncludedDataItems);

            // Unticking the reloaded row removes the pick that was made on the original row.
            Tick((Row)reloaded[0], false);
            Assert.Empty(model.ListIncludedDataItems);
        }

        [Fact]
        public void Clearing_removes_picks_by_identifier_and_leaves_rows_ticked()
        {
            var page = Page(1, 2, 3);
            var model = new PfxPaginationMultiSelectModel(page);
            page.ForEach(r => Tick((Row)r, true));

            // Identifier 9 was never picked and is ignored. Clearing removes picks from the list
            // but leaves the rows ticked.
            model.ClearIncludedItems(Page(2, 9));
            Assert.Equal(new object[] { 1, 3 }, model.ListIncludedDataItems.Select(d => d.Identifier));
            Assert.True(page[1].IsIncluded);

            // A null list is accepted without an exception.
            model.ClearIncludedItems(null);
            model.ClearAllIncludedItems();
            Assert.Empty(model.ListIncludedDataItems);
        }

        [Fact]
        public void After_dispose_ticking_a_row_no_longer_reaches_the_model()
        {
            var page = Page(1);
            var model = new PfxPaginationMultiSelectModel(page);
            model.Dispose();

            Tick((Row)page[0], true);
            // Dispose leaves ListIncludedDataItems null, and the later tick does not bring it
            // back.
            Assert.Null(model.ListIncludedDataItems);
        }
    }
}
